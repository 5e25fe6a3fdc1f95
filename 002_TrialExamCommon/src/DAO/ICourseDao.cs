using System.Collections.Generic;
using TrialExamCommon.Model;

namespace TrialExamCommon.DAO
{
    /// <summary>  
    /// Courseに対してのアクセスインターフェース  
    /// </summary> 
    public interface ICourseDao : ICommonDao
    {
        /// <summary>
        /// 全てのコースの情報をCourseリストで取得
        /// </summary>
        /// <returns>登録されている全てのコースの情報</returns>
        List<Course> GetCourses();

        /// <summary>
        /// コースの情報をId条件から取得
        /// </summary>
        /// <param name="id">取得条件の問題ID</param>
        /// <returns>検索結果のコース情報</returns>
        Course GetCourseById(int id);

        /// <summary>
        /// コースに含まれる問題数を取得
        /// </summary>
        /// <param name="id">取得条件のコースID</param>
        /// <returns>コースに含まれる問題数</returns>
        int GetQuestionCount(int id);

        /// <summary>
        /// コースに含まれる参照済みの問題数を取得
        /// </summary>
        /// <param name="id">取得条件のコースID</param>
        /// <returns>コースに含まれる参照済みの問題数</returns>
        int GetVisitedQuestionCount(int id);

        /// <summary>
        /// コースの残り時間を更新
        /// </summary>
        /// <param name="course">更新条件が含まれたコースの情報</param>
        void UpdateReminTime(Course course);

        /// <summary>
        /// コースの状態を更新
        /// </summary>
        /// <param name="course">更新条件が含まれたコースの情報</param>
        void UpdateState(Course course);

        /// <summary>
        /// コースにあるテーブルをリセット
        /// </summary>
        /// <param name="course">更新条件が含まれたコースの情報</param>
        void ResetCourse(Course course);

        /// <summary>
        /// コースを更新
        /// </summary>
        /// <param name="course">更新情報が含まれたコースの情報</param>
        void UpdateCourse(Course course);

        /// <summary>
        /// コースを登録
        /// </summary>
        /// <param name="course">登録情報が含まれたコースの情報</param>
        Course InsertCourse(Course course);

        /// <summary>
        /// コースの削除
        /// </summary>
        /// <param name="course">削除情報が含まれたコースの情報</param>
        void DeleteCourse(Course course);

        /// <summary>
        /// コースをデータテーブルに登録
        /// </summary>
        /// <param name="course">コースのデータを含むcourseの情報</param>
        void UpdateDatatable(Course course);

        /// <summary>
        /// データテーブルからコースの情報を取得
        /// </summary>
        /// <param name="id">取得条件のコースID</param>
        /// <returns>コースの情報</returns>
        Course GetCourseFromDatatable(int id);

        /// <summary>
        /// ユーザテーブルに基本テーブルのデータを設定
        /// </summary>
        /// <param name="course">基本テーブルのデータを含むcourseの情報</param>
        void InitDataTable(Course course);
    }
}
