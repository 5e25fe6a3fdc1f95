/*
 * Holds one answer choice of a question: its question and solution ids, its text, whether it is
 * correct (Rightness) and whether it is checked (IsChecked). Only plain get/set properties over
 * protected fields are defined here. Any further members come from BaseModel.
 */
namespace TrialExamCommon.Model
{
    /// <summary>
    /// 回答に関してのデーターモデル
    /// </summary>
    public class Answer : BaseModel
    {

        #region メンバ変数
        /// <summary>
        /// Protected fields, so derived models can read or set them directly without the
        /// properties.
        /// </summary>
        protected int question_id;
        protected int solution_id;
        protected string answer_text;
        /// <summary>
        /// Rightness and IsChecked are separate flags, each false on a new instance.
        /// </summary>
        protected bool rightness;
        protected bool isChecked;
        #endregion

        #region プロパティ
        /// <summary>
        /// 問題ID
        /// </summary>
        public int QuestionId
        {
            get { return question_id; }
            set { question_id = value; }
        }
        /// <summary>
        /// 回答ID
        /// </summary>
        public int SolutionId
        {
            get { return solution_id; }
            set { solution_id = value; }
        }
        /// <summary>
        /// 回答テキスト
        /// </summary>
        public string AnswerText
        {
            get { return answer_text; }
            set { answer_text = value; }
        }
        /// <summary>
        /// 正誤情報
        /// </summary>
        public bool Rightness
        {
            get { return rightness; }
            set { rightness = value; }
        }
        /// <summary>
        /// チェック情報
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }
        #endregion

        public Answer()
        {
        }

    }
}
