namespace TorsaVo
{
    partial class mainWindow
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
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuUpdateFW = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMaster = new System.Windows.Forms.GroupBox();
            this.labMasterStateName = new System.Windows.Forms.Label();
            this.labMasterState = new System.Windows.Forms.Label();
            this.labSerialNumberName = new System.Windows.Forms.Label();
            this.labSerialNumber = new System.Windows.Forms.Label();
            this.labNumberModulesName = new System.Windows.Forms.Label();
            this.labNumberModules = new System.Windows.Forms.Label();
            this.groupSystem = new System.Windows.Forms.GroupBox();
            this.labSystemCurrent = new System.Windows.Forms.Label();
            this.labSystemVoltage = new System.Windows.Forms.Label();
            this.labSystemPower = new System.Windows.Forms.Label();
            this.dataGridModules = new System.Windows.Forms.DataGridView();
            this.colModule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurrent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colVoltage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSOC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridAlarms = new System.Windows.Forms.DataGridView();
            this.colAlarmNode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAlarmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.listBoxDebug = new System.Windows.Forms.ListBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.groupMaster.SuspendLayout();
            this.groupSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridModules)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAlarms)).BeginInit();
            this.SuspendLayout();
            // 
            // timerMain
            // 
            this.timerMain.Interval = 100;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUpdateFW,
            this.menuTestDevices,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(860, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuUpdateFW
            // 
            this.menuUpdateFW.Name = "menuUpdateFW";
            this.menuUpdateFW.Text = "Update FW";
            this.menuUpdateFW.Click += new System.EventHandler(this.menuUpdateFW_Click);
            // 
            // menuTestDevices
            // 
            this.menuTestDevices.Name = "menuTestDevices";
            this.menuTestDevices.Text = "Test devices";
            this.menuTestDevices.Click += new System.EventHandler(this.menuTestDevices_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAbout});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Text = "Help";
            // 
            // menuAbout
            // 
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Text = "About";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // groupMaster
            // 
            this.groupMaster.Controls.Add(this.labMasterStateName);
            this.groupMaster.Controls.Add(this.labMasterState);
            this.groupMaster.Controls.Add(this.labSerialNumberName);
            this.groupMaster.Controls.Add(this.labSerialNumber);
            this.groupMaster.Controls.Add(this.labNumberModulesName);
            this.groupMaster.Controls.Add(this.labNumberModules);
            this.groupMaster.Location = new System.Drawing.Point(12, 32);
            this.groupMaster.Name = "groupMaster";
            this.groupMaster.Size = new System.Drawing.Size(420, 110);
            this.groupMaster.TabIndex = 1;
            this.groupMaster.TabStop = false;
            this.groupMaster.Text = "Master";
            // 
            // labMasterStateName
            // 
            this.labMasterStateName.Location = new System.Drawing.Point(10, 22);
            this.labMasterStateName.Name = "labMasterStateName";
            this.labMasterStateName.Size = new System.Drawing.Size(150, 22);
            this.labMasterStateName.Text = "Master state:";
            // 
            // labMasterState
            // 
            this.labMasterState.Location = new System.Drawing.Point(160, 22);
            this.labMasterState.Name = "labMasterState";
            this.labMasterState.Size = new System.Drawing.Size(250, 22);
            // 
            // labSerialNumberName
            // 
            this.labSerialNumberName.Location = new System.Drawing.Point(10, 50);
            this.labSerialNumberName.Name = "labSerialNumberName";
            this.labSerialNumberName.Size = new System.Drawing.Size(150, 22);
            this.labSerialNumberName.Text = "Serial number:";
            // 
            // labSerialNumber
            // 
            this.labSerialNumber.Location = new System.Drawing.Point(160, 50);
            this.labSerialNumber.Name = "labSerialNumber";
            this.labSerialNumber.Size = new System.Drawing.Size(250, 22);
            // 
            // labNumberModulesName
            // 
            this.labNumberModulesName.Location = new System.Drawing.Point(10, 78);
            this.labNumberModulesName.Name = "labNumberModulesName";
            this.labNumberModulesName.Size = new System.Drawing.Size(150, 22);
            this.labNumberModulesName.Text = "Number of modules:";
            // 
            // labNumberModules
            // 
            this.labNumberModules.Location = new System.Drawing.Point(160, 78);
            this.labNumberModules.Name = "labNumberModules";
            this.labNumberModules.Size = new System.Drawing.Size(250, 22);
            // 
            // groupSystem
            // 
            this.groupSystem.Controls.Add(this.labSystemCurrent);
            this.groupSystem.Controls.Add(this.labSystemVoltage);
            this.groupSystem.Controls.Add(this.labSystemPower);
            this.groupSystem.Location = new System.Drawing.Point(440, 32);
            this.groupSystem.Name = "groupSystem";
            this.groupSystem.Size = new System.Drawing.Size(408, 110);
            this.groupSystem.TabIndex = 2;
            this.groupSystem.TabStop = false;
            this.groupSystem.Text = "System";
            // 
            // labSystemCurrent
            // 
            this.labSystemCurrent.Location = new System.Drawing.Point(10, 22);
            this.labSystemCurrent.Name = "labSystemCurrent";
            this.labSystemCurrent.Size = new System.Drawing.Size(380, 22);
            // 
            // labSystemVoltage
            // 
            this.labSystemVoltage.Location = new System.Drawing.Point(10, 50);
            this.labSystemVoltage.Name = "labSystemVoltage";
            this.labSystemVoltage.Size = new System.Drawing.Size(380, 22);
            // 
            // labSystemPower
            // 
            this.labSystemPower.Location = new System.Drawing.Point(10, 78);
            this.labSystemPower.Name = "labSystemPower";
            this.labSystemPower.Size = new System.Drawing.Size(380, 22);
            // 
            // dataGridModules
            // 
            this.dataGridModules.AllowUserToAddRows = false;
            this.dataGridModules.AllowUserToDeleteRows = false;
            this.dataGridModules.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colModule,
            this.colState,
            this.colCurrent,
            this.colVoltage,
            this.colSOC});
            this.dataGridModules.Location = new System.Drawing.Point(12, 150);
            this.dataGridModules.Name = "dataGridModules";
            this.dataGridModules.ReadOnly = true;
            this.dataGridModules.RowHeadersVisible = false;
            this.dataGridModules.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridModules.Size = new System.Drawing.Size(560, 220);
            this.dataGridModules.TabIndex = 3;
            this.dataGridModules.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridModules_CellDoubleClick);
            // 
            // colModule
            // 
            this.colModule.HeaderText = "Module";
            this.colModule.Name = "colModule";
            this.colModule.Width = 110;
            // 
            // colState
            // 
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            this.colState.Width = 140;
            // 
            // colCurrent
            // 
            this.colCurrent.HeaderText = "Current (A)";
            this.colCurrent.Name = "colCurrent";
            // 
            // colVoltage
            // 
            this.colVoltage.HeaderText = "Voltage (V)";
            this.colVoltage.Name = "colVoltage";
            // 
            // colSOC
            // 
            this.colSOC.HeaderText = "SOC (%)";
            this.colSOC.Name = "colSOC";
            this.colSOC.Width = 80;
            // 
            // dataGridAlarms
            // 
            this.dataGridAlarms.AllowUserToAddRows = false;
            this.dataGridAlarms.AllowUserToDeleteRows = false;
            this.dataGridAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAlarmNode,
            this.colAlarmName});
            this.dataGridAlarms.Location = new System.Drawing.Point(580, 150);
            this.dataGridAlarms.Name = "dataGridAlarms";
            this.dataGridAlarms.ReadOnly = true;
            this.dataGridAlarms.RowHeadersVisible = false;
            this.dataGridAlarms.Size = new System.Drawing.Size(268, 220);
            this.dataGridAlarms.TabIndex = 4;
            // 
            // colAlarmNode
            // 
            this.colAlarmNode.HeaderText = "Node";
            this.colAlarmNode.Name = "colAlarmNode";
            this.colAlarmNode.Width = 50;
            // 
            // colAlarmName
            // 
            this.colAlarmName.HeaderText = "Active alarm";
            this.colAlarmName.Name = "colAlarmName";
            this.colAlarmName.Width = 200;
            // 
            // listBoxDebug
            // 
            this.listBoxDebug.Location = new System.Drawing.Point(12, 378);
            this.listBoxDebug.Name = "listBoxDebug";
            this.listBoxDebug.Size = new System.Drawing.Size(836, 120);
            this.listBoxDebug.TabIndex = 5;
            // 
            // labStatus
            // 
            this.labStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labStatus.Location = new System.Drawing.Point(12, 506);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(836, 24);
            this.labStatus.TabIndex = 6;
            // 
            // mainWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 540);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.listBoxDebug);
            this.Controls.Add(this.dataGridAlarms);
            this.Controls.Add(this.dataGridModules);
            this.Controls.Add(this.groupSystem);
            this.Controls.Add(this.groupMaster);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainWindow";
            this.Text = "TorsaVo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.mainWindow_FormClosed);
            this.Load += new System.EventHandler(this.mainWindow_Load);
            this.Move += new System.EventHandler(this.mainWindow_Move);
            this.groupMaster.ResumeLayout(false);
            this.groupSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridModules)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAlarms)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timerMain;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuUpdateFW;
        private System.Windows.Forms.ToolStripMenuItem menuTestDevices;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.GroupBox groupMaster;
        private System.Windows.Forms.Label labMasterStateName;
        private System.Windows.Forms.Label labMasterState;
        private System.Windows.Forms.Label labSerialNumberName;
        private System.Windows.Forms.Label labSerialNumber;
        private System.Windows.Forms.Label labNumberModulesName;
        private System.Windows.Forms.Label labNumberModules;
        private System.Windows.Forms.GroupBox groupSystem;
        private System.Windows.Forms.Label labSystemCurrent;
        private System.Windows.Forms.Label labSystemVoltage;
        private System.Windows.Forms.Label labSystemPower;
        private System.Windows.Forms.DataGridView dataGridModules;
        private System.Windows.Forms.DataGridViewTextBoxColumn colModule;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCurrent;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVoltage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSOC;
        private System.Windows.Forms.DataGridView dataGridAlarms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmNode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAlarmName;
        private System.Windows.Forms.ListBox listBoxDebug;
        private System.Windows.Forms.Label labStatus;
    }
}
