/*
 * Holds one course: its name, comment, a timer value, a random flag, remaining time and a
 * CourseStateType status. Every property is a plain get/set over a protected field with no checks.
 * A new instance has a zero RemainTime, a false Random flag and Status at CourseStateType's zero
 * value.
 */
using System;

namespace TrialExamCommon.Model
{
    /// <summary>
    /// コースのデータクラス
    /// </summary>
    public class Course : BaseModel
    {
        #region メンバ変数
        protected string name;
        protected string comment;
        /// <summary>
        /// Timer and remainTime are stored independently. Nothing here derives one from the other.
        /// </summary>
        protected int timer;
        protected bool random;
        protected TimeSpan remainTime;
        protected CourseStateType status;
        #endregion

        #region プロパティ
        /// <summary>
        /// コース名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// メモ
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        /// <summary>
        /// タイマー
        /// </summary>
        public int Timer
        {
            get { return timer; }
            set { timer = value; }
        }
        /// <summary>
        /// ランダム
        /// </summary>
        public bool Random
        {
            get { return random; }
            set { random = value; }
        }
        /// <summary>
        /// 残り時間
        /// </summary>
        public TimeSpan RemainTime
        {
            get { return remainTime; }
            set { remainTime = value; }
        }
        /// <summary>
        /// 状態
        /// </summary>
        public CourseStateType Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion

        public Course()
        {
        }
    }
}
