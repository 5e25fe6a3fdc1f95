namespace TrialExamCommon.Model
{
    /// <summary>
    /// 各コースの状態
    /// </summary>
    /// <remarks>NOT_OPERATION:未操作</remarks>
    /// <remarks>INTERRUPT:操作途中コース</remarks>
    /// <remarks>FINISHED:操作済みコース</remarks>
    public enum CourseStateType
    {
        /// <summary>
        /// Stored per course; the state moves from not yet started, to interrupted, to finished.
        /// </summary>
        NOT_OPERATION,
        INTERRUPT,
        FINISHED
    }
}
