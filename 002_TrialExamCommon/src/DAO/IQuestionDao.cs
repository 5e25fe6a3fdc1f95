using System.Collections.Generic;
using TrialExamCommon.Model;

namespace TrialExamCommon.DAO
{
    /// <summary>  
    /// Questionに対してのアクセスインターフェース  
    /// </summary> 
    public interface IQuestionDao : ICommonDao
    {
        /// <summary>
        /// 全ての問題の情報をQuestionリストで取得
        /// </summary>
        /// <returns>全ての問題Listの情報</returns>
        List<Question> GetQuestions();

        /// <summary>
        /// 問題の情報をコースID条件から取得
        /// </summary>
        /// <param name="id">コースID</param>
        /// <returns>検索結果の問題情報List</returns>
        List<Question> GetQuestionsByCourseId(int courseId);

        /// <summary>
        /// 問題の情報をコースIDから取得(順番は基本テーブルの順番)
        /// </summary>
        /// <param name="courseId">取得条件のコースID</param>
        /// <returns>検索結果の問題情報List</returns>
        List<Question> GetQuestionsByCourseIdNotOrder(int courseId);

        /// <summary>
        /// 問題の情報を配置ID条件から取得
        /// </summary>
        /// <param name="courseId">取得条件の配置コースID</param>
        /// <param name="categoryId">取得条件の配置カテゴリーID</param>
        /// <param name="questionId">取得条件の配置問題ID</param>
        /// <returns>検索結果の問題情報List</returns>
        List<Question> GetQuestionsByVariousId(int courseId, int categoryId, int questionId);

        /// <summary>
        /// 問題の情報を問題ID条件から取得
        /// </summary>
        /// <param name="id">取得条件の問題ID</param>
        /// <returns>検索結果の問題情報</returns>
        Question GetQuestionById(int id);
        
        /// <summary>
        /// 問題の情報をIndex条件から取得
        /// </summary>
        /// <param name="course">取得条件の問題情報</param>
        /// <returns>検索結果の問題情報</returns>
        Question GetQuestion(Course course);

        /// <summary>
        /// 問題の情報をコースID,order_index条件から取得
        /// </summary>
        /// <param name="index">order_index</param>
        /// <param name="courseId">コースId/param>
        /// <returns>検索結果の問題情報</returns>
        Question GetQuestionByIndex(int index, int courseId);

        /// <summary>
        /// 問題を更新
        /// </summary>
        /// <param name="question">更新情報が含まれたquestion情報</param>
        void UpdateQuestion(Question question);

        /// <summary>
        /// 問題を挿入
        /// </summary>
        /// <param name="question">挿入情報が含まれたquestion情報</param>
        /// <returns>挿入済みのquestion情報</returns>
        Question InsertQuestion(Question question);

        /// <summary>
        /// 問題の基本情報を更新
        /// </summary>
        /// <param name="question">更新情報が含まれたquestion情報</param>
        void UpdateQuestionBase(Question question);

        /// <summary>
        /// 問題の基本情報を挿入
        /// </summary>
        /// <param name="question">挿入情報が含まれたquestion情報</param>
        /// <returns>挿入済みのquestion情報</returns>       
        Question InsertQuestionBase(Question question);

        /// <summary>
        /// 問題の削除
        /// </summary>
        /// <param name="question">削除条件を含んだquestion情報</param>
        void DeleteQuestion(Question question);


    }
}
