/*
 * Reads and writes exam questions and their solutions in SQLite, using the connection, command and
 * transaction inherited from CommonDao. Each read builds a SELECT over question, mostly
 * left-joined to course_qa_mapping, and maps each row into a Question. After that reader is
 * disposed, the read fills Solutions through the private GetSolutions, which reuses the same _cmd
 * and never opens or closes the connection itself. Several reads ask the answer DAO for question
 * ids, which they either put first or leave out. Writes other than UpdateQuestionBase run inside
 * beginTransaction and commit at the end; on any exception they roll back, show the error in a
 * message box instead of rethrowing, and call connClose in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using TrialExamCommon.DAO;
using TrialExamCommon.Model;


namespace TrialExamCommon.DAO.sqlite
{
    /// <summary>
    /// Every method shares the single inherited _cmd. Only one reader can be in use at a time, and
    /// CommandText is overwritten by each query, including the ones inside GetSolutions.
    /// </summary>
    public class QuestionDao : CommonDao , IQuestionDao
    {
        /// <summary>
        /// 設問・解答を全件取得
        /// </summary>
        /// <returns></returns>
        public List<Question> GetQuestions()
        {
            // Because of the join, a question gets one row per mapping. A question mapped to
            // courses 1 and 2 comes back as two Question objects with CourseId 1 and 2, while an
            // unmapped question comes back once.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" ,m.course_id");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");

            List<Question> questions = new List<Question>();

            // The connection is opened before CommandText is set. GetSolutions below relies on it
            // still being open.
            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Question question = new Question();
                    question.Id           = reader.GetInt32(0);
                    question.Index        = reader.GetInt32(1);
                    question.CategoryId   = reader.GetInt32(2);
                    question.Title        = reader.GetString(3);
                    question.Content      = reader.GetString(4);
                    question.Exposition   = reader.GetString(5);
                    question.Type         = (QuestionType)reader.GetInt32(6);
                    // Column 7 comes from the outer-joined mapping. A question with no mapping row
                    // gives NULL here, read as course 0.
                    question.CourseId     = reader.IsDBNull(7) ? 0 : reader.GetInt32(7);
                    questions.Add(question);
                }
            }

            // Solutions are loaded only after the reader above is disposed, because GetSolutions
            // reuses the same _cmd to run a new reader.
            foreach (Question question in questions)
            {
                question.Solutions = GetSolutions(question);
            }

            _conn.Close();

            return questions;
        }


        /// <summary>
        /// 設問取得
        /// </summary>
        public List<Question> GetQuestionsByCourseId(int courseId)
        {
            // Question ids from the answer DAO for this course are loaded first, one
            // GetQuestionById call each, in the order that list gives them.
            IAnswerDao answerDao = TrialExamDao.GetAnswerDao();
            List<int> answerQuestions = answerDao.GetQuestions(courseId);
            List<Question> questions = new List<Question>();

            if (answerQuestions.Count > 0)
            {
                foreach (int answerQuestionId in answerQuestions)
                {
                    // Each GetQuestionById call runs its own connOpen/connClose pair, so this loop
                    // finishes before the query below opens the connection again.
                    questions.Add(GetQuestionById(answerQuestionId));
                }
            }

            //対象のCourseIDのQuestionが含まれていれば除外する
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");
            sql.Append(" WHERE");
            // Filtering on m.course_id in WHERE drops questions with no mapping row, so the LEFT
            // JOIN behaves as an inner join here.
            sql.Append(" m.course_id=" + courseId);
            if (answerQuestions.Count > 0)
            {
                foreach (int answerQuestionId in answerQuestions)
                {
                    // Each id already loaded adds one AND clause, so no question appears twice in
                    // the combined list. For example, ids 3 and 7 give "AND q.question_id != 3 AND
                    // q.question_id != 7".
                    sql.Append(" AND q.question_id != " + answerQuestionId );
                }
            }
            // Questions with equal order_index fall back to question_id, which keeps the order
            // repeatable between calls.
            sql.Append(" ORDER BY q.order_index, q.question_id");

            List<Question> result = new List<Question>();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Question question = new Question();
                    question.Id         = reader.GetInt32(0);
                    question.Index      = reader.GetInt32(1);
                    question.CategoryId = reader.GetInt32(2);
                    question.Title      = reader.GetString(3);
                    question.Content    = reader.GetString(4);
                    question.Exposition = reader.GetString(5);
                    question.Type       = (QuestionType)reader.GetInt32(6);
                    // course_id is not selected here, so CourseId comes from the parameter, which
                    // the WHERE clause guarantees matches.
                    question.CourseId   = courseId;

                    result.Add(question);
                }
            }

            foreach (Question question in result)
            {
                question.Solutions = GetSolutions(question);
            }
            connClose();

            //解答済みの設問リストと今回取得分とくっつける
            questions.AddRange(result);
            return questions;
        }

        /// <summary>
        /// 設問取得
        /// </summary>
        public List<Question> GetQuestionsByCourseIdNotOrder(int courseId)
        {
            // This runs the same course query as GetQuestionsByCourseId, but it does not exclude
            // answer-DAO ids and does not load solutions, so Solutions is never assigned in this
            // method.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");
            sql.Append(" WHERE");
            sql.Append(" m.course_id=" + courseId);
            sql.Append(" ORDER BY q.order_index, q.question_id");

            List<Question> result = new List<Question>();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Question question = new Question();
                    question.Id = reader.GetInt32(0);
                    question.Index = reader.GetInt32(1);
                    question.CategoryId = reader.GetInt32(2);
                    question.Title = reader.GetString(3);
                    question.Content = reader.GetString(4);
                    question.Exposition = reader.GetString(5);
                    question.Type = (QuestionType)reader.GetInt32(6);
                    question.CourseId = courseId;

                    result.Add(question);
                }
            }

            connClose();

            return result;
        }


        /// <summary>
        /// ID指定で設問を取得
        /// </summary>
        public List<Question> GetQuestionsByVariousId(int courseId, int categoryId, int questionId)
        {
            // The WHERE body is built from the non-zero ids only, and zero means no filter on that
            // id. For example, (0, 4, 0) gives "WHERE q.category_id=4", (2, 4, 0) gives "WHERE
            // m.course_id=2 AND q.category_id=4", and all zeros give no WHERE at all.
            StringBuilder select = new StringBuilder();
            if (courseId != 0)
            {
                select.Append(" m.course_id=" + courseId);
            }
            if (categoryId != 0)
            {
                // " AND" is added only when an earlier condition is already present, so the body
                // never starts with AND.
                if (select.Length != 0)
                {
                    select.Append(" AND");
                }
                select.Append(" q.category_id=" + categoryId);
            }
            if (questionId != 0)
            {
                if (select.Length != 0)
                {
                    select.Append(" AND");
                }
                select.Append(" q.question_id=" + questionId);
            }

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");
            // With no filter, every question-mapping row is returned, so a question mapped to two
            // courses appears twice.
            if (select.Length != 0)
            {
                sql.Append(" WHERE");
                sql.Append(select.ToString());
            }
            sql.Append(" ORDER BY q.order_index, q.question_id");

            List<Question> questions = new List<Question>();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Question question = new Question();
                    question.Id = reader.GetInt32(0);
                    question.Index = reader.GetInt32(1);
                    question.CategoryId = reader.GetInt32(2);
                    question.Title = reader.GetString(3);
                    question.Content = reader.GetString(4);
                    question.Exposition = reader.GetString(5);
                    question.Type = (QuestionType)reader.GetInt32(6);
                    // CourseId is the parameter, not the mapped course. When courseId is 0, every
                    // returned question gets CourseId 0 whatever its mapping.
                    question.CourseId = courseId;

                    questions.Add(question);
                }
            }

            foreach (Question question in questions)
            {
                question.Solutions = GetSolutions(question);
            }

            connClose();

            return questions;
        }

        /// <summary>
        /// ID指定で設問を取得
        /// </summary>
        public Question GetQuestionById(int id)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" ,m.course_id");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");
            sql.Append(" WHERE");
            sql.Append(" q.question_id=" + id);

            // If id matches no row, no field is assigned, and this unfilled Question is still
            // returned rather than null.
            Question question = new Question();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                // A question mapped to several courses yields several rows. Each row overwrites
                // the previous values, so CourseId ends up taken from the last row read.
                while (reader.Read())
                {
                    question.Id = reader.GetInt32(0);
                    question.Index = reader.GetInt32(1);
                    question.CategoryId = reader.GetInt32(2);
                    question.Title = reader.GetString(3);
                    question.Content = reader.GetString(4);
                    question.Exposition = reader.GetString(5);
                    question.Type = (QuestionType)reader.GetInt32(6);
                    question.CourseId = reader.IsDBNull(7) ? 0 : reader.GetInt32(7);
                }
            }

            // The reader is disposed and the connection is still open here, which GetSolutions
            // needs.
            question.Solutions = GetSolutions(question);

            connClose();

            return question;
        }


        /// <summary>
        /// 指定した科目(Course)の設問を取得する
        /// </summary>
        /// <param name="course"></param>
        /// <returns></returns>
        public Question GetQuestion(Course course)
        {
            // Ids from the answer DAO for this course are excluded below. The method therefore
            // picks among the course's questions not on that list.
            IAnswerDao answerDao = TrialExamDao.GetAnswerDao();
            List<int> answerQuestions = answerDao.GetQuestions(course.Id);

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" q.question_id");
            sql.Append(" ,q.order_index");
            sql.Append(" ,q.category_id");
            sql.Append(" ,q.title");
            sql.Append(" ,q.content");
            sql.Append(" ,q.exposition");
            sql.Append(" ,q.type");
            sql.Append(" FROM");
            sql.Append(" question q");
            sql.Append(" LEFT JOIN course_qa_mapping m");
            sql.Append(" ON q.question_id = m.question_id");
            sql.Append(" WHERE");
            sql.Append(" m.course_id=" + course.Id);
            foreach (int questionId in answerQuestions)
            {
                // With an empty id list, no AND clause is added and every question of the course
                // is a candidate.
                sql.Append(" AND q.question_id != " + questionId);
            }
            sql.Append(" ORDER BY q.order_index, q.question_id");

            Question question = new Question();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                List<Question> questions = new List<Question>();
                while (reader.Read())
                {
                    Question tmpQuestion = new Question();
                    tmpQuestion.Id = reader.GetInt32(0);
                    tmpQuestion.Index = reader.GetInt32(1);
                    tmpQuestion.CategoryId = reader.GetInt32(2);
                    tmpQuestion.Title = reader.GetString(3);
                    tmpQuestion.Content = reader.GetString(4);
                    tmpQuestion.Exposition = reader.GetString(5);
                    tmpQuestion.Type = (QuestionType)reader.GetInt32(6);
                    tmpQuestion.CourseId = course.Id;
                    questions.Add(tmpQuestion);
                }
                // GetSolutions below reuses _cmd, which needs this reader closed.
                reader.Close();


                // When every question of the course is excluded, or the course has none, the
                // connection is closed and null is returned, so callers must handle null.
                if (questions.Count == 0)
                {
                    _conn.Close();
                    return null;
                }

                // Without Random, the first row is taken, which is the question with the lowest
                // order_index and then the lowest question_id.
                if (!course.Random)
                {
                    question = questions[0];
                    // Solutions are loaded only for the chosen question, which costs one extra
                    // query instead of one per candidate.
                    question.Solutions = GetSolutions(question);
                }
                else
                {
                    Random rnd = new Random();
                    int questionCount = questions.Count;
                    // Random.Next(n) returns 0 to n-1, so with 5 candidates rndIndex is 0 to 4 and
                    // every candidate can be chosen.
                    int rndIndex = rnd.Next(questionCount);

                    question = questions[rndIndex];
                    question.Solutions = GetSolutions(question);
                }
            }

            connClose();

            return question;
        }

        /// <summary>
        /// 科目IDと表示順を指定して、設問を取得する
        /// </summary>
        /// <param name="index"></param>
        /// <param name="courseId"></param>
        /// <returns></returns>
        public Question GetQuestionByIndex(int index, int courseId)
        {
            // The answer DAO turns the display index and course into a question id. This method
            // then reads that row directly from question, without the mapping join.
            IAnswerDao answerDao = TrialExamDao.GetAnswerDao();
            int questionId = answerDao.GetQuestionIdByIndex(index, courseId);

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" question_id");
            sql.Append(" ,order_index");
            sql.Append(" ,category_id");
            sql.Append(" ,title");
            sql.Append(" ,content");
            sql.Append(" ,exposition");
            sql.Append(" ,type");
            sql.Append(" FROM");
            sql.Append(" question");
            sql.Append(" WHERE");
            sql.Append(" question_id=" + questionId);

            // CourseId is never set, because no course column is read. An unmatched id returns
            // this unfilled Question, as in GetQuestionById.
            Question question = new Question();

            connOpen();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    question.Id = reader.GetInt32(0);
                    question.Index = reader.GetInt32(1);
                    question.CategoryId = reader.GetInt32(2);
                    question.Title = reader.GetString(3);
                    question.Content = reader.GetString(4);
                    question.Exposition = reader.GetString(5);
                    question.Type = (QuestionType)reader.GetInt32(6);
                }
            }

            question.Solutions = GetSolutions(question);

            connClose();

            return question;
        }


        public void UpdateQuestion(Question question)
        {
            try
            {
                // The question update, the solution delete and the re-inserts are committed
                // together or rolled back together.
                beginTransaction();

                StringBuilder sql = new StringBuilder();

                //設問更新--------------------------------------------------
                sql.Append("UPDATE question SET");
                sql.Append(" order_index='" + question.Index + "'");
                sql.Append(" ,category_id='" + question.CategoryId + "'");
                // Single quotes in text are doubled so they stay inside the SQL literal. For
                // example, it's becomes 'it''s'.
                sql.Append(" ,title='" + question.Title.Replace("'", "''") + "'");
                sql.Append(" ,content='" + question.Content.Replace("'", "''") + "'");
                sql.Append(" ,exposition='" + question.Exposition.Replace("'", "''") + "'");
                sql.Append(" ,type='" + ((int)question.Type) + "'");
                // DateTime.Now is turned into text through string concatenation, using the current
                // culture's date format.
                sql.Append(" ,last_update_time='" + DateTime.Now + "'");
                sql.Append(" WHERE");
                sql.Append(" question_id=" + question.Id);

                ExecuteQuery(sql.ToString());
                
                // The builder is cleared so the next statement starts from empty text instead of
                // being appended to this one.
                sql.Remove(0, sql.Length);

                
                //解答削除------------------------------------
                sql.Append("DELETE FROM solution");
                // Solutions are replaced rather than matched. All existing rows for the question
                // are deleted and each item in question.Solutions is inserted again, so an item
                // removed from the list disappears from the table.
                sql.Append(" WHERE question_id=" + question.Id);

                ExecuteQuery(sql.ToString());

                sql.Remove(0, sql.Length);


                //解答登録--------------------------------------------------
                foreach (Solution solution in question.Solutions)
                {
                    sql.Append("INSERT INTO  solution");
                    sql.Append(" (question_id, order_index, is_richtext, content, check_uplow, rightness, create_time, last_update_time)");
                    sql.Append(" VALUES");
                    sql.Append(" (" + question.Id);
                    sql.Append(" , " + solution.Index);
                    // Booleans concatenate as "True" or "False", which is the text GetSolutions
                    // converts back with Convert.ToBoolean.
                    sql.Append(" , '" + solution.IsRichText + "'");
                    sql.Append(" , '" + solution.Content.Replace("'", "''") + "'");
                    sql.Append(" , '" + solution.CheckUpLow + "'");
                    sql.Append(" , '" + solution.Rightness + "'");
                    sql.Append(" , '" + DateTime.Now + "'");
                    sql.Append(" , '" + DateTime.Now + "')");

                    ExecuteQuery(sql.ToString());

                    sql.Remove(0, sql.Length);
                }
                _transaction.Commit();
            }
            catch (Exception ex)
            {
                // The exception is not rethrown. The caller returns normally and cannot tell from
                // the return whether the update was committed.
                _transaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                // connClose runs whether the transaction committed or rolled back.
                connClose();
            }
        }

        public Question InsertQuestion(Question question)
        {
            try
            {
                beginTransaction();

                //テストケースに対しての最大のQuestionインデックスを取得
                int count = 0;
                // The number of mapping rows for the course decides below whether order_index
                // continues the course's sequence or starts at 1.
                _cmd.CommandText = "SELECT COUNT(question_id) FROM course_qa_mapping WHERE course_id =" + question.CourseId;
                if ((Int64)_cmd.ExecuteScalar() > 0)
                {
                    count = (int)((Int64)_cmd.ExecuteScalar());
                }

                StringBuilder sql = new StringBuilder();

                //設問登録--------------------------------------------------
                sql.Append("INSERT INTO question");
                sql.Append(" (order_index, category_id, title, content, exposition, type, create_time, last_update_time)");
                sql.Append(" VALUES");
                if (count != 0)
                {
                    // The new question goes after the course's current highest order_index. For
                    // example, existing indexes 1, 2 and 5 give the new question 6. The new
                    // question's own mapping row is inserted later, so it is not counted here.
                    sql.Append(" ( (select Max(order_index)+1 from question q LEFT JOIN course_qa_mapping m ON q.question_id = m.question_id where m.course_id = " + question.CourseId + ")");
                }
                else
                {
                    // The first question of a course, or of a course with no mappings yet, gets
                    // order_index 1.
                    sql.Append(" ( 1");
                }
                sql.Append(" , " + question.CategoryId);
                sql.Append(" , '" + question.Title.Replace("'", "''") + "'");
                sql.Append(" , '" + question.Content.Replace("'", "''") + "'");
                sql.Append(" , '" + question.Exposition.Replace("'", "''") + "'");
                sql.Append(" , '" + ((int)question.Type) + "'");
                sql.Append(" , '" + DateTime.Now + "'");
                sql.Append(" , '" + DateTime.Now + "')");

                ExecuteQuery(sql.ToString());
                
                sql.Remove(0, sql.Length);


                //登録したQuestionのIdを取得
                question.Id = GetMaxValue("question");


                // Unlike UpdateQuestion, a null Solutions list is allowed here and simply inserts
                // no solution rows.
                if (question.Solutions != null)
                {
                    //解答登録--------------------------------------------------
                    foreach (Solution solution in question.Solutions)
                    {
                        sql.Append("INSERT INTO  solution");
                        sql.Append(" (question_id, order_index, is_richtext, content, check_uplow, rightness, create_time, last_update_time)");
                        sql.Append(" VALUES");
                        sql.Append(" (" + question.Id);
                        sql.Append(" , " + solution.Index);
                        sql.Append(" , '" + solution.IsRichText + "'");
                        sql.Append(" , '" + solution.Content.Replace("'", "''") + "'");
                        sql.Append(" , '" + solution.CheckUpLow + "'");
                        sql.Append(" , '" + solution.Rightness + "'");
                        sql.Append(" , '" + DateTime.Now + "'");
                        sql.Append(" , '" + DateTime.Now + "')");

                        ExecuteQuery(sql.ToString());

                        sql.Remove(0, sql.Length);
                    }
                }

                //設問・科目の紐付けを追加
                sql.Append("INSERT INTO course_qa_mapping");
                sql.Append(" (course_id, question_id)");
                sql.Append(" VALUES");
                sql.Append(" (" + question.CourseId);
                sql.Append(" , " + question.Id + ")");

                ExecuteQuery(sql.ToString());
                
                //作業用テキスト初期化
                sql.Remove(0, sql.Length);

                _transaction.Commit();
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
             }
            finally
            {
                connClose();
            }

            // The same object is returned whether the transaction committed or rolled back. After
            // a failure, its Id may already hold the value read inside the rolled-back
            // transaction.
            return question;


        }



        public void UpdateQuestionBase(Question question)
        {
            // This updates the question row only. It runs no connOpen, beginTransaction or
            // connClose of its own and leaves solution rows as they are.
            StringBuilder sql = new StringBuilder();
            //設問更新--------------------------------------------------
            sql.Append("UPDATE question SET");
            sql.Append(" order_index='" + question.Index + "'");
            sql.Append(" ,category_id='" + question.CategoryId + "'");
            sql.Append(" ,title='" + question.Title.Replace("'", "''") + "'");
            sql.Append(" ,content='" + question.Content.Replace("'", "''") + "'");
            sql.Append(" ,exposition='" + question.Exposition.Replace("'", "''") + "'");
            sql.Append(" ,type='" + ((int)question.Type) + "'");
            sql.Append(" ,last_update_time='" + DateTime.Now + "'");
            sql.Append(" WHERE");
            sql.Append(" question_id=" + question.Id);

            ExecuteQuery(sql.ToString());

        }
        public Question InsertQuestionBase(Question question)
        {
            try
            {
                // The steps match InsertQuestion, including the order_index rule and the Id
                // lookup, but no solution rows are inserted.
                beginTransaction();

                //テストケースに対しての最大のQuestionインデックスを取得
                int count = 0;
                _cmd.CommandText = "SELECT COUNT(question_id) FROM course_qa_mapping WHERE course_id =" + question.CourseId;
                if ((Int64)_cmd.ExecuteScalar() > 0)
                {
                    count = (int)((Int64)_cmd.ExecuteScalar());
                }

                StringBuilder sql = new StringBuilder();

                //設問登録--------------------------------------------------
                sql.Append("INSERT INTO question");
                sql.Append(" (order_index, category_id, title, content, exposition, type, create_time, last_update_time)");
                sql.Append(" VALUES");
                if (count != 0)
                {
                    sql.Append(" ( (select Max(order_index)+1 from question q LEFT JOIN course_qa_mapping m ON q.question_id = m.question_id where m.course_id = " + question.CourseId + ")");
                }
                else
                {
                    sql.Append(" ( 1");
                }
                sql.Append(" , " + question.CategoryId);
                sql.Append(" , '" + question.Title.Replace("'", "''") + "'");
                sql.Append(" , '" + question.Content.Replace("'", "''") + "'");
                sql.Append(" , '" + question.Exposition.Replace("'", "''") + "'");
                sql.Append(" , '" + ((int)question.Type) + "'");
                sql.Append(" , '" + DateTime.Now + "'");
                sql.Append(" , '" + DateTime.Now + "')");

                ExecuteQuery(sql.ToString());

                sql.Remove(0, sql.Length);


                //登録したQuestionのIdを取得
                question.Id = GetMaxValue("question");

                //設問・科目の紐付けを追加
                sql.Append("INSERT INTO course_qa_mapping");
                sql.Append(" (course_id, question_id)");
                sql.Append(" VALUES");
                sql.Append(" (" + question.CourseId);
                sql.Append(" , " + question.Id + ")");

                ExecuteQuery(sql.ToString());

                //作業用テキスト初期化
                sql.Remove(0, sql.Length);

                _transaction.Commit();
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                connClose();
            }

            return question;
        }
   
        public void DeleteQuestion(Question question)
        {
            try
            {
                // The question, its solutions and its course mappings are deleted in one
                // transaction, so a failure in any delete rolls back all three.
                beginTransaction();

                StringBuilder sql = new StringBuilder();

                //設問を削除
                sql.Append("DELETE FROM question");
                sql.Append(" WHERE question_id=" + question.Id);

                ExecuteQuery(sql.ToString());
                
                sql.Remove(0, sql.Length);


                //解答削除------------------------------------
                sql.Append("DELETE FROM solution");
                sql.Append(" WHERE question_id=" + question.Id);

                ExecuteQuery(sql.ToString());

                sql.Remove(0, sql.Length);

                //科目・設問のマッピングを削除
                sql.Append("DELETE FROM course_qa_mapping");
                sql.Append(" WHERE question_id=" + question.Id);

                ExecuteQuery(sql.ToString());

                sql.Remove(0, sql.Length);


                _transaction.Commit();
            }
            catch (Exception ex)
            {
                _transaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.ToString(), "エラー", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            finally
            {
                connClose();
            }
        }


        //------------------------------------------------------------------

        /// <summary>
        /// 解答取得
        /// </summary>
        /// <param name="question"></param>
        /// <returns></returns>
        private List<Solution> GetSolutions(Question question)
        {

            // GetSolutions expects the connection to be open already and leaves it open. Every
            // caller invokes it between connOpen and connClose.
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT");
            sql.Append(" solution_id");
            sql.Append(" ,order_index");
            sql.Append(" ,content");
            sql.Append(" ,is_richtext");
            sql.Append(" ,check_uplow");
            sql.Append(" ,rightness");
            sql.Append(" FROM");
            sql.Append(" solution");
            sql.Append(" WHERE");
            sql.Append(" question_id=" + question.Id);
            sql.Append(" ORDER BY");
            // Solutions come back in order_index order, which is the display order the Index
            // values set on insert.
            sql.Append(" order_index");

            List<Solution> solutions = new List<Solution>();

            _cmd.CommandText = sql.ToString();

            using (SQLiteDataReader reader = _cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    Solution solution = new Solution();
                    solution.Id = reader.GetInt32(0);
                    solution.Index = reader.GetInt32(1);
                    solution.Content = reader.GetString(2);
                    // These columns are read as text and converted. Convert.ToBoolean accepts
                    // "True" or "False" in any case and throws FormatException on any other text.
                    solution.IsRichText = Convert.ToBoolean(reader.GetString(3));
                    solution.CheckUpLow = Convert.ToBoolean(reader.GetString(4));
                    solution.Rightness = Convert.ToBoolean(reader.GetString(5));
                    solutions.Add(solution);
                }
            }

            return solutions;
        }

    }
}
