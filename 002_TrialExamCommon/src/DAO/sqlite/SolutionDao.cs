/*
 * Reads and writes solution rows in SQLite through the connection, command and transaction members
 * inherited from CommonDao. Each statement is built as text: strings have single quotes doubled,
 * and booleans are written as "True" or "False" by string concatenation, then parsed back with
 * Convert.ToBoolean. Reads open the connection, run one reader and close it again. Inserts run
 * inside a transaction so the new id can be read back right after the row is added.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using TrialExamCommon.Model;

namespace TrialExamCommon.DAO.sqlite
{
    /// <summary>  
    /// Solutionに対してのアクセスクラス  
    /// </summary> 
    public class SolutionDao : CommonDao, ISolutionDao
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SolutionDao()
        {        
        }

        /// <summary>
        /// 解答の情報をId条件から取得
        /// </summary>
        /// <param name="id">取得条件の解答のId</param>
        /// <returns>検索結果の解答の情報</returns>
        public Solution GetSolutionById(int id)
        {
            // The column order in this SELECT must match the reader ordinals 0 to 5 used below.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" solution_id");
            sb.Append(" ,order_index");
            sb.Append(" ,content");
            sb.Append(" ,is_richtext");
            sb.Append(" ,check_uplow");
            sb.Append(" ,rightness");
            sb.Append(" FROM");
            sb.Append(" solution");
            sb.Append(" WHERE");
            sb.Append(" solution_id=" + id);
            
            // When no row matches, a Solution with default field values is returned rather than
            // null.
            Solution solution = new Solution();
            connOpen();
            _cmd.CommandText = sb.ToString();
            using (SQLiteDataReader rdr = _cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    solution.Id = rdr.GetInt32(0);
                    solution.Index = rdr.GetInt32(1);
                    solution.Content = rdr.GetString(2);
                    // Stored as text because the update and insert below write booleans through
                    // string concatenation.
                    solution.IsRichText = Convert.ToBoolean(rdr.GetString(3));
                    solution.CheckUpLow = Convert.ToBoolean(rdr.GetString(4));
                    solution.Rightness = Convert.ToBoolean(rdr.GetString(5)); 
                }
            }
            connClose();
            return solution;
        }

        /// <summary>
        /// 解答の情報を問題から取得
        /// </summary>
        /// <param name="Question">取得条件の問題クラス</param>
        /// <returns>検索結果の解答の情報</returns>
        public List<Solution> GetSolutionByQuestion(Question question) {
            // Sorted by order_index, so the list follows the solutions' display order; an empty
            // list is returned when the question has none.
            StringBuilder sb = new StringBuilder();
            sb.Append("SELECT");
            sb.Append(" solution_id");
            sb.Append(" ,order_index");
            sb.Append(" ,content");
            sb.Append(" ,is_richtext");
            sb.Append(" ,check_uplow");
            sb.Append(" ,rightness");
            sb.Append(" FROM");
            sb.Append(" solution");
            sb.Append(" WHERE");
            sb.Append(" question_id=" + question.Id);
            sb.Append(" ORDER BY");
            sb.Append(" order_index");
            
            List<Solution> solutions = new List<Solution>();
            connOpen();
            _cmd.CommandText = sb.ToString();
            using (SQLiteDataReader rdr = _cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    Solution solution = new Solution();
                    solution.Id = rdr.GetInt32(0);
                    solution.Index = rdr.GetInt32(1);
                    solution.Content = rdr.GetString(2);
                    solution.IsRichText = Convert.ToBoolean(rdr.GetString(3));
                    solution.CheckUpLow = Convert.ToBoolean(rdr.GetString(4));
                    solution.Rightness = Convert.ToBoolean(rdr.GetString(5));                   
                    solutions.Add(solution);
                }
            }
            connClose();
            return solutions;
        }     

        /// <summary>
        /// 解答を問題に更新
        /// </summary>
        /// <param name="solution">更新情報が含まれた解答クラス</param>
        public void UpdateSolution(Solution solution,int questionId) 
        {
            // Rewrites every editable column and also sets question_id, so passing another
            // question's id moves the solution to that question.
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE solution SET");
            sb.Append(" question_id=" + questionId);
            sb.Append(" ,order_index=" + solution.Index);
            sb.Append(" ,is_richtext='" + solution.IsRichText + "'");
            if (solution.IsRichText)
            {
                // Single quotes are doubled to stay inside the SQL literal, so It's is written as
                // 'It''s'.
                sb.Append(" ,content='" + solution.Content.Replace("'", "''") + "'");
            }
            else
            {
                sb.Append(" ,content='" + solution.Content.Replace("'", "''") + "'");
            }
            sb.Append(" ,check_uplow='" + solution.CheckUpLow + "'");
            sb.Append(" ,rightness='" + solution.Rightness + "'");
            // DateTime.Now is formatted with the current culture and stored as text.
            sb.Append(" ,last_update_time='"+ DateTime.Now + "'");
            sb.Append(" WHERE");
            sb.Append(" solution_id=" + solution.Id);
                       
            ExecuteQuery(sb.ToString());
        }
        /// <summary>
        /// 解答を挿入
        /// </summary>
        /// <param name="solution">解答クラス</param>
        /// <param name="questionId">解答に対して問題Idを指定</param>
        /// <returns>挿入した解答クラス</returns>
        public Solution InsertSolution(Solution solution, int questionId) 
        {
            // The insert and the id read-back share one transaction and are committed together.
            try {
                beginTransaction();

                StringBuilder sb = new StringBuilder();
                sb.Append("INSERT INTO  solution");
                sb.Append(" (question_id, order_index, is_richtext, content, check_uplow, rightness, create_time, last_update_time)");
                sb.Append(" VALUES");
                sb.Append(" (" + questionId);
                sb.Append(" , " + solution.Index);
                sb.Append(" , '" + solution.IsRichText + "'");
                if (solution.IsRichText)
                {
                    sb.Append(" , '" + solution.Content.Replace("'", "''") + "'");
                }
                else
                {
                    sb.Append(" , '" + solution.Content.Replace("'", "''") + "'");
                }                
                sb.Append(" , '" + solution.CheckUpLow + "'");
                sb.Append(" , '" + solution.Rightness + "'");
                sb.Append(" , '" + DateTime.Now + "'");
                sb.Append(" , '" + DateTime.Now + "')");
                
                ExecuteQuery(sb.ToString());

                // The new row's id is taken as the table's largest primary key, read within the
                // same transaction as the insert.
                solution.Id = GetMaxValue("solution");

                _transaction.Commit();
            }
            catch (Exception ex) 
            {
                // The error is shown and not rethrown, so the caller gets the solution back with
                // its earlier Id unchanged.
                _transaction.Rollback();
                MessageBox.Show(ex.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
            finally
            {
                // In finally, so the connection is closed after both commit and rollback.
                connClose();
            }

            return solution;
        }
        /// <summary>
        /// 解答の削除
        /// </summary>
        /// <param name="solution">削除条件の解答情報クラス</param>
        public void DeleteSolution(Solution solution)
        {
            // Removes only the row whose solution_id equals the given solution's Id.
            StringBuilder sb = new StringBuilder();
            sb.Append("DELETE FROM solution");
            sb.Append(" WHERE solution_id=" + solution.Id);            

             ExecuteQuery(sb.ToString());
        } 
    }
}
