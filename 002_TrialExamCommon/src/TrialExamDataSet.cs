/*
 * Defines in-memory tables for answers and course state. Each table class names itself "answer" or
 * "course" and adds all its columns in its constructor, so a new instance is empty but typed. No
 * primary key or constraint is declared, and every column allows DBNull by default, so unset cells
 * read back as DBNull rather than 0 or false.
 */
using System;
using System.Data;

namespace TrialExamCommon
{
    /// <summary>
    /// 受験中の解答とコースの状態を保持するデータセット
    /// </summary>
    public class TrialExamDataSet : DataSet
    {
        /// <summary>
        /// 解答テーブル
        /// </summary>
        public class answerDataTable : DataTable
        {
            public answerDataTable()
                : base("answer")
            {
                Columns.Add("answer_id", typeof(int));
                Columns.Add("question_id", typeof(int));
                Columns.Add("solution_id", typeof(int));
                Columns.Add("answer_text", typeof(string));
                Columns.Add("rightness", typeof(bool));
                Columns.Add("is_checked", typeof(bool));
                Columns.Add("order_index", typeof(int));
            }
        }

        /// <summary>
        /// コーステーブル
        /// </summary>
        public class courseDataTable : DataTable
        {
            public courseDataTable()
                : base("course")
            {
                Columns.Add("course_id", typeof(int));
                Columns.Add("status", typeof(int));
                // Remaining time is kept as a TimeSpan here, while Course.Timer elsewhere counts
                // milliseconds.
                Columns.Add("remain_time", typeof(TimeSpan));
                Columns.Add("random", typeof(bool));
            }
        }
    }
}
