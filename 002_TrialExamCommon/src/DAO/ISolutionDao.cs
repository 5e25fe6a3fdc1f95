using System.Collections.Generic;
using TrialExamCommon.Model;

namespace TrialExamCommon.DAO
{
    /// <summary>  
    /// Soluionに対してのアクセスインターフェース  
    /// </summary> 
    public interface ISolutionDao : ICommonDao
    {
        /// <summary>
        /// 解答の情報をId条件から取得
        /// </summary>
        /// <param name="id">取得条件の解答のId</param>
        /// <returns>検索結果の解答の情報</returns>
        Solution GetSolutionById(int id);

        /// <summary>
        /// 解答の情報を問題から取得
        /// </summary>
        /// <param name="question">取得条件の問題クラス</param>
        /// <returns>検索結果の解答の情報</returns>
        List<Solution> GetSolutionByQuestion(Question question);

        /// <summary>
        /// 解答を問題に更新
        /// </summary>
        /// <param name="solution">更新情報が含まれた解答クラス</param>
        /// <param name="questionId">解答に対して問題Idを指定</param>
        void UpdateSolution(Solution solution,int questionId);

        /// <summary>
        /// 解答を挿入
        /// </summary>
        /// <param name="solution">解答クラス</param>
        /// <param name="questionId">解答に対して問題Idを指定</param>
        /// <returns>挿入した解答クラス</returns>
        Solution InsertSolution(Solution solution,int questionId);

        /// <summary>
        /// 解答の削除
        /// </summary>
        /// <param name="solution">削除条件の解答情報クラス</param>
        void DeleteSolution(Solution solution);
        
    }
}
