/*
 * Shows the course list and sends a click on a course name to either the result screen or the
 * question screen. The constructor loads the courses and initializes the shared Common state only
 * while Common.qNumArray is still null. Load fills the labels and title from config, then
 * showCources merges each course's saved status, remaining time and random flag into coursesList,
 * builds one grid row per course, sizes the rows and centers the grid between the labels. Grid row
 * i, coursesList[i] and index i of the Common arrays all refer to the same course. On a click, the
 * next panel is added to the same parent and this panel disposes itself.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TrialExamCommon.DAO;
using TrialExamCommon.Model;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// コース選択パネル
    /// </summary>
    public partial class SelectCoursePanel : UserControl
    {
        /** コースDao */
        TrialExamCommon.DAO.ICourseDao cDao;
        /** コース配列 */
        List<Course> coursesList;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectCoursePanel()
        {
            InitializeComponent();

            cDao = TrialExamDao.GetCourseDao();
            // coursesList is re-read every time this panel is created; because Common.Init runs
            // only once, per-course positions and flags in Common survive moving between panels.
            coursesList = cDao.GetCourses();

            // 遷移パネルが出来ていない場合
            if (Common.qNumArray == null)
            {
                // 共通クラス初期化
                Common.Init(coursesList);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ロード時イベントハンドラ
        /// 背景色、設定DBから取得した文字列をラベルに設定
        /// コースイベントを呼び出す
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void SelectCourcePanel_Load(object sender, EventArgs e)
        {
            // 背景色を設定
            labelTitle.BackColor = Common.baseColor;

            // 設定DB値を取得
            var config = TrialExamDao.GetConfigDao().GetConfig();

            // 取得した設定値を設定
            labelConfig1.Text = config.Exposition1;
            labelConfig2.Text = config.Exposition2;
            labelTitle.Text = config.Title + " コース選択";
            // The panel must sit two levels below the form (inside MainForm's pnlMain) by the time
            // Load runs; the window caption becomes the configured title.
            this.Parent.Parent.Text = config.Title;

            // showCources reads labelConfig1's size after its text was replaced above and reads
            // this.Width for centering.
            showCources();
        }

        #endregion

        /// <summary>
        /// コース一覧の表示
        /// </summary>
        private void showCources()
        {
            //データグリッドビューの基本的な設定
            int columnHeaderHeight = 30; //ヘッダの高さ
            int mergin = 20; //他コンポーネントとの間隔
            // Places the grid 20 px below the bottom of labelConfig1, whose AutoSize height
            // depends on the config text.
            dgvCourse.Location = new Point(dgvCourse.Location.X, labelConfig1.Location.Y + labelConfig1.Height + mergin); //データグリッドビューの位置を、テキストボックスの下に移動

            //ヘッダの色、フォント、高さ、罫線の設定
            dgvCourse.EnableHeadersVisualStyles = false; //ビジュアルスタイルを無効にしないと色が変えられない
            dgvCourse.ColumnHeadersDefaultCellStyle.BackColor = Common.baseColor; //背景色、ここを指定しないと黒
            dgvCourse.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White; //文字色、ここを指定しないと黒
            dgvCourse.ColumnHeadersDefaultCellStyle.Font = new Font(dgvCourse.ColumnHeadersDefaultCellStyle.Font.FontFamily, 11.25f, FontStyle.Bold); //フォント
            dgvCourse.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; //中央揃え
            dgvCourse.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single; //ヘッダ中の列の罫線
            dgvCourse.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // With resizing disabled the header stays at 30 px, and the same 30 is used below as
            // the minimum row height.
            dgvCourse.ColumnHeadersHeight = columnHeaderHeight;

            //表示内容の基本的な設定を記述
            dgvCourse.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvCourse.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvCourse.DefaultCellStyle.Font = new Font(dgvCourse.DefaultCellStyle.Font.FontFamily, 11.25f);
            dgvCourse.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White; //選択時の色
            dgvCourse.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black; //選択時の色

            //カラムの基本的な構成を記述
            //共通ヘッダ・セルのスタイルを記述しているので微妙に使いづらい
            DataGridViewLinkColumn courseName = new DataGridViewLinkColumn();
            courseName.Name = "courseName";
            courseName.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            courseName.HeaderText = "コース名";
            courseName.Width = 255;

            DataGridViewTextBoxColumn limitTime = new DataGridViewTextBoxColumn();
            limitTime.Name = "limitTime";
            limitTime.HeaderText = "制限時間";
            limitTime.Width = 90;

            DataGridViewTextBoxColumn remainTime = new DataGridViewTextBoxColumn();
            remainTime.Name = "remainTime";
            remainTime.HeaderText = " 残り時間";
            remainTime.Width = 90;

            DataGridViewTextBoxColumn answer = new DataGridViewTextBoxColumn();
            answer.Name = "answer";
            answer.HeaderText = " 解答状況";

            DataGridViewTextBoxColumn status = new DataGridViewTextBoxColumn();
            status.Name = "status";
            status.HeaderText = "ステータス";
            status.Width = 90;

            dgvCourse.Columns.AddRange(new DataGridViewColumn[] { courseName, limitTime, remainTime, answer, status });
            courseName.UseColumnTextForLinkValue = true;
            // This width is not used for centering; the centering below adds up the five column
            // widths instead: 255+90+90+100 (default width of the answer column)+90 = 625.
            dgvCourse.Width = 650;

            //ソートボタンを非表示
            foreach (DataGridViewColumn column in dgvCourse.Columns)
            {
                // With sorting disabled, row order always matches coursesList order, which the
                // click handler relies on through e.RowIndex.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //セルとコースのデータを表示させる
            int CellsHeight = 0; //セルの高さ
            for (int i = 0; i < coursesList.Count; i++)
            {
                //DBからコース情報を抽出
                Course course = coursesList[i];

                //DB内のコースデータを取得して、DAOに持っているコースリストに書き込む
                var dbCourse = cDao.GetCourseFromDatatable(course.Id);
                // When the data table has a record, its Status, RemainTime and Random overwrite
                // the values from GetCourses; with no record the course keeps them.
                if (dbCourse != null)
                {
                    course.Status = dbCourse.Status;
                    course.RemainTime = dbCourse.RemainTime;
                    course.Random = dbCourse.Random;
                }

                //実際に1行を作成
                DataGridViewRow row = new DataGridViewRow();
                row.Height = columnHeaderHeight;
                DataGridViewLinkCell courseCell = new DataGridViewLinkCell();
                courseCell.Value = course.Name;
                row.Cells.Add(courseCell);
                DataGridViewTextBoxCell limitTimeCell = new DataGridViewTextBoxCell();
                // Timer is in milliseconds and 0 means no limit; 5,400,000 / 60000 gives 90
                // minutes, and integer division drops partial minutes.
                if (course.Timer == 0)
                {
                    limitTimeCell.Value = "-";
                }
                else
                {
                    limitTimeCell.Value = course.Timer / 60000 + "分";
                }
                row.Cells.Add(limitTimeCell);
                DataGridViewTextBoxCell remainTimeCell = new DataGridViewTextBoxCell();
                // Finished courses show no remaining time regardless of RemainTime.
                if (course.Status == CourseStateType.FINISHED)
                {
                    remainTimeCell.Value = "-";
                }
                else if (course.RemainTime.TotalSeconds < 0)
                {
                    // A negative remaining time is shown as its absolute value with a leading
                    // minus: -2 min 30 s negates to 2:30 and prints as -2 minutes 30 seconds.
                    var overTime = course.RemainTime.Negate();
                    remainTimeCell.Value = "-" + (int)overTime.TotalMinutes + "分" + overTime.Seconds + "秒";
                }
                else
                {
                    // The cast truncates TotalMinutes and Seconds is the 0–59 part, so 75 seconds
                    // shows as 1 minute 15 seconds.
                    remainTimeCell.Value = (int)course.RemainTime.TotalMinutes + "分" + course.RemainTime.Seconds + "秒";
                }
                row.Cells.Add(remainTimeCell);

                DataGridViewTextBoxCell answerCell = new DataGridViewTextBoxCell();
                int visitedNum;
                //再開ボタンかやり直しボタンをクリックすれば、そのまま問題を選択していたとしても必ず0から始まる
                if (Common.isConfirmed[i])
                {
                    // When isConfirmed is set for the course, the count shown is the full question
                    // count.
                    visitedNum = cDao.GetQuestionCount(course.Id);
                }
                else if (course.Status == CourseStateType.FINISHED)
                {
                    // Finished courses show how many questions were visited, as counted by the
                    // DAO.
                    visitedNum = cDao.GetVisitedQuestionCount(course.Id);
                }
                else
                {
                    // qNumArray holds the zero-based current question index, so index 4 shows as
                    // question 5.
                    visitedNum = Common.qNumArray[i] + 1;
                }
                answerCell.Value = visitedNum + "問 / " + cDao.GetQuestionCount(course.Id) + "問";
                row.Cells.Add(answerCell);
                // NOT_OPERATION is shown in red, FINISHED in black, and any other status in black
                // with the interrupted label.
                if (course.Status == CourseStateType.NOT_OPERATION)
                {
                    DataGridViewTextBoxCell statusCell = new DataGridViewTextBoxCell();
                    statusCell.Style.ForeColor = Color.Red;
                    statusCell.Style.SelectionForeColor = Color.Red;
                    statusCell.Value = "未実施";
                    row.Cells.Add(statusCell);
                }
                else if (course.Status == CourseStateType.FINISHED)
                {
                    DataGridViewTextBoxCell statusCell = new DataGridViewTextBoxCell();
                    statusCell.Style.ForeColor = Color.Black;
                    statusCell.Style.SelectionForeColor = Color.Black;
                    statusCell.Value = "実施済み";
                    row.Cells.Add(statusCell);
                }
                else
                {
                    DataGridViewTextBoxCell statusCell = new DataGridViewTextBoxCell();
                    statusCell.Style.ForeColor = Color.Black;
                    statusCell.Style.SelectionForeColor = Color.Black;
                    statusCell.Value = "一時中断";
                    row.Cells.Add(statusCell);
                }
                dgvCourse.Rows.Add(row);

                //データグリッドビューのセル内が1行を超えていた場合、1行分の高さを増やす
                int cellRowCount = TrialExam.Tool.Util.GetLineCount(
                    dgvCourse.Columns["courseName"].Width,
                    course.Name,
                    dgvCourse.DefaultCellStyle.Font
                );
                // Row height is the number of wrapped lines of the course name at the column width
                // times (font height + 2); two lines with a 15 px font give 34, and a single line
                // (17) is raised to 30 below.
                dgvCourse.Rows[i].Height = cellRowCount * (dgvCourse.DefaultCellStyle.Font.Height + 2);
                if (dgvCourse.Rows[i].Height < columnHeaderHeight)
                {
                    dgvCourse.Rows[i].Height = columnHeaderHeight;
                }
                CellsHeight += dgvCourse.Rows[i].Height;
            }

            //コースを表示し終わったら行選択を外して高さ調整したりする
            if (dgvCourse.Rows.Count > 0)
            {
                // Clears the initial selection of the first cell; the guard covers an empty course
                // list, which has no row 0.
                dgvCourse.Rows[0].Cells[0].Selected = false;
            }
            // Grid height is the sum of the row heights plus the header, so three 30 px rows give
            // 120. The lines that follow center the grid horizontally: with this.Width at 770 and
            // columns totalling 625, X = (770 − 625) / 2 = 72. They then align labelConfig1 with
            // it and move labelConfig2 20 px below its bottom.
            dgvCourse.Height = CellsHeight + dgvCourse.ColumnHeadersHeight;

            // センタリング
            // グリッドビューの列の幅をすべて足した長さ
            int totalWidth = dgvCourse.Columns[0].Width + dgvCourse.Columns[1].Width + dgvCourse.Columns[2].Width + dgvCourse.Columns[3].Width + dgvCourse.Columns[4].Width;
            // グリッドビューの一番左はフォームのX軸の2分の1から、グリッドビューの横幅の2分の1を引いた値がちょうどよい 
            dgvCourse.Location = new Point((this.Width - totalWidth) / 2, dgvCourse.Location.Y);
            // グリッドビューに合わせる
            labelConfig1.Location = new Point(dgvCourse.Location.X, labelConfig1.Location.Y);
            //ラベルの位置とか修正
            labelConfig2.Location = new Point(labelConfig1.Location.X, dgvCourse.Location.Y + CellsHeight + dgvCourse.ColumnHeadersHeight + mergin);
        }

        private void dgvCourse_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView view = (DataGridView)sender;
            // リンク列でないとき、不正なインデックスのときは何もしない
            if (view.Columns[e.ColumnIndex].Name != "courseName" || e.RowIndex < 0)
            {
                // Ignores clicks outside the course name column and header clicks, which have a
                // RowIndex of -1.
                return;
            }

            // 選択されたコースが実施済みのコース場合、結果画面を表示
            if (coursesList[e.RowIndex].Status == CourseStateType.FINISHED)
            {
                // A finished course opens its results; the new panel replaces this one in the same
                // parent.
                UserControl rPanel = new ResultPanel(coursesList[e.RowIndex]);
                rPanel.Dock = DockStyle.Fill;
                this.Parent.SuspendLayout();
                this.Parent.Controls.Add(rPanel);
                this.Parent.ResumeLayout(false);
                // This panel is disposed only after its replacement has been added to the parent.
                Dispose();
            }
            // 選択されたコースが未実施か一時中断中のコースの場合
            else if (coursesList[e.RowIndex].Status == CourseStateType.NOT_OPERATION
                || coursesList[e.RowIndex].Status == CourseStateType.INTERRUPT)
            {
                // Common.cNum is set before the question-count check, so it keeps the new index
                // even when that check returns early.
                Common.cNum = e.RowIndex;

                // 問題が存在しない場合
                if (cDao.GetQuestionCount(coursesList[Common.cNum].Id) == 0)
                {
                    MessageBox.Show("出題できる問題がありません", this.Parent.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returns without changing screens, so the list stays visible.
                    return;
                }

                // 選択コースが一回目の実施の場合は、コースオプションを表示
                if (Common.isFirst[Common.cNum])
                {
                    Form cOption = new CourseOption(coursesList[Common.cNum]);
                    cOption.StartPosition = FormStartPosition.CenterParent;
                    // The options dialog is modal and is disposed right after its result is read.
                    DialogResult result = cOption.ShowDialog();
                    cOption.Dispose();
                    // キャンセルが選択された場合は何もしない
                    if (result == DialogResult.Cancel)
                    {
                        // After Cancel, isFirst stays true, so the dialog appears again on the
                        // next click.
                        return;
                    }
                    // Stores the options chosen in the dialog (random order, and no time limit
                    // when Timer is 0) so that later runs reuse them.
                    Common.isFirst[Common.cNum] = false;
                    Common.isRandom[Common.cNum] = coursesList[Common.cNum].Random;
                    Common.isNoLimit[Common.cNum] = coursesList[Common.cNum].Timer == 0;
                }
                else
                {
                    // Since coursesList is rebuilt with each new panel, the stored choices are
                    // reapplied to the Course here, and no-limit courses get Timer set back to 0.
                    coursesList[Common.cNum].Random = Common.isRandom[Common.cNum];
                    if (Common.isNoLimit[Common.cNum])
                    {
                        coursesList[Common.cNum].Timer = 0;
                    }
                }

                // 選択コースの問題取得
                Question question = null;
                if (coursesList[Common.cNum].Status == CourseStateType.NOT_OPERATION)
                {
                    // A course that has not been started restarts at index 0 and fetches its first
                    // question through GetQuestion.
                    Common.qNumArray[Common.cNum] = 0;
                    question = TrialExamDao.GetQuestionDao().GetQuestion(coursesList[Common.cNum]);
                }
                else if (coursesList[Common.cNum].Status == CourseStateType.INTERRUPT)
                {
                    // An interrupted course resumes at the stored question index.
                    question = TrialExamDao.GetQuestionDao().GetQuestionByIndex(Common.qNumArray[Common.cNum], coursesList[Common.cNum].Id);
                }

                // 何も問題がない状態ならば例外を投げる
                if (question == null)
                {
                    // A null question from either DAO call stops the transition with an
                    // ApplicationException.
                    throw new TrialExamCommon.Model.ApplicationException("問題がnullです。");
                }

                // 選択コースの問題画面を表示

                UserControl mPanel = new QAMainPanel(coursesList[Common.cNum], question);
                ((QAMainPanel)mPanel).btnConfirm.Visible = Common.isConfirmed[Common.cNum];
                // The line above shows the question panel's confirm button only when isConfirmed
                // is set for the course; the panel then replaces this one in the same way as the
                // result panel.
                mPanel.Dock = DockStyle.Fill;
                this.Parent.SuspendLayout();
                this.Parent.Controls.Add(mPanel);
                this.Parent.ResumeLayout(false);
                Dispose();
            }
        }

        private void dgvCourse_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data cells are custom-painted; header cells have an index of -1 and keep the
            // default drawing.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // Paints every part except the focus rectangle, and Handled stops the default
                // painting from drawing it again.
                DataGridViewPaintParts paintParts = e.PaintParts & ~DataGridViewPaintParts.Focus;
                e.Paint(e.ClipBounds, paintParts);
                e.Handled = true;
            }
        }

        /// <summary>
        /// 操作方法ボタンクリックイベント<br/>
        /// プロジェクトフォルダ/manual.pdfをひらくが、ファイルが存在しない場合と
        /// PDFビュワーがない場合はメッセージボックスを出力して何も起こらない
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void btnManual_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the file through the shell's associated program, resolving the relative
                // name against the current working directory; any exception, such as a missing
                // file or no associated viewer, shows the message below instead.
                Process.Start(@"manual.pdf");
            }
            catch (Exception)
            {
                MessageBox.Show("PDF形式のファイルをご覧いただく場合には、\nAdobe Readerが必要です。\nAdobe Readerをお持ちでない方は、\nアドビシステムズ社のサイトから無償で入手できます。",
                    this.Parent.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Closes the host form, which runs MainForm's FormClosing confirmation.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            ((Form)this.Parent.Parent).Close();
        }
    }
}
