/*
 * Declares answer storage operations: listing answers, finding a course's question ids overall or
 * at an order index, and writing one or several answers for a question.
 */
using System.Collections.Generic;
using TrialExamCommon.Model;
namespace TrialExamCommon.DAO
{
    /// <summary>
    /// Answerに対してのアクセスインターフェース
    /// </summary>    
    public interface IAnswerDao
    {        
        List<Answer> GetAnswers();
        List<int> GetQuestions(int courseId);
        Answer GetAnswerById(int id);
        int GetQuestionIdByIndex(int index,int courseId);
        List<Answer> GetAnswerByQuestionId(int questionId);        
        Answer UpdateAnswer(Answer answer, int index);
        List<Answer> UpdateAnswer(List<Answer> answers, int index);
        
    }
}
