namespace TorsaVo
{
    partial class warning_form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labWarning_1 = new System.Windows.Forms.Label();
            this.labWarning_2 = new System.Windows.Forms.Label();
            this.labWarning_3 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labWarning_1
            // 
            this.labWarning_1.AutoSize = true;
            this.labWarning_1.Location = new System.Drawing.Point(13, 20);
            this.labWarning_1.Name = "labWarning_1";
            this.labWarning_1.Size = new System.Drawing.Size(60, 20);
            this.labWarning_1.TabIndex = 0;
            this.labWarning_1.Text = "label1";
            // 
            // labWarning_2
            // 
            this.labWarning_2.AutoSize = true;
            this.labWarning_2.Location = new System.Drawing.Point(13, 55);
            this.labWarning_2.Name = "labWarning_2";
            this.labWarning_2.Size = new System.Drawing.Size(60, 20);
            this.labWarning_2.TabIndex = 0;
            this.labWarning_2.Text = "label2";
            // 
            // labWarning_3
            // 
            this.labWarning_3.AutoSize = true;
            this.labWarning_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWarning_3.Location = new System.Drawing.Point(13, 90);
            this.labWarning_3.Name = "labWarning_3";
            this.labWarning_3.Size = new System.Drawing.Size(60, 20);
            this.labWarning_3.TabIndex = 0;
            this.labWarning_3.Text = "label3";
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(17, 130);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(150, 39);
            this.btnYes.TabIndex = 1;
            this.btnYes.Text = "YES";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(187, 130);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(150, 39);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "NO";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // warning_form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 185);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.labWarning_3);
            this.Controls.Add(this.labWarning_2);
            this.Controls.Add(this.labWarning_1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "warning_form";
            this.Text = "WARNING";
            this.Load += new System.EventHandler(this.warning_form_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labWarning_1;
        private System.Windows.Forms.Label labWarning_2;
        private System.Windows.Forms.Label labWarning_3;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
    }
}
