/*
 * Gives callers one data access object per data kind, typed as the concrete SQLite-backed classes
 * rather than their interfaces.
 */
using TrialExamCommon.DAO.sqlite;
namespace TrialExamCommon.DAO
{
    /// <summary>
    /// 各Daoクラスの生成
    /// </summary>    
    public interface ITrialExamDao
    {
        CategoryDao GetCategoryCao();
        ConfigDao GetConfigDao();
        CourseDao GetCourseDao();
        QuestionDao GetQuestionDao();
        SolutionDao GetSolutionDao();
    }
}
