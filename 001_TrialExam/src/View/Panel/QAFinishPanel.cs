/*
 * Shows an end-of-questions message in the same parent container as the other exam panels and
 * hands control to the review panel. On click it reuses a hidden QAConfirmPanel when
 * Common.isConfirmed for the current course index Common.cNum is set; otherwise it creates a new
 * one that fills the parent. Either way this panel then disposes itself, leaving the review panel
 * in its place.
 */
using System;
using System.Windows.Forms;
using TrialExamCommon.Model;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// 受験終了パネル<br/>
    /// 最終問題の後に表示し、レビュー画面に進む
    /// </summary>
    public class QAFinishPanel : UserControl
    {
        // 受験コースのモデル
        private Course course;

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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelMessage = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMessage.Location = new System.Drawing.Point(37, 60);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(400, 30);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "すべての問題に解答しました。\r\nレビュー画面で解答を確認してください。";
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.SystemColors.Control;
            this.btnConfirm.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnConfirm.Location = new System.Drawing.Point(313, 120);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(145, 23);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "レビュー画面へ";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // QAFinishPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelTitle);
            this.Name = "QAFinishPanel";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(770, 550);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button btnConfirm;
        #endregion デザイナー生成コード

        public QAFinishPanel(Course course)
        {
            InitializeComponent();
            this.course = course;
            labelTitle.Text = course.Name;
            labelTitle.BackColor = Common.baseColor;
        }

        /// <summary>
        /// レビュー画面へボタンクリック時 イベントハンドラ<br/>
        /// レビューから問題に戻って来た場合は、隠してあるレビュー画面を再表示する
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            QAConfirmPanel confirmPanel = null;
            // The lookup key is "QAConfirmPanel" plus Common.cNum, e.g. "QAConfirmPanel2". If no
            // control has that name, the string indexer returns null and a new panel is built
            // below.
            if (Common.isConfirmed[Common.cNum])
            {
                confirmPanel = (QAConfirmPanel)this.Parent.Controls["QAConfirmPanel" + Common.cNum];
            }
            // Layout is suspended so that adding or re-showing the review panel is laid out in one
            // pass at ResumeLayout.
            this.Parent.SuspendLayout();
            if (confirmPanel == null)
            {
                confirmPanel = new QAConfirmPanel(this.course);
                confirmPanel.Dock = DockStyle.Fill;
                this.Parent.Controls.Add(confirmPanel);
            }
            else
            {
                // The reused panel is handed the course's current remaining time before
                // RewriteData, so it refreshes with the time left.
                confirmPanel.RemainTime = this.course.RemainTime;
                confirmPanel.Visible = true;
                confirmPanel.RewriteData();
            }
            this.Parent.ResumeLayout(false);
            // Dispose comes last because it detaches this panel from its parent, and this.Parent
            // is needed in every step above.
            Dispose();
        }
    }
}
