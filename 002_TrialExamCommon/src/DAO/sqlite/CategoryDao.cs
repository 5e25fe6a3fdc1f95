/*
 * Reads and writes the category table in a SQLite database through the command, connection and
 * transaction members inherited from CommonDao. Each read builds SQL text by concatenation, opens
 * the connection, maps columns by position into Model.Category objects and closes the connection.
 * Updates go through ExecuteQuery. Insert and delete run inside a transaction: on an exception
 * they roll back, show the error in a message box and always close the connection in finally.
 * Deleting a category also removes the solutions, course mappings and questions that belong to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Windows.Forms;

namespace TrialExamCommon.DAO.sqlite
{
    /// <summary>
    /// カテゴリーのデータアクセスメソッドを提供するクラス
    /// </summary>
    public class CategoryDao : CommonDao, ICategoryDao
    {

        public CategoryDao()
            :base()
        {
        }

        /// <summary>
        /// すべてのカテゴリのリストを取得する
        /// </summary>
        /// <returns>カテゴリリスト</returns>
        public List<Model.Category> GetCategories()
        {
            // The column order here must match the ordinals 0 to 4 read below.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" category_id");
            sql.Append(" ,order_index");
            sql.Append(" ,name");
            sql.Append(" ,comment");
            sql.Append(" ,note");
            sql.Append(" FROM");
            sql.Append(" category");
            sql.Append(" ORDER BY");
            sql.Append(" order_index");
            List<Model.Category> categories = new List<Model.Category>();
            // The connection is opened before the command text is set and the reader runs.
            connOpen();
            _cmd.CommandText = sql.ToString();
            using (SQLiteDataReader sdr = _cmd.ExecuteReader())
            {
                while (sdr.Read())
                {
                    Model.Category category = new Model.Category();
                    category.Id = sdr.GetInt32(0);
                    category.Index = sdr.GetInt32(1);
                    category.Name = sdr.GetString(2);
                    category.Comment = sdr.GetString(3);
                    category.Note = sdr.GetString(4);
                    categories.Add(category);
                }
            }
            connClose();
            return categories;
        }

        /// <summary>
        /// IDをもとにカテゴリを取得する
        /// </summary>
        /// <param name="id">カテゴリID</param>
        /// <returns>カテゴリ</returns>
        public Model.Category GetCategoryById(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" category_id");
            sql.Append(" ,order_index");
            sql.Append(" ,name");
            sql.Append(" ,comment");
            sql.Append(" ,note");
            sql.Append(" FROM");
            sql.Append(" category");
            sql.Append(" WHERE");
            sql.Append(" category_id=" + id);
            // When no row matches, the returned Category is the fresh instance with none of its
            // fields read from the database.
            Model.Category category = new Model.Category();
            connOpen();
            _cmd.CommandText = sql.ToString();
            using (SQLiteDataReader sdr = _cmd.ExecuteReader())
            {
                while (sdr.Read())
                {
                    category.Id = sdr.GetInt32(0);
                    category.Index = sdr.GetInt32(1);
                    category.Name = sdr.GetString(2);
                    category.Comment = sdr.GetString(3);
                    category.Note = sdr.GetString(4);
                }
            }
            connClose();
            return category;
        }

        /// <summary>
        /// コースIDをもとにカテゴリを取得する
        /// </summary>
        /// <param name="courseId">コースID</param>
        /// <returns>カテゴリリスト</returns>
        public List<Model.Category> GetCategoryByCourse(int courseId)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" c.category_id");
            sql.Append(" ,c.order_index");
            sql.Append(" ,c.name");
            sql.Append(" ,c.comment");
            sql.Append(" ,c.note");
            sql.Append(" FROM");
            sql.Append(" category c");
            // The WHERE on m.course_id drops rows where the joins found nothing, so only
            // categories with at least one question mapped to the course are returned.
            sql.Append(" LEFT JOIN question q");
            sql.Append(" ON q.category_id = c.category_id");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON m.question_id = q.question_id");
            sql.Append(" WHERE");
            sql.Append(" m.course_id=" + courseId);
            // GROUP BY collapses the one-row-per-question join. A category with three mapped
            // questions yields one row.
            sql.Append(" GROUP BY c.category_id, c.order_index, c.name, c.comment, c.note");
            sql.Append(" ORDER BY c.order_index");
            List<Model.Category> categories = new List<Model.Category>();
            connOpen();
            _cmd.CommandText = sql.ToString();
            using (SQLiteDataReader sdr = _cmd.ExecuteReader())
            {
                while (sdr.Read())
                {
                    Model.Category category = new Model.Category();
                    category.Id = sdr.GetInt32(0);
                    category.Index = sdr.GetInt32(1);
                    category.Name = sdr.GetString(2);
                    category.Comment = sdr.GetString(3);
                    category.Note = sdr.GetString(4);
                    categories.Add(category);
                }
            }
            connClose();
            return categories;
        }

        /// <summary>
        /// カテゴリを更新する
        /// </summary>
        /// <param name="category"></param>
        public void UpdateCategory(Model.Category category)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE category SET");
            // order_index is written as a quoted literal. Each text value has its single quotes
            // doubled so it stays inside its SQL literal: it's becomes 'it''s'. Name, Comment and
            // Note must be non-null, or Replace throws before any SQL runs.
            sql.Append(" order_index='" + category.Index + "'");
            sql.Append(" ,name='" + category.Name.Replace("'", "''") + "'");
            sql.Append(" ,comment='" + category.Comment.Replace("'", "''") + "'");
            sql.Append(" ,note='" + category.Note.Replace("'", "''") + "'");
            // The timestamp is written as DateTime.Now's culture-dependent string.
            sql.Append(" ,last_update_time='" + DateTime.Now + "'");
            sql.Append(" WHERE");
            sql.Append(" category_id=" + category.Id);
            this.ExecuteQuery(sql.ToString());
        }

        /// <summary>
        /// カテゴリを挿入する
        /// </summary>
        /// <param name="category"></param>
        public Model.Category InsertCategory(Model.Category category)
        {
            try
            {
                // The insert and the Id lookup share one transaction and commit together.
                beginTransaction();

                StringBuilder sql = new StringBuilder();
                sql.Append("INSERT INTO category");
                sql.Append(" (order_index, name, comment, note, create_time, last_update_time)");
                sql.Append(" VALUES");
                sql.Append(" ('" + category.Index + "'");
                sql.Append(" , '" + category.Name.Replace("'", "''") + "'");
                sql.Append(" , '" + category.Comment.Replace("'", "''") + "'");
                sql.Append(" , '" + category.Note.Replace("'", "''") + "'");
                sql.Append(" , '" + DateTime.Now + "'");
                sql.Append(" , '" + DateTime.Now + "')");
                this.ExecuteQuery(sql.ToString());
                // The new Id comes from GetMaxValue for the category table, read inside the same
                // transaction before commit.
                category.Id = GetMaxValue("category");

                _transaction.Commit();
            }
            catch (Exception e)
            {
                // ロールバック
                _transaction.Rollback();
                
                // On failure the error is shown rather than rethrown, and the category is returned
                // with the Id it had on entry.
                MessageBox.Show(e.ToString(),"エラー",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            finally
            {
                connClose();
            }
            // The same instance that was passed in is returned, with Id updated on success.
            return category;
        }

        /// <summary>
        /// カテゴリを削除する
        /// </summary>
        /// <param name="category"></param>
        public void DeleteCategory(Model.Category category)
        {
            try
            {
                beginTransaction();

                //このカテゴリーに関連する問題と回答を削除する
                StringBuilder sql = new StringBuilder();
                // Solutions and course mappings are keyed by question_id, so the category's
                // question ids are collected first.
                sql.Append("SELECT question_id");
                sql.Append(" FROM question");
                sql.Append(" WHERE category_id=" + category.Id);
                //input sql
                _cmd.CommandText = sql.ToString();
                //clear sql string
                sql.Remove(0, sql.Length);
                List<int> questionIds = new List<int>();
                // The reader is closed by using before ExecuteQuery runs the deletes.
                using (SQLiteDataReader sdr = _cmd.ExecuteReader())
                {
                    while (sdr.Read())
                    {
                        questionIds.Add(sdr.GetInt32(0));
                    }
                }
                //削除対象の問題IDから条件を構築する
                StringBuilder questionWhere = new StringBuilder();
                foreach (int questionId in questionIds)
                {
                    // Builds text such as " OR question_id=1 OR question_id=5".
                    questionWhere.Append(" OR question_id=" + questionId);
                }
                // A category with no questions needs only its own row deleted.
                if (questionWhere.Length == 0)
                {
                    sql.Append("DELETE FROM category");
                    sql.Append(" WHERE category_id=" + category.Id);
                     this.ExecuteQuery(sql.ToString());
                }
                else
                {
                    // Removes the leading " OR " (four characters) and prefixes " WHERE ". For ids
                    // 1 and 5 the result is " WHERE question_id=1 OR question_id=5".
                    questionWhere.Remove(0, 4);
                    questionWhere.Insert(0, " WHERE ");

                    //解答を削除する
                    sql.Append("DELETE FROM solution");
                    //条件の構築
                    sql.Append(questionWhere.ToString());
                    // Deletion runs from dependents up: solutions, course mappings, questions,
                    // then the category itself.
                    this.ExecuteQuery(sql.ToString());
                    sql.Remove(0, sql.Length);

                    sql.Append("DELETE FROM course_qa_mapping");
                    sql.Append(questionWhere.ToString());
                    this.ExecuteQuery(sql.ToString());
                    sql.Remove(0, sql.Length);

                    //問題を削除する
                    sql.Append("DELETE FROM question");
                    //条件の変更
                    sql.Append(" WHERE category_id=" + category.Id);
                    this.ExecuteQuery(sql.ToString());
                    sql.Remove(0, sql.Length);

                    //カテゴリーを削除する
                    sql.Append("DELETE FROM category");
                    sql.Append(" WHERE category_id=" + category.Id);
                    this.ExecuteQuery(sql.ToString());
                }
                _transaction.Commit();
            }
            catch (Exception e)
            {
                // ロールバック
                _transaction.Rollback();

                MessageBox.Show(e.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                connClose();
            }
        }
    }
}
