namespace TrialExamCommon.Model
{
    /// <summary>
    /// 問題の種別
    /// </summary>
    /// <remarks>MULTIPLE_CHOISE:多項選択</remarks>
    /// <remarks>SINGLE_CHOISE:単項選択</remarks>
    /// <remarks>DESCRIPTION:記述式</remarks>
    public enum QuestionType
    {
        /// <summary>
        /// Multiple choice, single choice, or written answer.
        /// </summary>
        MULTIPLE_CHOISE,
        SINGLE_CHOISE,
        DESCRIPTION
    }
}
