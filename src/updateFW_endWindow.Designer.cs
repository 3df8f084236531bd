namespace TorsaVo
{
    partial class updateFW_endWindow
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

        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.labEndWindow_01 = new System.Windows.Forms.Label();
            this.labEndWindow_value_01 = new System.Windows.Forms.Label();
            this.labEndWindow_02 = new System.Windows.Forms.Label();
            this.labEndWindow_value_02 = new System.Windows.Forms.Label();
            this.labEndWindow_03 = new System.Windows.Forms.Label();
            this.labEndWindow_value_03 = new System.Windows.Forms.Label();
            this.labEndWindow_04 = new System.Windows.Forms.Label();
            this.labEndWindow_value_04 = new System.Windows.Forms.Label();
            this.labEndWindow_05 = new System.Windows.Forms.Label();
            this.labEndWindow_value_05 = new System.Windows.Forms.Label();
            this.labEndWindow_result = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.Location = new System.Drawing.Point(12, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(296, 33);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // labEndWindow_01
            // 
            this.labEndWindow_01.AutoSize = true;
            this.labEndWindow_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_01.Location = new System.Drawing.Point(12, 60);
            this.labEndWindow_01.Name = "labEndWindow_01";
            this.labEndWindow_01.Size = new System.Drawing.Size(130, 20);
            this.labEndWindow_01.TabIndex = 1;
            this.labEndWindow_01.Text = "FW Version before";
            // 
            // labEndWindow_value_01
            // 
            this.labEndWindow_value_01.AutoSize = true;
            this.labEndWindow_value_01.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_value_01.Location = new System.Drawing.Point(200, 60);
            this.labEndWindow_value_01.Name = "labEndWindow_value_01";
            this.labEndWindow_value_01.Size = new System.Drawing.Size(11, 20);
            this.labEndWindow_value_01.TabIndex = 2;
            this.labEndWindow_value_01.Text = "/";
            // 
            // labEndWindow_02
            // 
            this.labEndWindow_02.AutoSize = true;
            this.labEndWindow_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_02.Location = new System.Drawing.Point(12, 90);
            this.labEndWindow_02.Name = "labEndWindow_02";
            this.labEndWindow_02.Size = new System.Drawing.Size(130, 20);
            this.labEndWindow_02.TabIndex = 3;
            this.labEndWindow_02.Text = "File Version";
            // 
            // labEndWindow_value_02
            // 
            this.labEndWindow_value_02.AutoSize = true;
            this.labEndWindow_value_02.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_value_02.Location = new System.Drawing.Point(200, 90);
            this.labEndWindow_value_02.Name = "labEndWindow_value_02";
            this.labEndWindow_value_02.Size = new System.Drawing.Size(11, 20);
            this.labEndWindow_value_02.TabIndex = 4;
            this.labEndWindow_value_02.Text = "/";
            // 
            // labEndWindow_03
            // 
            this.labEndWindow_03.AutoSize = true;
            this.labEndWindow_03.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_03.Location = new System.Drawing.Point(12, 120);
            this.labEndWindow_03.Name = "labEndWindow_03";
            this.labEndWindow_03.Size = new System.Drawing.Size(130, 20);
            this.labEndWindow_03.TabIndex = 5;
            this.labEndWindow_03.Text = "FW Version after";
            // 
            // labEndWindow_value_03
            // 
            this.labEndWindow_value_03.AutoSize = true;
            this.labEndWindow_value_03.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_value_03.Location = new System.Drawing.Point(200, 120);
            this.labEndWindow_value_03.Name = "labEndWindow_value_03";
            this.labEndWindow_value_03.Size = new System.Drawing.Size(11, 20);
            this.labEndWindow_value_03.TabIndex = 6;
            this.labEndWindow_value_03.Text = "/";
            // 
            // labEndWindow_04
            // 
            this.labEndWindow_04.AutoSize = true;
            this.labEndWindow_04.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_04.Location = new System.Drawing.Point(12, 150);
            this.labEndWindow_04.Name = "labEndWindow_04";
            this.labEndWindow_04.Size = new System.Drawing.Size(130, 20);
            this.labEndWindow_04.TabIndex = 7;
            this.labEndWindow_04.Text = "Attempts";
            // 
            // labEndWindow_value_04
            // 
            this.labEndWindow_value_04.AutoSize = true;
            this.labEndWindow_value_04.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_value_04.Location = new System.Drawing.Point(200, 150);
            this.labEndWindow_value_04.Name = "labEndWindow_value_04";
            this.labEndWindow_value_04.Size = new System.Drawing.Size(11, 20);
            this.labEndWindow_value_04.TabIndex = 8;
            this.labEndWindow_value_04.Text = "/";
            // 
            // labEndWindow_05
            // 
            this.labEndWindow_05.AutoSize = true;
            this.labEndWindow_05.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_05.Location = new System.Drawing.Point(12, 180);
            this.labEndWindow_05.Name = "labEndWindow_05";
            this.labEndWindow_05.Size = new System.Drawing.Size(130, 20);
            this.labEndWindow_05.TabIndex = 9;
            this.labEndWindow_05.Text = "Duration";
            // 
            // labEndWindow_value_05
            // 
            this.labEndWindow_value_05.AutoSize = true;
            this.labEndWindow_value_05.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_value_05.Location = new System.Drawing.Point(200, 180);
            this.labEndWindow_value_05.Name = "labEndWindow_value_05";
            this.labEndWindow_value_05.Size = new System.Drawing.Size(11, 20);
            this.labEndWindow_value_05.TabIndex = 10;
            this.labEndWindow_value_05.Text = "/";
            // 
            // labEndWindow_result
            // 
            this.labEndWindow_result.AutoSize = true;
            this.labEndWindow_result.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labEndWindow_result.Location = new System.Drawing.Point(10, 220);
            this.labEndWindow_result.Name = "labEndWindow_result";
            this.labEndWindow_result.Size = new System.Drawing.Size(86, 31);
            this.labEndWindow_result.TabIndex = 11;
            this.labEndWindow_result.Text = "label1";
            // 
            // updateFW_endWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 270);
            this.Controls.Add(this.labEndWindow_result);
            this.Controls.Add(this.labEndWindow_01);
            this.Controls.Add(this.labEndWindow_value_01);
            this.Controls.Add(this.labEndWindow_02);
            this.Controls.Add(this.labEndWindow_value_02);
            this.Controls.Add(this.labEndWindow_03);
            this.Controls.Add(this.labEndWindow_value_03);
            this.Controls.Add(this.labEndWindow_04);
            this.Controls.Add(this.labEndWindow_value_04);
            this.Controls.Add(this.labEndWindow_05);
            this.Controls.Add(this.labEndWindow_value_05);
            this.Controls.Add(this.btnClose);
            this.Name = "updateFW_endWindow";
            this.Text = "updateFW_endWindow";
            this.Load += new System.EventHandler(this.updateFW_endWindow_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label labEndWindow_01;
        private System.Windows.Forms.Label labEndWindow_value_01;
        private System.Windows.Forms.Label labEndWindow_02;
        private System.Windows.Forms.Label labEndWindow_value_02;
        private System.Windows.Forms.Label labEndWindow_03;
        private System.Windows.Forms.Label labEndWindow_value_03;
        private System.Windows.Forms.Label labEndWindow_04;
        private System.Windows.Forms.Label labEndWindow_value_04;
        private System.Windows.Forms.Label labEndWindow_05;
        private System.Windows.Forms.Label labEndWindow_value_05;
        private System.Windows.Forms.Label labEndWindow_result;
    }
}
