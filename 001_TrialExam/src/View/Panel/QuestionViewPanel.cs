/*
 * Builds a read-only, scrollable view of one question after the exam: its text, the choices or
 * blanks, the user's stored answers, the accepted answers and the explanation. The constructor
 * only stores the course, the question and its 1-based number. Layout waits for Load, because
 * ShowQuestion reaches the sibling "ResultPanel" through Parent. Controls are stacked downward in
 * pnlQuestion: AddLabel and AddRichText each return the bottom edge that the next control starts
 * from. The back button shows the hidden result panel again and disposes this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TrialExamCommon.Compornent;
using TrialExamCommon.DAO;
using TrialExamCommon.Model;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// 問題確認パネル<br/>
    /// 結果画面から開き、問題、解答、正解、解説を表示する
    /// </summary>
    public class QuestionViewPanel : UserControl
    {
        // 受験コースのモデル
        private Course course;
        // 表示する問題
        private Question question;
        // 問題番号（1から）
        private int qNum;

        #region デザイナー生成コード
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnResult = new System.Windows.Forms.Button();
            this.pnlQuestion = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.labelTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlHeader.Size = new System.Drawing.Size(770, 35);
            this.pnlHeader.TabIndex = 0;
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
            this.labelTitle.TabIndex = 0;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnResult);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 500);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(770, 50);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnResult
            // 
            this.btnResult.BackColor = System.Drawing.SystemColors.Control;
            this.btnResult.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnResult.Location = new System.Drawing.Point(313, 14);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(145, 23);
            this.btnResult.TabIndex = 0;
            this.btnResult.Text = "結果に戻る";
            this.btnResult.UseVisualStyleBackColor = false;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // pnlQuestion
            // 
            this.pnlQuestion.AutoScroll = true;
            this.pnlQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQuestion.Location = new System.Drawing.Point(0, 35);
            this.pnlQuestion.Name = "pnlQuestion";
            this.pnlQuestion.Size = new System.Drawing.Size(770, 465);
            this.pnlQuestion.TabIndex = 1;
            // 
            // QuestionViewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlQuestion);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.Name = "QuestionViewPanel";
            this.Size = new System.Drawing.Size(770, 550);
            this.Load += new System.EventHandler(this.QuestionViewPanel_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.Panel pnlQuestion;
        #endregion デザイナー生成コード

        /// <param name="course">結果を確認するコース</param>
        /// <param name="question">表示する問題</param>
        /// <param name="qNum">問題番号（1から）</param>
        public QuestionViewPanel(Course course, Question question, int qNum)
        {
            InitializeComponent();
            this.course = course;
            this.question = question;
            this.qNum = qNum;
        }

        private void QuestionViewPanel_Load(object sender, EventArgs e)
        {
            labelTitle.Text = course.Name + " 問題" + qNum;
            labelTitle.BackColor = Common.baseColor;
            ShowQuestion();
        }

        /// <summary>
        /// 問題、選択肢、解答、正解、解説を表示する
        /// </summary>
        private void ShowQuestion()
        {
            // 番号付けと正解の選び方は結果画面のものを使う
            ResultPanel resultPanel = (ResultPanel)this.Parent.Controls["ResultPanel"];
            // Question, choice and explanation text start at x 90; numbers and headings sit at x
            // 20, and choice text is indented a further 35, to x 125.
            int contentLeft = 90;
            // Layout is held off while many controls are added and resumed once at the end.
            pnlQuestion.SuspendLayout();

            AddLabel("questionNum", "問題" + qNum, 20, 19);
            // The question text starts at y 17, beside the "問題n" label at y 19. The first choice
            // or blank begins 30 pixels below the bottom of the text.
            int posY = AddRichText(question.Content, true, contentLeft, 17, 650) + 30;

            // 選択肢（文字入力の場合は空欄）
            for (int i = 0; i < question.Solutions.Count; i++)
            {
                // For text-entry questions each Solution is one blank and is shown only as its
                // marker, 26 pixels apart. Three solutions give 【1】, 【2】 and 【3】 at posY, posY+26
                // and posY+52.
                if (question.Type == QuestionType.DESCRIPTION)
                {
                    AddLabel("solution" + (i + 1), "【" + (i + 1) + "】", contentLeft, posY);
                    posY += 26;
                }
                else
                {
                    AddLabel("number" + (i + 1), (i + 1) + ".", contentLeft, posY);
                    // Choice text is loaded as RTF or plain text according to IsRichText, and each
                    // next choice starts 6 pixels below the previous one.
                    posY = AddRichText(question.Solutions[i].Content, question.Solutions[i].IsRichText, contentLeft + 35, posY, 600) + 6;
                }
            }

            // ユーザーの解答
            List<string> answerTexts = new List<string>();
            // For choice questions each stored SolutionId is turned into the number the result
            // panel shows, so both screens number choices the same way. Blanks are numbered by
            // their position in the returned answers.
            foreach (Answer answer in TrialExamDao.GetAnswerDao().GetAnswerByQuestionId(question.Id))
            {
                answerTexts.Add(question.Type == QuestionType.DESCRIPTION
                    ? "【" + (answerTexts.Count + 1) + "】" + answer.AnswerText
                    : resultPanel.GetSolutionNumber(question, answer.SolutionId));
            }
            // 正解（文字入力の場合は各空欄で認められる解答、"\、"は"、"の文字）
            List<string> rightTexts = new List<string>();
            if (question.Type == QuestionType.DESCRIPTION)
            {
                foreach (Solution solution in question.Solutions)
                {
                    // The pattern matches a backslash followed by "、" and drops the backslash, so
                    // "A\、B" displays as "A、B".
                    rightTexts.Add("【" + (rightTexts.Count + 1) + "】" + Regex.Replace(solution.Content, @"\\、", "、"));
                }
            }
            else
            {
                foreach (Solution solution in resultPanel.GetRightSolutions(question))
                {
                    rightTexts.Add(resultPanel.GetSolutionNumber(question, solution.Id));
                }
            }
            // Blank answers go one per line; choice numbers are joined with commas, e.g. "1,3".
            string separator = question.Type == QuestionType.DESCRIPTION ? "\n" : ",";
            posY = AddLabel("labelAnswer", "あなたの解答：" + string.Join(separator, answerTexts), 20, posY + 20) + 10;
            posY = AddLabel("labelRightAnswer", "正解：" + string.Join(separator, rightTexts), 20, posY) + 20;

            // 解説
            AddLabel("labelExposition", "解説", 20, posY);
            // The explanation is placed beside the "解説" heading at the same y. Its bottom is not
            // needed because nothing follows it.
            AddRichText(question.Exposition, true, contentLeft, posY, 650);

            pnlQuestion.ResumeLayout();
        }

        /// <summary>
        /// ラベルを追加し、その下端を返す
        /// </summary>
        private int AddLabel(string name, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Name = name;
            label.Text = text;
            label.Location = new Point(x, y);
            // Only the size changes; the family is taken from the label's default font.
            label.Font = new Font(label.Font.FontFamily, 11.25F);
            pnlQuestion.Controls.Add(label);
            return label.Bottom;
        }

        /// <summary>
        /// 内容に合わせた高さの読み取り専用RichTextBoxを追加し、その下端を返す
        /// </summary>
        private int AddRichText(string content, bool isRichText, int x, int y, int width)
        {
            RichTextBoxEx richTextBox = new RichTextBoxEx();
            richTextBox.Font = new Font(richTextBox.Font.FontFamily, 11.25F);
            richTextBox.BorderStyle = BorderStyle.None;
            richTextBox.Location = new Point(x, y);
            // The height starts at 1 and is set by FitToTall once the content is loaded and the
            // box is in the panel.
            richTextBox.Size = new Size(width, 1);
            richTextBox.ReadOnly = true;
            richTextBox.BackColor = Color.White;
            richTextBox.TabStop = false;
            if (isRichText)
            {
                richTextBox.Rtf = content;
            }
            else
            {
                richTextBox.Text = content;
            }
            pnlQuestion.Controls.Add(richTextBox);
            richTextBox.FitToTall();
            // With its own scroll bars off, long text is scrolled by pnlQuestion, which has
            // AutoScroll on.
            richTextBox.ScrollBars = RichTextBoxScrollBars.None;
            return richTextBox.Bottom;
        }

        /// <summary>
        /// 結果に戻るボタンクリック時 イベントハンドラ<br/>
        /// 隠してある結果画面を再表示する
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            // The result panel was hidden, not removed, so it is found by name and shown again.
            // Parent is read before Dispose detaches this panel.
            this.Parent.Controls["ResultPanel"].Visible = true;
            this.Dispose();
        }
    }
}
