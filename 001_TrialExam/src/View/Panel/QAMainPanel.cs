/*
 * Shows one exam question at a time within a course session and records the examinee's answer. The
 * current question's position is kept in Common.qNumArray, indexed by Common.cNum, and the current
 * Question is held in a field. Next and Back save the answer through SaveAnswer, persist the
 * course, fetch the neighbouring question by index and rebuild the controls with ShowQuestion.
 * ShowQuestion creates one radio button, check box or text box per solution, in solution order,
 * and SaveAnswer reads those lists back by the same index, so both must run against the same
 * question. A one-second timer counts down course.RemainTime, and every exit (finish, time-over,
 * interrupt, review) adds or reveals another panel on the parent and then disposes this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TrialExamCommon;
using TrialExamCommon.Model;
using TrialExamCommon.DAO;
using TrialExamCommon.Compornent;
using TrialExam.Tool;
using System.Text.RegularExpressions;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// 問題・解答表示パネル
    /// </summary>
    public class QAMainPanel : UserControl
    {
        // DAO
        private IQuestionDao qDao;
        private IAnswerDao aDao;

        // 受験コースのモデル
        private Course course;

        // コースの問題数
        private int qCount;

        // 問題のモデル
        private Question question;

        // 問題が選択肢の場合のラジオボタンのリスト
        // 一問解答ごとに更新する
        private List<RadioButton> rbList;

        // 問題が複数解答の場合のチェックボックスのリスト
        // 一問解答ごとに更新する
        private List<CheckBox> chkList;

        // 問題が文字入力の場合のテキストボックス
        // 一問解答ごとに更新する
        private List<TextBox> txtbList;

        // 残り時間の判定・減算用
        private TimeSpan zeroTime;
        private TimeSpan oneSecond;

        #region デザイナ器生成コード
        /// <summary>
        /// Disposing timer1 stops its ticks, so no countdown step runs against a panel that is
        /// being torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            timer1.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created enabled with a 1000 ms interval, so the countdown needs no separate
        /// start call; btnConfirm is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlRightButtons = new System.Windows.Forms.Panel();
            this.btnNext = new TrialExamCommon.Compornent.ButtonEx();
            this.btnBack = new System.Windows.Forms.Button();
            this.pnlLeftButtons = new System.Windows.Forms.Panel();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnBreak = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlRemainTime = new System.Windows.Forms.Panel();
            this.labelQNum = new System.Windows.Forms.Label();
            this.labelTimeTxt = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.chkCheck = new System.Windows.Forms.CheckBox();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlQuestion = new System.Windows.Forms.Panel();
            this.groupBox2.SuspendLayout();
            this.pnlRightButtons.SuspendLayout();
            this.pnlLeftButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlRemainTime.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.pnlRightButtons);
            this.groupBox2.Controls.Add(this.pnlLeftButtons);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.groupBox2.Location = new System.Drawing.Point(10, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(752, 56);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // pnlRightButtons
            // 
            this.pnlRightButtons.Controls.Add(this.btnNext);
            this.pnlRightButtons.Controls.Add(this.btnBack);
            this.pnlRightButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRightButtons.Location = new System.Drawing.Point(560, 18);
            this.pnlRightButtons.Name = "pnlRightButtons";
            this.pnlRightButtons.Size = new System.Drawing.Size(189, 35);
            this.pnlRightButtons.TabIndex = 5;
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.SystemColors.Control;
            this.btnNext.Location = new System.Drawing.Point(97, 2);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "次へ";
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.SystemColors.Control;
            this.btnBack.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBack.Location = new System.Drawing.Point(3, 2);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "前へ";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pnlLeftButtons
            // 
            this.pnlLeftButtons.Controls.Add(this.btnConfirm);
            this.pnlLeftButtons.Controls.Add(this.btnBreak);
            this.pnlLeftButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftButtons.Location = new System.Drawing.Point(3, 18);
            this.pnlLeftButtons.Name = "pnlLeftButtons";
            this.pnlLeftButtons.Size = new System.Drawing.Size(265, 35);
            this.pnlLeftButtons.TabIndex = 4;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.btnConfirm.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConfirm.Location = new System.Drawing.Point(104, 2);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(134, 23);
            this.btnConfirm.TabIndex = 7;
            this.btnConfirm.Text = "レビュー画面に戻る";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Visible = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnBreak
            // 
            this.btnBreak.BackColor = System.Drawing.SystemColors.Control;
            this.btnBreak.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnBreak.Location = new System.Drawing.Point(13, 2);
            this.btnBreak.Name = "btnBreak";
            this.btnBreak.Size = new System.Drawing.Size(75, 23);
            this.btnBreak.TabIndex = 6;
            this.btnBreak.Text = "中断";
            this.btnBreak.UseVisualStyleBackColor = false;
            this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.groupBox1);
            this.pnlHeader.Controls.Add(this.labelTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlHeader.Size = new System.Drawing.Size(772, 80);
            this.pnlHeader.TabIndex = 10;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlRemainTime);
            this.groupBox1.Controls.Add(this.chkCheck);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(10, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(752, 55);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            // 
            // pnlRemainTime
            // 
            this.pnlRemainTime.Controls.Add(this.labelQNum);
            this.pnlRemainTime.Controls.Add(this.labelTimeTxt);
            this.pnlRemainTime.Controls.Add(this.labelTime);
            this.pnlRemainTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRemainTime.Location = new System.Drawing.Point(444, 15);
            this.pnlRemainTime.Name = "pnlRemainTime";
            this.pnlRemainTime.Size = new System.Drawing.Size(305, 37);
            this.pnlRemainTime.TabIndex = 31;
            // 
            // labelQNum
            // 
            this.labelQNum.AutoSize = true;
            this.labelQNum.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelQNum.Location = new System.Drawing.Point(40, 6);
            this.labelQNum.Name = "labelQNum";
            this.labelQNum.Size = new System.Drawing.Size(102, 15);
            this.labelQNum.TabIndex = 31;
            this.labelQNum.Text = "10問目 / 20問";
            // 
            // labelTimeTxt
            // 
            this.labelTimeTxt.AutoSize = true;
            this.labelTimeTxt.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTimeTxt.Location = new System.Drawing.Point(173, 6);
            this.labelTimeTxt.Name = "labelTimeTxt";
            this.labelTimeTxt.Size = new System.Drawing.Size(69, 15);
            this.labelTimeTxt.TabIndex = 30;
            this.labelTimeTxt.Text = "残り時間：";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTime.Location = new System.Drawing.Point(248, 5);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(42, 15);
            this.labelTime.TabIndex = 29;
            this.labelTime.Text = "10:00";
            // 
            // chkCheck
            // 
            this.chkCheck.AutoSize = true;
            this.chkCheck.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkCheck.Location = new System.Drawing.Point(16, 20);
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.Size = new System.Drawing.Size(66, 19);
            this.chkCheck.TabIndex = 0;
            this.chkCheck.Text = "チェック";
            this.chkCheck.UseVisualStyleBackColor = true;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.DodgerBlue;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(10, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(752, 25);
            this.labelTitle.TabIndex = 9;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.groupBox2);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 484);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.pnlFooter.Size = new System.Drawing.Size(772, 66);
            this.pnlFooter.TabIndex = 12;
            // 
            // pnlQuestion
            // 
            this.pnlQuestion.AutoScroll = true;
            this.pnlQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestion.Location = new System.Drawing.Point(0, 80);
            this.pnlQuestion.Name = "pnlQuestion";
            this.pnlQuestion.Size = new System.Drawing.Size(772, 404);
            this.pnlQuestion.TabIndex = 13;
            // 
            // QAMainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.pnlQuestion);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.Name = "QAMainPanel";
            this.Size = new System.Drawing.Size(772, 550);
            this.Load += new System.EventHandler(this.QAMainPanel_Load);
            this.groupBox2.ResumeLayout(false);
            this.pnlRightButtons.ResumeLayout(false);
            this.pnlLeftButtons.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlRemainTime.ResumeLayout(false);
            this.pnlRemainTime.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkCheck;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel pnlRemainTime;
        private System.Windows.Forms.Label labelTimeTxt;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label labelQNum;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlQuestion;
        private System.Windows.Forms.Panel pnlRightButtons;
        private System.Windows.Forms.Panel pnlLeftButtons;
        /// <summary>
        /// Public so that code outside this class can reach it; it starts hidden, and nothing in
        /// this class makes it visible.
        /// </summary>
        public System.Windows.Forms.Button btnConfirm;
        public System.Windows.Forms.Button btnBreak;
        private TrialExamCommon.Compornent.ButtonEx btnNext;
        #endregion デザイナー生成コード

        #region コンストラクタ
        /// <summary>
        /// The caller passes the course and the question to show first; ShowQuestion only runs from
        /// the Load handler, so the question must already be set when the panel loads.
        /// </summary>
        public QAMainPanel (Course course, Question question)
        {
            InitializeComponent();
            this.course = course; 
            this.question = question; 
            // The double-click handler has an empty body, so a double-click on Next does nothing
            // beyond the click events it raises.
            btnNext.DoubleClick += new EventHandler(btnNext_DoubleClick);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.QAMainPanel_MouseWheel);

            this.qDao = TrialExamDao.GetQuestionDao();
            this.aDao = TrialExamDao.GetAnswerDao();
            // The question count is read once here and reused both for the "n / total" label and
            // to detect the last question in btnNext_Click.
            this.qCount = TrialExamDao.GetCourseDao().GetQuestionCount(this.course.Id);

            // Fixed values used by timer1_Tick: the zero threshold for the remaining time and the
            // one-second decrement per tick.
            this.zeroTime = TimeSpan.FromMilliseconds(0);
            this.oneSecond = TimeSpan.FromSeconds(1);
        }
        #endregion コンストラクタ

        #region イベントハンドラ
        /// <summary>
        /// QAMainPanel_Load イベントハンドラ
        /// Formロードと同時に実行されます。
        /// 時計と問題を初期化する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QAMainPanel_Load(object sender, EventArgs e)
        {
            // Title, counter and clock are filled before ShowQuestion, so the header is complete
            // even if ShowQuestion throws on an invalid question.
            labelTitle.Text = course.Name;
            labelTitle.BackColor = Common.baseColor;

            ShowQNum();
            labelTime.Text = Util.GetTimerString(course.RemainTime);
            ShowQuestion();
        }

        #region 時計関連
        /// <summary>
        /// timer1_Tick イベントハンドラ
        /// 1秒ごとに呼び出され、残り時程を表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The remaining time is decremented before the check, so the display reaches 0:00 and
            // the next tick ends the exam; for example 00:00:01 becomes zero and is shown, and one
            // tick later it is negative.
            course.RemainTime -= oneSecond;
            // When course.Timer is 0 the first condition is not needed, so the clock keeps
            // counting into negative values and is never treated as expired.
            if (course.RemainTime >= zeroTime || course.Timer == 0)
            {
                labelTime.Text = Util.GetTimerString(course.RemainTime);
            }
            else
            {
                // The timer is stopped first so no further tick can save or navigate again while
                // the time-over panel replaces this one.
                timer1.Enabled = false;
                SaveAnswer();
                GoToTimeOverPanel();
            }
        }
        #endregion 時計関連

        #region 問題一覧、前へ、次へボタンクリック関連
        /// <summary>
        /// 次へボタンクリック時 イベントハンドラ
        /// 次の問題に行く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // The answer is saved while question and the control lists still describe the question
            // on screen; fetching the next question first would save against the wrong question.
            SaveAnswer();

            // 最終問題だった場合
            if (Common.qNumArray[Common.cNum] == qCount - 1)
            {
                course.Status = CourseStateType.FINISHED;
                TrialExamDao.GetCourseDao().UpdateDatatable(course);
                GoToFinishPanel();
            }
            else
            {
                TrialExamDao.GetCourseDao().UpdateDatatable(course);
                // Looks up the next position for this course; a result with Id 0 means no question
                // was found there, and qDao.GetQuestion(course) supplies the question instead.
                question = this.qDao.GetQuestionByIndex(Common.qNumArray[Common.cNum] + 1, course.Id);
                if (question.Id == 0)
                {
                    question = this.qDao.GetQuestion(course);
                }
                // The position is advanced only after the fetch, because the lookup above uses the
                // current index + 1.
                Common.qNumArray[Common.cNum]++;
                ShowQuestion();
            }
        }

        /// <summary>
        /// 前へボタンクリック時 イベントハンドラ
        /// 前の問題に行く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBack_Click(object sender, EventArgs e)
        {
            SaveAnswer();
            // The course is saved even on the first question, where the index check below then
            // leaves the screen unchanged; btnBack is hidden there anyway by ShowQuestion.
            TrialExamDao.GetCourseDao().UpdateDatatable(course);

            if (Common.qNumArray[Common.cNum] != 0)
            {
                // Fetches by index - 1 before decrementing the stored position, mirroring the
                // order in btnNext_Click.
                question = this.qDao.GetQuestionByIndex(Common.qNumArray[Common.cNum] - 1, course.Id);
                Common.qNumArray[Common.cNum]--;
                ShowQuestion();
            }
        }
        #endregion 問題一覧、前へ、次へボタンクリック関連

        #region 中断、レビュー画面へもどるボタンクリック関連
        /// <summary>
        /// 中断ボタンクリック時 イベントハンドラ
        /// コース選択画面に行く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBreak_Click(object sender, EventArgs e)
        {
            SaveAnswer();
            // Marks the course as interrupted, not finished, before it is persisted and the course
            // selection screen is shown.
            course.Status = CourseStateType.INTERRUPT;
            TrialExamDao.GetCourseDao().UpdateDatatable(course);
            GoToSelectCoursePanel();
        }

        /// <summary>
        /// Leaving for the review screen saves the current answer and marks the course FINISHED
        /// before the review panel is revealed.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            SaveAnswer();
            course.Status = CourseStateType.FINISHED;
            TrialExamDao.GetCourseDao().UpdateDatatable(course);
            GoToConfirmPanel();
        }
        #endregion 中断、レビュー画面へもどるボタンクリック関連

        #region マウスホイール関連
        /// <summary>
        /// Focusing the auto-scrolling question panel lets the wheel scroll the question and its
        /// choices instead of a focused child control.
        /// </summary>
        private void QAMainPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            this.pnlQuestion.Focus();
        }
        private void btnNext_DoubleClick(object sender, EventArgs e)
        {
        }
        #endregion マウスホイール関連
        #endregion イベントハンドラ

        #region ユーザー作成メソッド
        /// <summary>
        /// 次の問題へ行く前に保存する
        /// </summary>
        private void SaveAnswer()
        {
            Answer answer = new Answer();
            answer.QuestionId = question.Id;
            answer.IsChecked = chkCheck.Checked;
            List<Solution> solutions = this.question.Solutions;
            switch (question.Type)
            {
                case QuestionType.SINGLE_CHOISE:
                    // rbList must hold one radio button per solution in the same order; the first
                    // checked button decides SolutionId and Rightness, and if none is checked the
                    // answer keeps the values of a new Answer.
                    for (int i = 0; i < solutions.Count; i++)
                    {
                        if (rbList[i].Checked)
                        {
                            answer.SolutionId = solutions[i].Id;
                            answer.Rightness = solutions[i].Rightness;
                            break;
                        }
                    }
                    aDao.UpdateAnswer(answer, Common.qNumArray[Common.cNum]);
                    break;
                case QuestionType.MULTIPLE_CHOISE:
                    List<Answer> checkedAnsList = new List<Answer>();
                    for (int i = 0; i < solutions.Count; i++)
                    {
                        if (chkList[i].Checked)
                        {
                            Answer checkedAns = new Answer();
                            checkedAns.QuestionId = question.Id;
                            checkedAns.SolutionId = solutions[i].Id;
                            checkedAns.Rightness = solutions[i].Rightness;
                            checkedAns.IsChecked = chkCheck.Checked;
                            checkedAnsList.Add(checkedAns);
                        }
                    }
                    // When no box is ticked, the bare answer carrying only QuestionId and the
                    // check flag is saved, so the stored check flag and any earlier choice are
                    // still replaced.
                    if (checkedAnsList.Count != 0)
                    {
                        aDao.UpdateAnswer(checkedAnsList, Common.qNumArray[Common.cNum]);
                    }
                    else
                    {
                        aDao.UpdateAnswer(answer, Common.qNumArray[Common.cNum]);
                    }
                    break;
                case QuestionType.DESCRIPTION:
                    // One Answer per solution, in solution order; ShowQuestion later restores each
                    // text box from the answer at the same index.
                    List<Answer> textAnswers = new List<Answer>();

                    for (int i = 0; i < solutions.Count; i++)
                    {
                        // 正解が合っているかのフラグをセット
                        Answer textAnswer = new Answer();
                        string str = txtbList[i].Text;
                        // 特定の文字だけ置き換え
                        str = str.Replace("\u3000", " ");
                        // 空白（連続空白もあり）を半角空白だけに置き換え
                        str = Regex.Replace(str, @"\s+", " ");
                        // 全角を半角に置き換え
                        str = Regex.Replace(str, @"[０-９]|[Ａ-ｚ]", new MatchEvaluator(ToNarrow));
                        // A solution can list alternatives separated by "、"; a "、" preceded by a
                        // backslash is not a separator. For example "ABC、ab\、c" yields "ABC" and
                        // "ab\、c", and the loop below turns the second into "ab、c".
                        string[] solutionAnswer = Regex.Split(solutions[i].Content, @"(?<!\\)、");

                        // CheckUpLow set means the comparison is case-sensitive; otherwise both
                        // sides are lower-cased, so "abc" matches an alternative "ABC".
                        if (solutions[i].CheckUpLow)
                        {
                            for (int j = 0; j < solutionAnswer.Length; j++)
                            {
                                solutionAnswer[j] = Regex.Replace(solutionAnswer[j], @"\\、", @"、");
                                // Rightness holds the result of the last comparison made, so it is
                                // true as soon as one alternative matches and false if none does
                                // or if there are no alternatives.
                                textAnswer.Rightness = str.Equals(solutionAnswer[j]);
                                if (textAnswer.Rightness)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            for (int j = 0; j < solutionAnswer.Length; j++)
                            {
                                solutionAnswer[j] = Regex.Replace(solutionAnswer[j], @"\\、", @"、");
                                textAnswer.Rightness = str.ToLower().Equals(solutionAnswer[j].ToLower());
                                if (textAnswer.Rightness)
                                {
                                    break;
                                }
                            }
                        }                        
                        // The stored text is the raw text-box content, not the normalised string,
                        // so the examinee sees exactly what was typed when returning to this
                        // question.
                        textAnswer.AnswerText = txtbList[i].Text;
                        textAnswer.QuestionId = question.Id;
                        textAnswer.IsChecked = chkCheck.Checked;
                        textAnswers.Add(textAnswer);
                    }
                    aDao.UpdateAnswer(textAnswers, Common.qNumArray[Common.cNum]);
                    break;
            }
        }

        /// <summary>
        /// 問題と前に保存していた回答を表示する
        /// </summary>
        private void ShowQuestion()
        {
            // Rebuilds the question area from scratch: clears the previous controls, validates the
            // question, restores saved answers and lays out one row per solution by stacking rows
            // vertically.
            this.Cursor = Cursors.WaitCursor;
            #region テキストボックスを破棄
            ShowQNum();

            // Disposing a control removes it from its parent's collection, so index 0 always
            // points at the next remaining control and the loop ends when the panel is empty.
            while (pnlQuestion.Controls.Count > 0)
                pnlQuestion.Controls[0].Dispose();
            // The lists are emptied as well as disposed, so SaveAnswer never reads a control left
            // over from an earlier question.
            while (this.txtbList != null && this.txtbList.Count > 0)
            {
                this.txtbList[0].Dispose();
                this.txtbList.Remove(this.txtbList[0]);
            }
            while (this.rbList != null && this.rbList.Count > 0)
            {
                this.rbList[0].Dispose();
                this.rbList.Remove(this.rbList[0]);
            }
            while (this.chkList != null && this.chkList.Count > 0)
            {
                this.chkList[0].Dispose();
                this.chkList.Remove(this.chkList[0]);
            }
            #endregion

            // Back is hidden on the first position (index 0), where btnBack_Click would not move
            // anyway.
            btnBack.Visible = Common.qNumArray[Common.cNum] != 0;

            // The checks run after the old controls are cleared, so a failing question leaves an
            // empty question area when the exception propagates.
            if (this.question == null)
            {
                // QuestionがNULLエラー
                throw new TrialExamCommon.Model.ApplicationException("問題がnullです。");
            }
            else if (this.question.Id == 0)
            {
                // 問題がからエラー
                throw new TrialExamCommon.Model.ApplicationException("問題情報が空です。");
            }
            else if (this.question.Solutions.Count == 0)
            {
                // 選択肢が０のエラー
                throw new TrialExamCommon.Model.ApplicationException("解答・選択肢がありません。");
            }

            // Previously saved answers for this question decide the check flag and which choices
            // or texts are pre-filled; with no saved answers everything starts empty.
            List<Answer> answers = aDao.GetAnswerByQuestionId(this.question.Id);

            if (answers.Count == 0)
            {
                chkCheck.Checked = false;
            }
            else
            {
                // The check flag is taken from the first saved answer only; SaveAnswer writes the
                // same flag into every answer of a question.
                chkCheck.Checked = answers[0].IsChecked;
            }

            #region 問題追加
            // レイアウトを一時停止する
            pnlQuestion.SuspendLayout();

            #region 問題ラベル
            Label label = new Label();
            label.AutoSize = true;
            label.Name = "questionNum";
            label.Size = new Size(37, 12);
            label.TabIndex = 0;
            // 表示している問目を動的に現す
            label.Text = "問題" + (Common.qNumArray[Common.cNum] + 1);
            label.Location = new Point(20, 19);
            label.Font = new Font(label.Font.FontFamily, 11.25F);
            pnlQuestion.Controls.Add(label);
            #endregion 問題ラベル
            #region 問題RichtextBox
            // 問題コンテンツの表示
            int contentLeft = 90;
            RichTextBoxEx questionTextBox = new RichTextBoxEx();
            questionTextBox.Font = new Font(questionTextBox.Font.FontFamily, 11.25F);
            questionTextBox.SelectionFont = questionTextBox.Font;

            // 問題の設定
            questionTextBox.BorderStyle = BorderStyle.None;
            questionTextBox.Cursor = Cursors.IBeam;
            questionTextBox.Location = new Point(contentLeft, 17);
            questionTextBox.Name = "questionContent";
            questionTextBox.Size = new Size(650, 1);
            questionTextBox.TabIndex = 0;
            questionTextBox.TabStop = false;
            questionTextBox.ReadOnly = true;
            questionTextBox.BackColor = Color.White;
            // The question content is always loaded as RTF, unlike the choices below, which can
            // also be plain text.
            questionTextBox.Rtf = this.question.Content;
            // The height left after this call is what positions the first answer row below the
            // question.
            questionTextBox.FitToTall();
            questionTextBox.ScrollBars = RichTextBoxScrollBars.None;

            // コンテンツをpanelに追加
            pnlQuestion.Controls.Add(questionTextBox);
            #endregion 問題RichtextBox

            #region 解答
            // 題材による解答の分岐処理
            int contentHeight = 0;
            int posY;
            int yDistance = 40;
            int yMargin = 6;
            int lineHeight = 20;
            int adjustRowHeight = 0;
            int i;

            switch (this.question.Type)
            {
                case QuestionType.SINGLE_CHOISE: // 単一選択法
                    i = 0;
                    rbList = new List<RadioButton>();
                    foreach (Solution solution in this.question.Solutions)
                    {
                        i++;
                        if (i == 1)
                        {
                            // The first row starts 40 px below the question; with the question at
                            // Y 17 and 60 px tall, the first row is at Y 117.
                            posY = questionTextBox.Location.Y +
                                        questionTextBox.Height + yDistance;
                        }
                        else
                        {
                            // Later rows sit below the previous button: previous Y + previous row
                            // height + 6, for example 117 + 20 + 6 = 143.
                            posY = rbList[i - 2].Location.Y +
                                    contentHeight + yMargin;
                        }
                        #region choicecontent 選択肢コンテンツの内容
                        RichTextBoxEx choiceContent = new RichTextBoxEx();
                        choiceContent.Font = new Font(choiceContent.Font.FontFamily, 11.25F);

                        choiceContent.Size = new Size(600, 1);
                        // Choices flagged as rich text are loaded as RTF; any other choice is
                        // shown as plain text.
                        if (solution.IsRichText)
                        {
                            choiceContent.Rtf = solution.Content;
                        }
                        else
                        {

                            choiceContent.Text = solution.Content;
                        }
                        choiceContent.FitToTall();
                        choiceContent.ScrollBars = RichTextBoxScrollBars.None;

                        // 選択肢の設定
                        contentHeight = choiceContent.Height;

                        // A choice 14 px tall is treated as 20 px, and its text is moved down by
                        // (20 - 14) / 2 = 3 px so it is centred on the radio button.
                        if (contentHeight < lineHeight)
                        {
                            contentHeight = lineHeight;
                            adjustRowHeight = (lineHeight - choiceContent.Height) / 2;
                        }
                        else
                        {
                            adjustRowHeight = 0;
                        }

                        choiceContent.BorderStyle = BorderStyle.None;
                        choiceContent.Cursor = Cursors.IBeam;
                        choiceContent.Name = "solution" + i;
                        choiceContent.ReadOnly = true;
                        choiceContent.BackColor = Color.White;
                        choiceContent.TabStop = false;
                        #endregion choicecontent

                        #region radiobutton 選択肢の内容

                        RadioButton radioButton1 = new RadioButton();
                        radioButton1.AutoSize = true;
                        radioButton1.Location = new Point(contentLeft, posY);
                        radioButton1.Font = new Font(choiceContent.Font.FontFamily, 11.25F);
                        radioButton1.TextAlign = ContentAlignment.TopCenter;
                        radioButton1.Name = "radioButton" + i;
                        radioButton1.Size = new Size(35, contentHeight);
                        radioButton1.TabStop = true;
                        radioButton1.TabIndex = i;
                        radioButton1.Text = i + ".";
                        if (answers.Count != 0)
                        {
                            // Only the first saved answer matters for a single choice; the button
                            // whose solution Id matches it is restored as selected.
                            radioButton1.Checked = answers[0].SolutionId == solution.Id;
                        }

                        // コンテンツの位置設定
                        choiceContent.Location = new Point(contentLeft +
                                                radioButton1.Width + 10, posY + adjustRowHeight);
                        rbList.Add(radioButton1);
                        pnlQuestion.Controls.Add(radioButton1);
                        pnlQuestion.Controls.Add(choiceContent);

                        #endregion radiobutton
                    }
                    // Focus goes to the panel rather than to a radio button, because focusing a
                    // radio button would normally select it.
                    pnlQuestion.Focus();
                    break;
                case QuestionType.MULTIPLE_CHOISE: // 複数解答法
                    i = 0;
                    chkList = new List<CheckBox>();
                    foreach (Solution solution in this.question.Solutions)
                    {
                        i++;

                        if (i == 1)
                        {
                            posY = questionTextBox.Location.Y +
                                        questionTextBox.Height + yDistance;
                        }
                        else
                        {
                            // Same stacking rule as for radio buttons: previous check box Y +
                            // previous row height + 6.
                            posY = chkList[i - 2].Location.Y +
                                    contentHeight + yMargin;
                        }

                        #region choicecontent 選択肢コンテンツの内容
                        RichTextBoxEx choiceContent = new RichTextBoxEx();
                        choiceContent.Font = new Font(choiceContent.Font.FontFamily, 11.25F);
                        choiceContent.Size = new Size(600, 1);
                        if (solution.IsRichText)
                        {
                            choiceContent.Rtf = solution.Content;
                        }
                        else
                        {

                            choiceContent.Text = solution.Content;
                        }

                        choiceContent.FitToTall();
                        choiceContent.ScrollBars = RichTextBoxScrollBars.None;

                        // 選択肢の設定
                        contentHeight = choiceContent.Height;
                        if (contentHeight < lineHeight)
                        {
                            contentHeight = lineHeight;
                            adjustRowHeight = (lineHeight - choiceContent.Height) / 2;
                        }
                        else
                        {
                            adjustRowHeight = 0;
                        }

                        choiceContent.BorderStyle = BorderStyle.None;
                        choiceContent.Cursor = Cursors.IBeam;
                        choiceContent.Name = "solution" + i;
                        choiceContent.ReadOnly = true;
                        choiceContent.BackColor = Color.White;
                        choiceContent.TabStop = false;
                        #endregion choicecontent

                        #region checkbox 選択肢の内容

                        CheckBox checkBox1 = new CheckBox();
                        checkBox1.AutoSize = true;
                        // The check box is placed one pixel lower than the row's top, unlike the
                        // radio buttons.
                        checkBox1.Location = new Point(contentLeft, posY + 1);
                        checkBox1.Font = new Font(choiceContent.Font.FontFamily, 11.25F);
                        checkBox1.Name = "checkBox" + i;
                        checkBox1.Size = new Size(35, contentHeight);
                        checkBox1.TabStop = true;
                        checkBox1.TabIndex = i;
                        checkBox1.Text = i + ".";

                        // A box is ticked if any saved answer refers to its solution, because
                        // SaveAnswer stores one answer per ticked box.
                        foreach (Answer answer in answers)
                        {
                            if (answer.SolutionId == solution.Id)
                            {
                                checkBox1.Checked = true;
                                break;
                            }
                        }

                        // コンテンツの位置設定
                        // 選択肢コンテンツの表示
                        choiceContent.Location = new Point(contentLeft +
                                                checkBox1.Width + 10, posY + adjustRowHeight);
                        chkList.Add(checkBox1);
                        pnlQuestion.Controls.Add(checkBox1);
                        pnlQuestion.Controls.Add(choiceContent);
                        #endregion checkbox
                    }
                    pnlQuestion.Focus();
                    break;
                case QuestionType.DESCRIPTION: // 文字入力法
                    // Text rows use a 22 px height instead of 20 and no spacing; each row starts
                    // at the previous Y + 21, so the one-pixel borders of adjacent rows overlap.
                    lineHeight = 22;
                    i = 0;
                    txtbList = new List<TextBox>();
                    foreach (Solution solution in this.question.Solutions)
                    {
                        i++;

                        if (i == 1)
                        {
                            posY = questionTextBox.Location.Y +
                                        questionTextBox.Height + yDistance;
                        }
                        else
                        {
                            posY = txtbList[i - 2].Location.Y + lineHeight - 1;
                        }

                        Label label1 = new Label();

                        // 
                        // label
                        // 
                        label1.BackColor = System.Drawing.Color.White;
                        label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        label1.Location = new System.Drawing.Point(contentLeft, posY);
                        label1.Name = "label" + i;
                        label1.Size = new System.Drawing.Size(50, lineHeight);
                        label1.TabIndex = 0;
                        // Each input is numbered 【1】, 【2】 and so on, in solution order, to the
                        // left of its text box.
                        label1.Text = "【" + i + "】";
                        label1.Font = new Font(label1.Font.FontFamily, 11.25F);
                        label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                        TextBox textBox1 = new TextBox();

                        // Saved texts are restored by position: the i-th text box takes answers[i
                        // - 1], so the saved answers are expected to be at least as many as the
                        // solutions and in the same order, as SaveAnswer writes them.
                        if (answers != null && answers.Count != 0)
                        {
                            textBox1.Text = answers[i - 1].AnswerText;
                        }
                        textBox1.BackColor = Color.White;
                        textBox1.BorderStyle = BorderStyle.FixedSingle;
                        // The box starts one pixel inside the 50 px label so their borders share a
                        // single line.
                        textBox1.Location = new Point(contentLeft + label1.Width - 1, posY);
                        textBox1.Name = "textBox" + i;
                        textBox1.AutoSize = false;
                        textBox1.Font = new Font(textBox1.Font.FontFamily, 11.25F);
                        textBox1.Size = new System.Drawing.Size(400, lineHeight);
                        textBox1.TabIndex = i;
                        // The input method editor is switched off so the examinee types in narrow
                        // characters by default; full-width input is still normalised in
                        // SaveAnswer.
                        textBox1.ImeMode = ImeMode.Off;
                        txtbList.Add(textBox1);
                        pnlQuestion.Controls.Add(label1);
                        pnlQuestion.Controls.Add(textBox1);
                    }

                    // Focuses the first input box, which is named "textBox1" by the loop above, so
                    // typing can start immediately.
                    if (pnlQuestion.Controls.ContainsKey("textBox1"))
                    {
                        pnlQuestion.Controls["textBox1"].Focus();
                    }

                    break;
            }
            #endregion 解答

            // 書き終わり
            pnlQuestion.ResumeLayout();
            #endregion 問題追加
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 最終問題をクリックした場合、受験終了画面が表示される
        /// </summary>
        private void GoToFinishPanel()
        {
            UserControl finishPanel = new QAFinishPanel(this.course);
            finishPanel.Dock = DockStyle.Fill;
            this.Parent.SuspendLayout();
            this.Parent.Controls.Add(finishPanel);
            this.Parent.ResumeLayout(false);
            base.Dispose();
        }
        /// <summary>
        /// 受験制限時間終了した場合、タイムオーバー画面が表示される
        /// </summary>
        private void GoToTimeOverPanel()
        {
            UserControl timeOverPanel = new TimeOverPanel(this.course);
            timeOverPanel.Dock = DockStyle.Fill;
            this.Parent.SuspendLayout();
            this.Parent.Controls.Add(timeOverPanel);
            this.Parent.ResumeLayout(false);
            base.Dispose();
        }
        /// <summary>
        /// コース選択画面が表示される
        /// </summary>
        private void GoToSelectCoursePanel()
        {
            UserControl selectCoursePanel = new SelectCoursePanel();
            selectCoursePanel.Dock = DockStyle.Fill;
            this.Parent.SuspendLayout();
            this.Parent.Controls.Add(selectCoursePanel);
            this.Parent.ResumeLayout(false);
            base.Dispose();
        }

        /// <summary>
        /// レビュー画面が表示される
        /// </summary>
        private void GoToConfirmPanel()
        {
            // The review screen is not created here; it must already be a child of the same parent
            // under the name "QAConfirmPanel" and the course number, and it receives the remaining
            // time left on this panel's clock.
            QAConfirmPanel confirmPanel = (QAConfirmPanel)this.Parent.Controls["QAConfirmPanel" + Common.cNum];
            confirmPanel.Dock = DockStyle.Fill;
            this.Parent.SuspendLayout();
            // The review panel receives the remaining time and is made visible before this panel
            // disposes itself and leaves the parent.
            confirmPanel.RemainTime = this.course.RemainTime;
            confirmPanel.Visible = true;
            confirmPanel.RewriteData();
            this.Parent.ResumeLayout(false);
            base.Dispose();
        }

        /// <summary>
        /// The position is zero-based and is incremented before string concatenation, so index 9
        /// with 20 questions shows "10問目 / 20問".
        /// </summary>
        private void ShowQNum()
        {
            labelQNum.Text = Common.qNumArray[Common.cNum] + 1 + "問目 / " + qCount + "問";
        }

        /// <summary>
        /// 全角→半角変換用のデリゲート
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private string ToNarrow(Match m)
        {
            // 全角文字のコードから0xff10（'０'の文字コード）を引き、
            // 0x30（'0'の文字コード）を足すと半角文字のコードになる
            return ((char)(0x30 + (m.Value[0] - 0xff10))).ToString();
        }
        #endregion ユーザー作成メソッド
    }
}
