namespace TorsaVo
{
    partial class update_confirmation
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
            this.labConfirmation_1 = new System.Windows.Forms.Label();
            this.labConfirmation_2 = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labConfirmation_1
            // 
            this.labConfirmation_1.AutoSize = true;
            this.labConfirmation_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labConfirmation_1.Location = new System.Drawing.Point(12, 15);
            this.labConfirmation_1.Name = "labConfirmation_1";
            this.labConfirmation_1.Size = new System.Drawing.Size(60, 24);
            this.labConfirmation_1.TabIndex = 0;
            this.labConfirmation_1.Text = "label1";
            // 
            // labConfirmation_2
            // 
            this.labConfirmation_2.AutoSize = true;
            this.labConfirmation_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labConfirmation_2.Location = new System.Drawing.Point(12, 52);
            this.labConfirmation_2.Name = "labConfirmation_2";
            this.labConfirmation_2.Size = new System.Drawing.Size(60, 24);
            this.labConfirmation_2.TabIndex = 1;
            this.labConfirmation_2.Text = "label1";
            // 
            // btnYes
            // 
            this.btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnYes.Location = new System.Drawing.Point(16, 100);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(200, 36);
            this.btnYes.TabIndex = 2;
            this.btnYes.Text = "YES";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnNo.Location = new System.Drawing.Point(252, 100);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(200, 36);
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "NO";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // update_confirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 152);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.labConfirmation_2);
            this.Controls.Add(this.labConfirmation_1);
            this.Name = "update_confirmation";
            this.Text = "update_confirmation";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.update_confirmation_FormClosed);
            this.Load += new System.EventHandler(this.update_confirmation_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labConfirmation_1;
        private System.Windows.Forms.Label labConfirmation_2;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
    }
}
