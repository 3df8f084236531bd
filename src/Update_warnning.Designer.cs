namespace TorsaVo
{
    partial class Update_warnning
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labWarning_1 = new System.Windows.Forms.Label();
            this.labWarning_2 = new System.Windows.Forms.Label();
            this.labWarning_3 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labWarning_1
            // 
            this.labWarning_1.AutoSize = true;
            this.labWarning_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWarning_1.Location = new System.Drawing.Point(13, 77);
            this.labWarning_1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labWarning_1.Name = "labWarning_1";
            this.labWarning_1.Size = new System.Drawing.Size(100, 37);
            this.labWarning_1.TabIndex = 0;
            this.labWarning_1.Text = "label1";
            // 
            // labWarning_2
            // 
            this.labWarning_2.AutoSize = true;
            this.labWarning_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWarning_2.Location = new System.Drawing.Point(13, 129);
            this.labWarning_2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labWarning_2.Name = "labWarning_2";
            this.labWarning_2.Size = new System.Drawing.Size(100, 37);
            this.labWarning_2.TabIndex = 0;
            this.labWarning_2.Text = "label1";
            // 
            // labWarning_3
            // 
            this.labWarning_3.AutoSize = true;
            this.labWarning_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWarning_3.Location = new System.Drawing.Point(13, 186);
            this.labWarning_3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labWarning_3.Name = "labWarning_3";
            this.labWarning_3.Size = new System.Drawing.Size(100, 37);
            this.labWarning_3.TabIndex = 0;
            this.labWarning_3.Text = "label1";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(12, 22);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(250, 39);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close ";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Update_warnning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(962, 253);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.labWarning_3);
            this.Controls.Add(this.labWarning_2);
            this.Controls.Add(this.labWarning_1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Update_warnning";
            this.Text = "Update_warnning";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Update_warnning_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Update_warnning_FormClosed);
            this.Load += new System.EventHandler(this.Update_warnning_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labWarning_1;
        private System.Windows.Forms.Label labWarning_2;
        private System.Windows.Forms.Label labWarning_3;
        private System.Windows.Forms.Button btnClose;

    }
}
