/*
 * Builds the results screen for one course: the constructor loads the course's questions, and Load
 * fills a per-question answer table (dgvResult) and then a per-category achievement table with
 * bars (dgvGraph). ShowTable must run before ShowGraph, because ShowTable fills rightness, which
 * ShowGraph tallies into qCount and rightCount. The graph cell painter then reads those counts to
 * draw each bar. ShowGraph also moves the answer table below the graph. A question-number click
 * hides this panel and adds a question view to the parent; the course button adds a course list
 * and disposes this panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using TrialExamCommon.Model;
using TrialExamCommon.DAO;
using TrialExamCommon.Compornent;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// 結果画面表示用クラス
    /// </summary>
    public class ResultPanel : UserControl
    {
        //フィールド
        private Course course;

        /// <summary>
        /// Loaded once in the constructor; index i here matches row i of dgvResult and
        /// rightness[i], so a link click on row r opens questions[r].
        /// </summary>
        private List<Question> questions;
        /// <summary>
        /// Per-question result built in ShowTable and read by ShowGraph: true only when the user
        /// gave at least one answer, every stored answer is marked right and, for multiple choice,
        /// the answer count equals the right-solution count.
        /// </summary>
        private bool[] rightness;
        /// <summary>
        /// Slot 0 holds the course total and slot j+1 holds category j, which matches the graph's
        /// row order, so the painter can index by row.
        /// </summary>
        private int[] qCount;
        /// <summary>
        /// Same layout as qCount, counting only questions whose rightness is true.
        /// </summary>
        private int[] rightCount;

        //コンストラクタ
        /// <param name="course">結果を確認するコース</param>
        public ResultPanel(Course course)
        {
            // Must run first so the grids and panels exist before any handler or Load touches
            // them.
            InitializeComponent();
            this.course = course;
            // rightness is sized from this list, so the two stay the same length.
            this.questions = TrialExamDao.GetQuestionDao().GetQuestionsByCourseId(course.Id);
            this.rightness = new bool[questions.Count];
            // Moving focus to the body panel on every wheel turn lets the auto-scrolling body take
            // the scroll instead of a grid.
            this.MouseWheel += new MouseEventHandler(ResultPanel_MouseWheel);
        }

        //イベントハンドラ
        private void ResultPanel_Load(object sender, System.EventArgs e)
        {
            labelTitle.Text = course.Name + " 結果";
            labelTitle.BackColor = Common.baseColor;
            // Order matters: ShowGraph reads rightness filled by ShowTable, and ShowGraph finally
            // moves dgvResult below the graph.
            ShowTable();
            ShowGraph();

            // Both grids share one pair of handlers: Enter saves the body's scroll position in the
            // grid's Tag, and LocationChanged restores it once.
            this.dgvResult.Enter += new System.EventHandler(this.dgvResult_Enter);
            this.dgvResult.LocationChanged += new System.EventHandler(this.dgvResult_LocationChanged);
            this.dgvGraph.Enter += new System.EventHandler(this.dgvResult_Enter);
            this.dgvGraph.LocationChanged += new System.EventHandler(this.dgvResult_LocationChanged);
        }

        //メソッド
        private void ShowTable()
        {
            //結果用テーブルの見た目の設定
            dgvResult.EnableHeadersVisualStyles = false;
            dgvResult.ColumnHeadersDefaultCellStyle.BackColor = Common.baseColor;
            dgvResult.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvResult.ColumnHeadersDefaultCellStyle.Font = new Font(dgvGraph.ColumnHeadersDefaultCellStyle.Font.FontFamily, 11.25f, FontStyle.Bold);
            dgvResult.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvResult.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Fixed at 50 with resizing disabled so the two-line header text "問題\n番号" fits.
            dgvResult.ColumnHeadersHeight = 50;
            dgvResult.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvResult.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            dgvResult.DefaultCellStyle.Font = new Font(dgvResult.DefaultCellStyle.Font.FontFamily, 11.25f);
            dgvResult.DefaultCellStyle.SelectionBackColor = Color.White;
            dgvResult.DefaultCellStyle.SelectionForeColor = Color.Black;

            //問題番号にリンクを付ける
            DataGridViewLinkColumn column = new DataGridViewLinkColumn();
            // CellContentClick looks for this name to tell a question link from other cells.
            column.Name = "questionNum";
            column.HeaderText = "問題\n番号";
            column.Width = 50;

            //列を追加
            dgvResult.Columns.Add(column);
            // Column order fixes the indices used in rowStrings below: 0 number, 1 answer, 2 right
            // answer, 3 mark, 4 comment.
            dgvResult.Columns.Add("answer", "解答");
            dgvResult.Columns["answer"].Width = 140;
            dgvResult.Columns.Add("rightAnswer", "正解");
            dgvResult.Columns["rightAnswer"].Width = 140;
            dgvResult.Columns.Add("rightness", "判定");
            dgvResult.Columns["rightness"].Width = 45;
            dgvResult.Columns.Add("comment", "コメント");
            dgvResult.Columns["comment"].Width = 225;
            dgvResult.Columns["comment"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvResult.Columns["comment"].DefaultCellStyle.Font = new Font(dgvResult.DefaultCellStyle.Font.FontFamily, 9.75f);
            //列のソートを禁止にする
            foreach (DataGridViewColumn column1 in dgvResult.Columns)
            {
                column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            // Sums row heights so the grid can be sized to show every row without scrolling inside
            // itself.
            int height = 0;
            for (int i = 0; i < questions.Count; i++)
            {
                string userAnswer = "";
                List<Answer> rawAnswers = TrialExamDao.GetAnswerDao().GetAnswerByQuestionId(questions[i].Id);
                // With no stored answers, userAnswer stays "" and the question is judged wrong
                // below.
                if (rawAnswers.Count != 0)
                {
                    switch (questions[i].Type)
                    {
                        case QuestionType.SINGLE_CHOISE:
                            // Shows the 1-based position of the chosen solution within the
                            // question's solutions.
                            userAnswer = this.GetSolutionNumber(questions[i], rawAnswers[0].SolutionId);
                            break;
                        case QuestionType.MULTIPLE_CHOISE:
                            // Joins positions with commas, no trailing comma; answers at positions
                            // 2 and 4 give "2,4".
                            for (int j = 0; j < rawAnswers.Count; j++)
                            {
                                if (j < rawAnswers.Count - 1)
                                {
                                    userAnswer = userAnswer + this.GetSolutionNumber(questions[i], rawAnswers[j].SolutionId) + ",";
                                }
                                else
                                {
                                    userAnswer = userAnswer + this.GetSolutionNumber(questions[i], rawAnswers[j].SolutionId);
                                }
                            }
                            break;
                        case QuestionType.DESCRIPTION:
                            // Numbers each entry and puts a line break between entries, e.g.
                            // "【1】abc\n【2】def".
                            for (int j = 0; j < rawAnswers.Count; j++)
                            {
                                if (j < rawAnswers.Count - 1)
                                {
                                    userAnswer = userAnswer + "【" + (j + 1) + "】" + rawAnswers[j].AnswerText + "\n";
                                }
                                else
                                {
                                    userAnswer = userAnswer + "【" + (j + 1) + "】" + rawAnswers[j].AnswerText;
                                }
                            }
                            break;
                    }
                }
                // Seeded false when nothing was answered; otherwise ANDed with each answer, so one
                // wrong answer makes the whole question wrong.
                this.rightness[i] = rawAnswers.Count != 0;
                foreach (Answer answer in rawAnswers)
                {
                    this.rightness[i] &= answer.Rightness;
                }

                //解答の表示
                string rightAnswer = "";
                List<Solution> rightSolutions = this.GetRightSolutions(questions[i]);
                if (rightSolutions.Count == 0)
                {
                    // A question with no right solution stops the whole table build with this
                    // exception.
                    throw new TrialExamCommon.Model.ApplicationException("正解が設定されていません。");
                }
                switch (questions[i].Type)
                {
                    case QuestionType.SINGLE_CHOISE:
                        // Single choice shows only the first right solution's position.
                        rightAnswer = this.GetSolutionNumber(questions[i], rightSolutions[0].Id);
                        break;
                    case QuestionType.MULTIPLE_CHOISE:
                        for (int j = 0; j < rightSolutions.Count; j++)
                        {
                            if (j < rightSolutions.Count - 1)
                            {
                                rightAnswer = rightAnswer + this.GetSolutionNumber(questions[i], rightSolutions[j].Id) + ",";
                            }
                            else
                            {
                                rightAnswer = rightAnswer + this.GetSolutionNumber(questions[i], rightSolutions[j].Id);
                            }
                        }
                        // Picking fewer or more choices than there are right ones is wrong even if
                        // every pick is right: 2 right solutions and 1 correct pick gives false.
                        if (rightSolutions.Count != rawAnswers.Count) this.rightness[i] = false;//正答率計算用
                        break;
                    case QuestionType.DESCRIPTION:
                        // Replaces the one-element list from GetRightSolutions with every
                        // solution, one per blank, in stored order.
                        rightSolutions = questions[i].Solutions;
                        for (int j = 0; j < rightSolutions.Count; j++)
                        {
                            // Splits on 、 unless it is escaped as \、, then unescapes each piece;
                            // "a、b\、c" splits into "a" and "b\、c" and is rejoined as "a、b、c".
                            string[] contents = Regex.Split(rightSolutions[j].Content, @"(?<!\\)、");//"(?<!\\)、"は，"、"の直前に'\'がある場合を除いて，"、"を含むindex
                            string bufString = Regex.Replace(contents[0], @"\\、", "、");

                            for (int k = 1; k < contents.Length; k++)
                            {
                                bufString = bufString + "、" + Regex.Replace(contents[k], @"\\、", "、");
                            }
                            
                            if (j < rightSolutions.Count - 1)
                            {
                                rightAnswer = rightAnswer + "【" + (j + 1) + "】" + bufString + "\n";
                            }
                            else
                            {
                                rightAnswer = rightAnswer + "【" + (j + 1) + "】" + bufString;
                            }
                        }
                        break;
                }

                // Sized from the column count, so the array has one slot per column added above.
                string[] rowStrings = new string[dgvResult.Columns.Count];
                rowStrings[0] = (i + 1).ToString();
                rowStrings[1] = userAnswer;
                rowStrings[2] = rightAnswer;
                if (this.rightness[i])
                {
                    rowStrings[3] = "○";
                }
                else
                {
                    rowStrings[3] = "×";
                }
                // The comment column shows the question's explanation after conversion from RTF to
                // plain text.
                rowStrings[4] = TrialExam.Tool.Util.GetTextFromRtf(questions[i].Exposition);

                dgvResult.Rows.Add(rowStrings);
                // Rows[i] is the row just added, since rows are appended in question order and the
                // grid adds no new-row line.
                height = height + dgvResult.Rows[i].Height;
                // Multi-line descriptive answers read better left-aligned; other rows keep the
                // grid's centered default.
                if (questions[i].Type == QuestionType.DESCRIPTION)
                {
                    dgvResult.Rows[i].Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgvResult.Rows[i].Cells[2].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            
            //テーブルの位置を設定
            int width = dgvResult.Columns[0].Width + dgvResult.Columns[1].Width + dgvResult.Columns[2].Width + dgvResult.Columns[3].Width + dgvResult.Columns[4].Width;
            // Centers the grid: with Width 770 and columns totaling 600, X becomes 85; Y is
            // replaced later by ShowGraph.
            dgvResult.Location = new Point((this.Width - width) / 2, dgvResult.Location.Y);
            dgvResult.Height = height + dgvResult.ColumnHeadersHeight;
        }

        //グラフのテーブルを使ったグラフ
        private void ShowGraph()
        {
            //グラフの各種値
            int rowHeight = 50; //列の縦幅
            // Vertical gap between the graph and the answer table placed under it.
            int defalutYMargin = 10;
            List<Category> categorys = TrialExamDao.GetCategoryCao().GetCategoryByCourse(course.Id);

            //到達度計算
            //カテゴリー別に問題数、正解数を求める
            //カテゴリー毎の値の初期化
            qCount = new int[categorys.Count + 1];
            rightCount = new int[categorys.Count + 1];
            for (int i = 0; i < questions.Count; i++)
            {
                // A question whose category is not found stays at -1 and lands in slot 0; GetSum
                // below adds slot 0 too, so it still counts once in the total: qCount [1,3] gives
                // a total of 4.
                int categoryIndex = -1;
                for (int j = 0; j < categorys.Count; j++)
                {
                    if (categorys[j].Id == questions[i].CategoryId)
                    {
                        categoryIndex = j;
                        break;
                    }
                }
                qCount[categoryIndex + 1]++;
                if (rightness[i])
                {
                    rightCount[categoryIndex + 1]++;
                }
            }
            // 合計を足す
            qCount[0] = GetSum(qCount);
            rightCount[0] = GetSum(rightCount);

            //グラフ用テーブルの見た目の設定
            dgvGraph.EnableHeadersVisualStyles = false;
            dgvGraph.ColumnHeadersDefaultCellStyle.BackColor = Common.baseColor;
            dgvGraph.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgvGraph.ColumnHeadersDefaultCellStyle.Font = new Font(dgvGraph.ColumnHeadersDefaultCellStyle.Font.FontFamily, 11.25f, FontStyle.Bold);
            dgvGraph.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvGraph.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgvGraph.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgvGraph.ColumnHeadersHeight = 30;
            dgvGraph.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dgvGraph.DefaultCellStyle.Font = new Font(dgvGraph.DefaultCellStyle.Font.FontFamily, 11.25f);
            dgvGraph.DefaultCellStyle.SelectionBackColor = Color.White;
            dgvGraph.DefaultCellStyle.SelectionForeColor = Color.Black;
            // Set before any row is added so every graph row is 50 high; the painter's bar offset
            // and the height formula below rely on it.
            dgvGraph.RowTemplate.Height = rowHeight;

            //列の追加
            DataGridViewColumn column1 = new DataGridViewTextBoxColumn();
            column1.Name = "cagegoryName";
            column1.HeaderText = "カテゴリ名";
            column1.Width = 150;

            DataGridViewColumn column2 = new DataGridViewTextBoxColumn();
            column2.Name = "graph";
            // Keeps the "right/total" text at the top of the cell so the bar drawn 20 pixels lower
            // does not cover it.
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            column2.HeaderText = "到達度";
            column2.Width = 350;

            DataGridViewColumn column3 = new DataGridViewTextBoxColumn();
            column3.Name = "rightRate";
            column3.HeaderText = "正答率";
            column3.Width = 100;

            dgvGraph.Columns.AddRange(new DataGridViewColumn[] { column1, column2, column3 });

            //列のソートを禁止にする
            foreach (DataGridViewColumn column in dgvGraph.Columns)
            {
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            //行の追加
            for (int i = 0; i <= categorys.Count; i++)
            {
                string[] rowStrings = new string[dgvGraph.Columns.Count];
                if (i == 0)
                {
                    rowStrings[0] = "総合成績";
                }
                else
                {
                    rowStrings[0] = categorys[i - 1].Name;
                }
                // Text such as "3/4", drawn above the bar.
                rowStrings[1] = rightCount[i] + "/" + qCount[i];
                // Truncates to a whole percent, so 2/3 shows "66%"; a row with no questions shows
                // "0%" rather than dividing by zero.
                rowStrings[2] = (qCount[i] == 0 ? 0 : (int)((double)rightCount[i] / qCount[i] * 100)) + "%";
                dgvGraph.Rows.Add(rowStrings);
                this.dgvGraph[0, i].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            //文字の見た目をグラフの値ごとに最適化
            if (this.dgvGraph.Rows.Count > 0 && this.dgvGraph.Columns.Count > 0)
            {
                this.dgvGraph[0, 0].Style.Font = new Font(this.dgvGraph.ColumnHeadersDefaultCellStyle.Font.FontFamily, 11.25f, FontStyle.Bold);
            }

            //グラフ用テーブルの位置を設定
            int width = this.dgvGraph.Columns[0].Width + this.dgvGraph.Columns[1].Width + this.dgvGraph.Columns[2].Width;
            this.dgvGraph.Location = new Point((this.Width - width) / 2, dgvGraph.Location.Y);
            // Rows * 50 plus the header, so the grid shows all rows without its own scrollbar.
            this.dgvGraph.Height = dgvGraph.Rows.Count * rowHeight + dgvGraph.ColumnHeadersHeight;

            //dgvResultの位置を調整
            dgvResult.Location = new Point(dgvResult.Left, dgvGraph.Location.Y + dgvGraph.Height + defalutYMargin);
        }

        /// <summary>
        /// Paints each data cell except its error icon and marks it handled; header cells (RowIndex
        /// -1) keep default painting. In the graph column it adds a bar after the normal paint.
        /// </summary>
        private void dgvGraph_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewPaintParts paint = e.PaintParts & ~DataGridViewPaintParts.ErrorIcon;
                if (dgvGraph.Columns[e.ColumnIndex].Name == "graph" && e.RowIndex >= 0)
                {
                    // Bar length is the right-answer share of the column width: 3/4 with width 350
                    // gives 262; a row with no questions draws no bar.
                    int graphWidth = qCount[e.RowIndex] == 0 ? 0 : (int)((double)rightCount[e.RowIndex] / qCount[e.RowIndex] * dgvGraph.Columns[e.ColumnIndex].Width);
                    // Starts 20 pixels below the cell top and is Height / 2.5 tall, so 20 pixels
                    // for a 50-pixel row.
                    Rectangle br = new Rectangle(e.CellBounds.X, e.CellBounds.Y + 20, graphWidth, (int)(e.CellBounds.Height / 2.5));
                    Brush brush;
                    // The total row uses its own bar color.
                    if (e.RowIndex == 0)
                    {
                        brush = new SolidBrush(Common.graphTopColor);
                    }
                    else
                    {
                        brush = new SolidBrush(Common.graphColor);
                    }

                    // The cell is painted first so the bar lies on top of the background.
                    e.Paint(e.ClipBounds, paint);
                    e.Graphics.FillRectangle(brush, br);
                    brush.Dispose();
                }
                else
                {
                    e.Paint(e.ClipBounds, paint);
                }
                e.Handled = true;
            }
        }

        //解答のリンクが押された時
        private void dgvResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //リンクが押された時
            DataGridView view = (DataGridView)sender;
            // Only data rows of the link column react; the number shown is the row index + 1.
            if (view.Columns[e.ColumnIndex].Name == "questionNum" && e.RowIndex >= 0)
            {
                UserControl panel = new QuestionViewPanel(course, questions[e.RowIndex], e.RowIndex + 1);
                panel.Dock = DockStyle.Fill;
                // The question view is added to the parent and this panel is only hidden, so its
                // tables and fields remain.
                this.Parent.SuspendLayout();
                this.Parent.Controls.Add(panel);
                this.Parent.ResumeLayout(false);
                this.Visible = false;
            }
        }

        //コース一覧ボタンが押された時
        private void btnCourse_Click(object sender, System.EventArgs e)
        {
            // This panel is disposed after the course list is added, so it cannot be shown again;
            // Dispose also clears questions.
            UserControl panel = new SelectCoursePanel();
            panel.Dock = DockStyle.Fill;
            this.Parent.SuspendLayout();
            this.Parent.Controls.Add(panel);
            this.Parent.ResumeLayout(false);
            this.Dispose();
        }

        private void ResultPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            pnlBody.Focus();
        }

        /// <summary>
        /// 解答の番号を取得する
        /// </summary>
        /// <param name="quesion"></param>
        /// <param name="solutionId"></param>
        /// <returns></returns>
        internal string GetSolutionNumber(Question quesion, int solutionId)
        {
            // Returns the 1-based position as text, or "" when no solution has the id; ids [7, 9,
            // 12] with solutionId 9 give "2".
            for (int i = 1; i <= quesion.Solutions.Count; i++)
            {
                if (quesion.Solutions[i - 1].Id == solutionId)
                {
                    return "" + i;
                }
            }
            return "";
        }

        /// <summary>
        /// 問題の正解の選択肢を取得する
        /// </summary>
        /// <param name="question">正解の選択肢を取得する問題</param>
        /// <returns>問題の選択肢リスト</returns>
        internal List<Solution> GetRightSolutions(Question question)
        {
            // Descriptive questions yield only their first solution; other types yield every
            // solution marked right, in stored order, possibly none.
            List<Solution> rightSolutions = new List<Solution>();
            if (question.Type == QuestionType.DESCRIPTION)
            {
                rightSolutions.Add(question.Solutions[0]);
            }
            else
            {
                foreach (Solution solution in question.Solutions)
                {
                    if (solution.Rightness)
                    {
                        rightSolutions.Add(solution);
                    }
                }
            }

            return rightSolutions;
        }

        /// <summary>
        /// 指定した配列の合計値を返す
        /// </summary>
        /// <param name="array">合計を求める配列</param>
        /// <returns>配列の合計値</returns>
        private int GetSum(int[] array)
        {
            // Adds every element, slot 0 included.
            int sum = 0;
            for (int i = 0; i < array.Length; i++)
            {
                sum = sum + array[i];
            }
            return sum;
        }

        /// <summary>
        /// Focusing a control in an auto-scrolling panel can scroll the panel to bring that control
        /// into view. This saves the current position as positive values, because
        /// AutoScrollPosition reports it as negative numbers.
        /// </summary>
        private void dgvResult_Enter(object sender, System.EventArgs e)
        {
            //"EnterメソッドでLocationプロパティを変更～"からひたすらごまかすメソッド
            ((System.Windows.Forms.Control)sender).Tag = new Point(Math.Abs(this.pnlBody.AutoScrollPosition.X), Math.Abs(this.pnlBody.AutoScrollPosition.Y));
        }

        private void dgvResult_LocationChanged(object sender, System.EventArgs e)
        {
            //"EnterメソッドでLocationプロパティを変更～"からひたすらごまかすメソッド
            System.Windows.Forms.Control control = (sender as System.Windows.Forms.Control);
            // Tag is cleared after use, so the scroll is restored only for the first location
            // change after each Enter.
            if (control.Tag != null)
            {
                Point p = (Point)control.Tag;
                control.Tag = null;
                this.pnlBody.AutoScrollPosition = p;
            }
        }

        /// <summary>
        /// Same as the graph painter without the bar: paints data cells without the error icon and
        /// suppresses default painting.
        /// </summary>
        private void dgvResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                DataGridViewPaintParts paint = e.PaintParts & ~DataGridViewPaintParts.ErrorIcon;
                e.Paint(e.ClipBounds, paint);
                e.Handled = true;
            }
        }

        //メソッド
        protected override void Dispose(bool disposing)
        {
            // Clears the question list before the base disposal; btnCourse_Click relies on this
            // when it disposes the panel.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            questions.Clear();
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード
        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.dgvResult = new TrialExamCommon.Compornent.DataGridViewTextEx();
            this.dgvGraph = new System.Windows.Forms.DataGridView();
            this.btnCourse = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlFooder = new System.Windows.Forms.Panel();
            this.pnlBody = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGraph)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlFooder.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMessage.Location = new System.Drawing.Point(37, 37);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(339, 30);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Text = "結果は以下のとおりです。\r\n問題を確認する場合は、問題番号をクリックしてください。";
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
            this.labelTitle.TabIndex = 1;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AllowUserToResizeColumns = false;
            this.dgvResult.AllowUserToResizeRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvResult.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvResult.Location = new System.Drawing.Point(64, 207);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.RowTemplate.Height = 21;
            this.dgvResult.ShowCellToolTips = false;
            this.dgvResult.Size = new System.Drawing.Size(635, 203);
            this.dgvResult.TabIndex = 0;
            this.dgvResult.TabStop = false;
            this.dgvResult.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvResult_CellPainting);
            this.dgvResult.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvResult_CellContentClick);
            // 
            // dgvGraph
            // 
            this.dgvGraph.AllowUserToAddRows = false;
            this.dgvGraph.AllowUserToDeleteRows = false;
            this.dgvGraph.AllowUserToResizeColumns = false;
            this.dgvGraph.AllowUserToResizeRows = false;
            this.dgvGraph.BackgroundColor = System.Drawing.Color.White;
            this.dgvGraph.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvGraph.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGraph.Location = new System.Drawing.Point(64, 6);
            this.dgvGraph.Name = "dgvGraph";
            this.dgvGraph.ReadOnly = true;
            this.dgvGraph.RowHeadersVisible = false;
            this.dgvGraph.RowTemplate.Height = 21;
            this.dgvGraph.RowTemplate.ReadOnly = true;
            this.dgvGraph.ShowCellToolTips = false;
            this.dgvGraph.Size = new System.Drawing.Size(635, 195);
            this.dgvGraph.TabIndex = 1;
            this.dgvGraph.TabStop = false;
            this.dgvGraph.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvGraph_CellPainting);
            // 
            // btnCourse
            // 
            this.btnCourse.BackColor = System.Drawing.SystemColors.Control;
            this.btnCourse.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCourse.Location = new System.Drawing.Point(303, 14);
            this.btnCourse.Name = "btnCourse";
            this.btnCourse.Size = new System.Drawing.Size(145, 23);
            this.btnCourse.TabIndex = 0;
            this.btnCourse.Text = "コース一覧に戻る";
            this.btnCourse.UseVisualStyleBackColor = false;
            this.btnCourse.Click += new System.EventHandler(this.btnCourse_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.labelMessage);
            this.pnlHeader.Controls.Add(this.labelTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlHeader.Size = new System.Drawing.Size(770, 79);
            this.pnlHeader.TabIndex = 1;
            // 
            // pnlFooder
            // 
            this.pnlFooder.Controls.Add(this.btnCourse);
            this.pnlFooder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooder.Location = new System.Drawing.Point(0, 500);
            this.pnlFooder.Name = "pnlFooder";
            this.pnlFooder.Size = new System.Drawing.Size(770, 50);
            this.pnlFooder.TabIndex = 2;
            // 
            // pnlBody
            // 
            this.pnlBody.AutoScroll = true;
            this.pnlBody.Controls.Add(this.dgvResult);
            this.pnlBody.Controls.Add(this.dgvGraph);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 79);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Size = new System.Drawing.Size(770, 421);
            this.pnlBody.TabIndex = 3;
            // 
            // ResultPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlFooder);
            this.Controls.Add(this.pnlHeader);
            this.Name = "ResultPanel";
            this.Size = new System.Drawing.Size(770, 550);
            this.Load += new System.EventHandler(this.ResultPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGraph)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlFooder.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCourse;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.DataGridView dgvGraph;
        private DataGridViewTextEx dgvResult;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlFooder;
        private System.Windows.Forms.Panel pnlBody;
    }
}
