namespace TrialExam.View.Panel
{
    partial class SelectCoursePanel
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

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnManual = new System.Windows.Forms.Button();
            this.pnlBody = new System.Windows.Forms.Panel();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.dgvCourse = new System.Windows.Forms.DataGridView();
            this.labelConfig1 = new System.Windows.Forms.Label();
            this.labelConfig2 = new System.Windows.Forms.Label();
            this.pnlUnder = new System.Windows.Forms.Panel();
            this.lblCopylight = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlHeader.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCourse)).BeginInit();
            this.pnlUnder.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.labelTitle);
            this.pnlHeader.Controls.Add(this.btnManual);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(770, 61);
            this.pnlHeader.TabIndex = 11;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.DarkTurquoise;
            this.labelTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(10, 31);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(765, 25);
            this.labelTitle.TabIndex = 19;
            this.labelTitle.Text = "VBAエキスパート模擬試験";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnManual
            // 
            this.btnManual.BackColor = System.Drawing.SystemColors.Control;
            this.btnManual.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnManual.Location = new System.Drawing.Point(591, 3);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(164, 25);
            this.btnManual.TabIndex = 18;
            this.btnManual.Text = "操作方法について";
            this.btnManual.UseVisualStyleBackColor = false;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // pnlBody
            // 
            this.pnlBody.Controls.Add(this.pnlMiddle);
            this.pnlBody.Controls.Add(this.pnlUnder);
            this.pnlBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBody.Location = new System.Drawing.Point(0, 61);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlBody.Size = new System.Drawing.Size(770, 469);
            this.pnlBody.TabIndex = 12;
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.AutoScroll = true;
            this.pnlMiddle.BackColor = System.Drawing.Color.White;
            this.pnlMiddle.Controls.Add(this.dgvCourse);
            this.pnlMiddle.Controls.Add(this.labelConfig1);
            this.pnlMiddle.Controls.Add(this.labelConfig2);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(10, 0);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(750, 432);
            this.pnlMiddle.TabIndex = 16;
            // 
            // dgvCourse
            // 
            this.dgvCourse.AllowUserToAddRows = false;
            this.dgvCourse.AllowUserToDeleteRows = false;
            this.dgvCourse.AllowUserToResizeColumns = false;
            this.dgvCourse.AllowUserToResizeRows = false;
            this.dgvCourse.BackgroundColor = System.Drawing.Color.White;
            this.dgvCourse.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvCourse.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCourse.Location = new System.Drawing.Point(14, 87);
            this.dgvCourse.Name = "dgvCourse";
            this.dgvCourse.ReadOnly = true;
            this.dgvCourse.RowHeadersVisible = false;
            this.dgvCourse.RowTemplate.Height = 21;
            this.dgvCourse.Size = new System.Drawing.Size(703, 189);
            this.dgvCourse.TabIndex = 17;
            this.dgvCourse.TabStop = false;
            this.dgvCourse.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvCourse_CellContentClick);
            this.dgvCourse.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvCourse_CellPainting);
            // 
            // labelConfig1
            // 
            this.labelConfig1.AutoSize = true;
            this.labelConfig1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelConfig1.Location = new System.Drawing.Point(86, 6);
            this.labelConfig1.Name = "labelConfig1";
            this.labelConfig1.Size = new System.Drawing.Size(576, 60);
            this.labelConfig1.TabIndex = 16;
            this.labelConfig1.Text = "下表から実施するコース名を選択してください。\r\nコース実施前に、「模擬試験の操作方法」を必ずご確認ください。\r\nコースの中断は可能ですが、アプリケーションを終了すると解答内容及び結果は全て破棄されます。\r\n各コースの実施状況は、ステータスに表示されます。";
            // 
            // labelConfig2
            // 
            this.labelConfig2.AutoSize = true;
            this.labelConfig2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelConfig2.Location = new System.Drawing.Point(114, 299);
            this.labelConfig2.Name = "labelConfig2";
            this.labelConfig2.Size = new System.Drawing.Size(215, 150);
            this.labelConfig2.TabIndex = 15;
            this.labelConfig2.Text = "【スキルチェック実施中の注意事項】\r\n・注意１\r\n・注意2\r\n・注意3\r\n・注意4\r\n・注意5\r\n・注意6\r\n・注意7\r\n・注意8\r\n※要注意事項";
            // 
            // pnlUnder
            // 
            this.pnlUnder.Controls.Add(this.lblCopylight);
            this.pnlUnder.Controls.Add(this.btnClose);
            this.pnlUnder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUnder.Location = new System.Drawing.Point(10, 432);
            this.pnlUnder.Name = "pnlUnder";
            this.pnlUnder.Size = new System.Drawing.Size(750, 37);
            this.pnlUnder.TabIndex = 15;
            // 
            // lblCopylight
            // 
            this.lblCopylight.AutoSize = true;
            this.lblCopylight.Location = new System.Drawing.Point(264, 20);
            this.lblCopylight.Name = "lblCopylight";
            this.lblCopylight.Size = new System.Drawing.Size(223, 12);
            this.lblCopylight.TabIndex = 13;
            this.lblCopylight.Text = "Copyright ® Northwind Works Co.";
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(649, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(96, 25);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "終了";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SelectCoursePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlHeader);
            this.Name = "SelectCoursePanel";
            this.Size = new System.Drawing.Size(770, 530);
            this.Load += new System.EventHandler(this.SelectCourcePanel_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlBody.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCourse)).EndInit();
            this.pnlUnder.ResumeLayout(false);
            this.pnlUnder.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel pnlBody;
        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.DataGridView dgvCourse;
        private System.Windows.Forms.Label labelConfig1;
        private System.Windows.Forms.Label labelConfig2;
        private System.Windows.Forms.Panel pnlUnder;
        private System.Windows.Forms.Label lblCopylight;
        private System.Windows.Forms.Button btnClose;
    }
}
