namespace TrialExam
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.pnlBanner = new System.Windows.Forms.Panel();
            this.pnlBannerImage = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pictBanner = new System.Windows.Forms.PictureBox();
            this.pnlBanner.SuspendLayout();
            this.pnlBannerImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBanner)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBanner
            // 
            this.pnlBanner.BackColor = System.Drawing.Color.White;
            this.pnlBanner.Controls.Add(this.pnlBannerImage);
            this.pnlBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBanner.Location = new System.Drawing.Point(0, 0);
            this.pnlBanner.Name = "pnlBanner";
            this.pnlBanner.Size = new System.Drawing.Size(784, 41);
            this.pnlBanner.TabIndex = 6;
            // 
            // pnlBannerImage
            // 
            this.pnlBannerImage.Controls.Add(this.pictBanner);
            this.pnlBannerImage.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBannerImage.Location = new System.Drawing.Point(574, 0);
            this.pnlBannerImage.Name = "pnlBannerImage";
            this.pnlBannerImage.Size = new System.Drawing.Size(210, 41);
            this.pnlBannerImage.TabIndex = 7;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 41);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(784, 522);
            this.pnlMain.TabIndex = 7;
            // 
            // pictBanner
            // 
            this.pictBanner.Image = global::TrialExam.Properties.Resources.melvenix;
            this.pictBanner.Location = new System.Drawing.Point(0, 3);
            this.pictBanner.Name = "pictBanner";
            this.pictBanner.Size = new System.Drawing.Size(199, 35);
            this.pictBanner.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictBanner.TabIndex = 7;
            this.pictBanner.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 563);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBanner);
            this.MaximumSize = new System.Drawing.Size(800, 1073741797);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.Text = "SkillCheck Tool - Northwind Works Co.";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.pnlBanner.ResumeLayout(false);
            this.pnlBannerImage.ResumeLayout(false);
            this.pnlBannerImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBanner)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlBanner;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlBannerImage;
        private System.Windows.Forms.PictureBox pictBanner;
    }
}
