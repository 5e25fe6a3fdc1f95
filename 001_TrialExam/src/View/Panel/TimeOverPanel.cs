/*
 * Shown when the time limit runs out. The constructor marks the course FINISHED and saves it
 * through the course DAO, so the status is stored even if the button is never clicked. Clicking
 * the button adds a new ResultPanel for the same course that fills the parent, then disposes this
 * panel.
 */
using System;
using System.Windows.Forms;
using TrialExamCommon.DAO;
using TrialExamCommon.Model;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// タイムオーバーパネル<br/>
    /// 制限時間が終了したときに表示し、結果画面に進む
    /// </summary>
    public class TimeOverPanel : UserControl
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
            this.btnResult = new System.Windows.Forms.Button();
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
            this.labelMessage.Text = "制限時間が終了しました。\r\n「結果を表示」をクリックして結果を確認してください。";
            // 
            // btnResult
            // 
            this.btnResult.BackColor = System.Drawing.SystemColors.Control;
            this.btnResult.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnResult.Location = new System.Drawing.Point(336, 120);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(103, 23);
            this.btnResult.TabIndex = 2;
            this.btnResult.Text = "結果を表示";
            this.btnResult.UseVisualStyleBackColor = false;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // TimeOverPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelTitle);
            this.Name = "TimeOverPanel";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(770, 550);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Button btnResult;
        #endregion デザイナー生成コード

        public TimeOverPanel(Course course)
        {
            InitializeComponent();
            this.course = course;
            labelTitle.Text = course.Name;
            labelTitle.BackColor = Common.baseColor;

            // 時間切れでコースは実施済みになる
            this.course.Status = CourseStateType.FINISHED;
            TrialExamDao.GetCourseDao().UpdateDatatable(this.course);
        }

        /// <summary>
        /// 結果を表示ボタンクリック時 イベントハンドラ
        /// </summary>
        private void btnResult_Click(object sender, EventArgs e)
        {
            UserControl nextpanel = new ResultPanel(this.course);
            nextpanel.Dock = DockStyle.Fill;

            // Layout is suspended around the add so the new panel is laid out once.
            Parent.SuspendLayout();
            Parent.Controls.Add(nextpanel);
            Parent.ResumeLayout(false);
            // Disposing detaches this panel from Parent, so it must follow the add above.
            this.Dispose();
        }
    }
}
