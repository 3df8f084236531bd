namespace TorsaVo
{
    partial class Help_about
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
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle nameColumnCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnClose = new System.Windows.Forms.Button();
            this.lab_about_desc_1 = new System.Windows.Forms.Label();
            this.lab_about_desc_2 = new System.Windows.Forms.Label();
            this.lab_about_1 = new System.Windows.Forms.Label();
            this.lab_about_2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dataGrid_basicParameter = new System.Windows.Forms.DataGridView();
            this.tabName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labGUIversionName = new System.Windows.Forms.Label();
            this.labGUIversion = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_basicParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnClose.Location = new System.Drawing.Point(12, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(373, 36);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lab_about_desc_1
            // 
            this.lab_about_desc_1.AutoSize = true;
            this.lab_about_desc_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_about_desc_1.Location = new System.Drawing.Point(27, 25);
            this.lab_about_desc_1.Name = "lab_about_desc_1";
            this.lab_about_desc_1.Size = new System.Drawing.Size(60, 24);
            this.lab_about_desc_1.TabIndex = 1;
            this.lab_about_desc_1.Text = "label1";
            // 
            // lab_about_desc_2
            // 
            this.lab_about_desc_2.AutoSize = true;
            this.lab_about_desc_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_about_desc_2.Location = new System.Drawing.Point(27, 61);
            this.lab_about_desc_2.Name = "lab_about_desc_2";
            this.lab_about_desc_2.Size = new System.Drawing.Size(60, 24);
            this.lab_about_desc_2.TabIndex = 1;
            this.lab_about_desc_2.Text = "label1";
            // 
            // lab_about_1
            // 
            this.lab_about_1.AutoSize = true;
            this.lab_about_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_about_1.Location = new System.Drawing.Point(307, 25);
            this.lab_about_1.Name = "lab_about_1";
            this.lab_about_1.Size = new System.Drawing.Size(86, 31);
            this.lab_about_1.TabIndex = 1;
            this.lab_about_1.Text = "label1";
            // 
            // lab_about_2
            // 
            this.lab_about_2.AutoSize = true;
            this.lab_about_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_about_2.Location = new System.Drawing.Point(307, 56);
            this.lab_about_2.Name = "lab_about_2";
            this.lab_about_2.Size = new System.Drawing.Size(86, 31);
            this.lab_about_2.TabIndex = 1;
            this.lab_about_2.Text = "label1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 54);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1515, 478);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGrid_basicParameter);
            this.tabPage1.Controls.Add(this.pictureBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1507, 452);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "About Module";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // dataGrid_basicParameter
            // 
            alternatingRowsCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dataGrid_basicParameter.AlternatingRowsDefaultCellStyle = alternatingRowsCellStyle;
            this.dataGrid_basicParameter.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_basicParameter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_basicParameter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tabName,
            this.colValue});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid_basicParameter.DefaultCellStyle = defaultCellStyle;
            this.dataGrid_basicParameter.Location = new System.Drawing.Point(752, 15);
            this.dataGrid_basicParameter.Name = "dataGrid_basicParameter";
            this.dataGrid_basicParameter.RowHeadersVisible = false;
            this.dataGrid_basicParameter.RowTemplate.Height = 26;
            this.dataGrid_basicParameter.Size = new System.Drawing.Size(732, 431);
            this.dataGrid_basicParameter.TabIndex = 1;
            // 
            // tabName
            // 
            nameColumnCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tabName.DefaultCellStyle = nameColumnCellStyle;
            this.tabName.HeaderText = "Basic Parameters";
            this.tabName.Name = "tabName";
            this.tabName.Width = 400;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "L5.1";
            this.colValue.Name = "colValue";
            this.colValue.Width = 300;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::TorsaVo.Properties.Resources.tab_modul_main_page;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(6, 101);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(740, 288);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.labGUIversionName);
            this.tabPage2.Controls.Add(this.labGUIversion);
            this.tabPage2.Controls.Add(this.lab_about_desc_1);
            this.tabPage2.Controls.Add(this.lab_about_1);
            this.tabPage2.Controls.Add(this.lab_about_desc_2);
            this.tabPage2.Controls.Add(this.lab_about_2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1507, 452);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SW identification";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Click += new System.EventHandler(this.tabPage2_Click);
            // 
            // labGUIversionName
            // 
            this.labGUIversionName.AutoSize = true;
            this.labGUIversionName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labGUIversionName.Location = new System.Drawing.Point(26, 97);
            this.labGUIversionName.Name = "labGUIversionName";
            this.labGUIversionName.Size = new System.Drawing.Size(108, 25);
            this.labGUIversionName.TabIndex = 2;
            this.labGUIversionName.Text = "Tool Type";
            // 
            // labGUIversion
            // 
            this.labGUIversion.AutoSize = true;
            this.labGUIversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labGUIversion.Location = new System.Drawing.Point(308, 97);
            this.labGUIversion.Name = "labGUIversion";
            this.labGUIversion.Size = new System.Drawing.Size(70, 25);
            this.labGUIversion.TabIndex = 2;
            this.labGUIversion.Text = "label1";
            // 
            // Help_about
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1539, 544);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnClose);
            this.Name = "Help_about";
            this.Text = "Help_about";
            this.Load += new System.EventHandler(this.Help_about_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_basicParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lab_about_desc_1;
        private System.Windows.Forms.Label lab_about_desc_2;
        private System.Windows.Forms.Label lab_about_1;
        private System.Windows.Forms.Label lab_about_2;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label labGUIversion;
        private System.Windows.Forms.DataGridView dataGrid_basicParameter;
        private System.Windows.Forms.DataGridViewTextBoxColumn tabName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.Label labGUIversionName;
    }
}
