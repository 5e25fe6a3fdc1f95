/*
 * Keeps process-wide static database state: one lazily created instance per DAO kind, the SQLite
 * connection, command and transaction objects, a provider name, a connection string and a
 * read-only flag. Each Get method builds its DAO on the first call and returns that same instance
 * afterwards. The answer and course DAOs are handed a newly created typed data table at that
 * moment, and the table is also kept in a static field. Assigning ConnectionStr stores the string
 * first and then calls CommonDao.createConnection.
 */
using TrialExamCommon.DAO.sqlite;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace TrialExamCommon.DAO
{
    /// <summary>
    /// データベースアクセスのクラス
    /// </summary>
    public class TrialExamDao
    {
        /// <summary>
        /// Starts as the SQLite provider name and is replaced only through the ProviderName setter.
        /// </summary>
        private static string providerName = "System.Data.SQLite";
        /// <summary>
        /// Stays empty until a value is assigned through ConnectionStr.
        /// </summary>
        private static string connectionStr = "";
        private static SQLiteConnection conn;
        private static SQLiteCommand cmd;
        /// <summary>
        /// Starts as null and is read and replaced only through the Transaction property, so every
        /// caller shares one transaction slot.
        /// </summary>
        private static SQLiteTransaction transaction = null;

        /// <summary>
        /// Assigned only inside GetAnswerDao, at the same moment the answer DAO is created.
        /// </summary>
        private static TrialExamDataSet.answerDataTable answerDataTable;
        private static TrialExamDataSet.courseDataTable courseDataTable;

        /// <summary>
        /// Defaults to false and is changed only through ReadOnlyFlg.
        /// </summary>
        private static bool readOnlyFlg = false;

        /// <summary>
        /// 回答関連Daoを作成する。
        /// </summary>
        /// <returns>回答関連Dao</returns>
        public static AnswerDao GetAnswerDao()
        {
            // The null check makes only the first call build anything. Later calls return the
            // cached DAO and leave answerDataTable unchanged.
            if (answerDao == null)
            {
                // The table is created before the DAO because the DAO's constructor takes it as an
                // argument.
                answerDataTable = new TrialExamDataSet.answerDataTable();
                answerDao = new AnswerDao(answerDataTable);
            }
            return answerDao;
        }

        /// <summary>
        /// カテゴリ関連Daoを作成する。
        /// </summary>
        /// <returns>カテゴリ関連Dao</returns>
        public static CategoryDao GetCategoryCao()
        {
            // Same lazy pattern as the other getters, except that no data table is created or
            // passed in.
            if (categoryDao == null)
            {
                categoryDao = new CategoryDao();
            }
            return categoryDao;
        }

        /// <summary>
        /// コンフィグ関連Daoを作成する。
        /// </summary>
        /// <returns>コンフィグ関連Dao</returns>
        public static ConfigDao GetConfigDao()
        {
            if (configDao == null)
            {
                configDao = new ConfigDao();
            }
            return configDao;
        }

        /// <summary>
        /// コース関連Daoを作成する。
        /// </summary>
        /// <returns>コース関連Dao</returns>
        public static CourseDao GetCourseDao()
        {
            if (courseDao == null)
            {
                // Mirrors GetAnswerDao: the static course table is created only once, together
                // with the first CourseDao.
                courseDataTable = new TrialExamDataSet.courseDataTable();
                courseDao = new CourseDao(courseDataTable);
            }
            return courseDao;
        }

        /// <summary>
        /// 問題文関連Daoを作成する。
        /// </summary>
        /// <returns>問題文関連Dao</returns>
        public static QuestionDao GetQuestionDao()
        {
            if (questionDao == null)
            {
                questionDao = new QuestionDao();
            }
            return questionDao;
        }

        /// <summary>
        /// 解答関連Daoを作成する。
        /// </summary>
        /// <returns>解答関連Dao</returns>
        public static SolutionDao GetSolutionDao()
        {
            if (solutionDao == null)
            {
                solutionDao = new SolutionDao();
            }
            return solutionDao;
        }

        //回答関連Dao群====================================================================================
        private static AnswerDao answerDao;
        //カテゴリ関連Dao群================================================================================
        private static CategoryDao categoryDao;
        //コンフィグ関連Dao群==============================================================================
        private static ConfigDao configDao;
        //コース関連Dao群==================================================================================
        private static CourseDao courseDao;
        //問題文関連Dao群==================================================================================
        private static QuestionDao questionDao;
        //解答関連Dao群====================================================================================
        private static SolutionDao solutionDao;

        /// <summary>
        /// プロバイダ名
        /// </summary>
        public static string ProviderName
        {
            get { return providerName; }
            set { providerName = value; }
        }

        /// <summary>
        /// 接続文字列
        /// </summary>
        public static string ConnectionStr
        {
            get { return connectionStr; }
            set
            {
                // The string is stored before the call below, so the new value is already in the
                // static field when createConnection runs.
                connectionStr = value;
                CommonDao.createConnection();
            }
        }

        /// <summary>
        /// 接続オブジェクト
        /// </summary>
        public static SQLiteConnection Conn
        {
            get { return conn; }
            // Replacing this swaps the single shared connection for every caller that reads Conn
            // afterwards.
            set { conn = value; }
        }

        /// <summary>
        /// コマンドオブジェクト
        /// </summary>
        public static SQLiteCommand Cmd
        {
            get
            {
                return cmd;
            }
            set
            {
                // The command is one shared static object, so setting it replaces the command for
                // every caller that reads Cmd.
                cmd = value;
            }
        }

        /// <summary>
        /// トランザクション管理オブジェクト
        /// </summary>
        public static SQLiteTransaction Transaction
        {
            get
            {
                return transaction;
            }
            set
            {
                transaction = value;
            }
        }

        public static bool ReadOnlyFlg
        {
            get { return readOnlyFlg; }
            set { readOnlyFlg = value; }
        }


    }
}
