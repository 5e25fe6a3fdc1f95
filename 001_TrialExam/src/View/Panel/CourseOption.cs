/*
 * Shows a small dialog where the user can turn random question order on or off for a course and
 * can drop its time limit before taking it. The constructor copies the course's Timer
 * (milliseconds, 0 meaning no limit) and Random flag into the labels and check boxes. Only the OK
 * handler writes back into the same Course object. Cancel, Esc and the close box leave the course
 * untouched.
 */
using System;
using System.Windows.Forms;
using TrialExamCommon.Model;

namespace TrialExam.View.Panel
{
    /// <summary>
    /// コースオプション画面<br/>
    /// 問題をランダムに出題するかどうか、制限時間なしにするかどうかを選ぶ
    /// </summary>
    public class CourseOption : Form
    {
        // オプションを設定するコース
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
            this.labelTime = new System.Windows.Forms.Label();
            this.chkRandom = new System.Windows.Forms.CheckBox();
            this.chkNoLimit = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.DodgerBlue;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(384, 25);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTime.Location = new System.Drawing.Point(20, 40);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(69, 15);
            this.labelTime.TabIndex = 1;
            this.labelTime.Text = "制限時間：";
            // 
            // chkRandom
            // 
            this.chkRandom.AutoSize = true;
            this.chkRandom.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkRandom.Location = new System.Drawing.Point(23, 70);
            this.chkRandom.Name = "chkRandom";
            this.chkRandom.Size = new System.Drawing.Size(180, 19);
            this.chkRandom.TabIndex = 2;
            this.chkRandom.Text = "問題をランダムに出題する";
            this.chkRandom.UseVisualStyleBackColor = true;
            // 
            // chkNoLimit
            // 
            this.chkNoLimit.AutoSize = true;
            this.chkNoLimit.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.chkNoLimit.Location = new System.Drawing.Point(23, 98);
            this.chkNoLimit.Name = "chkNoLimit";
            this.chkNoLimit.Size = new System.Drawing.Size(164, 19);
            this.chkNoLimit.TabIndex = 3;
            this.chkNoLimit.Text = "制限時間なしで実施する";
            this.chkNoLimit.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnOK.Location = new System.Drawing.Point(186, 136);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnCancel.Location = new System.Drawing.Point(281, 136);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // CourseOption
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 176);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkNoLimit);
            this.Controls.Add(this.chkRandom);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CourseOption";
            this.ShowInTaskbar = false;
            this.Text = "コースオプション";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.CheckBox chkRandom;
        private System.Windows.Forms.CheckBox chkNoLimit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        #endregion デザイナー生成コード

        #region コンストラクタ
        /// <param name="course">オプションを設定するコース</param>
        public CourseOption(Course course)
        {
            InitializeComponent();
            this.course = course;

            labelTitle.Text = course.Name;
            labelTitle.BackColor = Common.baseColor;
            // Timerはミリ秒、0は制限時間なし
            labelTime.Text = "制限時間：" + (course.Timer == 0 ? "なし" : course.Timer / 60000 + "分");
            chkRandom.Checked = course.Random;
            // The no-limit box starts checked only for a course whose Timer is already 0. A Timer
            // of 600000 shows "10分" above; the integer division truncates, so 90000 ms shows "1分".
            chkNoLimit.Checked = course.Timer == 0;
        }
        #endregion コンストラクタ

        #region イベントハンドラ
        /// <summary>
        /// OKボタンクリック時 イベントハンドラ<br/>
        /// 選択したオプションをコースに書き込んで閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            course.Random = chkRandom.Checked;
            // A limit is never restored here: leaving the box unchecked keeps whatever Timer the
            // course had, and checking it sets 0.
            if (chkNoLimit.Checked)
            {
                course.Timer = 0;
            }
            // This is the only path that sets the result to OK; btnCancel carries
            // DialogResult.Cancel, so the caller can tell whether the course was changed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion イベントハンドラ
    }
}
