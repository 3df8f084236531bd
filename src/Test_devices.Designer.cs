namespace TorsaVo
{
    partial class Test_devices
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
            this.components = new System.ComponentModel.Container();
            this.btnReleOn = new System.Windows.Forms.Button();
            this.btnOpenUpdateWindow = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAutoTestOne = new System.Windows.Forms.Button();
            this.labOneUpdate = new System.Windows.Forms.Label();
            this.btnAutoUpdateTest = new System.Windows.Forms.Button();
            this.labMoreUpdate = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.labelOnGain = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnReleOn
            // 
            this.btnReleOn.Location = new System.Drawing.Point(27, 35);
            this.btnReleOn.Name = "btnReleOn";
            this.btnReleOn.Size = new System.Drawing.Size(290, 34);
            this.btnReleOn.TabIndex = 0;
            this.btnReleOn.Text = "BUTTON Click";
            this.btnReleOn.UseVisualStyleBackColor = true;
            this.btnReleOn.Click += new System.EventHandler(this.btnReleOn_Click_1);
            // 
            // btnOpenUpdateWindow
            // 
            this.btnOpenUpdateWindow.Location = new System.Drawing.Point(27, 75);
            this.btnOpenUpdateWindow.Name = "btnOpenUpdateWindow";
            this.btnOpenUpdateWindow.Size = new System.Drawing.Size(290, 39);
            this.btnOpenUpdateWindow.TabIndex = 1;
            this.btnOpenUpdateWindow.Text = "start Update";
            this.btnOpenUpdateWindow.UseVisualStyleBackColor = true;
            this.btnOpenUpdateWindow.Click += new System.EventHandler(this.btnOpenUpdateWindow_Click_1);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(27, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(290, 42);
            this.button1.TabIndex = 2;
            this.button1.Text = "start Timer";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(27, 168);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(290, 34);
            this.button2.TabIndex = 3;
            this.button2.Text = "Update start";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnReleOn);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.btnOpenUpdateWindow);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Location = new System.Drawing.Point(13, 234);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 214);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Manual Update";
            // 
            // btnAutoTestOne
            // 
            this.btnAutoTestOne.Location = new System.Drawing.Point(13, 21);
            this.btnAutoTestOne.Name = "btnAutoTestOne";
            this.btnAutoTestOne.Size = new System.Drawing.Size(299, 42);
            this.btnAutoTestOne.TabIndex = 5;
            this.btnAutoTestOne.Text = "Avto Test One Time";
            this.btnAutoTestOne.UseVisualStyleBackColor = true;
            this.btnAutoTestOne.Click += new System.EventHandler(this.btnAutoTestOne_Click);
            // 
            // labOneUpdate
            // 
            this.labOneUpdate.AutoSize = true;
            this.labOneUpdate.Location = new System.Drawing.Point(21, 66);
            this.labOneUpdate.Name = "labOneUpdate";
            this.labOneUpdate.Size = new System.Drawing.Size(51, 20);
            this.labOneUpdate.TabIndex = 6;
            this.labOneUpdate.Text = "label1";
            // 
            // btnAutoUpdateTest
            // 
            this.btnAutoUpdateTest.Location = new System.Drawing.Point(13, 123);
            this.btnAutoUpdateTest.Name = "btnAutoUpdateTest";
            this.btnAutoUpdateTest.Size = new System.Drawing.Size(299, 41);
            this.btnAutoUpdateTest.TabIndex = 7;
            this.btnAutoUpdateTest.Text = "Auto more update test";
            this.btnAutoUpdateTest.UseVisualStyleBackColor = true;
            this.btnAutoUpdateTest.Click += new System.EventHandler(this.btnAutoUpdateTest_Click);
            // 
            // labMoreUpdate
            // 
            this.labMoreUpdate.AutoSize = true;
            this.labMoreUpdate.Location = new System.Drawing.Point(13, 171);
            this.labMoreUpdate.Name = "labMoreUpdate";
            this.labMoreUpdate.Size = new System.Drawing.Size(51, 20);
            this.labMoreUpdate.TabIndex = 8;
            this.labMoreUpdate.Text = "label1";
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // labelOnGain
            // 
            this.labelOnGain.AutoSize = true;
            this.labelOnGain.Location = new System.Drawing.Point(13, 200);
            this.labelOnGain.Name = "labelOnGain";
            this.labelOnGain.Size = new System.Drawing.Size(51, 20);
            this.labelOnGain.TabIndex = 9;
            this.labelOnGain.Text = "label1";
            // 
            // Test_devices
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 460);
            this.Controls.Add(this.labelOnGain);
            this.Controls.Add(this.labMoreUpdate);
            this.Controls.Add(this.btnAutoUpdateTest);
            this.Controls.Add(this.labOneUpdate);
            this.Controls.Add(this.btnAutoTestOne);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "Test_devices";
            this.Text = "Test_devices";
            this.Load += new System.EventHandler(this.Test_devices_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnReleOn;
        private System.Windows.Forms.Button btnOpenUpdateWindow;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        byte send_crc_RS485;
        byte send_byte_RS485_counter;
        byte byteRS485_sendLenght;
        byte byteRS485_receiveLenght;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAutoTestOne;
        private System.Windows.Forms.Label labOneUpdate;
        private System.Windows.Forms.Button btnAutoUpdateTest;
        private System.Windows.Forms.Label labMoreUpdate;
        private System.Windows.Forms.Timer timer2;

        DataToFile writeFile = new DataToFile();
        private System.Windows.Forms.Label labelOnGain;
        int timerOneUpdateRun = 0;
        int timerMoreUpdateCyclerRun = 0;
        int timerMoreUpdateCycleSet = 1000;
        int timerMoreUpdateRun = 0;
        byte[] send_byte_RS485 = new byte[100];
        byte[] byteRS485receiveByte = new byte[100];
        string recString_RS485 = "";
        
        byte RS485_TYPE_LP_RELE_8 = 100;

        public static System.IO.Ports.SerialPort COM_PORT_00 = new System.IO.Ports.SerialPort();
    }
}
