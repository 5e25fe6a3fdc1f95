/*
 * Stores courses in the course table and mirrors course progress, meaning status, remaining time
 * and the random flag, in an in-memory courseDataTable given to the constructor. Reads open and
 * close the shared connection around a reader, and updates go through ExecuteQuery. InsertCourse
 * and DeleteCourse run inside the shared transaction from beginTransaction, commit at the end, and
 * on any exception roll back and show the error instead of throwing. DeleteCourse removes the
 * course's solutions, mappings and questions before the course row itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;

namespace TrialExamCommon.DAO.sqlite
{
	public class CourseDao : CommonDao, ICourseDao
	{
		/// <summary>
		/// In-memory course rows whose columns are filled in the order course_id, status,
		/// remain_time, random, as the LoadDataRow calls below pass them.
		/// </summary>
		TrialExamDataSet.courseDataTable _dtCourse;

		public CourseDao(TrialExamDataSet.courseDataTable dtCourse) : base()
		{
			_dtCourse = dtCourse;
		}

		/// <summary>
		/// すべてのコースを取得する
		/// </summary>
		/// <returns>コース一覧</returns>
		public List<TrialExamCommon.Model.Course> GetCourses()
		{
			StringBuilder query = new StringBuilder();

			query.Append("SELECT");
			query.Append(" course_id");
			query.Append(" ,name");
			query.Append(" ,comment");
			query.Append(" ,timer");
			query.Append(" ,random");
			query.Append(" ,remain_time");
			query.Append(" ,status");
			query.Append(" FROM");
			query.Append(" course");

			List<TrialExamCommon.Model.Course> courses = new List<TrialExamCommon.Model.Course>();

			connOpen();

			_cmd.CommandText = query.ToString();

			using (SQLiteDataReader reader = _cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					TrialExamCommon.Model.Course course = new TrialExamCommon.Model.Course();
					course.Id = reader.GetInt32(0);
					course.Name = reader.GetString(1);
					course.Comment = reader.GetString(2);
					course.Timer = reader.GetInt32(3);
					// random holds the text of a bool, as UpdateCourse writes it, e.g. "True",
					// which Convert.ToBoolean parses back.
					course.Random = Convert.ToBoolean(reader.GetString(4));
					if (!reader.IsDBNull(5))
					{
						// remain_time holds milliseconds, e.g. 90000 becomes a TimeSpan of 1.5
						// minutes; a null value keeps the model's default.
						course.RemainTime = TimeSpan.FromMilliseconds(reader.GetInt32(5));
					}
					if (!reader.IsDBNull(6))
					{
						course.Status = (TrialExamCommon.Model.CourseStateType)reader.GetInt32(6);
					}
					courses.Add(course);
				}
			}

			connClose();

			return courses;
		}

		/// <summary>
		/// IDからコースを取得する
		/// </summary>
		/// <param name="id">ID</param>
		/// <returns>コース</returns>
		public TrialExamCommon.Model.Course GetCourseById(Int32 id)
		{
			StringBuilder query = new StringBuilder();

			query.Append("SELECT");
			query.Append(" course_id");
			query.Append(" ,name");
			query.Append(" ,comment");
			query.Append(" ,timer");
			query.Append(" ,random");
			query.Append(" ,remain_time");
			query.Append(" ,status");
			query.Append(" FROM");
			query.Append(" course");
			query.Append(" WHERE");
			query.Append(" course_id=" + id);

			// If no row matches, this Course with default values is returned, not null.
			TrialExamCommon.Model.Course course = new TrialExamCommon.Model.Course();

			connOpen();

			_cmd.CommandText = query.ToString();

			using (SQLiteDataReader reader = _cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					course.Id = reader.GetInt32(0);
					course.Name = reader.GetString(1);
					course.Comment = reader.GetString(2);
					course.Timer = reader.GetInt32(3);
					course.Random = Convert.ToBoolean(reader.GetString(4));
					if (!reader.IsDBNull(5))
					{
						course.RemainTime = TimeSpan.FromMilliseconds(reader.GetInt32(5));
					}
					if (!reader.IsDBNull(6))
					{
						course.Status = (TrialExamCommon.Model.CourseStateType)reader.GetInt32(6);
					}
				}
			}

			connClose();

			return course;
		}

		public Int32 GetQuestionCount(Int32 id)
		{
			int count = 0;
			StringBuilder query = new StringBuilder();
			query.Append("SELECT COUNT(question_id) FROM course_qa_mapping");
			query.Append(" WHERE course_id=" + id);

			connOpen();

			_cmd.CommandText = query.ToString();

			// Both ExecuteScalar calls run the same COUNT; a count of 0 leaves count at 0.
			if ((long)_cmd.ExecuteScalar() > 0)
			{
				count = (int)(long)_cmd.ExecuteScalar();
			}

			connClose();

			return count;
		}

		public Int32 GetVisitedQuestionCount(Int32 id)
		{
			// Each mapped question whose id is in the list from answerDao.GetQuestions counts
			// once, e.g. mapped 1, 2, 3 and listed 2, 3, 7 give 2.
			IAnswerDao answerDao = TrialExamDao.GetAnswerDao();

			List<Int32> questions = answerDao.GetQuestions(id);

			int visitedCount = 0;
			StringBuilder query = new StringBuilder();
			query.Append("SELECT question_id FROM course_qa_mapping");
			query.Append(" WHERE course_id=" + id);

			connOpen();

			_cmd.CommandText = query.ToString();

			using (SQLiteDataReader reader = _cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					if (questions.Contains(reader.GetInt32(0)))
					{
						visitedCount++;					
					}
				}
			}

			connClose();

			return visitedCount;
		}

		public void UpdateReminTime(TrialExamCommon.Model.Course course)
		{
			StringBuilder query = new StringBuilder();
			query.Append("UPDATE course SET");
			// RemainTime is written in milliseconds, the unit GetCourses reads back, e.g. 1.5
			// minutes writes 90000.
			query.Append(" remain_time='" +  course.RemainTime.TotalMilliseconds + "'");
			query.Append(" WHERE");
			query.Append(" course_id=" + course.Id);

			ExecuteQuery(query.ToString());
		}

		public void UpdateState(TrialExamCommon.Model.Course course)
		{
			StringBuilder query = new StringBuilder();
			query.Append("UPDATE course SET");
			query.Append(" status='" + (int)course.Status + "'");
			query.Append(" WHERE");
			query.Append(" course_id=" + course.Id);

			ExecuteQuery(query.ToString());
		}

		public void ResetCourse(TrialExamCommon.Model.Course course)
		{
			StringBuilder query = new StringBuilder();
			query.Append("UPDATE course SET");
			query.Append(" status=0");
			// timer is in milliseconds, as InitDataTable also reads it, so copying it gives
			// remain_time the full time back.
			query.Append(" ,remain_time=timer");
			query.Append(" WHERE");
			query.Append(" course_id=" + course.Id);

			ExecuteQuery(query.ToString());
		}

		public void UpdateCourse(TrialExamCommon.Model.Course course)
		{
			StringBuilder query = new StringBuilder();
			query.Append("UPDATE course SET");
			query.Append(" name='" + (course.Name ?? "").Replace("'", "''") + "'");
			query.Append(" ,comment='" + course.Comment.Replace("'", "''") + "'");
			query.Append(" ,timer='" + course.Timer + "'");
			// The bool is written as its text, which GetCourses parses with Convert.ToBoolean.
			query.Append(" ,random='" + course.Random + "'");
			// Saving a course clears its progress, setting remain_time and status to 0.
			query.Append(" ,remain_time=0");
			query.Append(" ,status = 0");
			query.Append(" ,last_update_time='" + DateTime.Now + "'");
			query.Append(" WHERE");
			query.Append(" course_id=" + course.Id);

			ExecuteQuery(query.ToString());
		}

		/// <summary>
		/// コースの挿入を行う
		/// </summary>
		/// <param name="course">挿入するコース</param>
		/// <returns>挿入したコース</returns>
		public TrialExamCommon.Model.Course InsertCourse(TrialExamCommon.Model.Course course)
		{
			try
			{
				beginTransaction();

				StringBuilder query = new StringBuilder();
				query.Append("INSERT INTO course");
				query.Append(" (name, comment, timer, random, remain_time, status, create_time, last_update_time)");
				query.Append(" VALUES");
				query.Append(" ('" + (course.Name ?? "").Replace("'", "''") + "'");
				query.Append(" , '" + course.Comment.Replace("'", "''") + "'");
				query.Append(" , '" + course.Timer + "'");
				query.Append(" , '" + course.Random + "'");
				query.Append(" , 0");
				query.Append(" , 0");
				query.Append(" , '" + DateTime.Now + "'");
				query.Append(" , '" + DateTime.Now + "')");

				ExecuteQuery(query.ToString());

				// The new id is read as MAX(course_id) on the same connection and transaction,
				// before the commit.
				course.Id = GetMaxValue("course");

				_transaction.Commit();
			}
			catch (Exception error)
			{
				// After a failure the error is shown and course is still returned.
				_transaction.Rollback();
				MessageBox.Show(error.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				connClose();
			}

			return course;
		}

		/// <summary>
		/// コースを削除する
		/// </summary>
		/// <param name="course">削除するコース</param>
		public void DeleteCourse(TrialExamCommon.Model.Course course)
		{
			try
			{
				beginTransaction();

				StringBuilder query = new StringBuilder();
				query.Append("SELECT question_id");
				query.Append(" FROM course_qa_mapping");
				query.Append(" WHERE course_id=" + course.Id);
				_cmd.CommandText = query.ToString();
				// The builder is emptied so the DELETE statements below can reuse it.
				query.Remove(0, query.Length);

				List<Int32> delList = new List<Int32>();

				// The using block closes the reader before ExecuteQuery reuses _cmd for the
				// deletes.
				using (SQLiteDataReader reader = _cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						delList.Add(reader.GetInt32(0));
					}
				}

				StringBuilder whereQuery = new StringBuilder();
				foreach (Int32 id in delList)
				{
					// Each id adds " OR question_id=n", e.g. " OR question_id=4 OR question_id=9".
					whereQuery.Append(" OR question_id=" + id);
				}

				// With no mapped questions, only the course row is deleted.
				if (whereQuery.Length > 0)
				{
					// Removing the first four characters drops the leading " OR ", so the example
					// becomes " WHERE question_id=4 OR question_id=9".
					whereQuery.Remove(0, 4);
					whereQuery.Insert(0, " WHERE ");

					// Solutions go first, then the mappings and questions, with the same WHERE
					// clause for all three tables.
					query.Append("DELETE FROM solution");
					query.Append(whereQuery.ToString());
					ExecuteQuery(query.ToString());
					query.Remove(0, query.Length);

					query.Append("DELETE FROM course_qa_mapping");
					query.Append(whereQuery.ToString());
					ExecuteQuery(query.ToString());
					query.Remove(0, query.Length);

					query.Append("DELETE FROM question");
					query.Append(whereQuery.ToString());
					ExecuteQuery(query.ToString());
					query.Remove(0, query.Length);
				}

				query.Append("DELETE FROM course");
				query.Append(" WHERE course_id=" + course.Id);
				ExecuteQuery(query.ToString());

				_transaction.Commit();
			}
			catch (Exception error)
			{
				_transaction.Rollback();
				MessageBox.Show(error.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				connClose();
			}
		}

		public void UpdateDatatable(TrialExamCommon.Model.Course course)
		{
			// Only the first row with this course_id is used when updating.
			DataRow[] row = _dtCourse.Select("course_id = " + course.Id, "course_id");

			if (row.Length == 0)
			{
				// A missing row is added with its values in column order; true accepts the change
				// so the row counts as unchanged.
				object[] array = { course.Id, (int)course.Status, course.RemainTime, course.Random };
				_dtCourse.LoadDataRow(array, true);
			}
			else
			{
				row[0]["course_id"] = course.Id;
				row[0]["status"] = course.Status;
				row[0]["remain_time"] = course.RemainTime;
				row[0]["random"] = course.Random;
			}
		}

		public TrialExamCommon.Model.Course GetCourseFromDatatable(Int32 id)
		{
			DataRow[] row = _dtCourse.Select("course_id = " + id, "course_id");

			// Returns null when the table has no row with this id.
			if (row.Length == 0)
			{
				return null;
			}

			TrialExamCommon.Model.Course course = new TrialExamCommon.Model.Course();
			course.Id = (Int32)row[0]["course_id"];
			course.Status = (TrialExamCommon.Model.CourseStateType)(int)row[0]["status"];
			// remain_time holds a TimeSpan here, unlike the milliseconds kept in the database.
			course.RemainTime = (TimeSpan)row[0]["remain_time"];
			course.Random = Convert.ToBoolean(row[0]["random"]);

			return course;
		}

		public void InitDataTable(TrialExamCommon.Model.Course course)
		{
			// The starting remaining time is the full timer, converted from milliseconds, e.g.
			// Timer 600000 gives 10 minutes.
			object[] array = { course.Id, (int)course.Status, TimeSpan.FromMilliseconds(course.Timer), course.Random };
			_dtCourse.LoadDataRow(array, true);
		}
	}
}
