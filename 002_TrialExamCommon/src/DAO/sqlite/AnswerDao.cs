/*
 * Works on answers held in an in-memory typed DataTable handed in by the caller, reading with
 * DataTable.Select and adding rows with LoadDataRow. Lookups scoped to a course first ask the
 * question DAO, fetched through the static TrialExamDao.GetQuestionDao, for the course's
 * questions, then keep only answer rows whose question_id is among them. Each answer row also
 * carries an order_index taken from the caller's index argument, and GetQuestions and
 * GetQuestionIdByIndex use it to put questions in answering order. New rows get the table's
 * largest answer_id plus one, or 1 when the table is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TrialExamCommon.Model;
namespace TrialExamCommon.DAO.sqlite
{
    public class AnswerDao : IAnswerDao
    {
        /// <summary>
        /// Shared with whoever built this DAO, so every row edited, added or deleted here is
        /// visible to other holders of the same table.
        /// </summary>
        private TrialExamDataSet.answerDataTable _dtAnswer;

        public AnswerDao(TrialExamDataSet.answerDataTable dtAnswer)
        {
            this._dtAnswer = dtAnswer;
        }

        public List<Answer> GetAnswers()
        {
            // Select with no filter returns every current row; rows marked Deleted are left out.
            DataRow[] rows = this._dtAnswer.Select();
            List<Answer> answers = new List<Answer>();
            for (int i = 0; i < rows.Length; ++i)
            {
                Answer answer = new Answer();
                answer.Id = (int)(rows[i]["answer_id"]);
                answer.QuestionId = (int)rows[i]["question_id"];
                answer.SolutionId = (int)rows[i]["solution_id"];
                answer.AnswerText = rows[i]["answer_text"].ToString();
                // The flags are read back through their text, so Convert.ToBoolean accepts "True"
                // or "False" in any case and throws FormatException on anything else, including an
                // empty DBNull value.
                answer.Rightness = Convert.ToBoolean(rows[i]["rightness"].ToString());
                answer.IsChecked = Convert.ToBoolean(rows[i]["is_checked"].ToString());                
                answers.Add(answer);
            }
            return answers;
        }

        /// <summary>
        /// Returns each question id of the course once, in order_index order, or an empty list when
        /// the course has no questions.
        /// </summary>
        public List<int> GetQuestions(int courseId) {
            List<int> questions = new List<int>();
            QuestionDao questionDao = TrialExamDao.GetQuestionDao();
            List<Question> questionList = questionDao.GetQuestionsByCourseIdNotOrder(courseId);
            // Checked first because Remove(0, 4) on an empty filter string would throw.
            if (questionList.Count != 0)
            {
                DataView dv = new DataView(this._dtAnswer, "", "order_index", DataViewRowState.CurrentRows);
                string filter = "";
                foreach (Question question in questionList)
                {
                    // Each term starts with " OR ", and the first four characters are cut below;
                    // ids 3 and 8 give "question_id=3 OR question_id=8".
                    filter += " OR question_id=" + question.Id;
                }
                filter = filter.Remove(0, 4);
                dv.RowFilter = filter;
                int currentQuestion = 0;
                foreach (DataRowView row in dv)
                {
                    // Duplicates are removed only against the previous row, which works because
                    // sorting by order_index keeps a question's rows together when they share one
                    // index; rows (5, idx 1), (5, idx 1), (7, idx 2) give [5, 7].
                    if (currentQuestion != (int)row["question_id"])
                    {
                        questions.Add((int)row["question_id"]);
                    }
                    currentQuestion = (int)row["question_id"];
                }
            }
            return questions;
        }


        /// <summary>
        /// Returns null when no row matches, otherwise the first match.
        /// </summary>
        public Answer GetAnswerById(int id) {
            DataRow[] rows = this._dtAnswer.Select("answer_id = " + id);
            Answer answer = null;
            if (rows.Length != 0)
            {                
                answer = new Answer();
                answer.Id = (int)(rows[0]["answer_id"]);
                answer.QuestionId = (int)rows[0]["question_id"];
                answer.SolutionId = (int)rows[0]["solution_id"];
                answer.AnswerText = rows[0]["answer_text"].ToString();
                answer.Rightness = Convert.ToBoolean(rows[0]["rightness"].ToString());
                answer.IsChecked = Convert.ToBoolean(rows[0]["is_checked"].ToString());
            }
            return answer;
        }

        /// <summary>
        /// Several courses can use the same order_index, so each matching row's question is checked
        /// against this course's questions; the first that belongs wins, otherwise 0.
        /// </summary>
        public int GetQuestionIdByIndex(int index, int courseId)
        {
            int questionId = 0;
            QuestionDao questionDao = TrialExamDao.GetQuestionDao();
            List<Question> question = questionDao.GetQuestionsByCourseIdNotOrder(courseId);
            foreach(DataRow row in _dtAnswer.Select("order_index = "+index)){
                questionId = (int)row["question_id"];
                if (question.Find(delegate(Question q) { return q.Id == questionId; }) != null)
                {
                    return questionId;
                }
            }
            return 0;                          
        }

        public List<Answer> GetAnswerByQuestionId(int questionId) {     
            // Returns an empty list when the question has no answer rows.
            DataRow[] rows = this._dtAnswer.Select("question_id = " + questionId);
            
            List<Answer> answers = new List<Answer>();                        
            for(int i = 0; i< rows.Length; i++){
                Answer answer = new Answer();
                answer.Id = (int)(rows[i]["answer_id"]);
                answer.QuestionId = (int)rows[i]["question_id"];
                answer.SolutionId = (int)rows[i]["solution_id"];
                answer.AnswerText = rows[i]["answer_text"].ToString();
                answer.Rightness = Convert.ToBoolean(rows[i]["rightness"].ToString());
                answer.IsChecked = Convert.ToBoolean(rows[i]["is_checked"].ToString());                
                answers.Add(answer);
            }
            return answers;            
        }        

        public Answer UpdateAnswer(Answer answer, int index) {
            // Rows are sorted by solution_id, so when several exist only the lowest one is
            // overwritten below.
            DataRow[] rows = this._dtAnswer.Select("question_id = " + answer.QuestionId,"solution_id");

            if (rows.Length == 0)
            {
                // An aggregate in the filter finds the row holding the largest id; if the largest
                // is 12, the new row gets 13.
                if (_dtAnswer.Select("answer_id = MAX(answer_id)").Length != 0)
                {
                    answer.Id = (int)_dtAnswer.Select("answer_id = MAX(answer_id)")[0]["answer_id"] + 1;
                }
                else
                {
                    answer.Id = 1;
                }
                // The values are positional and must follow the table's column order, with
                // order_index last.
                object[] newRow = { answer.Id,answer.QuestionId,answer.SolutionId,answer.AnswerText,answer.Rightness,answer.IsChecked,index};
                // Passing true accepts the change, so the row is loaded as Unchanged rather than
                // Added.
                this._dtAnswer.LoadDataRow(newRow,true);
            }
            else
            {
                rows[0]["question_id"] = answer.QuestionId;
                rows[0]["solution_id"] = answer.SolutionId;
                rows[0]["answer_text"] = answer.AnswerText;
                rows[0]["rightness"] = answer.Rightness;
                rows[0]["order_index"] = index;
                rows[0]["is_checked"] = answer.IsChecked;  
            }

            return answer;
        }

        /// <summary>
        /// Replaces every answer row for the question of the first list item with the given
        /// answers; an empty list throws on answers[0].
        /// </summary>
        public List<Answer> UpdateAnswer(List<Answer> answers, int index)
        {
            DataRow[] rows = this._dtAnswer.Select("question_id = " + answers[0].QuestionId, "solution_id");
            if (rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    // Delete marks the rows as Deleted, so the Select calls below no longer return
                    // them.
                    row.Delete();
                }
            }
            foreach (Answer answer in answers)
            {
                // The maximum is looked up again after each load, so with a current maximum of 20,
                // three answers get ids 21, 22 and 23.
                if (_dtAnswer.Select("answer_id = MAX(answer_id)").Length != 0)
                {
                    answer.Id = (int)_dtAnswer.Select("answer_id = MAX(answer_id)")[0]["answer_id"] + 1;
                }
                else
                {
                    answer.Id = 1;
                }
                object[] newRow = { answer.Id, answer.QuestionId, answer.SolutionId, answer.AnswerText, answer.Rightness, answer.IsChecked, index };
                this._dtAnswer.LoadDataRow(newRow, true);
            }
            return answers;
        }

        /// <summary>
        /// Every row of the answer's question gets the same is_checked value, whichever solution
        /// the answer names.
        /// </summary>
        public void UpdateIsChecked(Answer answer)
        {           
            DataRow[] rows = this._dtAnswer.Select("question_id = " + answer.QuestionId);
            if(rows.Length != 0)
            {
                foreach (DataRow row in rows)
                {
                    row["is_checked"] = answer.IsChecked;
                }
            }
        }
    }
}
