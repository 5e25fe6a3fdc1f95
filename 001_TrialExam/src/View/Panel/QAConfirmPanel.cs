/*
 * Shows one course's questions as a read-only review grid next to the answers stored for them,
 * while counting down the course's remaining time once a second. The constructor marks the course
 * as reviewed, Load fills the header and calls ShowQuestions, and ShowQuestions loads the
 * questions and calls CreateAnswerCells for each row to read its answers. Clicking a question
 * number opens a QAMainPanel on the parent, then hides this panel and stops its timer. RewriteData
 * and the RemainTime setter refresh the rows and restart the timer. When time runs out, or the
 * result button is pressed, the panel is replaced by a TimeOverPanel or ResultPanel and disposed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using TrialExamCommon.DAO;
using TrialExamCommon.Model;
using TrialExam.Tool;

namespace TrialExam.View.Panel
{
    public class QAConfirmPanel : UserControl
    {
        #region 変数
        private IContainer components = null;
        private Timer timer1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel pnlFooder;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Panel pnlRemainTime;
        private System.Windows.Forms.Label labelTimeTxt;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Panel pnlQuestions;

        /// <summary>
        /// The course object is handed on to every panel this one opens, so time and state changed
        /// here are seen there.
        /// </summary>
        private Course course;
        /// <summary>
        /// Row i of the grid always shows questions[i], so a row index from a grid event can index
        /// this list directly.
        /// </summary>
        private List<Question> questions;
        private TimeSpan zeroTime;
        private TimeSpan oneSecond;
        private TrialExamCommon.Compornent.DataGridViewTextEx dgvQuestion;
        #endregion 変数

        public QAConfirmPanel(Course course)
        {
            InitializeComponent();
            // Each course's review has its own name, so a hidden one is found for its course only.
            this.Name = "QAConfirmPanel" + Common.cNum;

            this.course = course;
            this.zeroTime = TimeSpan.FromMilliseconds(0);
            this.oneSecond = TimeSpan.FromSeconds(1);
            // Flags the current course slot (Common.cNum) as having reached the review screen.
            Common.isConfirmed[Common.cNum] = true;

            // The grid's scroll bars are turned off and pnlQuestions does the scrolling, so focus
            // is moved to that panel to let the wheel scroll it.
            this.MouseWheel += new MouseEventHandler(QAConfirmPanel_MouseWheel);
        }

        #region コントロールのイベント
        private void QAConfirmPanel_Load(object sender, EventArgs e)
        {
            this.labelTitle.Text = this.course.Name + " レビュー";
            this.labelTitle.BackColor = Common.baseColor;
            this.labelTime.Text = Util.GetTimerString(this.course.RemainTime);

            this.ShowQuestions();

            // These handlers are attached after the rows are built; together they undo the jump in
            // scroll position that happens when the grid takes focus.
            this.dgvQuestion.Enter += new EventHandler(dgvQuestion_Enter);
            this.dgvQuestion.LocationChanged += new EventHandler(dgvQuestion_LocationChanged);
        }

        private void ShowQuestions()
        {
            this.questions = TrialExamDao.GetQuestionDao().GetQuestionsByCourseId(course.Id);

            #region データグリッドビュのデザイン変更
            this.dgvQuestion.RowHeadersVisible = false;//左のrowheader_削除
            this.dgvQuestion.BackgroundColor = Color.White;
            this.dgvQuestion.BorderStyle = BorderStyle.None;
            this.dgvQuestion.AllowUserToAddRows = false;//ユーザによる行挿入
            this.dgvQuestion.AllowUserToDeleteRows = false;//ユーザによる行削除
            this.dgvQuestion.AllowUserToResizeColumns = false;//ユーザ幅変更
            this.dgvQuestion.AllowUserToResizeRows = false;//ユーザ高さ変更
            this.dgvQuestion.ReadOnly = true;//読み込み専用        
            // Rows and columns are rebuilt from nothing, so the column lookups by name below
            // always find fresh columns.
            this.dgvQuestion.Rows.Clear();
            this.dgvQuestion.Columns.Clear();

            //場合によって不必要分を隠す-----------------------------
            this.dgvQuestion.ShowCellToolTips = false;
            //-------------------------------------------------------

            //リンクをクリックしたときイベント発生
            this.dgvQuestion.CellContentClick += dgvQuestion_CellContentClick;
            this.dgvQuestion.CellPainting += dgvQuestion_CellPainting;

            //「ヘッダーのスタイル」
            this.dgvQuestion.EnableHeadersVisualStyles = false;
            this.dgvQuestion.ColumnHeadersDefaultCellStyle.BackColor = Common.baseColor;
            this.dgvQuestion.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            this.dgvQuestion.ColumnHeadersDefaultCellStyle.Font = new Font(this.dgvQuestion.ColumnHeadersDefaultCellStyle.Font.FontFamily, 11.25F, FontStyle.Bold);
            this.dgvQuestion.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//行ヘッダー:centre
            this.dgvQuestion.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;//行ヘッダー:3D違和感対策 
            //ヘッダの高さを自動変更しない
            this.dgvQuestion.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // A fixed 50-pixel header leaves room for the two-line "問題\n番号" caption, which would
            // otherwise be cut off.
            this.dgvQuestion.ColumnHeadersHeight = 50;

            //文字列を折りたたむ
            this.dgvQuestion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;//内容:centre
            this.dgvQuestion.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvQuestion.DefaultCellStyle.Font = new Font(this.dgvQuestion.DefaultCellStyle.Font.FontFamily, 11.25F);//内容:11.25pt

            //選択行が変わると、自動的に行がスクロール
            this.dgvQuestion.MultiSelect = false;
            this.dgvQuestion.Focus();

            //非選択時、選択行の設定
            this.dgvQuestion.DefaultCellStyle.SelectionBackColor = Color.White;
            this.dgvQuestion.DefaultCellStyle.SelectionForeColor = Color.Black;
            #endregion

            //ヘッダの設定 (ヘッダーを操作してソートしない。)
            DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();
            linkColumn.Name = "questionNum";
            linkColumn.HeaderText = "問題" + "\n" + "番号";
            linkColumn.Width = 50;

            this.dgvQuestion.Columns.Add(linkColumn);
            this.dgvQuestion.Columns.Add("question", "問題");
            this.dgvQuestion.Columns["question"].Width = 470;
            this.dgvQuestion.Columns["question"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dgvQuestion.Columns.Add("answer", "解答");
            this.dgvQuestion.Columns.Add("check", "チェック");
            this.dgvQuestion.Columns["check"].Width = 60;
            foreach (DataGridViewColumn column in this.dgvQuestion.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;//ヘッダー名:クリックソート禁止
            }

            //行・列のデータを設定
            for (int i = 0; i < this.questions.Count; i++)
            {
                //行追加
                this.dgvQuestion.Rows.Add();

                //問題No列
                this.dgvQuestion.Rows[i].Cells["questionNum"].Value = (i + 1).ToString();
                //問題文
                string questionText = Util.GetTextFromRtf(this.questions[i].Content);
                // The RTF content is first turned into plain text, then shaped by GetSubLine using
                // the question column's width less one pixel, the value 2 and the cell font, so
                // changing that column's width changes the text shown.
                questionText = Util.GetSubLine(questionText, this.dgvQuestion.Columns["question"].Width - 1, 2, this.dgvQuestion.DefaultCellStyle.Font);
                this.dgvQuestion.Rows[i].Cells["question"].Value = questionText;
                // Cell index 2 is the "answer" column (0 number, 1 question, 2 answer); multi-line
                // descriptive answers read better aligned to the left.
                if (this.questions[i].Type == QuestionType.DESCRIPTION)
                { this.dgvQuestion.Rows[i].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleLeft; }
                //解答列
                CreateAnswerCells(i);
            }
            // Fill gives the answer column whatever width is left. At the grid's designed width of
            // 730 that is 730 - 50 - 470 - 60 = 150 pixels.
            this.dgvQuestion.Columns["answer"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            //スクロール位置をつかんだ時の最大値を先に確保しておく。
            {
                // The grid has no scroll bars of its own, so its minimum height is set to hold
                // every row. The enclosing AutoScroll panel then scrolls over the whole list; 10
                // rows at the template height of 21 give 210 + 50 = 260.
                int rowHight = 0;
                foreach (DataGridViewRow row in this.dgvQuestion.Rows)
                {
                    rowHight += row.Height;
                }
                this.dgvQuestion.MinimumSize = new Size(0, rowHight + this.dgvQuestion.ColumnHeadersHeight);
            }
        }

        /// <summary>
        /// 残り時間を減らす
        /// s</summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Counting stops only once the time drops below zero, so "0:00" stays on screen for
            // one tick. For example, 1 s left becomes 0 (still displayed) and then -1 s, which
            // switches panels. A course whose Timer is 0 never times out and just keeps counting
            // into negative values.
            this.course.RemainTime -= oneSecond;
            if (this.course.RemainTime < this.zeroTime && this.course.Timer != 0)
            {
                // The timer is disabled before switching so no further tick reaches a panel that
                // is about to be disposed.
                this.timer1.Enabled = false;
                GoToTimeOverPanel();
            }
            else
            {
                this.labelTime.Text = Util.GetTimerString(this.course.RemainTime);
            }
        }

        private void QAConfirmPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            this.pnlQuestions.Focus();
        }

        #endregion

        #region ボタン
        private void GoToTimeOverPanel()
        {
            UserControl nextpanel = new TimeOverPanel(this.course);
            nextpanel.Dock = DockStyle.Fill;

            // Parent must be used before this.Dispose(), because disposing removes this control
            // from its parent and Parent is null afterwards.
            Parent.SuspendLayout();
            Parent.Controls.Add(nextpanel);
            Parent.ResumeLayout(false);

            // Disposing this panel also stops the countdown and removes it from the parent, which
            // leaves the new panel as the one on show.
            this.Dispose();
        }

        private void btnResult_Click(object sender, EventArgs e)
        {
            UserControl nextpanel = new ResultPanel(this.course);
            nextpanel.Dock = DockStyle.Fill;

            Parent.SuspendLayout();
            Parent.Controls.Add(nextpanel);
            Parent.ResumeLayout(false);
            this.Dispose();
        }
        #endregion

        #region dgvQuestion
        /// <summary>
        /// 行選択:問題画面に遷移
        /// </summary>
        private void dgvQuestion_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = (DataGridView)sender;

            //問題No列で、かつヘッダー以外
            if (dataGridView.Columns[e.ColumnIndex].Name == "questionNum" && e.RowIndex >= 0)
            {
                // Stores which question was opened for the current course slot.
                Common.qNumArray[Common.cNum] = e.RowIndex;
                Question question = this.questions[e.RowIndex];
                UserControl nextpanel = new QAMainPanel(this.course, question);
                nextpanel.Dock = DockStyle.Fill;
                ((QAMainPanel)nextpanel).btnConfirm.Visible = true;
                this.Parent.Controls.Add(nextpanel);
                // The panel is hidden rather than disposed, so its grid and question list survive
                // for a later RewriteData. Stopping the timer keeps the hidden panel from also
                // decrementing course.RemainTime.
                this.Visible = false;
                this.timer1.Stop();
            }
        }

        /// <summary>
        /// 解答の番号を取得する
        /// </summary>
        private string GetNumber(Question quesion, int solutionId)
        {
            // Returns the 1-based position of the solution within the question's Solutions, or ""
            // if no solution has that id. With solution ids [7, 9, 12], solutionId 9 gives "2".
            for (int i = 1; i <= quesion.Solutions.Count; i++)
            {
                if (quesion.Solutions[i - 1].Id == solutionId) { return "" + i; }
            }
            return "";
        }

        private void dgvQuestion_Enter(object sender, EventArgs e)
        {
            //現在のスクロール位置を保存しておく
            System.Windows.Forms.Control con = (sender as System.Windows.Forms.Control);
            // AutoScrollPosition reads back as negative offsets but must be assigned as positive
            // ones, hence Math.Abs before storing it in Tag.
            con.Tag = new Point(Math.Abs(this.pnlQuestions.AutoScrollPosition.X), Math.Abs(this.pnlQuestions.AutoScrollPosition.Y));
        }

        private void dgvQuestion_LocationChanged(object sender, EventArgs e)
        {
            //保存した位置に戻す
            System.Windows.Forms.Control con = (sender as System.Windows.Forms.Control);
            // Taking focus makes the AutoScroll panel scroll the grid into view, which moves it.
            // The saved position is restored once, and Tag is cleared so later moves are left
            // alone until the next Enter.
            if (con.Tag != null)
            {
                Point pt = (Point)con.Tag;
                con.Tag = null;
                this.pnlQuestions.AutoScrollPosition = pt;
            }
        }

        /// <summary>
        /// DataGridViewで選択不可になった行の選択を青く表示しない。
        /// </summary>
        private void dgvQuestion_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            //なんかSelectっぽいのはずし
            if ((e.ColumnIndex >= 0) && (e.RowIndex >= 0))
            {
                // Only body cells are affected; header cells (index -1) keep default painting.
                // Dropping the Focus part means no focus rectangle is drawn around the current
                // cell.
                DataGridViewPaintParts parts = e.PaintParts &
                    ~DataGridViewPaintParts.Focus;
                e.Paint(e.ClipBounds, parts);
                e.Handled = true;
            }
        }


        /// <summary>
        /// 解答するごとにセルを作る。
        /// </summary>
        public void CreateAnswerCells(int i)
        {
            // Answers are fetched from the database for each row, so building or rewriting the
            // grid costs one query per question.
            List<Answer> answers = TrialExamDao.GetAnswerDao().GetAnswerByQuestionId(this.questions[i].Id);
            String AnswerNumber = "";
            if (answers.Count != 0)
            {
                switch (this.questions[i].Type)
                {
                    //択一
                    case QuestionType.SINGLE_CHOISE:
                        // A single-choice question shows only the first stored answer.
                        AnswerNumber = this.GetNumber(this.questions[i], answers[0].SolutionId);
                        break;
                    //多答
                    case QuestionType.MULTIPLE_CHOISE:
                        // Multiple-choice answers are joined by commas. Answers matching the first
                        // and third solutions give "1,3", and an unmatched solution id adds an
                        // empty item.
                        for (int k = 0; k < answers.Count; k++)
                        {
                            if (k < answers.Count - 1)
                            { AnswerNumber += GetNumber(this.questions[i], answers[k].SolutionId) + ","; }
                            else
                            { AnswerNumber += GetNumber(this.questions[i], answers[k].SolutionId); }
                        }
                        break;
                    //テキスト
                    case QuestionType.DESCRIPTION:
                        // Each descriptive answer is labelled with its 1-based index and separated
                        // by a newline, for example "【1】abc\n【2】def".
                        for (int j = 0; j < answers.Count; j++)
                        {
                            if (j < answers.Count - 1)
                            { AnswerNumber += "【" + (j + 1) + "】" + answers[j].AnswerText + "\n"; }
                            else
                            { AnswerNumber += "【" + (j + 1) + "】" + answers[j].AnswerText; }
                        }
                        break;
                    // Other question types leave the answer cell empty.
                    default:
                        break;
                }
            }
            // The cell is always overwritten, so rewriting clears any answer that is no longer
            // stored.
            this.dgvQuestion.Rows[i].Cells["answer"].Value = AnswerNumber;
            //１問１解答が前提
            if (answers.Count != 0 && answers[0].IsChecked) { this.dgvQuestion.Rows[i].Cells["check"].Value = "○"; }
            else { this.dgvQuestion.Rows[i].Cells["check"].Value = ""; }
        }

        /// <summary>
        /// DBの解答で表示を書き換える。
        /// </summary>
        public void RewriteData()
        {
            // Reuses the existing rows, so the question list and row count must be the same as
            // when ShowQuestions built them.
            for (int i = 0; i < this.questions.Count; i++)
            {
                CreateAnswerCells(i);
            }
            {
                // Recomputes the grid's minimum height exactly as ShowQuestions does, so the
                // scroll range matches the rows.
                int rowHight = 0;
                foreach (DataGridViewRow row in this.dgvQuestion.Rows)
                {
                    rowHight += row.Height;
                }
                this.dgvQuestion.MinimumSize = new Size(0, rowHight + this.dgvQuestion.ColumnHeadersHeight);
            }
        }
        #endregion 

        #region Property
        public TimeSpan RemainTime
        {
            // Returns TimeSpan.Zero when no course is set.
            get { if (this.course != null) { return this.course.RemainTime; } return TimeSpan.Zero; }
            set
            {
                if (this.course != null) { this.course.RemainTime = value; }
                this.labelTime.Text = Util.GetTimerString(this.course.RemainTime);
                // Starting the timer here also resumes a countdown that was stopped when a
                // question number was clicked.
                this.timer1.Start();
            }
        }
        #endregion

        #region 解放
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is disposed outside the disposing check, so it is stopped whichever way
            // Dispose is called.
            this.timer1.Dispose();
            base.Dispose(disposing);
            this.questions.Clear();
        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// The timer is created enabled with a 1000 ms interval, so the countdown starts as soon as
        /// the panel is constructed. The grid's AutoSize header mode set here is later replaced by
        /// ShowQuestions, which fixes the header height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlRemainTime = new System.Windows.Forms.Panel();
            this.labelTimeTxt = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pnlFooder = new System.Windows.Forms.Panel();
            this.btnResult = new System.Windows.Forms.Button();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlQuestions = new System.Windows.Forms.Panel();
            this.dgvQuestion = new TrialExamCommon.Compornent.DataGridViewTextEx(this.components);
            this.pnlHeader.SuspendLayout();
            this.pnlRemainTime.SuspendLayout();
            this.pnlFooder.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlQuestions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.pnlRemainTime);
            this.pnlHeader.Controls.Add(this.labelMessage);
            this.pnlHeader.Controls.Add(this.labelTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlHeader.Size = new System.Drawing.Size(770, 76);
            this.pnlHeader.TabIndex = 1;
            // 
            // pnlRemainTime
            // 
            this.pnlRemainTime.Controls.Add(this.labelTimeTxt);
            this.pnlRemainTime.Controls.Add(this.labelTime);
            this.pnlRemainTime.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRemainTime.Location = new System.Drawing.Point(607, 25);
            this.pnlRemainTime.Name = "pnlRemainTime";
            this.pnlRemainTime.Size = new System.Drawing.Size(153, 51);
            this.pnlRemainTime.TabIndex = 30;
            // 
            // labelTimeTxt
            // 
            this.labelTimeTxt.AutoSize = true;
            this.labelTimeTxt.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTimeTxt.Location = new System.Drawing.Point(18, 18);
            this.labelTimeTxt.Name = "labelTimeTxt";
            this.labelTimeTxt.Size = new System.Drawing.Size(69, 15);
            this.labelTimeTxt.TabIndex = 30;
            this.labelTimeTxt.Text = "残り時間：";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTime.Location = new System.Drawing.Point(93, 18);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(42, 15);
            this.labelTime.TabIndex = 29;
            this.labelTime.Text = "10:00";
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMessage.Location = new System.Drawing.Point(37, 42);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(317, 15);
            this.labelMessage.TabIndex = 29;
            this.labelMessage.Text = "問題に戻る場合は、問題番号をクリックしてください。 ";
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
            this.labelTitle.Size = new System.Drawing.Size(750, 25);
            this.labelTitle.TabIndex = 26;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFooder
            // 
            this.pnlFooder.Controls.Add(this.btnResult);
            this.pnlFooder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooder.Location = new System.Drawing.Point(0, 510);
            this.pnlFooder.Name = "pnlFooder";
            this.pnlFooder.Size = new System.Drawing.Size(770, 50);
            this.pnlFooder.TabIndex = 2;
            // 
            // btnResult
            // 
            this.btnResult.BackColor = System.Drawing.SystemColors.Control;
            this.btnResult.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnResult.Location = new System.Drawing.Point(336, 13);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(103, 23);
            this.btnResult.TabIndex = 24;
            this.btnResult.Text = "結果を表示";
            this.btnResult.UseVisualStyleBackColor = false;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.Controls.Add(this.pnlQuestions);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 76);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(770, 434);
            this.pnlBody.TabIndex = 3;
            // 
            // pnlQuestions
            // 
            this.pnlQuestions.AutoScroll = true;
            this.pnlQuestions.Controls.Add(this.dgvQuestion);
            this.pnlQuestions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestions.Location = new System.Drawing.Point(0, 0);
            this.pnlQuestions.Name = "pnlQuestions";
            this.pnlQuestions.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlQuestions.Size = new System.Drawing.Size(770, 434);
            this.pnlQuestions.TabIndex = 0;
            // 
            // dgvQuestion
            // 
            this.dgvQuestion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvQuestion.Location = new System.Drawing.Point(20, 0);
            this.dgvQuestion.Name = "dgvQuestion";
            this.dgvQuestion.RowTemplate.Height = 21;
            this.dgvQuestion.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvQuestion.Size = new System.Drawing.Size(730, 434);
            this.dgvQuestion.TabIndex = 4;
            // 
            // QAConfirmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlFooder);
            this.Controls.Add(this.pnlHeader);
            this.Name = "QAConfirmPanel";
            this.Size = new System.Drawing.Size(770, 560);
            this.Load += new System.EventHandler(this.QAConfirmPanel_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlRemainTime.ResumeLayout(false);
            this.pnlRemainTime.PerformLayout();
            this.pnlFooder.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlQuestions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvQuestion)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
    }
}
