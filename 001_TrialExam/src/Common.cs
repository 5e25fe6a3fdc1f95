/*
 * Holds static per-course exam state that other code shares: parallel arrays indexed by each
 * course's position in the list given to Init, plus a current course number and three fixed
 * colours. The arrays stay null until Init runs, so it must be called before they are read, and
 * each call replaces every array. For each course, Init picks the starting question number from
 * the course status. It asks the course DAO for counts on interrupted and finished courses, and it
 * resets the remaining time of courses not yet started from their Timer in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using TrialExamCommon.DAO;
using TrialExamCommon.Model;

namespace TrialExam
{
    /// <summary>
    /// 共通メソッドのクラス
    /// </summary>
    public class Common
    {
        #region メンバ
        //科目番号(パス番号)
        public static int cNum = -1;
        //問題番号
        public static int[] qNumArray = null;

        //解答済科目
        public static bool[] isConfirmed = null;
        //科目開始時
        public static bool[] isFirst = null;
        //問題をランダムにするかどうか
        public static bool[] isRandom = null;
        //制限時間なしにするかどうか
        public static bool[] isNoLimit = null;

        //受験時の基本色
        public static Color baseColor = Color.FromArgb(051, 204, 204);
        //受験時の上部の色
        public static Color graphTopColor = Color.FromArgb(060, 179, 113);
        //受験時の下部の色
        public static Color graphColor = Color.FromArgb(152, 220, 183);

        #endregion

        #region 各種メソッド
        /// <summary>
        /// 問題の初期化
        /// </summary>
        /// <param name="coursesList">科目リスト</param>
        public static void Init(List<Course> coursesList)
        {
            //科目の数
            int num = coursesList.Count;

            // Each array gets one slot per course, so index i always matches coursesList[i], and
            // an empty list gives zero-length arrays. For example, a not-started course gets -1,
            // an interrupted one with 3 visited questions gets 4, and a finished one with 10
            // questions gets 9. A status matching none of the three handled states leaves its
            // qNumArray entry at the default 0.
            qNumArray = new int[num];
            isConfirmed = new bool[num];
            isFirst = new bool[num];
            isRandom = new bool[num];
            isNoLimit = new bool[num];

            //変数の初期化
            for (int i = 0; i < num; i++)
            {
                isConfirmed[i] = false;
            }

            for (int i = 0; i < num; i++)
            {
                // Every course starts marked as at its first entry. The isConfirmed, isRandom and
                // isNoLimit arrays stay false, which is also the value a new bool array already
                // holds.
                isFirst[i] = true;
            }

            for (int i = 0; i < num; i++)
            {
                isRandom[i] = false;
            }

            for (int i = 0; i < num; i++)
            {
                isNoLimit[i] = false;
            }

            //「科目一覧」から科目の状態を取得
            for (int i = 0; i < num; i++)
            {
                //未解答科目
                CourseStateType unansweredCourse = CourseStateType.NOT_OPERATION;
                //解答中科目
                CourseStateType confirmingCourse = CourseStateType.INTERRUPT;
                //解答済科目
                CourseStateType confirmedCourse = CourseStateType.FINISHED;

                //「科目一覧」から科目の状態を取得
                var type = coursesList[i].Status;

                //未解答科目の場合
                if (type == unansweredCourse)
                {
                    //未開始を示す値を代入
                    qNumArray[i] = -1;
                    // 残り時間を初期化
                    coursesList[i].RemainTime = TimeSpan.FromMilliseconds(coursesList[i].Timer);
                }
                //解答中科目の場合
                else if (type == confirmingCourse)
                {
                    //最後まで解答した問題の問題数にする
                    qNumArray[i] = TrialExamDao.GetCourseDao().GetVisitedQuestionCount(coursesList[i].Id) + 1;
                }
                //解答済科目の場合
                else if (type == confirmedCourse)
                {
                    //科目内最後の問題数にする
                    qNumArray[i] = TrialExamDao.GetCourseDao().GetQuestionCount(coursesList[i].Id) - 1;
                }
            }
        }
        #endregion
    }
}
