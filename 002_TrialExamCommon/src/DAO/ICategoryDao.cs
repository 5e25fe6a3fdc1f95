using System.Collections.Generic;
using TrialExamCommon.Model;

namespace TrialExamCommon.DAO
{
    /// <summary>  
    /// Categoryに対してのアクセスインターフェース  
    /// </summary> 
    public interface ICategoryDao : ICommonDao
    {
        /// <summary>
        /// 全てのカテゴリー情報をCategoryリストで取得
        /// </summary>
        /// <returns>登録されている全てのカテゴリー情報</returns>
        List<Category> GetCategories();

        /// <summary>
        /// カテゴリー情報をID条件から取得
        /// </summary>
        /// <param name="id">取得条件のカテゴリーID</param>
        /// <returns>検索結果のカテゴリー情報</returns>
        Category GetCategoryById(int id);

        /// <summary>
        /// カテゴリー情報をコースから取得
        /// </summary>
        /// <param name="courseId">取得条件のコースID</param>
        /// <returns>検索結果のカテゴリー情報</returns>
        List<Category> GetCategoryByCourse(int courseId);

        /// <summary>
        /// カテゴリーを更新する
        /// </summary>
        /// <param name="category">更新情報が含まれたカテゴリー情報</param>
        void UpdateCategory(Category category);

        /// <summary>
        /// カテゴリーを登録する
        /// </summary>
        /// <param name="category">登録情報が含まれたカテゴリー情報</param>
        Category InsertCategory(Category category);

        /// <summary>
        /// カテゴリーの削除
        /// </summary>
        /// <param name="category">削除条件のカテゴリー情報</param>
        void DeleteCategory(Category category);
    }    
}
