namespace TorsaVo
{
    partial class BMSmodule
    {
        /// <summary>
        /// Required designer variable. Dispose(bool) is in BMSmodule.ModulesSafetyCounters.cs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BMSmodule()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labModulSelect = new System.Windows.Forms.Label();
            this.labModul_01 = new System.Windows.Forms.Label();
            this.labModul_02 = new System.Windows.Forms.Label();
            this.labModul_03 = new System.Windows.Forms.Label();
            this.labModul_04 = new System.Windows.Forms.Label();
            this.labModul_05 = new System.Windows.Forms.Label();
            this.labModul_06 = new System.Windows.Forms.Label();
            this.labModul_07 = new System.Windows.Forms.Label();
            this.labModul_08 = new System.Windows.Forms.Label();
            this.labModul_09 = new System.Windows.Forms.Label();
            this.labModul_10 = new System.Windows.Forms.Label();
            this.labModul_11 = new System.Windows.Forms.Label();
            this.labModul_12 = new System.Windows.Forms.Label();
            this.labModul_13 = new System.Windows.Forms.Label();
            this.labModul_14 = new System.Windows.Forms.Label();
            this.labModul_15 = new System.Windows.Forms.Label();
            this.labModul_16 = new System.Windows.Forms.Label();
            this.labModul_17 = new System.Windows.Forms.Label();
            this.labModul_18 = new System.Windows.Forms.Label();
            this.labModul_19 = new System.Windows.Forms.Label();
            this.labModul_20 = new System.Windows.Forms.Label();
            this.labModul_21 = new System.Windows.Forms.Label();
            this.labModul_22 = new System.Windows.Forms.Label();
            this.labModul_23 = new System.Windows.Forms.Label();
            this.labModul_24 = new System.Windows.Forms.Label();
            this.labModul_25 = new System.Windows.Forms.Label();
            this.labModul_26 = new System.Windows.Forms.Label();
            this.labModul_27 = new System.Windows.Forms.Label();
            this.labModul_28 = new System.Windows.Forms.Label();
            this.labModul_29 = new System.Windows.Forms.Label();
            this.labModul_30 = new System.Windows.Forms.Label();
            this.labModul_31 = new System.Windows.Forms.Label();
            this.labModul_32 = new System.Windows.Forms.Label();
            this.labModul_33 = new System.Windows.Forms.Label();
            this.tabControlBMS = new System.Windows.Forms.TabControl();
            this.tabBMSsystem = new System.Windows.Forms.TabPage();
            this.battery = new System.Windows.Forms.GroupBox();
            this.panelSOC = new System.Windows.Forms.Panel();
            this.panelBattery = new System.Windows.Forms.Panel();
            this.labSOCvalue = new System.Windows.Forms.Label();
            this.battery_status = new System.Windows.Forms.GroupBox();
            this.labBattStatus_acuVoltaga_name = new System.Windows.Forms.Label();
            this.labBattStatus_acuVoltaga_value = new System.Windows.Forms.Label();
            this.labBattStatus_packVoltaga_name = new System.Windows.Forms.Label();
            this.labBattStatus_packVoltaga_value = new System.Windows.Forms.Label();
            this.groupBattCurrent = new System.Windows.Forms.GroupBox();
            this.labBattStatus_current_name = new System.Windows.Forms.Label();
            this.labBattStatus_current_value = new System.Windows.Forms.Label();
            this.labBMSmode = new System.Windows.Forms.Label();
            this.groupSOC_SOH = new System.Windows.Forms.GroupBox();
            this.labSOCname = new System.Windows.Forms.Label();
            this.soc = new System.Windows.Forms.Label();
            this.labSOHname = new System.Windows.Forms.Label();
            this.soh = new System.Windows.Forms.Label();
            this.groupState = new System.Windows.Forms.GroupBox();
            this.labStateName = new System.Windows.Forms.Label();
            this.labStateValue = new System.Windows.Forms.Label();
            this.btnState_active = new System.Windows.Forms.Button();
            this.btnState_predischarge = new System.Windows.Forms.Button();
            this.btnState_standBy = new System.Windows.Forms.Button();
            this.btnState_Maintenance = new System.Windows.Forms.Button();
            this.btnState_off = new System.Windows.Forms.Button();
            this.btnFETon = new System.Windows.Forms.Button();
            this.btnFEToff = new System.Windows.Forms.Button();
            this.btnPermannentError = new System.Windows.Forms.Button();
            this.groupGauge = new System.Windows.Forms.GroupBox();
            this.btnGAugeEnable = new System.Windows.Forms.Button();
            this.btnGAugeReset = new System.Windows.Forms.Button();
            this.labGaugeConfigDate = new System.Windows.Forms.Label();
            this.DateTimeGroup = new System.Windows.Forms.GroupBox();
            this.labPCdateName = new System.Windows.Forms.Label();
            this.PCdate = new System.Windows.Forms.Label();
            this.labElectronicTimeName = new System.Windows.Forms.Label();
            this.electonicTime = new System.Windows.Forms.Label();
            this.timeUTC = new System.Windows.Forms.CheckBox();
            this.Update_date = new System.Windows.Forms.Button();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.labSafetyStateReason = new System.Windows.Forms.Label();
            this.labelNoCorrectParameter = new System.Windows.Forms.Label();
            this.groupCells = new System.Windows.Forms.GroupBox();
            this.lab_cell_1 = new System.Windows.Forms.Label();
            this.lab_cell_2 = new System.Windows.Forms.Label();
            this.lab_cell_3 = new System.Windows.Forms.Label();
            this.lab_cell_4 = new System.Windows.Forms.Label();
            this.lab_cell_5 = new System.Windows.Forms.Label();
            this.lab_cell_6 = new System.Windows.Forms.Label();
            this.lab_cell_7 = new System.Windows.Forms.Label();
            this.lab_cell_8 = new System.Windows.Forms.Label();
            this.lab_cell_9 = new System.Windows.Forms.Label();
            this.lab_cell_10 = new System.Windows.Forms.Label();
            this.lab_cell_11 = new System.Windows.Forms.Label();
            this.lab_cell_12 = new System.Windows.Forms.Label();
            this.lab_cell_13 = new System.Windows.Forms.Label();
            this.lab_cell_14 = new System.Windows.Forms.Label();
            this.lab_cell_15 = new System.Windows.Forms.Label();
            this.lab_cell_16 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.c1 = new System.Windows.Forms.Label();
            this.c2 = new System.Windows.Forms.Label();
            this.c3 = new System.Windows.Forms.Label();
            this.c4 = new System.Windows.Forms.Label();
            this.c5 = new System.Windows.Forms.Label();
            this.c6 = new System.Windows.Forms.Label();
            this.c7 = new System.Windows.Forms.Label();
            this.c8 = new System.Windows.Forms.Label();
            this.c9 = new System.Windows.Forms.Label();
            this.c10 = new System.Windows.Forms.Label();
            this.c11 = new System.Windows.Forms.Label();
            this.c12 = new System.Windows.Forms.Label();
            this.c13 = new System.Windows.Forms.Label();
            this.c14 = new System.Windows.Forms.Label();
            this.c15 = new System.Windows.Forms.Label();
            this.c16 = new System.Windows.Forms.Label();
            this.labCellMin = new System.Windows.Forms.Label();
            this.labCellMax = new System.Windows.Forms.Label();
            this.groupTemperature = new System.Windows.Forms.GroupBox();
            this.Temperature1_label = new System.Windows.Forms.Label();
            this.label_temperature1 = new System.Windows.Forms.Label();
            this.Temperature2_label = new System.Windows.Forms.Label();
            this.label_temperature2 = new System.Windows.Forms.Label();
            this.Temperature3_label = new System.Windows.Forms.Label();
            this.label_temperature3 = new System.Windows.Forms.Label();
            this.Temperature4_label = new System.Windows.Forms.Label();
            this.label_temperature4 = new System.Windows.Forms.Label();
            this.Temperature5_label = new System.Windows.Forms.Label();
            this.label_temperature5 = new System.Windows.Forms.Label();
            this.Temperature6_label = new System.Windows.Forms.Label();
            this.label_temperature6 = new System.Windows.Forms.Label();
            this.Temperature7_label = new System.Windows.Forms.Label();
            this.label_temperature7 = new System.Windows.Forms.Label();
            this.Temperature8_label = new System.Windows.Forms.Label();
            this.label_temperature8 = new System.Windows.Forms.Label();
            this.Temperature9_label = new System.Windows.Forms.Label();
            this.label_temperature9 = new System.Windows.Forms.Label();
            this.labTempPackName_1 = new System.Windows.Forms.Label();
            this.labTempPackValue_1 = new System.Windows.Forms.Label();
            this.labTempPackName_2 = new System.Windows.Forms.Label();
            this.labTempPackValue_2 = new System.Windows.Forms.Label();
            this.labTempPackName_3 = new System.Windows.Forms.Label();
            this.labTempPackValue_3 = new System.Windows.Forms.Label();
            this.labTempPackName_4 = new System.Windows.Forms.Label();
            this.labTempPackValue_4 = new System.Windows.Forms.Label();
            this.labTempPackName_5 = new System.Windows.Forms.Label();
            this.labTempPackValue_5 = new System.Windows.Forms.Label();
            this.labTempFETname_1 = new System.Windows.Forms.Label();
            this.labTempFETvalue_1 = new System.Windows.Forms.Label();
            this.labTempFETname_2 = new System.Windows.Forms.Label();
            this.labTempFETvalue_2 = new System.Windows.Forms.Label();
            this.labTempFETname_3 = new System.Windows.Forms.Label();
            this.labTempFETvalue_3 = new System.Windows.Forms.Label();
            this.labActiveAlarmsName = new System.Windows.Forms.Label();
            this.dataGridActiveAlarms = new System.Windows.Forms.DataGridView();
            this.colActiveAlarms_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActiveAlarms_group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActiveAlarms_level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActiveAlarms_source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.moduleInfo = new System.Windows.Forms.TabPage();
            this.groupVersion = new System.Windows.Forms.GroupBox();
            this.lab_fw_version_name = new System.Windows.Forms.Label();
            this.fw_version = new System.Windows.Forms.Label();
            this.lab_bootloader_version_name = new System.Windows.Forms.Label();
            this.bootloader_version = new System.Windows.Forms.Label();
            this.lab_hw_version_logic_name = new System.Windows.Forms.Label();
            this.hw_version_logic = new System.Windows.Forms.Label();
            this.lab_hw_version_power_name = new System.Windows.Forms.Label();
            this.hw_version_power = new System.Windows.Forms.Label();
            this.groupIdent = new System.Windows.Forms.GroupBox();
            this.btnIdent_serialNumber = new System.Windows.Forms.Button();
            this.txtIdent_serialNumber = new System.Windows.Forms.TextBox();
            this.btnIdent_ProductCode = new System.Windows.Forms.Button();
            this.txtIdent_productCode = new System.Windows.Forms.TextBox();
            this.btnIdent_ESS_UID = new System.Windows.Forms.Button();
            this.txtIdent_ESS_UID = new System.Windows.Forms.TextBox();
            this.btnIdent_DMC_CODE = new System.Windows.Forms.Button();
            this.txtIdent_DMC_CODE = new System.Windows.Forms.TextBox();
            this.btnTABserialNumberGET = new System.Windows.Forms.Button();
            this.txtTABserialNumber = new System.Windows.Forms.TextBox();
            this.btnTABserialNumberSET = new System.Windows.Forms.Button();
            this.tabParameters = new System.Windows.Forms.TabPage();
            this.labCurrentStateParametersName = new System.Windows.Forms.Label();
            this.labCurrentStateParameters = new System.Windows.Forms.Label();
            this.btnReadParameter = new System.Windows.Forms.Button();
            this.btnParameterTest = new System.Windows.Forms.Button();
            this.btnParameterDefault = new System.Windows.Forms.Button();
            this.dataGrid_Parameters = new System.Windows.Forms.DataGridView();
            this.colParameters_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_default = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_min = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_max = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_writable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParameters_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labParamDescription = new System.Windows.Forms.Label();
            this.tabErrors = new System.Windows.Forms.TabPage();
            this.button_data_error = new System.Windows.Forms.Button();
            this.Data_error_button = new System.Windows.Forms.Button();
            this.labWaitErrorDownload = new System.Windows.Forms.Label();
            this.groupSavedError = new System.Windows.Forms.GroupBox();
            this.comboBox_SelectSavedError = new System.Windows.Forms.ComboBox();
            this.button_data_Error_left = new System.Windows.Forms.Button();
            this.button_data_Error_right = new System.Windows.Forms.Button();
            this.dataGridView_download_error = new System.Windows.Forms.DataGridView();
            this.colDownloadError_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDownloadError_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDownloadError_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabLifetime = new System.Windows.Forms.TabPage();
            this.tabGetCounters = new System.Windows.Forms.Button();
            this.tabSaveLifeTime = new System.Windows.Forms.Button();
            this.btnLifetime_erase = new System.Windows.Forms.Button();
            this.dataGrid_counters = new System.Windows.Forms.DataGridView();
            this.colCounters_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCounters_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDiagnosis = new System.Windows.Forms.TabPage();
            this.btnSaveCompelteDiagnosis = new System.Windows.Forms.Button();
            this.dataGrid_data_diagnostic = new System.Windows.Forms.DataGridView();
            this.colDiagnostic_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiagnostic_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDiagnostic_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button1 = new System.Windows.Forms.Button();
            this.labCompare_XML_EDS = new System.Windows.Forms.Label();
            this.dataGridTool_6000_XML = new System.Windows.Forms.DataGridView();
            this.colTool_xmlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTool_xmlName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTool_xmlType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTool_edsNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTool_edsName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTool_edsType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabService = new System.Windows.Forms.TabPage();
            this.FillServiceTabGrid = new System.Windows.Forms.Button();
            this.dataGridServisTab = new System.Windows.Forms.DataGridView();
            this.colServis_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServis_status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupDIPswitch = new System.Windows.Forms.GroupBox();
            this.panSwitch_1_on = new System.Windows.Forms.Panel();
            this.panSwitch_1_off = new System.Windows.Forms.Panel();
            this.labSwitch_1 = new System.Windows.Forms.Label();
            this.panSwitch_2_on = new System.Windows.Forms.Panel();
            this.panSwitch_2_off = new System.Windows.Forms.Panel();
            this.labSwitch_2 = new System.Windows.Forms.Label();
            this.panSwitch_3_on = new System.Windows.Forms.Panel();
            this.panSwitch_3_off = new System.Windows.Forms.Panel();
            this.labSwitch_3 = new System.Windows.Forms.Label();
            this.panSwitch_4_on = new System.Windows.Forms.Panel();
            this.panSwitch_4_off = new System.Windows.Forms.Panel();
            this.labSwitch_4 = new System.Windows.Forms.Label();
            this.labSwitch_on = new System.Windows.Forms.Label();
            this.labSwitch_off = new System.Windows.Forms.Label();
            this.groupOutputs = new System.Windows.Forms.GroupBox();
            this.labDO_input_con_name = new System.Windows.Forms.Label();
            this.label_do_input_con_status = new System.Windows.Forms.Label();
            this.button_do_input_con_low = new System.Windows.Forms.Button();
            this.button_do_input_con_high = new System.Windows.Forms.Button();
            this.labDO_output_con_name = new System.Windows.Forms.Label();
            this.label_do_output_con_status = new System.Windows.Forms.Label();
            this.button_do_output_con_low = new System.Windows.Forms.Button();
            this.button_do_output_con_high = new System.Windows.Forms.Button();
            this.labDO_relay_1_name = new System.Windows.Forms.Label();
            this.label_do_relay_1 = new System.Windows.Forms.Label();
            this.button_do_relay_1_low = new System.Windows.Forms.Button();
            this.button_do_relay_1_high = new System.Windows.Forms.Button();
            this.labDO_relay_2_name = new System.Windows.Forms.Label();
            this.label_do_relay_2 = new System.Windows.Forms.Label();
            this.button_do_relay_2_low = new System.Windows.Forms.Button();
            this.button_do_relay_2_high = new System.Windows.Forms.Button();
            this.labDO_output_1_name = new System.Windows.Forms.Label();
            this.label_do_output_1 = new System.Windows.Forms.Label();
            this.button_do_output_1_low = new System.Windows.Forms.Button();
            this.button_do_output_1_high = new System.Windows.Forms.Button();
            this.labDO_output_2_name = new System.Windows.Forms.Label();
            this.label_do_output_2 = new System.Windows.Forms.Label();
            this.button_do_output_2_low = new System.Windows.Forms.Button();
            this.button_do_output_2_high = new System.Windows.Forms.Button();
            this.labDO_en_u_c1_name = new System.Windows.Forms.Label();
            this.label_do_en_u_c1 = new System.Windows.Forms.Label();
            this.button_do_en_u_c1_low = new System.Windows.Forms.Button();
            this.button_do_en_u_c1_high = new System.Windows.Forms.Button();
            this.labDO_en_mcu_ntc_name = new System.Windows.Forms.Label();
            this.label_do_en_mcu_ntc = new System.Windows.Forms.Label();
            this.button_do_en_mcu_ntc_low = new System.Windows.Forms.Button();
            this.button_do_en_mcu_ntc_high = new System.Windows.Forms.Button();
            this.tabInverter = new System.Windows.Forms.TabPage();
            this.btnInverterData = new System.Windows.Forms.Button();
            this.dataGridInverter_part1 = new System.Windows.Forms.DataGridView();
            this.colInverter1_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverter1_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverter1_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridInverter_part2 = new System.Windows.Forms.DataGridView();
            this.colInverter2_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverter2_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverter2_unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridActiveAlarms_inverterData = new System.Windows.Forms.DataGridView();
            this.colInverterAlarms_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverterAlarms_group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverterAlarms_level = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInverterAlarms_source = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControlBMS.SuspendLayout();
            this.tabBMSsystem.SuspendLayout();
            this.battery.SuspendLayout();
            this.panelBattery.SuspendLayout();
            this.battery_status.SuspendLayout();
            this.groupBattCurrent.SuspendLayout();
            this.groupSOC_SOH.SuspendLayout();
            this.groupState.SuspendLayout();
            this.groupGauge.SuspendLayout();
            this.DateTimeGroup.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupCells.SuspendLayout();
            this.groupTemperature.SuspendLayout();
            this.moduleInfo.SuspendLayout();
            this.groupVersion.SuspendLayout();
            this.groupIdent.SuspendLayout();
            this.tabParameters.SuspendLayout();
            this.tabErrors.SuspendLayout();
            this.groupSavedError.SuspendLayout();
            this.tabLifetime.SuspendLayout();
            this.tabDiagnosis.SuspendLayout();
            this.tabService.SuspendLayout();
            this.groupDIPswitch.SuspendLayout();
            this.groupOutputs.SuspendLayout();
            this.tabInverter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridActiveAlarms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_download_error)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_counters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_data_diagnostic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTool_6000_XML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridServisTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInverter_part1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInverter_part2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridActiveAlarms_inverterData)).BeginInit();
            this.SuspendLayout();
            // 
            // labModulSelect
            // 
            this.labModulSelect.Location = new System.Drawing.Point(12, 12);
            this.labModulSelect.Name = "labModulSelect";
            this.labModulSelect.Size = new System.Drawing.Size(100, 15);
            this.labModulSelect.Text = "Module (node ID):";
            // 
            // labModul_01
            // 
            this.labModul_01.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_01.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_01.Location = new System.Drawing.Point(115, 8);
            this.labModul_01.Name = "labModul_01";
            this.labModul_01.Size = new System.Drawing.Size(32, 22);
            this.labModul_01.Text = "1";
            this.labModul_01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_01.Visible = false;
            this.labModul_01.Click += new System.EventHandler(this.labModul_01_Click);
            // 
            // labModul_02
            // 
            this.labModul_02.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_02.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_02.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_02.Location = new System.Drawing.Point(151, 8);
            this.labModul_02.Name = "labModul_02";
            this.labModul_02.Size = new System.Drawing.Size(32, 22);
            this.labModul_02.Text = "2";
            this.labModul_02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_02.Visible = false;
            this.labModul_02.Click += new System.EventHandler(this.labModul_02_Click);
            // 
            // labModul_03
            // 
            this.labModul_03.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_03.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_03.Location = new System.Drawing.Point(187, 8);
            this.labModul_03.Name = "labModul_03";
            this.labModul_03.Size = new System.Drawing.Size(32, 22);
            this.labModul_03.Text = "3";
            this.labModul_03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_03.Visible = false;
            this.labModul_03.Click += new System.EventHandler(this.labModul_03_Click);
            // 
            // labModul_04
            // 
            this.labModul_04.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_04.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_04.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_04.Location = new System.Drawing.Point(223, 8);
            this.labModul_04.Name = "labModul_04";
            this.labModul_04.Size = new System.Drawing.Size(32, 22);
            this.labModul_04.Text = "4";
            this.labModul_04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_04.Visible = false;
            this.labModul_04.Click += new System.EventHandler(this.labModul_04_Click);
            // 
            // labModul_05
            // 
            this.labModul_05.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_05.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_05.Location = new System.Drawing.Point(259, 8);
            this.labModul_05.Name = "labModul_05";
            this.labModul_05.Size = new System.Drawing.Size(32, 22);
            this.labModul_05.Text = "5";
            this.labModul_05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_05.Visible = false;
            this.labModul_05.Click += new System.EventHandler(this.labModul_05_Click);
            // 
            // labModul_06
            // 
            this.labModul_06.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_06.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_06.Location = new System.Drawing.Point(295, 8);
            this.labModul_06.Name = "labModul_06";
            this.labModul_06.Size = new System.Drawing.Size(32, 22);
            this.labModul_06.Text = "6";
            this.labModul_06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_06.Visible = false;
            this.labModul_06.Click += new System.EventHandler(this.labModul_06_Click);
            // 
            // labModul_07
            // 
            this.labModul_07.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_07.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_07.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_07.Location = new System.Drawing.Point(331, 8);
            this.labModul_07.Name = "labModul_07";
            this.labModul_07.Size = new System.Drawing.Size(32, 22);
            this.labModul_07.Text = "7";
            this.labModul_07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_07.Visible = false;
            this.labModul_07.Click += new System.EventHandler(this.labModul_07_Click);
            // 
            // labModul_08
            // 
            this.labModul_08.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_08.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_08.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_08.Location = new System.Drawing.Point(367, 8);
            this.labModul_08.Name = "labModul_08";
            this.labModul_08.Size = new System.Drawing.Size(32, 22);
            this.labModul_08.Text = "8";
            this.labModul_08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_08.Visible = false;
            this.labModul_08.Click += new System.EventHandler(this.labModul_08_Click);
            // 
            // labModul_09
            // 
            this.labModul_09.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_09.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_09.Location = new System.Drawing.Point(403, 8);
            this.labModul_09.Name = "labModul_09";
            this.labModul_09.Size = new System.Drawing.Size(32, 22);
            this.labModul_09.Text = "9";
            this.labModul_09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_09.Visible = false;
            this.labModul_09.Click += new System.EventHandler(this.labModul_09_Click);
            // 
            // labModul_10
            // 
            this.labModul_10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_10.Location = new System.Drawing.Point(439, 8);
            this.labModul_10.Name = "labModul_10";
            this.labModul_10.Size = new System.Drawing.Size(32, 22);
            this.labModul_10.Text = "10";
            this.labModul_10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_10.Visible = false;
            this.labModul_10.Click += new System.EventHandler(this.labModul_10_Click);
            // 
            // labModul_11
            // 
            this.labModul_11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_11.Location = new System.Drawing.Point(475, 8);
            this.labModul_11.Name = "labModul_11";
            this.labModul_11.Size = new System.Drawing.Size(32, 22);
            this.labModul_11.Text = "11";
            this.labModul_11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_11.Visible = false;
            this.labModul_11.Click += new System.EventHandler(this.labModul_11_Click);
            // 
            // labModul_12
            // 
            this.labModul_12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_12.Location = new System.Drawing.Point(511, 8);
            this.labModul_12.Name = "labModul_12";
            this.labModul_12.Size = new System.Drawing.Size(32, 22);
            this.labModul_12.Text = "12";
            this.labModul_12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_12.Visible = false;
            this.labModul_12.Click += new System.EventHandler(this.labModul_12_Click);
            // 
            // labModul_13
            // 
            this.labModul_13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_13.Location = new System.Drawing.Point(547, 8);
            this.labModul_13.Name = "labModul_13";
            this.labModul_13.Size = new System.Drawing.Size(32, 22);
            this.labModul_13.Text = "13";
            this.labModul_13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_13.Visible = false;
            this.labModul_13.Click += new System.EventHandler(this.labModul_13_Click);
            // 
            // labModul_14
            // 
            this.labModul_14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_14.Location = new System.Drawing.Point(583, 8);
            this.labModul_14.Name = "labModul_14";
            this.labModul_14.Size = new System.Drawing.Size(32, 22);
            this.labModul_14.Text = "14";
            this.labModul_14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_14.Visible = false;
            this.labModul_14.Click += new System.EventHandler(this.labModul_14_Click);
            // 
            // labModul_15
            // 
            this.labModul_15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_15.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_15.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_15.Location = new System.Drawing.Point(619, 8);
            this.labModul_15.Name = "labModul_15";
            this.labModul_15.Size = new System.Drawing.Size(32, 22);
            this.labModul_15.Text = "15";
            this.labModul_15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_15.Visible = false;
            this.labModul_15.Click += new System.EventHandler(this.labModul_15_Click);
            // 
            // labModul_16
            // 
            this.labModul_16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_16.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_16.Location = new System.Drawing.Point(655, 8);
            this.labModul_16.Name = "labModul_16";
            this.labModul_16.Size = new System.Drawing.Size(32, 22);
            this.labModul_16.Text = "16";
            this.labModul_16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_16.Visible = false;
            this.labModul_16.Click += new System.EventHandler(this.labModul_16_Click);
            // 
            // labModul_17
            // 
            this.labModul_17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_17.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_17.Location = new System.Drawing.Point(691, 8);
            this.labModul_17.Name = "labModul_17";
            this.labModul_17.Size = new System.Drawing.Size(32, 22);
            this.labModul_17.Text = "17";
            this.labModul_17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_17.Visible = false;
            this.labModul_17.Click += new System.EventHandler(this.labModul_17_Click);
            // 
            // labModul_18
            // 
            this.labModul_18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_18.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_18.Location = new System.Drawing.Point(727, 8);
            this.labModul_18.Name = "labModul_18";
            this.labModul_18.Size = new System.Drawing.Size(32, 22);
            this.labModul_18.Text = "18";
            this.labModul_18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_18.Visible = false;
            this.labModul_18.Click += new System.EventHandler(this.labModul_18_Click);
            // 
            // labModul_19
            // 
            this.labModul_19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_19.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_19.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_19.Location = new System.Drawing.Point(763, 8);
            this.labModul_19.Name = "labModul_19";
            this.labModul_19.Size = new System.Drawing.Size(32, 22);
            this.labModul_19.Text = "19";
            this.labModul_19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_19.Visible = false;
            this.labModul_19.Click += new System.EventHandler(this.labModul_19_Click);
            // 
            // labModul_20
            // 
            this.labModul_20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_20.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_20.Location = new System.Drawing.Point(799, 8);
            this.labModul_20.Name = "labModul_20";
            this.labModul_20.Size = new System.Drawing.Size(32, 22);
            this.labModul_20.Text = "20";
            this.labModul_20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_20.Visible = false;
            this.labModul_20.Click += new System.EventHandler(this.labModul_20_Click);
            // 
            // labModul_21
            // 
            this.labModul_21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_21.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_21.Location = new System.Drawing.Point(835, 8);
            this.labModul_21.Name = "labModul_21";
            this.labModul_21.Size = new System.Drawing.Size(32, 22);
            this.labModul_21.Text = "21";
            this.labModul_21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_21.Visible = false;
            this.labModul_21.Click += new System.EventHandler(this.labModul_21_Click);
            // 
            // labModul_22
            // 
            this.labModul_22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_22.Location = new System.Drawing.Point(871, 8);
            this.labModul_22.Name = "labModul_22";
            this.labModul_22.Size = new System.Drawing.Size(32, 22);
            this.labModul_22.Text = "22";
            this.labModul_22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_22.Visible = false;
            this.labModul_22.Click += new System.EventHandler(this.labModul_22_Click);
            // 
            // labModul_23
            // 
            this.labModul_23.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_23.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_23.Location = new System.Drawing.Point(907, 8);
            this.labModul_23.Name = "labModul_23";
            this.labModul_23.Size = new System.Drawing.Size(32, 22);
            this.labModul_23.Text = "23";
            this.labModul_23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_23.Visible = false;
            this.labModul_23.Click += new System.EventHandler(this.labModul_23_Click);
            // 
            // labModul_24
            // 
            this.labModul_24.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_24.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_24.Location = new System.Drawing.Point(943, 8);
            this.labModul_24.Name = "labModul_24";
            this.labModul_24.Size = new System.Drawing.Size(32, 22);
            this.labModul_24.Text = "24";
            this.labModul_24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_24.Visible = false;
            this.labModul_24.Click += new System.EventHandler(this.labModul_24_Click);
            // 
            // labModul_25
            // 
            this.labModul_25.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_25.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_25.Location = new System.Drawing.Point(979, 8);
            this.labModul_25.Name = "labModul_25";
            this.labModul_25.Size = new System.Drawing.Size(32, 22);
            this.labModul_25.Text = "25";
            this.labModul_25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_25.Visible = false;
            this.labModul_25.Click += new System.EventHandler(this.labModul_25_Click);
            // 
            // labModul_26
            // 
            this.labModul_26.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_26.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_26.Location = new System.Drawing.Point(1015, 8);
            this.labModul_26.Name = "labModul_26";
            this.labModul_26.Size = new System.Drawing.Size(32, 22);
            this.labModul_26.Text = "26";
            this.labModul_26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_26.Visible = false;
            this.labModul_26.Click += new System.EventHandler(this.labModul_26_Click);
            // 
            // labModul_27
            // 
            this.labModul_27.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_27.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_27.Location = new System.Drawing.Point(1051, 8);
            this.labModul_27.Name = "labModul_27";
            this.labModul_27.Size = new System.Drawing.Size(32, 22);
            this.labModul_27.Text = "27";
            this.labModul_27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_27.Visible = false;
            this.labModul_27.Click += new System.EventHandler(this.labModul_27_Click);
            // 
            // labModul_28
            // 
            this.labModul_28.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_28.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_28.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_28.Location = new System.Drawing.Point(1087, 8);
            this.labModul_28.Name = "labModul_28";
            this.labModul_28.Size = new System.Drawing.Size(32, 22);
            this.labModul_28.Text = "28";
            this.labModul_28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_28.Visible = false;
            this.labModul_28.Click += new System.EventHandler(this.labModul_28_Click);
            // 
            // labModul_29
            // 
            this.labModul_29.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_29.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_29.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_29.Location = new System.Drawing.Point(1123, 8);
            this.labModul_29.Name = "labModul_29";
            this.labModul_29.Size = new System.Drawing.Size(32, 22);
            this.labModul_29.Text = "29";
            this.labModul_29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_29.Visible = false;
            this.labModul_29.Click += new System.EventHandler(this.labModul_29_Click);
            // 
            // labModul_30
            // 
            this.labModul_30.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_30.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_30.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_30.Location = new System.Drawing.Point(1159, 8);
            this.labModul_30.Name = "labModul_30";
            this.labModul_30.Size = new System.Drawing.Size(32, 22);
            this.labModul_30.Text = "30";
            this.labModul_30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_30.Visible = false;
            this.labModul_30.Click += new System.EventHandler(this.labModul_30_Click);
            // 
            // labModul_31
            // 
            this.labModul_31.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_31.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_31.Location = new System.Drawing.Point(1195, 8);
            this.labModul_31.Name = "labModul_31";
            this.labModul_31.Size = new System.Drawing.Size(32, 22);
            this.labModul_31.Text = "31";
            this.labModul_31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_31.Visible = false;
            this.labModul_31.Click += new System.EventHandler(this.labModul_31_Click);
            // 
            // labModul_32
            // 
            this.labModul_32.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_32.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_32.Location = new System.Drawing.Point(1231, 8);
            this.labModul_32.Name = "labModul_32";
            this.labModul_32.Size = new System.Drawing.Size(32, 22);
            this.labModul_32.Text = "32";
            this.labModul_32.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_32.Visible = false;
            this.labModul_32.Click += new System.EventHandler(this.labModul_32_Click);
            // 
            // labModul_33
            // 
            this.labModul_33.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labModul_33.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labModul_33.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labModul_33.Location = new System.Drawing.Point(1267, 8);
            this.labModul_33.Name = "labModul_33";
            this.labModul_33.Size = new System.Drawing.Size(32, 22);
            this.labModul_33.Text = "33";
            this.labModul_33.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labModul_33.Visible = false;
            this.labModul_33.Click += new System.EventHandler(this.labModul_33_Click);
            // 
            // tabControlBMS
            // 
            this.tabControlBMS.Controls.Add(this.tabBMSsystem);
            this.tabControlBMS.Controls.Add(this.moduleInfo);
            this.tabControlBMS.Controls.Add(this.tabParameters);
            this.tabControlBMS.Controls.Add(this.tabErrors);
            this.tabControlBMS.Controls.Add(this.tabLifetime);
            this.tabControlBMS.Controls.Add(this.tabDiagnosis);
            this.tabControlBMS.Controls.Add(this.tabService);
            this.tabControlBMS.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControlBMS.Location = new System.Drawing.Point(8, 40);
            this.tabControlBMS.Name = "tabControlBMS";
            this.tabControlBMS.SelectedIndex = 0;
            this.tabControlBMS.Size = new System.Drawing.Size(1310, 680);
            this.tabControlBMS.TabIndex = 0;
            this.tabControlBMS.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControlBMS_DrawItem);
            this.tabControlBMS.SelectedIndexChanged += new System.EventHandler(this.tabControlBMS_SelectedIndexChanged);
            this.tabControlBMS.Click += new System.EventHandler(this.tabControlBMS_Click);
            // 
            // tabBMSsystem
            // 
            this.tabBMSsystem.Controls.Add(this.battery);
            this.tabBMSsystem.Controls.Add(this.battery_status);
            this.tabBMSsystem.Controls.Add(this.groupBattCurrent);
            this.tabBMSsystem.Controls.Add(this.groupSOC_SOH);
            this.tabBMSsystem.Controls.Add(this.groupState);
            this.tabBMSsystem.Controls.Add(this.groupGauge);
            this.tabBMSsystem.Controls.Add(this.DateTimeGroup);
            this.tabBMSsystem.Controls.Add(this.groupBox16);
            this.tabBMSsystem.Controls.Add(this.labelNoCorrectParameter);
            this.tabBMSsystem.Controls.Add(this.groupCells);
            this.tabBMSsystem.Controls.Add(this.groupTemperature);
            this.tabBMSsystem.Controls.Add(this.labActiveAlarmsName);
            this.tabBMSsystem.Controls.Add(this.dataGridActiveAlarms);
            this.tabBMSsystem.Location = new System.Drawing.Point(4, 22);
            this.tabBMSsystem.Name = "tabBMSsystem";
            this.tabBMSsystem.Padding = new System.Windows.Forms.Padding(3);
            this.tabBMSsystem.Size = new System.Drawing.Size(1302, 654);
            this.tabBMSsystem.TabIndex = 0;
            this.tabBMSsystem.Text = "BMS system";
            this.tabBMSsystem.UseVisualStyleBackColor = true;
            // 
            // battery
            // 
            this.battery.Controls.Add(this.panelSOC);
            this.battery.Controls.Add(this.panelBattery);
            this.battery.Location = new System.Drawing.Point(6, 6);
            this.battery.Name = "battery";
            this.battery.Size = new System.Drawing.Size(525, 92);
            this.battery.TabIndex = 0;
            this.battery.TabStop = false;
            this.battery.Text = "Battery SOC";
            this.battery.Enter += new System.EventHandler(this.battery_Enter);
            // 
            // panelSOC
            // 
            this.panelSOC.BackColor = System.Drawing.Color.Red;
            this.panelSOC.Location = new System.Drawing.Point(11, 31);
            this.panelSOC.Name = "panelSOC";
            this.panelSOC.Size = new System.Drawing.Size(0, 48);
            this.panelSOC.TabIndex = 0;
            // 
            // panelBattery
            // 
            this.panelBattery.Controls.Add(this.labSOCvalue);
            this.panelBattery.BackColor = System.Drawing.Color.White;
            this.panelBattery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBattery.Location = new System.Drawing.Point(10, 30);
            this.panelBattery.Name = "panelBattery";
            this.panelBattery.Size = new System.Drawing.Size(503, 50);
            this.panelBattery.TabIndex = 1;
            // 
            // labSOCvalue
            // 
            this.labSOCvalue.AutoSize = true;
            this.labSOCvalue.BackColor = System.Drawing.Color.Transparent;
            this.labSOCvalue.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labSOCvalue.Location = new System.Drawing.Point(200, 5);
            this.labSOCvalue.Name = "labSOCvalue";
            this.labSOCvalue.Size = new System.Drawing.Size(0, 31);
            this.labSOCvalue.Text = "";
            // 
            // battery_status
            // 
            this.battery_status.Controls.Add(this.labBattStatus_acuVoltaga_name);
            this.battery_status.Controls.Add(this.labBattStatus_acuVoltaga_value);
            this.battery_status.Controls.Add(this.labBattStatus_packVoltaga_name);
            this.battery_status.Controls.Add(this.labBattStatus_packVoltaga_value);
            this.battery_status.Location = new System.Drawing.Point(6, 102);
            this.battery_status.Name = "battery_status";
            this.battery_status.Size = new System.Drawing.Size(525, 45);
            this.battery_status.TabIndex = 1;
            this.battery_status.TabStop = false;
            this.battery_status.Text = "Voltage";
            this.battery_status.Click += new System.EventHandler(this.battery_status_Click);
            // 
            // labBattStatus_acuVoltaga_name
            // 
            this.labBattStatus_acuVoltaga_name.Location = new System.Drawing.Point(10, 17);
            this.labBattStatus_acuVoltaga_name.Name = "labBattStatus_acuVoltaga_name";
            this.labBattStatus_acuVoltaga_name.Size = new System.Drawing.Size(120, 15);
            this.labBattStatus_acuVoltaga_name.Text = "Accu voltage:";
            // 
            // labBattStatus_acuVoltaga_value
            // 
            this.labBattStatus_acuVoltaga_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labBattStatus_acuVoltaga_value.Location = new System.Drawing.Point(140, 15);
            this.labBattStatus_acuVoltaga_value.Name = "labBattStatus_acuVoltaga_value";
            this.labBattStatus_acuVoltaga_value.Size = new System.Drawing.Size(120, 20);
            this.labBattStatus_acuVoltaga_value.Text = "";
            // 
            // labBattStatus_packVoltaga_name
            // 
            this.labBattStatus_packVoltaga_name.Location = new System.Drawing.Point(270, 17);
            this.labBattStatus_packVoltaga_name.Name = "labBattStatus_packVoltaga_name";
            this.labBattStatus_packVoltaga_name.Size = new System.Drawing.Size(120, 15);
            this.labBattStatus_packVoltaga_name.Text = "Pack voltage:";
            // 
            // labBattStatus_packVoltaga_value
            // 
            this.labBattStatus_packVoltaga_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labBattStatus_packVoltaga_value.Location = new System.Drawing.Point(400, 15);
            this.labBattStatus_packVoltaga_value.Name = "labBattStatus_packVoltaga_value";
            this.labBattStatus_packVoltaga_value.Size = new System.Drawing.Size(115, 20);
            this.labBattStatus_packVoltaga_value.Text = "";
            // 
            // groupBattCurrent
            // 
            this.groupBattCurrent.Controls.Add(this.labBattStatus_current_name);
            this.groupBattCurrent.Controls.Add(this.labBattStatus_current_value);
            this.groupBattCurrent.Controls.Add(this.labBMSmode);
            this.groupBattCurrent.Location = new System.Drawing.Point(6, 151);
            this.groupBattCurrent.Name = "groupBattCurrent";
            this.groupBattCurrent.Size = new System.Drawing.Size(525, 45);
            this.groupBattCurrent.TabIndex = 2;
            this.groupBattCurrent.TabStop = false;
            this.groupBattCurrent.Text = "Current";
            // 
            // labBattStatus_current_name
            // 
            this.labBattStatus_current_name.Location = new System.Drawing.Point(10, 17);
            this.labBattStatus_current_name.Name = "labBattStatus_current_name";
            this.labBattStatus_current_name.Size = new System.Drawing.Size(120, 15);
            this.labBattStatus_current_name.Text = "Current:";
            // 
            // labBattStatus_current_value
            // 
            this.labBattStatus_current_value.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labBattStatus_current_value.Location = new System.Drawing.Point(140, 15);
            this.labBattStatus_current_value.Name = "labBattStatus_current_value";
            this.labBattStatus_current_value.Size = new System.Drawing.Size(120, 20);
            this.labBattStatus_current_value.Text = "";
            // 
            // labBMSmode
            // 
            this.labBMSmode.Location = new System.Drawing.Point(270, 17);
            this.labBMSmode.Name = "labBMSmode";
            this.labBMSmode.Size = new System.Drawing.Size(200, 15);
            this.labBMSmode.Text = "";
            // 
            // groupSOC_SOH
            // 
            this.groupSOC_SOH.Controls.Add(this.labSOCname);
            this.groupSOC_SOH.Controls.Add(this.soc);
            this.groupSOC_SOH.Controls.Add(this.labSOHname);
            this.groupSOC_SOH.Controls.Add(this.soh);
            this.groupSOC_SOH.Location = new System.Drawing.Point(6, 200);
            this.groupSOC_SOH.Name = "groupSOC_SOH";
            this.groupSOC_SOH.Size = new System.Drawing.Size(525, 45);
            this.groupSOC_SOH.TabIndex = 3;
            this.groupSOC_SOH.TabStop = false;
            this.groupSOC_SOH.Text = "SOC / SOH";
            // 
            // labSOCname
            // 
            this.labSOCname.Location = new System.Drawing.Point(10, 17);
            this.labSOCname.Name = "labSOCname";
            this.labSOCname.Size = new System.Drawing.Size(120, 15);
            this.labSOCname.Text = "SOC:";
            // 
            // soc
            // 
            this.soc.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.soc.Location = new System.Drawing.Point(140, 15);
            this.soc.Name = "soc";
            this.soc.Size = new System.Drawing.Size(120, 20);
            this.soc.Text = "";
            // 
            // labSOHname
            // 
            this.labSOHname.Location = new System.Drawing.Point(270, 17);
            this.labSOHname.Name = "labSOHname";
            this.labSOHname.Size = new System.Drawing.Size(120, 15);
            this.labSOHname.Text = "SOH:";
            // 
            // soh
            // 
            this.soh.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.soh.Location = new System.Drawing.Point(400, 15);
            this.soh.Name = "soh";
            this.soh.Size = new System.Drawing.Size(115, 20);
            this.soh.Text = "";
            // 
            // groupState
            // 
            this.groupState.Controls.Add(this.labStateName);
            this.groupState.Controls.Add(this.labStateValue);
            this.groupState.Controls.Add(this.btnState_active);
            this.groupState.Controls.Add(this.btnState_predischarge);
            this.groupState.Controls.Add(this.btnState_standBy);
            this.groupState.Controls.Add(this.btnState_Maintenance);
            this.groupState.Controls.Add(this.btnState_off);
            this.groupState.Controls.Add(this.btnFETon);
            this.groupState.Controls.Add(this.btnFEToff);
            this.groupState.Controls.Add(this.btnPermannentError);
            this.groupState.Location = new System.Drawing.Point(6, 249);
            this.groupState.Name = "groupState";
            this.groupState.Size = new System.Drawing.Size(525, 120);
            this.groupState.TabIndex = 4;
            this.groupState.TabStop = false;
            this.groupState.Text = "State";
            // 
            // labStateName
            // 
            this.labStateName.Location = new System.Drawing.Point(10, 22);
            this.labStateName.Name = "labStateName";
            this.labStateName.Size = new System.Drawing.Size(120, 15);
            this.labStateName.Text = "Current state:";
            // 
            // labStateValue
            // 
            this.labStateValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labStateValue.Location = new System.Drawing.Point(140, 20);
            this.labStateValue.Name = "labStateValue";
            this.labStateValue.Size = new System.Drawing.Size(300, 20);
            this.labStateValue.Text = "";
            // 
            // btnState_active
            // 
            this.btnState_active.Location = new System.Drawing.Point(10, 50);
            this.btnState_active.Name = "btnState_active";
            this.btnState_active.Size = new System.Drawing.Size(98, 28);
            this.btnState_active.TabIndex = 0;
            this.btnState_active.Text = "Active";
            this.btnState_active.UseVisualStyleBackColor = true;
            this.btnState_active.Visible = false;
            this.btnState_active.Click += new System.EventHandler(this.btnState_active_Click);
            // 
            // btnState_predischarge
            // 
            this.btnState_predischarge.Location = new System.Drawing.Point(114, 50);
            this.btnState_predischarge.Name = "btnState_predischarge";
            this.btnState_predischarge.Size = new System.Drawing.Size(98, 28);
            this.btnState_predischarge.TabIndex = 1;
            this.btnState_predischarge.Text = "Predischarge";
            this.btnState_predischarge.UseVisualStyleBackColor = true;
            this.btnState_predischarge.Visible = false;
            this.btnState_predischarge.Click += new System.EventHandler(this.btnState_predischarge_Click);
            // 
            // btnState_standBy
            // 
            this.btnState_standBy.Location = new System.Drawing.Point(218, 50);
            this.btnState_standBy.Name = "btnState_standBy";
            this.btnState_standBy.Size = new System.Drawing.Size(98, 28);
            this.btnState_standBy.TabIndex = 2;
            this.btnState_standBy.Text = "Stand-by";
            this.btnState_standBy.UseVisualStyleBackColor = true;
            this.btnState_standBy.Visible = false;
            this.btnState_standBy.Click += new System.EventHandler(this.btnState_standBy_Click);
            // 
            // btnState_Maintenance
            // 
            this.btnState_Maintenance.Location = new System.Drawing.Point(322, 50);
            this.btnState_Maintenance.Name = "btnState_Maintenance";
            this.btnState_Maintenance.Size = new System.Drawing.Size(98, 28);
            this.btnState_Maintenance.TabIndex = 3;
            this.btnState_Maintenance.Text = "Maintenance";
            this.btnState_Maintenance.UseVisualStyleBackColor = true;
            this.btnState_Maintenance.Visible = false;
            this.btnState_Maintenance.Click += new System.EventHandler(this.btnState_Maintenance_Click);
            // 
            // btnState_off
            // 
            this.btnState_off.Location = new System.Drawing.Point(426, 50);
            this.btnState_off.Name = "btnState_off";
            this.btnState_off.Size = new System.Drawing.Size(98, 28);
            this.btnState_off.TabIndex = 4;
            this.btnState_off.Text = "Off";
            this.btnState_off.UseVisualStyleBackColor = true;
            this.btnState_off.Visible = false;
            this.btnState_off.Click += new System.EventHandler(this.btnState_off_Click);
            // 
            // btnFETon
            // 
            this.btnFETon.Location = new System.Drawing.Point(10, 84);
            this.btnFETon.Name = "btnFETon";
            this.btnFETon.Size = new System.Drawing.Size(98, 28);
            this.btnFETon.TabIndex = 5;
            this.btnFETon.Text = "FET on";
            this.btnFETon.UseVisualStyleBackColor = true;
            this.btnFETon.Visible = false;
            this.btnFETon.Click += new System.EventHandler(this.btnFETon_Click);
            // 
            // btnFEToff
            // 
            this.btnFEToff.Location = new System.Drawing.Point(114, 84);
            this.btnFEToff.Name = "btnFEToff";
            this.btnFEToff.Size = new System.Drawing.Size(98, 28);
            this.btnFEToff.TabIndex = 6;
            this.btnFEToff.Text = "FET off";
            this.btnFEToff.UseVisualStyleBackColor = true;
            this.btnFEToff.Visible = false;
            this.btnFEToff.Click += new System.EventHandler(this.btnFEToff_Click);
            // 
            // btnPermannentError
            // 
            this.btnPermannentError.Location = new System.Drawing.Point(322, 84);
            this.btnPermannentError.Name = "btnPermannentError";
            this.btnPermannentError.Size = new System.Drawing.Size(193, 28);
            this.btnPermannentError.TabIndex = 7;
            this.btnPermannentError.Text = "Clear permanent error";
            this.btnPermannentError.UseVisualStyleBackColor = true;
            this.btnPermannentError.Click += new System.EventHandler(this.btnPermannentError_Click);
            // 
            // groupGauge
            // 
            this.groupGauge.Controls.Add(this.btnGAugeEnable);
            this.groupGauge.Controls.Add(this.btnGAugeReset);
            this.groupGauge.Controls.Add(this.labGaugeConfigDate);
            this.groupGauge.Location = new System.Drawing.Point(6, 373);
            this.groupGauge.Name = "groupGauge";
            this.groupGauge.Size = new System.Drawing.Size(525, 55);
            this.groupGauge.TabIndex = 5;
            this.groupGauge.TabStop = false;
            this.groupGauge.Text = "Gauge";
            // 
            // btnGAugeEnable
            // 
            this.btnGAugeEnable.Enabled = false;
            this.btnGAugeEnable.Location = new System.Drawing.Point(10, 19);
            this.btnGAugeEnable.Name = "btnGAugeEnable";
            this.btnGAugeEnable.Size = new System.Drawing.Size(120, 28);
            this.btnGAugeEnable.TabIndex = 0;
            this.btnGAugeEnable.Text = "Enable gauge";
            this.btnGAugeEnable.UseVisualStyleBackColor = true;
            this.btnGAugeEnable.Click += new System.EventHandler(this.btnGAugeEnable_Click);
            // 
            // btnGAugeReset
            // 
            this.btnGAugeReset.Enabled = false;
            this.btnGAugeReset.Location = new System.Drawing.Point(140, 19);
            this.btnGAugeReset.Name = "btnGAugeReset";
            this.btnGAugeReset.Size = new System.Drawing.Size(120, 28);
            this.btnGAugeReset.TabIndex = 1;
            this.btnGAugeReset.Text = "Reset gauge";
            this.btnGAugeReset.UseVisualStyleBackColor = true;
            this.btnGAugeReset.Click += new System.EventHandler(this.btnGAugeReset_Click);
            // 
            // labGaugeConfigDate
            // 
            this.labGaugeConfigDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labGaugeConfigDate.Location = new System.Drawing.Point(280, 26);
            this.labGaugeConfigDate.Name = "labGaugeConfigDate";
            this.labGaugeConfigDate.Size = new System.Drawing.Size(200, 15);
            this.labGaugeConfigDate.Text = "Config date:";
            this.labGaugeConfigDate.Click += new System.EventHandler(this.labGaugeConfigDate_Click);
            // 
            // DateTimeGroup
            // 
            this.DateTimeGroup.Controls.Add(this.labPCdateName);
            this.DateTimeGroup.Controls.Add(this.PCdate);
            this.DateTimeGroup.Controls.Add(this.labElectronicTimeName);
            this.DateTimeGroup.Controls.Add(this.electonicTime);
            this.DateTimeGroup.Controls.Add(this.timeUTC);
            this.DateTimeGroup.Controls.Add(this.Update_date);
            this.DateTimeGroup.Location = new System.Drawing.Point(6, 432);
            this.DateTimeGroup.Name = "DateTimeGroup";
            this.DateTimeGroup.Size = new System.Drawing.Size(525, 80);
            this.DateTimeGroup.TabIndex = 6;
            this.DateTimeGroup.TabStop = false;
            this.DateTimeGroup.Text = "Date / time";
            // 
            // labPCdateName
            // 
            this.labPCdateName.Location = new System.Drawing.Point(10, 22);
            this.labPCdateName.Name = "labPCdateName";
            this.labPCdateName.Size = new System.Drawing.Size(80, 15);
            this.labPCdateName.Text = "PC:";
            // 
            // PCdate
            // 
            this.PCdate.Location = new System.Drawing.Point(90, 22);
            this.PCdate.Name = "PCdate";
            this.PCdate.Size = new System.Drawing.Size(200, 15);
            this.PCdate.Text = "";
            // 
            // labElectronicTimeName
            // 
            this.labElectronicTimeName.Location = new System.Drawing.Point(10, 50);
            this.labElectronicTimeName.Name = "labElectronicTimeName";
            this.labElectronicTimeName.Size = new System.Drawing.Size(80, 15);
            this.labElectronicTimeName.Text = "Module:";
            // 
            // electonicTime
            // 
            this.electonicTime.Location = new System.Drawing.Point(90, 50);
            this.electonicTime.Name = "electonicTime";
            this.electonicTime.Size = new System.Drawing.Size(200, 15);
            this.electonicTime.Text = "";
            // 
            // timeUTC
            // 
            this.timeUTC.AutoSize = true;
            this.timeUTC.Location = new System.Drawing.Point(300, 20);
            this.timeUTC.Name = "timeUTC";
            this.timeUTC.Size = new System.Drawing.Size(48, 17);
            this.timeUTC.TabIndex = 0;
            this.timeUTC.Text = "UTC";
            this.timeUTC.UseVisualStyleBackColor = true;
            this.timeUTC.CheckedChanged += new System.EventHandler(this.timeUTC_CheckedChanged);
            // 
            // Update_date
            // 
            this.Update_date.Location = new System.Drawing.Point(300, 44);
            this.Update_date.Name = "Update_date";
            this.Update_date.Size = new System.Drawing.Size(150, 28);
            this.Update_date.TabIndex = 1;
            this.Update_date.Text = "Set module time";
            this.Update_date.UseVisualStyleBackColor = true;
            this.Update_date.Click += new System.EventHandler(this.Update_date_Click);
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.labSafetyStateReason);
            this.groupBox16.Location = new System.Drawing.Point(6, 516);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(525, 50);
            this.groupBox16.TabIndex = 7;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Safety PLC state";
            this.groupBox16.Visible = false;
            // 
            // labSafetyStateReason
            // 
            this.labSafetyStateReason.AutoSize = true;
            this.labSafetyStateReason.Location = new System.Drawing.Point(10, 22);
            this.labSafetyStateReason.Name = "labSafetyStateReason";
            this.labSafetyStateReason.Size = new System.Drawing.Size(0, 15);
            this.labSafetyStateReason.Text = "";
            // 
            // labelNoCorrectParameter
            // 
            this.labelNoCorrectParameter.AutoSize = true;
            this.labelNoCorrectParameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelNoCorrectParameter.ForeColor = System.Drawing.Color.Red;
            this.labelNoCorrectParameter.Location = new System.Drawing.Point(6, 574);
            this.labelNoCorrectParameter.Name = "labelNoCorrectParameter";
            this.labelNoCorrectParameter.Size = new System.Drawing.Size(0, 16);
            this.labelNoCorrectParameter.Text = "Parameter version of the module is not correct";
            this.labelNoCorrectParameter.Visible = false;
            // 
            // groupCells
            // 
            this.groupCells.Controls.Add(this.lab_cell_1);
            this.groupCells.Controls.Add(this.lab_cell_2);
            this.groupCells.Controls.Add(this.lab_cell_3);
            this.groupCells.Controls.Add(this.lab_cell_4);
            this.groupCells.Controls.Add(this.lab_cell_5);
            this.groupCells.Controls.Add(this.lab_cell_6);
            this.groupCells.Controls.Add(this.lab_cell_7);
            this.groupCells.Controls.Add(this.lab_cell_8);
            this.groupCells.Controls.Add(this.lab_cell_9);
            this.groupCells.Controls.Add(this.lab_cell_10);
            this.groupCells.Controls.Add(this.lab_cell_11);
            this.groupCells.Controls.Add(this.lab_cell_12);
            this.groupCells.Controls.Add(this.lab_cell_13);
            this.groupCells.Controls.Add(this.lab_cell_14);
            this.groupCells.Controls.Add(this.lab_cell_15);
            this.groupCells.Controls.Add(this.lab_cell_16);
            this.groupCells.Controls.Add(this.panel1);
            this.groupCells.Controls.Add(this.c1);
            this.groupCells.Controls.Add(this.c2);
            this.groupCells.Controls.Add(this.c3);
            this.groupCells.Controls.Add(this.c4);
            this.groupCells.Controls.Add(this.c5);
            this.groupCells.Controls.Add(this.c6);
            this.groupCells.Controls.Add(this.c7);
            this.groupCells.Controls.Add(this.c8);
            this.groupCells.Controls.Add(this.c9);
            this.groupCells.Controls.Add(this.c10);
            this.groupCells.Controls.Add(this.c11);
            this.groupCells.Controls.Add(this.c12);
            this.groupCells.Controls.Add(this.c13);
            this.groupCells.Controls.Add(this.c14);
            this.groupCells.Controls.Add(this.c15);
            this.groupCells.Controls.Add(this.c16);
            this.groupCells.Controls.Add(this.labCellMin);
            this.groupCells.Controls.Add(this.labCellMax);
            this.groupCells.Location = new System.Drawing.Point(539, 6);
            this.groupCells.Name = "groupCells";
            this.groupCells.Size = new System.Drawing.Size(380, 545);
            this.groupCells.TabIndex = 8;
            this.groupCells.TabStop = false;
            this.groupCells.Text = "Cell voltages";
            // 
            // lab_cell_1
            // 
            this.lab_cell_1.Location = new System.Drawing.Point(8, 28);
            this.lab_cell_1.Name = "lab_cell_1";
            this.lab_cell_1.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_1.Text = "Cell 1";
            // 
            // lab_cell_2
            // 
            this.lab_cell_2.Location = new System.Drawing.Point(8, 58);
            this.lab_cell_2.Name = "lab_cell_2";
            this.lab_cell_2.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_2.Text = "Cell 2";
            // 
            // lab_cell_3
            // 
            this.lab_cell_3.Location = new System.Drawing.Point(8, 88);
            this.lab_cell_3.Name = "lab_cell_3";
            this.lab_cell_3.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_3.Text = "Cell 3";
            // 
            // lab_cell_4
            // 
            this.lab_cell_4.Location = new System.Drawing.Point(8, 118);
            this.lab_cell_4.Name = "lab_cell_4";
            this.lab_cell_4.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_4.Text = "Cell 4";
            // 
            // lab_cell_5
            // 
            this.lab_cell_5.Location = new System.Drawing.Point(8, 148);
            this.lab_cell_5.Name = "lab_cell_5";
            this.lab_cell_5.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_5.Text = "Cell 5";
            // 
            // lab_cell_6
            // 
            this.lab_cell_6.Location = new System.Drawing.Point(8, 178);
            this.lab_cell_6.Name = "lab_cell_6";
            this.lab_cell_6.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_6.Text = "Cell 6";
            // 
            // lab_cell_7
            // 
            this.lab_cell_7.Location = new System.Drawing.Point(8, 208);
            this.lab_cell_7.Name = "lab_cell_7";
            this.lab_cell_7.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_7.Text = "Cell 7";
            // 
            // lab_cell_8
            // 
            this.lab_cell_8.Location = new System.Drawing.Point(8, 238);
            this.lab_cell_8.Name = "lab_cell_8";
            this.lab_cell_8.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_8.Text = "Cell 8";
            // 
            // lab_cell_9
            // 
            this.lab_cell_9.Location = new System.Drawing.Point(8, 268);
            this.lab_cell_9.Name = "lab_cell_9";
            this.lab_cell_9.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_9.Text = "Cell 9";
            // 
            // lab_cell_10
            // 
            this.lab_cell_10.Location = new System.Drawing.Point(8, 298);
            this.lab_cell_10.Name = "lab_cell_10";
            this.lab_cell_10.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_10.Text = "Cell 10";
            // 
            // lab_cell_11
            // 
            this.lab_cell_11.Location = new System.Drawing.Point(8, 328);
            this.lab_cell_11.Name = "lab_cell_11";
            this.lab_cell_11.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_11.Text = "Cell 11";
            // 
            // lab_cell_12
            // 
            this.lab_cell_12.Location = new System.Drawing.Point(8, 358);
            this.lab_cell_12.Name = "lab_cell_12";
            this.lab_cell_12.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_12.Text = "Cell 12";
            // 
            // lab_cell_13
            // 
            this.lab_cell_13.Location = new System.Drawing.Point(8, 388);
            this.lab_cell_13.Name = "lab_cell_13";
            this.lab_cell_13.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_13.Text = "Cell 13";
            // 
            // lab_cell_14
            // 
            this.lab_cell_14.Location = new System.Drawing.Point(8, 418);
            this.lab_cell_14.Name = "lab_cell_14";
            this.lab_cell_14.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_14.Text = "Cell 14";
            // 
            // lab_cell_15
            // 
            this.lab_cell_15.Location = new System.Drawing.Point(8, 448);
            this.lab_cell_15.Name = "lab_cell_15";
            this.lab_cell_15.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_15.Text = "Cell 15";
            // 
            // lab_cell_16
            // 
            this.lab_cell_16.Location = new System.Drawing.Point(8, 478);
            this.lab_cell_16.Name = "lab_cell_16";
            this.lab_cell_16.Size = new System.Drawing.Size(75, 15);
            this.lab_cell_16.Text = "Cell 16";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(85, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(235, 485);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // c1
            // 
            this.c1.Location = new System.Drawing.Point(325, 28);
            this.c1.Name = "c1";
            this.c1.Size = new System.Drawing.Size(50, 15);
            this.c1.Text = "";
            // 
            // c2
            // 
            this.c2.Location = new System.Drawing.Point(325, 58);
            this.c2.Name = "c2";
            this.c2.Size = new System.Drawing.Size(50, 15);
            this.c2.Text = "";
            // 
            // c3
            // 
            this.c3.Location = new System.Drawing.Point(325, 88);
            this.c3.Name = "c3";
            this.c3.Size = new System.Drawing.Size(50, 15);
            this.c3.Text = "";
            this.c3.Click += new System.EventHandler(this.c3_Click);
            // 
            // c4
            // 
            this.c4.Location = new System.Drawing.Point(325, 118);
            this.c4.Name = "c4";
            this.c4.Size = new System.Drawing.Size(50, 15);
            this.c4.Text = "";
            // 
            // c5
            // 
            this.c5.Location = new System.Drawing.Point(325, 148);
            this.c5.Name = "c5";
            this.c5.Size = new System.Drawing.Size(50, 15);
            this.c5.Text = "";
            // 
            // c6
            // 
            this.c6.Location = new System.Drawing.Point(325, 178);
            this.c6.Name = "c6";
            this.c6.Size = new System.Drawing.Size(50, 15);
            this.c6.Text = "";
            // 
            // c7
            // 
            this.c7.Location = new System.Drawing.Point(325, 208);
            this.c7.Name = "c7";
            this.c7.Size = new System.Drawing.Size(50, 15);
            this.c7.Text = "";
            // 
            // c8
            // 
            this.c8.Location = new System.Drawing.Point(325, 238);
            this.c8.Name = "c8";
            this.c8.Size = new System.Drawing.Size(50, 15);
            this.c8.Text = "";
            // 
            // c9
            // 
            this.c9.Location = new System.Drawing.Point(325, 268);
            this.c9.Name = "c9";
            this.c9.Size = new System.Drawing.Size(50, 15);
            this.c9.Text = "";
            // 
            // c10
            // 
            this.c10.Location = new System.Drawing.Point(325, 298);
            this.c10.Name = "c10";
            this.c10.Size = new System.Drawing.Size(50, 15);
            this.c10.Text = "";
            // 
            // c11
            // 
            this.c11.Location = new System.Drawing.Point(325, 328);
            this.c11.Name = "c11";
            this.c11.Size = new System.Drawing.Size(50, 15);
            this.c11.Text = "";
            // 
            // c12
            // 
            this.c12.Location = new System.Drawing.Point(325, 358);
            this.c12.Name = "c12";
            this.c12.Size = new System.Drawing.Size(50, 15);
            this.c12.Text = "";
            // 
            // c13
            // 
            this.c13.Location = new System.Drawing.Point(325, 388);
            this.c13.Name = "c13";
            this.c13.Size = new System.Drawing.Size(50, 15);
            this.c13.Text = "";
            // 
            // c14
            // 
            this.c14.Location = new System.Drawing.Point(325, 418);
            this.c14.Name = "c14";
            this.c14.Size = new System.Drawing.Size(50, 15);
            this.c14.Text = "";
            // 
            // c15
            // 
            this.c15.Location = new System.Drawing.Point(325, 448);
            this.c15.Name = "c15";
            this.c15.Size = new System.Drawing.Size(50, 15);
            this.c15.Text = "";
            // 
            // c16
            // 
            this.c16.Location = new System.Drawing.Point(325, 478);
            this.c16.Name = "c16";
            this.c16.Size = new System.Drawing.Size(50, 15);
            this.c16.Text = "";
            // 
            // labCellMin
            // 
            this.labCellMin.Location = new System.Drawing.Point(10, 515);
            this.labCellMin.Name = "labCellMin";
            this.labCellMin.Size = new System.Drawing.Size(180, 15);
            this.labCellMin.Text = "";
            // 
            // labCellMax
            // 
            this.labCellMax.Location = new System.Drawing.Point(200, 515);
            this.labCellMax.Name = "labCellMax";
            this.labCellMax.Size = new System.Drawing.Size(180, 15);
            this.labCellMax.Text = "";
            // 
            // groupTemperature
            // 
            this.groupTemperature.Controls.Add(this.Temperature1_label);
            this.groupTemperature.Controls.Add(this.label_temperature1);
            this.groupTemperature.Controls.Add(this.Temperature2_label);
            this.groupTemperature.Controls.Add(this.label_temperature2);
            this.groupTemperature.Controls.Add(this.Temperature3_label);
            this.groupTemperature.Controls.Add(this.label_temperature3);
            this.groupTemperature.Controls.Add(this.Temperature4_label);
            this.groupTemperature.Controls.Add(this.label_temperature4);
            this.groupTemperature.Controls.Add(this.Temperature5_label);
            this.groupTemperature.Controls.Add(this.label_temperature5);
            this.groupTemperature.Controls.Add(this.Temperature6_label);
            this.groupTemperature.Controls.Add(this.label_temperature6);
            this.groupTemperature.Controls.Add(this.Temperature7_label);
            this.groupTemperature.Controls.Add(this.label_temperature7);
            this.groupTemperature.Controls.Add(this.Temperature8_label);
            this.groupTemperature.Controls.Add(this.label_temperature8);
            this.groupTemperature.Controls.Add(this.Temperature9_label);
            this.groupTemperature.Controls.Add(this.label_temperature9);
            this.groupTemperature.Controls.Add(this.labTempPackName_1);
            this.groupTemperature.Controls.Add(this.labTempPackValue_1);
            this.groupTemperature.Controls.Add(this.labTempPackName_2);
            this.groupTemperature.Controls.Add(this.labTempPackValue_2);
            this.groupTemperature.Controls.Add(this.labTempPackName_3);
            this.groupTemperature.Controls.Add(this.labTempPackValue_3);
            this.groupTemperature.Controls.Add(this.labTempPackName_4);
            this.groupTemperature.Controls.Add(this.labTempPackValue_4);
            this.groupTemperature.Controls.Add(this.labTempPackName_5);
            this.groupTemperature.Controls.Add(this.labTempPackValue_5);
            this.groupTemperature.Controls.Add(this.labTempFETname_1);
            this.groupTemperature.Controls.Add(this.labTempFETvalue_1);
            this.groupTemperature.Controls.Add(this.labTempFETname_2);
            this.groupTemperature.Controls.Add(this.labTempFETvalue_2);
            this.groupTemperature.Controls.Add(this.labTempFETname_3);
            this.groupTemperature.Controls.Add(this.labTempFETvalue_3);
            this.groupTemperature.Location = new System.Drawing.Point(927, 6);
            this.groupTemperature.Name = "groupTemperature";
            this.groupTemperature.Size = new System.Drawing.Size(369, 295);
            this.groupTemperature.TabIndex = 9;
            this.groupTemperature.TabStop = false;
            this.groupTemperature.Text = "Temperatures";
            // 
            // Temperature1_label
            // 
            this.Temperature1_label.Location = new System.Drawing.Point(10, 20);
            this.Temperature1_label.Name = "Temperature1_label";
            this.Temperature1_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature1_label.Text = "CPU Temperature";
            // 
            // label_temperature1
            // 
            this.label_temperature1.Location = new System.Drawing.Point(195, 20);
            this.label_temperature1.Name = "label_temperature1";
            this.label_temperature1.Size = new System.Drawing.Size(80, 15);
            this.label_temperature1.Text = "";
            // 
            // Temperature2_label
            // 
            this.Temperature2_label.Location = new System.Drawing.Point(10, 40);
            this.Temperature2_label.Name = "Temperature2_label";
            this.Temperature2_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature2_label.Text = "ESS Temperature";
            // 
            // label_temperature2
            // 
            this.label_temperature2.Location = new System.Drawing.Point(195, 40);
            this.label_temperature2.Name = "label_temperature2";
            this.label_temperature2.Size = new System.Drawing.Size(80, 15);
            this.label_temperature2.Text = "";
            // 
            // Temperature3_label
            // 
            this.Temperature3_label.Location = new System.Drawing.Point(10, 60);
            this.Temperature3_label.Name = "Temperature3_label";
            this.Temperature3_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature3_label.Text = "BMS Mosfet Temperature 1";
            // 
            // label_temperature3
            // 
            this.label_temperature3.Location = new System.Drawing.Point(195, 60);
            this.label_temperature3.Name = "label_temperature3";
            this.label_temperature3.Size = new System.Drawing.Size(80, 15);
            this.label_temperature3.Text = "";
            // 
            // Temperature4_label
            // 
            this.Temperature4_label.Location = new System.Drawing.Point(10, 80);
            this.Temperature4_label.Name = "Temperature4_label";
            this.Temperature4_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature4_label.Text = "BMS Mosfet Temperature 2";
            // 
            // label_temperature4
            // 
            this.label_temperature4.Location = new System.Drawing.Point(195, 80);
            this.label_temperature4.Name = "label_temperature4";
            this.label_temperature4.Size = new System.Drawing.Size(80, 15);
            this.label_temperature4.Text = "";
            // 
            // Temperature5_label
            // 
            this.Temperature5_label.Location = new System.Drawing.Point(10, 100);
            this.Temperature5_label.Name = "Temperature5_label";
            this.Temperature5_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature5_label.Text = "BMS Mosfet Temperature 3";
            // 
            // label_temperature5
            // 
            this.label_temperature5.Location = new System.Drawing.Point(195, 100);
            this.label_temperature5.Name = "label_temperature5";
            this.label_temperature5.Size = new System.Drawing.Size(80, 15);
            this.label_temperature5.Text = "";
            // 
            // Temperature6_label
            // 
            this.Temperature6_label.Location = new System.Drawing.Point(10, 120);
            this.Temperature6_label.Name = "Temperature6_label";
            this.Temperature6_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature6_label.Text = "Temperature PACK 1";
            // 
            // label_temperature6
            // 
            this.label_temperature6.Location = new System.Drawing.Point(195, 120);
            this.label_temperature6.Name = "label_temperature6";
            this.label_temperature6.Size = new System.Drawing.Size(80, 15);
            this.label_temperature6.Text = "";
            // 
            // Temperature7_label
            // 
            this.Temperature7_label.Location = new System.Drawing.Point(10, 140);
            this.Temperature7_label.Name = "Temperature7_label";
            this.Temperature7_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature7_label.Text = "Temperature PACK 2";
            // 
            // label_temperature7
            // 
            this.label_temperature7.Location = new System.Drawing.Point(195, 140);
            this.label_temperature7.Name = "label_temperature7";
            this.label_temperature7.Size = new System.Drawing.Size(80, 15);
            this.label_temperature7.Text = "";
            // 
            // Temperature8_label
            // 
            this.Temperature8_label.Location = new System.Drawing.Point(10, 160);
            this.Temperature8_label.Name = "Temperature8_label";
            this.Temperature8_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature8_label.Text = "Temperature PACK 3";
            // 
            // label_temperature8
            // 
            this.label_temperature8.Location = new System.Drawing.Point(195, 160);
            this.label_temperature8.Name = "label_temperature8";
            this.label_temperature8.Size = new System.Drawing.Size(80, 15);
            this.label_temperature8.Text = "";
            // 
            // Temperature9_label
            // 
            this.Temperature9_label.Location = new System.Drawing.Point(10, 180);
            this.Temperature9_label.Name = "Temperature9_label";
            this.Temperature9_label.Size = new System.Drawing.Size(180, 15);
            this.Temperature9_label.Text = "Temperature PACK 4";
            // 
            // label_temperature9
            // 
            this.label_temperature9.Location = new System.Drawing.Point(195, 180);
            this.label_temperature9.Name = "label_temperature9";
            this.label_temperature9.Size = new System.Drawing.Size(80, 15);
            this.label_temperature9.Text = "";
            // 
            // labTempPackName_1
            // 
            this.labTempPackName_1.Location = new System.Drawing.Point(10, 205);
            this.labTempPackName_1.Name = "labTempPackName_1";
            this.labTempPackName_1.Size = new System.Drawing.Size(65, 15);
            this.labTempPackName_1.Text = "Pack 1";
            // 
            // labTempPackValue_1
            // 
            this.labTempPackValue_1.Location = new System.Drawing.Point(10, 222);
            this.labTempPackValue_1.Name = "labTempPackValue_1";
            this.labTempPackValue_1.Size = new System.Drawing.Size(65, 15);
            this.labTempPackValue_1.Text = "";
            // 
            // labTempPackName_2
            // 
            this.labTempPackName_2.Location = new System.Drawing.Point(80, 205);
            this.labTempPackName_2.Name = "labTempPackName_2";
            this.labTempPackName_2.Size = new System.Drawing.Size(65, 15);
            this.labTempPackName_2.Text = "Pack 2";
            // 
            // labTempPackValue_2
            // 
            this.labTempPackValue_2.Location = new System.Drawing.Point(80, 222);
            this.labTempPackValue_2.Name = "labTempPackValue_2";
            this.labTempPackValue_2.Size = new System.Drawing.Size(65, 15);
            this.labTempPackValue_2.Text = "";
            // 
            // labTempPackName_3
            // 
            this.labTempPackName_3.Location = new System.Drawing.Point(150, 205);
            this.labTempPackName_3.Name = "labTempPackName_3";
            this.labTempPackName_3.Size = new System.Drawing.Size(65, 15);
            this.labTempPackName_3.Text = "Pack 3";
            // 
            // labTempPackValue_3
            // 
            this.labTempPackValue_3.Location = new System.Drawing.Point(150, 222);
            this.labTempPackValue_3.Name = "labTempPackValue_3";
            this.labTempPackValue_3.Size = new System.Drawing.Size(65, 15);
            this.labTempPackValue_3.Text = "";
            // 
            // labTempPackName_4
            // 
            this.labTempPackName_4.Location = new System.Drawing.Point(220, 205);
            this.labTempPackName_4.Name = "labTempPackName_4";
            this.labTempPackName_4.Size = new System.Drawing.Size(65, 15);
            this.labTempPackName_4.Text = "Pack 4";
            // 
            // labTempPackValue_4
            // 
            this.labTempPackValue_4.Location = new System.Drawing.Point(220, 222);
            this.labTempPackValue_4.Name = "labTempPackValue_4";
            this.labTempPackValue_4.Size = new System.Drawing.Size(65, 15);
            this.labTempPackValue_4.Text = "";
            // 
            // labTempPackName_5
            // 
            this.labTempPackName_5.Location = new System.Drawing.Point(290, 205);
            this.labTempPackName_5.Name = "labTempPackName_5";
            this.labTempPackName_5.Size = new System.Drawing.Size(65, 15);
            this.labTempPackName_5.Text = "ESS";
            // 
            // labTempPackValue_5
            // 
            this.labTempPackValue_5.Location = new System.Drawing.Point(290, 222);
            this.labTempPackValue_5.Name = "labTempPackValue_5";
            this.labTempPackValue_5.Size = new System.Drawing.Size(65, 15);
            this.labTempPackValue_5.Text = "";
            // 
            // labTempFETname_1
            // 
            this.labTempFETname_1.Location = new System.Drawing.Point(10, 248);
            this.labTempFETname_1.Name = "labTempFETname_1";
            this.labTempFETname_1.Size = new System.Drawing.Size(65, 15);
            this.labTempFETname_1.Text = "FET 1";
            // 
            // labTempFETvalue_1
            // 
            this.labTempFETvalue_1.Location = new System.Drawing.Point(10, 265);
            this.labTempFETvalue_1.Name = "labTempFETvalue_1";
            this.labTempFETvalue_1.Size = new System.Drawing.Size(65, 15);
            this.labTempFETvalue_1.Text = "";
            // 
            // labTempFETname_2
            // 
            this.labTempFETname_2.Location = new System.Drawing.Point(80, 248);
            this.labTempFETname_2.Name = "labTempFETname_2";
            this.labTempFETname_2.Size = new System.Drawing.Size(65, 15);
            this.labTempFETname_2.Text = "FET 2";
            // 
            // labTempFETvalue_2
            // 
            this.labTempFETvalue_2.Location = new System.Drawing.Point(80, 265);
            this.labTempFETvalue_2.Name = "labTempFETvalue_2";
            this.labTempFETvalue_2.Size = new System.Drawing.Size(65, 15);
            this.labTempFETvalue_2.Text = "";
            // 
            // labTempFETname_3
            // 
            this.labTempFETname_3.Location = new System.Drawing.Point(150, 248);
            this.labTempFETname_3.Name = "labTempFETname_3";
            this.labTempFETname_3.Size = new System.Drawing.Size(65, 15);
            this.labTempFETname_3.Text = "FET 3";
            // 
            // labTempFETvalue_3
            // 
            this.labTempFETvalue_3.Location = new System.Drawing.Point(150, 265);
            this.labTempFETvalue_3.Name = "labTempFETvalue_3";
            this.labTempFETvalue_3.Size = new System.Drawing.Size(65, 15);
            this.labTempFETvalue_3.Text = "";
            // 
            // labActiveAlarmsName
            // 
            this.labActiveAlarmsName.Location = new System.Drawing.Point(927, 310);
            this.labActiveAlarmsName.Name = "labActiveAlarmsName";
            this.labActiveAlarmsName.Size = new System.Drawing.Size(100, 15);
            this.labActiveAlarmsName.Text = "Active alarms:";
            // 
            // dataGridActiveAlarms
            // 
            this.dataGridActiveAlarms.AllowUserToAddRows = false;
            this.dataGridActiveAlarms.AllowUserToDeleteRows = false;
            this.dataGridActiveAlarms.BackgroundColor = System.Drawing.Color.White;
            this.dataGridActiveAlarms.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridActiveAlarms.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActiveAlarms_name,
            this.colActiveAlarms_group,
            this.colActiveAlarms_level,
            this.colActiveAlarms_source});
            this.dataGridActiveAlarms.Location = new System.Drawing.Point(927, 330);
            this.dataGridActiveAlarms.Name = "dataGridActiveAlarms";
            this.dataGridActiveAlarms.ReadOnly = true;
            this.dataGridActiveAlarms.RowHeadersVisible = false;
            this.dataGridActiveAlarms.Size = new System.Drawing.Size(369, 270);
            this.dataGridActiveAlarms.TabIndex = 10;
            this.dataGridActiveAlarms.Visible = false;
            this.dataGridActiveAlarms.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridActiveAlarms_CellContentClick);
            // 
            // colActiveAlarms_name
            // 
            this.colActiveAlarms_name.HeaderText = "Alarm";
            this.colActiveAlarms_name.Name = "colActiveAlarms_name";
            this.colActiveAlarms_name.Width = 150;
            // 
            // colActiveAlarms_group
            // 
            this.colActiveAlarms_group.HeaderText = "Group";
            this.colActiveAlarms_group.Name = "colActiveAlarms_group";
            this.colActiveAlarms_group.Width = 80;
            // 
            // colActiveAlarms_level
            // 
            this.colActiveAlarms_level.HeaderText = "Level";
            this.colActiveAlarms_level.Name = "colActiveAlarms_level";
            this.colActiveAlarms_level.Width = 65;
            // 
            // colActiveAlarms_source
            // 
            this.colActiveAlarms_source.HeaderText = "Source";
            this.colActiveAlarms_source.Name = "colActiveAlarms_source";
            this.colActiveAlarms_source.Width = 60;
            // 
            // moduleInfo
            // 
            this.moduleInfo.Controls.Add(this.groupVersion);
            this.moduleInfo.Controls.Add(this.groupIdent);
            this.moduleInfo.Location = new System.Drawing.Point(4, 22);
            this.moduleInfo.Name = "moduleInfo";
            this.moduleInfo.Padding = new System.Windows.Forms.Padding(3);
            this.moduleInfo.Size = new System.Drawing.Size(1302, 654);
            this.moduleInfo.TabIndex = 1;
            this.moduleInfo.Text = "Module info";
            this.moduleInfo.UseVisualStyleBackColor = true;
            this.moduleInfo.Click += new System.EventHandler(this.moduleInfo_Click);
            // 
            // groupVersion
            // 
            this.groupVersion.Controls.Add(this.lab_fw_version_name);
            this.groupVersion.Controls.Add(this.fw_version);
            this.groupVersion.Controls.Add(this.lab_bootloader_version_name);
            this.groupVersion.Controls.Add(this.bootloader_version);
            this.groupVersion.Controls.Add(this.lab_hw_version_logic_name);
            this.groupVersion.Controls.Add(this.hw_version_logic);
            this.groupVersion.Controls.Add(this.lab_hw_version_power_name);
            this.groupVersion.Controls.Add(this.hw_version_power);
            this.groupVersion.Location = new System.Drawing.Point(6, 6);
            this.groupVersion.Name = "groupVersion";
            this.groupVersion.Size = new System.Drawing.Size(450, 140);
            this.groupVersion.TabIndex = 0;
            this.groupVersion.TabStop = false;
            this.groupVersion.Text = "Versions";
            // 
            // lab_fw_version_name
            // 
            this.lab_fw_version_name.Location = new System.Drawing.Point(10, 25);
            this.lab_fw_version_name.Name = "lab_fw_version_name";
            this.lab_fw_version_name.Size = new System.Drawing.Size(110, 15);
            this.lab_fw_version_name.Text = "Firmware:";
            // 
            // fw_version
            // 
            this.fw_version.Location = new System.Drawing.Point(130, 25);
            this.fw_version.Name = "fw_version";
            this.fw_version.Size = new System.Drawing.Size(300, 15);
            this.fw_version.Text = "";
            // 
            // lab_bootloader_version_name
            // 
            this.lab_bootloader_version_name.Location = new System.Drawing.Point(10, 53);
            this.lab_bootloader_version_name.Name = "lab_bootloader_version_name";
            this.lab_bootloader_version_name.Size = new System.Drawing.Size(110, 15);
            this.lab_bootloader_version_name.Text = "Bootloader:";
            // 
            // bootloader_version
            // 
            this.bootloader_version.Location = new System.Drawing.Point(130, 53);
            this.bootloader_version.Name = "bootloader_version";
            this.bootloader_version.Size = new System.Drawing.Size(300, 15);
            this.bootloader_version.Text = "";
            // 
            // lab_hw_version_logic_name
            // 
            this.lab_hw_version_logic_name.Location = new System.Drawing.Point(10, 81);
            this.lab_hw_version_logic_name.Name = "lab_hw_version_logic_name";
            this.lab_hw_version_logic_name.Size = new System.Drawing.Size(110, 15);
            this.lab_hw_version_logic_name.Text = "HW logic:";
            // 
            // hw_version_logic
            // 
            this.hw_version_logic.Location = new System.Drawing.Point(130, 81);
            this.hw_version_logic.Name = "hw_version_logic";
            this.hw_version_logic.Size = new System.Drawing.Size(300, 15);
            this.hw_version_logic.Text = "";
            // 
            // lab_hw_version_power_name
            // 
            this.lab_hw_version_power_name.Location = new System.Drawing.Point(10, 109);
            this.lab_hw_version_power_name.Name = "lab_hw_version_power_name";
            this.lab_hw_version_power_name.Size = new System.Drawing.Size(110, 15);
            this.lab_hw_version_power_name.Text = "HW power:";
            // 
            // hw_version_power
            // 
            this.hw_version_power.Location = new System.Drawing.Point(130, 109);
            this.hw_version_power.Name = "hw_version_power";
            this.hw_version_power.Size = new System.Drawing.Size(300, 15);
            this.hw_version_power.Text = "";
            // 
            // groupIdent
            // 
            this.groupIdent.Controls.Add(this.btnIdent_serialNumber);
            this.groupIdent.Controls.Add(this.txtIdent_serialNumber);
            this.groupIdent.Controls.Add(this.btnIdent_ProductCode);
            this.groupIdent.Controls.Add(this.txtIdent_productCode);
            this.groupIdent.Controls.Add(this.btnIdent_ESS_UID);
            this.groupIdent.Controls.Add(this.txtIdent_ESS_UID);
            this.groupIdent.Controls.Add(this.btnIdent_DMC_CODE);
            this.groupIdent.Controls.Add(this.txtIdent_DMC_CODE);
            this.groupIdent.Controls.Add(this.btnTABserialNumberGET);
            this.groupIdent.Controls.Add(this.txtTABserialNumber);
            this.groupIdent.Controls.Add(this.btnTABserialNumberSET);
            this.groupIdent.Location = new System.Drawing.Point(6, 155);
            this.groupIdent.Name = "groupIdent";
            this.groupIdent.Size = new System.Drawing.Size(650, 205);
            this.groupIdent.TabIndex = 1;
            this.groupIdent.TabStop = false;
            this.groupIdent.Text = "Identification";
            // 
            // btnIdent_serialNumber
            // 
            this.btnIdent_serialNumber.Location = new System.Drawing.Point(10, 22);
            this.btnIdent_serialNumber.Name = "btnIdent_serialNumber";
            this.btnIdent_serialNumber.Size = new System.Drawing.Size(150, 28);
            this.btnIdent_serialNumber.TabIndex = 0;
            this.btnIdent_serialNumber.Text = "Serial number";
            this.btnIdent_serialNumber.UseVisualStyleBackColor = true;
            this.btnIdent_serialNumber.Click += new System.EventHandler(this.btnIdent_serialNumber_Click);
            // 
            // txtIdent_serialNumber
            // 
            this.txtIdent_serialNumber.Location = new System.Drawing.Point(170, 26);
            this.txtIdent_serialNumber.Name = "txtIdent_serialNumber";
            this.txtIdent_serialNumber.Size = new System.Drawing.Size(250, 20);
            this.txtIdent_serialNumber.TabIndex = 1;
            // 
            // btnIdent_ProductCode
            // 
            this.btnIdent_ProductCode.Location = new System.Drawing.Point(10, 58);
            this.btnIdent_ProductCode.Name = "btnIdent_ProductCode";
            this.btnIdent_ProductCode.Size = new System.Drawing.Size(150, 28);
            this.btnIdent_ProductCode.TabIndex = 2;
            this.btnIdent_ProductCode.Text = "Product code";
            this.btnIdent_ProductCode.UseVisualStyleBackColor = true;
            this.btnIdent_ProductCode.Click += new System.EventHandler(this.btnIdent_ProductCode_Click);
            // 
            // txtIdent_productCode
            // 
            this.txtIdent_productCode.Location = new System.Drawing.Point(170, 62);
            this.txtIdent_productCode.Name = "txtIdent_productCode";
            this.txtIdent_productCode.Size = new System.Drawing.Size(250, 20);
            this.txtIdent_productCode.TabIndex = 3;
            // 
            // btnIdent_ESS_UID
            // 
            this.btnIdent_ESS_UID.Location = new System.Drawing.Point(10, 94);
            this.btnIdent_ESS_UID.Name = "btnIdent_ESS_UID";
            this.btnIdent_ESS_UID.Size = new System.Drawing.Size(150, 28);
            this.btnIdent_ESS_UID.TabIndex = 4;
            this.btnIdent_ESS_UID.Text = "ESS UID";
            this.btnIdent_ESS_UID.UseVisualStyleBackColor = true;
            this.btnIdent_ESS_UID.Click += new System.EventHandler(this.btnIdent_ESS_UID_Click);
            // 
            // txtIdent_ESS_UID
            // 
            this.txtIdent_ESS_UID.Location = new System.Drawing.Point(170, 98);
            this.txtIdent_ESS_UID.Name = "txtIdent_ESS_UID";
            this.txtIdent_ESS_UID.Size = new System.Drawing.Size(250, 20);
            this.txtIdent_ESS_UID.TabIndex = 5;
            // 
            // btnIdent_DMC_CODE
            // 
            this.btnIdent_DMC_CODE.Location = new System.Drawing.Point(10, 130);
            this.btnIdent_DMC_CODE.Name = "btnIdent_DMC_CODE";
            this.btnIdent_DMC_CODE.Size = new System.Drawing.Size(150, 28);
            this.btnIdent_DMC_CODE.TabIndex = 6;
            this.btnIdent_DMC_CODE.Text = "DMC code";
            this.btnIdent_DMC_CODE.UseVisualStyleBackColor = true;
            this.btnIdent_DMC_CODE.Click += new System.EventHandler(this.btnIdent_DMC_CODE_Click);
            // 
            // txtIdent_DMC_CODE
            // 
            this.txtIdent_DMC_CODE.Location = new System.Drawing.Point(170, 134);
            this.txtIdent_DMC_CODE.Name = "txtIdent_DMC_CODE";
            this.txtIdent_DMC_CODE.Size = new System.Drawing.Size(250, 20);
            this.txtIdent_DMC_CODE.TabIndex = 7;
            // 
            // btnTABserialNumberGET
            // 
            this.btnTABserialNumberGET.Location = new System.Drawing.Point(10, 166);
            this.btnTABserialNumberGET.Name = "btnTABserialNumberGET";
            this.btnTABserialNumberGET.Size = new System.Drawing.Size(150, 28);
            this.btnTABserialNumberGET.TabIndex = 8;
            this.btnTABserialNumberGET.Text = "Get TAB serial number";
            this.btnTABserialNumberGET.UseVisualStyleBackColor = true;
            this.btnTABserialNumberGET.Click += new System.EventHandler(this.btnTABserialNumberGET_Click);
            // 
            // txtTABserialNumber
            // 
            this.txtTABserialNumber.Location = new System.Drawing.Point(170, 170);
            this.txtTABserialNumber.Name = "txtTABserialNumber";
            this.txtTABserialNumber.Size = new System.Drawing.Size(250, 20);
            this.txtTABserialNumber.TabIndex = 9;
            // 
            // btnTABserialNumberSET
            // 
            this.btnTABserialNumberSET.Location = new System.Drawing.Point(430, 166);
            this.btnTABserialNumberSET.Name = "btnTABserialNumberSET";
            this.btnTABserialNumberSET.Size = new System.Drawing.Size(150, 28);
            this.btnTABserialNumberSET.TabIndex = 10;
            this.btnTABserialNumberSET.Text = "Set TAB serial number";
            this.btnTABserialNumberSET.UseVisualStyleBackColor = true;
            this.btnTABserialNumberSET.Click += new System.EventHandler(this.btnTABserialNumberSET_Click);
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.labCurrentStateParametersName);
            this.tabParameters.Controls.Add(this.labCurrentStateParameters);
            this.tabParameters.Controls.Add(this.btnReadParameter);
            this.tabParameters.Controls.Add(this.btnParameterTest);
            this.tabParameters.Controls.Add(this.btnParameterDefault);
            this.tabParameters.Controls.Add(this.dataGrid_Parameters);
            this.tabParameters.Controls.Add(this.labParamDescription);
            this.tabParameters.Location = new System.Drawing.Point(4, 22);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabParameters.Size = new System.Drawing.Size(1302, 654);
            this.tabParameters.TabIndex = 2;
            this.tabParameters.Text = "Parameters";
            this.tabParameters.UseVisualStyleBackColor = true;
            // 
            // labCurrentStateParametersName
            // 
            this.labCurrentStateParametersName.Location = new System.Drawing.Point(6, 13);
            this.labCurrentStateParametersName.Name = "labCurrentStateParametersName";
            this.labCurrentStateParametersName.Size = new System.Drawing.Size(40, 15);
            this.labCurrentStateParametersName.Text = "State:";
            // 
            // labCurrentStateParameters
            // 
            this.labCurrentStateParameters.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labCurrentStateParameters.Location = new System.Drawing.Point(50, 11);
            this.labCurrentStateParameters.Name = "labCurrentStateParameters";
            this.labCurrentStateParameters.Size = new System.Drawing.Size(240, 20);
            this.labCurrentStateParameters.Text = "";
            // 
            // btnReadParameter
            // 
            this.btnReadParameter.Location = new System.Drawing.Point(300, 6);
            this.btnReadParameter.Name = "btnReadParameter";
            this.btnReadParameter.Size = new System.Drawing.Size(150, 28);
            this.btnReadParameter.TabIndex = 0;
            this.btnReadParameter.Text = "Read parameters";
            this.btnReadParameter.UseVisualStyleBackColor = true;
            this.btnReadParameter.Click += new System.EventHandler(this.btnReadParameter_Click);
            // 
            // btnParameterTest
            // 
            this.btnParameterTest.Location = new System.Drawing.Point(460, 6);
            this.btnParameterTest.Name = "btnParameterTest";
            this.btnParameterTest.Size = new System.Drawing.Size(160, 28);
            this.btnParameterTest.TabIndex = 1;
            this.btnParameterTest.Text = "Compare with default";
            this.btnParameterTest.UseVisualStyleBackColor = true;
            this.btnParameterTest.Click += new System.EventHandler(this.btnParameterTest_Click);
            // 
            // btnParameterDefault
            // 
            this.btnParameterDefault.Location = new System.Drawing.Point(630, 6);
            this.btnParameterDefault.Name = "btnParameterDefault";
            this.btnParameterDefault.Size = new System.Drawing.Size(170, 28);
            this.btnParameterDefault.TabIndex = 2;
            this.btnParameterDefault.Text = "Set default parameters";
            this.btnParameterDefault.UseVisualStyleBackColor = true;
            this.btnParameterDefault.Click += new System.EventHandler(this.btnParameterDefault_Click);
            // 
            // dataGrid_Parameters
            // 
            this.dataGrid_Parameters.AllowUserToAddRows = false;
            this.dataGrid_Parameters.AllowUserToDeleteRows = false;
            this.dataGrid_Parameters.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_Parameters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_Parameters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParameters_no,
            this.colParameters_name,
            this.colParameters_value,
            this.colParameters_default,
            this.colParameters_min,
            this.colParameters_max,
            this.colParameters_unit,
            this.colParameters_writable,
            this.colParameters_type,
            this.colParameters_id});
            this.dataGrid_Parameters.Location = new System.Drawing.Point(6, 40);
            this.dataGrid_Parameters.Name = "dataGrid_Parameters";
            this.dataGrid_Parameters.RowHeadersVisible = false;
            this.dataGrid_Parameters.Size = new System.Drawing.Size(1290, 520);
            this.dataGrid_Parameters.TabIndex = 3;
            this.dataGrid_Parameters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_Parameters_CellContentClick);
            // 
            // colParameters_no
            // 
            this.colParameters_no.HeaderText = "No.";
            this.colParameters_no.Name = "colParameters_no";
            this.colParameters_no.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_no.Width = 40;
            // 
            // colParameters_name
            // 
            this.colParameters_name.HeaderText = "Name";
            this.colParameters_name.Name = "colParameters_name";
            this.colParameters_name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_name.Width = 320;
            // 
            // colParameters_value
            // 
            this.colParameters_value.HeaderText = "Value";
            this.colParameters_value.Name = "colParameters_value";
            this.colParameters_value.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_value.Width = 110;
            // 
            // colParameters_default
            // 
            this.colParameters_default.HeaderText = "Default";
            this.colParameters_default.Name = "colParameters_default";
            this.colParameters_default.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_default.Width = 110;
            // 
            // colParameters_min
            // 
            this.colParameters_min.HeaderText = "Min";
            this.colParameters_min.Name = "colParameters_min";
            this.colParameters_min.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_min.Width = 100;
            // 
            // colParameters_max
            // 
            this.colParameters_max.HeaderText = "Max";
            this.colParameters_max.Name = "colParameters_max";
            this.colParameters_max.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_max.Width = 100;
            // 
            // colParameters_unit
            // 
            this.colParameters_unit.HeaderText = "Unit";
            this.colParameters_unit.Name = "colParameters_unit";
            this.colParameters_unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_unit.Width = 90;
            // 
            // colParameters_writable
            // 
            this.colParameters_writable.HeaderText = "Writable";
            this.colParameters_writable.Name = "colParameters_writable";
            this.colParameters_writable.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_writable.Width = 80;
            // 
            // colParameters_type
            // 
            this.colParameters_type.HeaderText = "Data type";
            this.colParameters_type.Name = "colParameters_type";
            this.colParameters_type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_type.Width = 90;
            // 
            // colParameters_id
            // 
            this.colParameters_id.HeaderText = "ID";
            this.colParameters_id.Name = "colParameters_id";
            this.colParameters_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colParameters_id.Width = 60;
            // 
            // labParamDescription
            // 
            this.labParamDescription.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labParamDescription.Location = new System.Drawing.Point(6, 568);
            this.labParamDescription.Name = "labParamDescription";
            this.labParamDescription.Size = new System.Drawing.Size(1290, 60);
            this.labParamDescription.Text = "";
            // 
            // tabErrors
            // 
            this.tabErrors.Controls.Add(this.button_data_error);
            this.tabErrors.Controls.Add(this.Data_error_button);
            this.tabErrors.Controls.Add(this.labWaitErrorDownload);
            this.tabErrors.Controls.Add(this.groupSavedError);
            this.tabErrors.Location = new System.Drawing.Point(4, 22);
            this.tabErrors.Name = "tabErrors";
            this.tabErrors.Padding = new System.Windows.Forms.Padding(3);
            this.tabErrors.Size = new System.Drawing.Size(1302, 654);
            this.tabErrors.TabIndex = 3;
            this.tabErrors.Text = "Saved errors";
            this.tabErrors.UseVisualStyleBackColor = true;
            this.tabErrors.Click += new System.EventHandler(this.tabErrors_Click);
            // 
            // button_data_error
            // 
            this.button_data_error.Location = new System.Drawing.Point(6, 6);
            this.button_data_error.Name = "button_data_error";
            this.button_data_error.Size = new System.Drawing.Size(180, 28);
            this.button_data_error.TabIndex = 0;
            this.button_data_error.Text = "Download saved errors";
            this.button_data_error.UseVisualStyleBackColor = true;
            this.button_data_error.Click += new System.EventHandler(this.button_data_error_Click);
            // 
            // Data_error_button
            // 
            this.Data_error_button.Location = new System.Drawing.Point(196, 6);
            this.Data_error_button.Name = "Data_error_button";
            this.Data_error_button.Size = new System.Drawing.Size(160, 28);
            this.Data_error_button.TabIndex = 1;
            this.Data_error_button.Text = "Clear saved alarms";
            this.Data_error_button.UseVisualStyleBackColor = true;
            this.Data_error_button.Click += new System.EventHandler(this.Data_error_button_Click);
            // 
            // labWaitErrorDownload
            // 
            this.labWaitErrorDownload.AutoSize = true;
            this.labWaitErrorDownload.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labWaitErrorDownload.ForeColor = System.Drawing.Color.Red;
            this.labWaitErrorDownload.Location = new System.Drawing.Point(370, 12);
            this.labWaitErrorDownload.Name = "labWaitErrorDownload";
            this.labWaitErrorDownload.Size = new System.Drawing.Size(0, 16);
            this.labWaitErrorDownload.Text = "";
            // 
            // groupSavedError
            // 
            this.groupSavedError.Controls.Add(this.comboBox_SelectSavedError);
            this.groupSavedError.Controls.Add(this.button_data_Error_left);
            this.groupSavedError.Controls.Add(this.button_data_Error_right);
            this.groupSavedError.Controls.Add(this.dataGridView_download_error);
            this.groupSavedError.Location = new System.Drawing.Point(6, 40);
            this.groupSavedError.Name = "groupSavedError";
            this.groupSavedError.Size = new System.Drawing.Size(800, 600);
            this.groupSavedError.TabIndex = 2;
            this.groupSavedError.TabStop = false;
            this.groupSavedError.Text = "Saved error record";
            // 
            // comboBox_SelectSavedError
            // 
            this.comboBox_SelectSavedError.FormattingEnabled = true;
            this.comboBox_SelectSavedError.Location = new System.Drawing.Point(10, 22);
            this.comboBox_SelectSavedError.Name = "comboBox_SelectSavedError";
            this.comboBox_SelectSavedError.Size = new System.Drawing.Size(150, 21);
            this.comboBox_SelectSavedError.TabIndex = 0;
            this.comboBox_SelectSavedError.Text = "Error 1";
            this.comboBox_SelectSavedError.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectSavedError_SelectedIndexChanged);
            // 
            // button_data_Error_left
            // 
            this.button_data_Error_left.Location = new System.Drawing.Point(170, 20);
            this.button_data_Error_left.Name = "button_data_Error_left";
            this.button_data_Error_left.Size = new System.Drawing.Size(40, 25);
            this.button_data_Error_left.TabIndex = 1;
            this.button_data_Error_left.Text = "<";
            this.button_data_Error_left.UseVisualStyleBackColor = true;
            this.button_data_Error_left.Click += new System.EventHandler(this.button_data_Error_left_Click);
            // 
            // button_data_Error_right
            // 
            this.button_data_Error_right.Location = new System.Drawing.Point(215, 20);
            this.button_data_Error_right.Name = "button_data_Error_right";
            this.button_data_Error_right.Size = new System.Drawing.Size(40, 25);
            this.button_data_Error_right.TabIndex = 2;
            this.button_data_Error_right.Text = ">";
            this.button_data_Error_right.UseVisualStyleBackColor = true;
            this.button_data_Error_right.Click += new System.EventHandler(this.button_data_Error_right_Click);
            // 
            // dataGridView_download_error
            // 
            this.dataGridView_download_error.AllowUserToAddRows = false;
            this.dataGridView_download_error.AllowUserToDeleteRows = false;
            this.dataGridView_download_error.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView_download_error.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_download_error.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDownloadError_name,
            this.colDownloadError_value,
            this.colDownloadError_unit});
            this.dataGridView_download_error.Location = new System.Drawing.Point(10, 55);
            this.dataGridView_download_error.Name = "dataGridView_download_error";
            this.dataGridView_download_error.ReadOnly = true;
            this.dataGridView_download_error.RowHeadersVisible = false;
            this.dataGridView_download_error.Size = new System.Drawing.Size(780, 535);
            this.dataGridView_download_error.TabIndex = 3;
            // 
            // colDownloadError_name
            // 
            this.colDownloadError_name.HeaderText = "Name";
            this.colDownloadError_name.Name = "colDownloadError_name";
            this.colDownloadError_name.Width = 320;
            // 
            // colDownloadError_value
            // 
            this.colDownloadError_value.HeaderText = "Value";
            this.colDownloadError_value.Name = "colDownloadError_value";
            this.colDownloadError_value.Width = 300;
            // 
            // colDownloadError_unit
            // 
            this.colDownloadError_unit.HeaderText = "Unit";
            this.colDownloadError_unit.Name = "colDownloadError_unit";
            this.colDownloadError_unit.Width = 140;
            // 
            // tabLifetime
            // 
            this.tabLifetime.Controls.Add(this.tabGetCounters);
            this.tabLifetime.Controls.Add(this.tabSaveLifeTime);
            this.tabLifetime.Controls.Add(this.btnLifetime_erase);
            this.tabLifetime.Controls.Add(this.dataGrid_counters);
            this.tabLifetime.Location = new System.Drawing.Point(4, 22);
            this.tabLifetime.Name = "tabLifetime";
            this.tabLifetime.Padding = new System.Windows.Forms.Padding(3);
            this.tabLifetime.Size = new System.Drawing.Size(1302, 654);
            this.tabLifetime.TabIndex = 4;
            this.tabLifetime.Text = "Lifetime";
            this.tabLifetime.UseVisualStyleBackColor = true;
            // 
            // tabGetCounters
            // 
            this.tabGetCounters.Location = new System.Drawing.Point(6, 6);
            this.tabGetCounters.Name = "tabGetCounters";
            this.tabGetCounters.Size = new System.Drawing.Size(150, 28);
            this.tabGetCounters.TabIndex = 0;
            this.tabGetCounters.Text = "Read counters";
            this.tabGetCounters.UseVisualStyleBackColor = true;
            this.tabGetCounters.Click += new System.EventHandler(this.tabGetCounters_Click);
            // 
            // tabSaveLifeTime
            // 
            this.tabSaveLifeTime.Enabled = false;
            this.tabSaveLifeTime.Location = new System.Drawing.Point(166, 6);
            this.tabSaveLifeTime.Name = "tabSaveLifeTime";
            this.tabSaveLifeTime.Size = new System.Drawing.Size(150, 28);
            this.tabSaveLifeTime.TabIndex = 1;
            this.tabSaveLifeTime.Text = "Save to file";
            this.tabSaveLifeTime.UseVisualStyleBackColor = true;
            this.tabSaveLifeTime.Click += new System.EventHandler(this.tabSaveLifeTime_Click);
            // 
            // btnLifetime_erase
            // 
            this.btnLifetime_erase.Location = new System.Drawing.Point(326, 6);
            this.btnLifetime_erase.Name = "btnLifetime_erase";
            this.btnLifetime_erase.Size = new System.Drawing.Size(150, 28);
            this.btnLifetime_erase.TabIndex = 2;
            this.btnLifetime_erase.Text = "Erase lifetime";
            this.btnLifetime_erase.UseVisualStyleBackColor = true;
            this.btnLifetime_erase.Click += new System.EventHandler(this.btnLifetime_erase_Click);
            // 
            // dataGrid_counters
            // 
            this.dataGrid_counters.AllowUserToAddRows = false;
            this.dataGrid_counters.AllowUserToDeleteRows = false;
            this.dataGrid_counters.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_counters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_counters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCounters_name,
            this.colCounters_value});
            this.dataGrid_counters.Location = new System.Drawing.Point(6, 40);
            this.dataGrid_counters.Name = "dataGrid_counters";
            this.dataGrid_counters.ReadOnly = true;
            this.dataGrid_counters.RowHeadersVisible = false;
            this.dataGrid_counters.Size = new System.Drawing.Size(600, 500);
            this.dataGrid_counters.TabIndex = 3;
            // 
            // colCounters_name
            // 
            this.colCounters_name.HeaderText = "Counter";
            this.colCounters_name.Name = "colCounters_name";
            this.colCounters_name.Width = 360;
            // 
            // colCounters_value
            // 
            this.colCounters_value.HeaderText = "Value";
            this.colCounters_value.Name = "colCounters_value";
            this.colCounters_value.Width = 220;
            // 
            // tabDiagnosis
            // 
            this.tabDiagnosis.Controls.Add(this.btnSaveCompelteDiagnosis);
            this.tabDiagnosis.Controls.Add(this.dataGrid_data_diagnostic);
            this.tabDiagnosis.Controls.Add(this.button1);
            this.tabDiagnosis.Controls.Add(this.labCompare_XML_EDS);
            this.tabDiagnosis.Controls.Add(this.dataGridTool_6000_XML);
            this.tabDiagnosis.Location = new System.Drawing.Point(4, 22);
            this.tabDiagnosis.Name = "tabDiagnosis";
            this.tabDiagnosis.Padding = new System.Windows.Forms.Padding(3);
            this.tabDiagnosis.Size = new System.Drawing.Size(1302, 654);
            this.tabDiagnosis.TabIndex = 5;
            this.tabDiagnosis.Text = "Diagnosis";
            this.tabDiagnosis.UseVisualStyleBackColor = true;
            // 
            // btnSaveCompelteDiagnosis
            // 
            this.btnSaveCompelteDiagnosis.Location = new System.Drawing.Point(6, 6);
            this.btnSaveCompelteDiagnosis.Name = "btnSaveCompelteDiagnosis";
            this.btnSaveCompelteDiagnosis.Size = new System.Drawing.Size(200, 28);
            this.btnSaveCompelteDiagnosis.TabIndex = 0;
            this.btnSaveCompelteDiagnosis.Text = "Save complete diagnosis";
            this.btnSaveCompelteDiagnosis.UseVisualStyleBackColor = true;
            this.btnSaveCompelteDiagnosis.Click += new System.EventHandler(this.btnSaveCompelteDiagnosis_Click);
            // 
            // dataGrid_data_diagnostic
            // 
            this.dataGrid_data_diagnostic.AllowUserToAddRows = false;
            this.dataGrid_data_diagnostic.AllowUserToDeleteRows = false;
            this.dataGrid_data_diagnostic.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid_data_diagnostic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_data_diagnostic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDiagnostic_name,
            this.colDiagnostic_value,
            this.colDiagnostic_unit});
            this.dataGrid_data_diagnostic.Location = new System.Drawing.Point(6, 40);
            this.dataGrid_data_diagnostic.Name = "dataGrid_data_diagnostic";
            this.dataGrid_data_diagnostic.ReadOnly = true;
            this.dataGrid_data_diagnostic.RowHeadersVisible = false;
            this.dataGrid_data_diagnostic.Size = new System.Drawing.Size(600, 600);
            this.dataGrid_data_diagnostic.TabIndex = 1;
            // 
            // colDiagnostic_name
            // 
            this.colDiagnostic_name.HeaderText = "Name";
            this.colDiagnostic_name.Name = "colDiagnostic_name";
            this.colDiagnostic_name.Width = 300;
            // 
            // colDiagnostic_value
            // 
            this.colDiagnostic_value.HeaderText = "Value";
            this.colDiagnostic_value.Name = "colDiagnostic_value";
            this.colDiagnostic_value.Width = 180;
            // 
            // colDiagnostic_unit
            // 
            this.colDiagnostic_unit.HeaderText = "Unit";
            this.colDiagnostic_unit.Name = "colDiagnostic_unit";
            this.colDiagnostic_unit.Width = 100;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(616, 6);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(170, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "Compare XML / EDS";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labCompare_XML_EDS
            // 
            this.labCompare_XML_EDS.AutoSize = true;
            this.labCompare_XML_EDS.Location = new System.Drawing.Point(796, 12);
            this.labCompare_XML_EDS.Name = "labCompare_XML_EDS";
            this.labCompare_XML_EDS.Size = new System.Drawing.Size(0, 15);
            this.labCompare_XML_EDS.Text = "";
            // 
            // dataGridTool_6000_XML
            // 
            this.dataGridTool_6000_XML.AllowUserToDeleteRows = false;
            this.dataGridTool_6000_XML.BackgroundColor = System.Drawing.Color.White;
            this.dataGridTool_6000_XML.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridTool_6000_XML.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTool_xmlNo,
            this.colTool_xmlName,
            this.colTool_xmlType,
            this.colTool_edsNo,
            this.colTool_edsName,
            this.colTool_edsType});
            this.dataGridTool_6000_XML.Location = new System.Drawing.Point(616, 40);
            this.dataGridTool_6000_XML.Name = "dataGridTool_6000_XML";
            this.dataGridTool_6000_XML.ReadOnly = true;
            this.dataGridTool_6000_XML.RowHeadersVisible = false;
            this.dataGridTool_6000_XML.Size = new System.Drawing.Size(680, 600);
            this.dataGridTool_6000_XML.TabIndex = 3;
            // 
            // colTool_xmlNo
            // 
            this.colTool_xmlNo.HeaderText = "XML No";
            this.colTool_xmlNo.Name = "colTool_xmlNo";
            this.colTool_xmlNo.Width = 55;
            // 
            // colTool_xmlName
            // 
            this.colTool_xmlName.HeaderText = "XML Name";
            this.colTool_xmlName.Name = "colTool_xmlName";
            this.colTool_xmlName.Width = 200;
            // 
            // colTool_xmlType
            // 
            this.colTool_xmlType.HeaderText = "XML Type";
            this.colTool_xmlType.Name = "colTool_xmlType";
            this.colTool_xmlType.Width = 75;
            // 
            // colTool_edsNo
            // 
            this.colTool_edsNo.HeaderText = "EDS No";
            this.colTool_edsNo.Name = "colTool_edsNo";
            this.colTool_edsNo.Width = 55;
            // 
            // colTool_edsName
            // 
            this.colTool_edsName.HeaderText = "EDS Name";
            this.colTool_edsName.Name = "colTool_edsName";
            this.colTool_edsName.Width = 200;
            // 
            // colTool_edsType
            // 
            this.colTool_edsType.HeaderText = "EDS Type";
            this.colTool_edsType.Name = "colTool_edsType";
            this.colTool_edsType.Width = 75;
            // 
            // tabService
            // 
            this.tabService.Controls.Add(this.FillServiceTabGrid);
            this.tabService.Controls.Add(this.dataGridServisTab);
            this.tabService.Controls.Add(this.groupDIPswitch);
            this.tabService.Controls.Add(this.groupOutputs);
            this.tabService.Location = new System.Drawing.Point(4, 22);
            this.tabService.Name = "tabService";
            this.tabService.Padding = new System.Windows.Forms.Padding(3);
            this.tabService.Size = new System.Drawing.Size(1302, 654);
            this.tabService.TabIndex = 6;
            this.tabService.Text = "Service";
            this.tabService.UseVisualStyleBackColor = true;
            // 
            // FillServiceTabGrid
            // 
            this.FillServiceTabGrid.Location = new System.Drawing.Point(6, 6);
            this.FillServiceTabGrid.Name = "FillServiceTabGrid";
            this.FillServiceTabGrid.Size = new System.Drawing.Size(150, 28);
            this.FillServiceTabGrid.TabIndex = 0;
            this.FillServiceTabGrid.Text = "Read inputs";
            this.FillServiceTabGrid.UseVisualStyleBackColor = true;
            this.FillServiceTabGrid.Click += new System.EventHandler(this.FillServiceTabGrid_Click);
            // 
            // dataGridServisTab
            // 
            this.dataGridServisTab.AllowUserToAddRows = false;
            this.dataGridServisTab.AllowUserToDeleteRows = false;
            this.dataGridServisTab.BackgroundColor = System.Drawing.Color.White;
            this.dataGridServisTab.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridServisTab.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colServis_name,
            this.colServis_status});
            this.dataGridServisTab.ColumnHeadersVisible = false;
            this.dataGridServisTab.Location = new System.Drawing.Point(6, 40);
            this.dataGridServisTab.Name = "dataGridServisTab";
            this.dataGridServisTab.ReadOnly = true;
            this.dataGridServisTab.RowHeadersVisible = false;
            this.dataGridServisTab.Size = new System.Drawing.Size(420, 330);
            this.dataGridServisTab.TabIndex = 1;
            // 
            // colServis_name
            // 
            this.colServis_name.HeaderText = "Name";
            this.colServis_name.Name = "colServis_name";
            this.colServis_name.Width = 230;
            // 
            // colServis_status
            // 
            this.colServis_status.HeaderText = "Status";
            this.colServis_status.Name = "colServis_status";
            this.colServis_status.Width = 170;
            // 
            // groupDIPswitch
            // 
            this.groupDIPswitch.Controls.Add(this.panSwitch_1_on);
            this.groupDIPswitch.Controls.Add(this.panSwitch_1_off);
            this.groupDIPswitch.Controls.Add(this.labSwitch_1);
            this.groupDIPswitch.Controls.Add(this.panSwitch_2_on);
            this.groupDIPswitch.Controls.Add(this.panSwitch_2_off);
            this.groupDIPswitch.Controls.Add(this.labSwitch_2);
            this.groupDIPswitch.Controls.Add(this.panSwitch_3_on);
            this.groupDIPswitch.Controls.Add(this.panSwitch_3_off);
            this.groupDIPswitch.Controls.Add(this.labSwitch_3);
            this.groupDIPswitch.Controls.Add(this.panSwitch_4_on);
            this.groupDIPswitch.Controls.Add(this.panSwitch_4_off);
            this.groupDIPswitch.Controls.Add(this.labSwitch_4);
            this.groupDIPswitch.Controls.Add(this.labSwitch_on);
            this.groupDIPswitch.Controls.Add(this.labSwitch_off);
            this.groupDIPswitch.Location = new System.Drawing.Point(6, 380);
            this.groupDIPswitch.Name = "groupDIPswitch";
            this.groupDIPswitch.Size = new System.Drawing.Size(420, 150);
            this.groupDIPswitch.TabIndex = 2;
            this.groupDIPswitch.TabStop = false;
            this.groupDIPswitch.Text = "DIP switches";
            // 
            // panSwitch_1_on
            // 
            this.panSwitch_1_on.BackColor = System.Drawing.Color.Green;
            this.panSwitch_1_on.Location = new System.Drawing.Point(20, 25);
            this.panSwitch_1_on.Name = "panSwitch_1_on";
            this.panSwitch_1_on.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_1_on.TabIndex = 0;
            this.panSwitch_1_on.Visible = false;
            // 
            // panSwitch_1_off
            // 
            this.panSwitch_1_off.BackColor = System.Drawing.Color.DimGray;
            this.panSwitch_1_off.Location = new System.Drawing.Point(20, 70);
            this.panSwitch_1_off.Name = "panSwitch_1_off";
            this.panSwitch_1_off.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_1_off.TabIndex = 1;
            this.panSwitch_1_off.Visible = false;
            // 
            // labSwitch_1
            // 
            this.labSwitch_1.Location = new System.Drawing.Point(30, 122);
            this.labSwitch_1.Name = "labSwitch_1";
            this.labSwitch_1.Size = new System.Drawing.Size(15, 15);
            this.labSwitch_1.Text = "1";
            // 
            // panSwitch_2_on
            // 
            this.panSwitch_2_on.BackColor = System.Drawing.Color.Green;
            this.panSwitch_2_on.Location = new System.Drawing.Point(80, 25);
            this.panSwitch_2_on.Name = "panSwitch_2_on";
            this.panSwitch_2_on.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_2_on.TabIndex = 2;
            this.panSwitch_2_on.Visible = false;
            // 
            // panSwitch_2_off
            // 
            this.panSwitch_2_off.BackColor = System.Drawing.Color.DimGray;
            this.panSwitch_2_off.Location = new System.Drawing.Point(80, 70);
            this.panSwitch_2_off.Name = "panSwitch_2_off";
            this.panSwitch_2_off.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_2_off.TabIndex = 3;
            this.panSwitch_2_off.Visible = false;
            // 
            // labSwitch_2
            // 
            this.labSwitch_2.Location = new System.Drawing.Point(90, 122);
            this.labSwitch_2.Name = "labSwitch_2";
            this.labSwitch_2.Size = new System.Drawing.Size(15, 15);
            this.labSwitch_2.Text = "2";
            // 
            // panSwitch_3_on
            // 
            this.panSwitch_3_on.BackColor = System.Drawing.Color.Green;
            this.panSwitch_3_on.Location = new System.Drawing.Point(140, 25);
            this.panSwitch_3_on.Name = "panSwitch_3_on";
            this.panSwitch_3_on.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_3_on.TabIndex = 4;
            this.panSwitch_3_on.Visible = false;
            // 
            // panSwitch_3_off
            // 
            this.panSwitch_3_off.BackColor = System.Drawing.Color.DimGray;
            this.panSwitch_3_off.Location = new System.Drawing.Point(140, 70);
            this.panSwitch_3_off.Name = "panSwitch_3_off";
            this.panSwitch_3_off.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_3_off.TabIndex = 5;
            this.panSwitch_3_off.Visible = false;
            // 
            // labSwitch_3
            // 
            this.labSwitch_3.Location = new System.Drawing.Point(150, 122);
            this.labSwitch_3.Name = "labSwitch_3";
            this.labSwitch_3.Size = new System.Drawing.Size(15, 15);
            this.labSwitch_3.Text = "3";
            // 
            // panSwitch_4_on
            // 
            this.panSwitch_4_on.BackColor = System.Drawing.Color.Green;
            this.panSwitch_4_on.Location = new System.Drawing.Point(200, 25);
            this.panSwitch_4_on.Name = "panSwitch_4_on";
            this.panSwitch_4_on.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_4_on.TabIndex = 6;
            this.panSwitch_4_on.Visible = false;
            // 
            // panSwitch_4_off
            // 
            this.panSwitch_4_off.BackColor = System.Drawing.Color.DimGray;
            this.panSwitch_4_off.Location = new System.Drawing.Point(200, 70);
            this.panSwitch_4_off.Name = "panSwitch_4_off";
            this.panSwitch_4_off.Size = new System.Drawing.Size(30, 45);
            this.panSwitch_4_off.TabIndex = 7;
            this.panSwitch_4_off.Visible = false;
            // 
            // labSwitch_4
            // 
            this.labSwitch_4.Location = new System.Drawing.Point(210, 122);
            this.labSwitch_4.Name = "labSwitch_4";
            this.labSwitch_4.Size = new System.Drawing.Size(15, 15);
            this.labSwitch_4.Text = "4";
            // 
            // labSwitch_on
            // 
            this.labSwitch_on.Location = new System.Drawing.Point(260, 40);
            this.labSwitch_on.Name = "labSwitch_on";
            this.labSwitch_on.Size = new System.Drawing.Size(40, 15);
            this.labSwitch_on.Text = "ON";
            // 
            // labSwitch_off
            // 
            this.labSwitch_off.Location = new System.Drawing.Point(260, 85);
            this.labSwitch_off.Name = "labSwitch_off";
            this.labSwitch_off.Size = new System.Drawing.Size(40, 15);
            this.labSwitch_off.Text = "OFF";
            // 
            // groupOutputs
            // 
            this.groupOutputs.Controls.Add(this.labDO_input_con_name);
            this.groupOutputs.Controls.Add(this.label_do_input_con_status);
            this.groupOutputs.Controls.Add(this.button_do_input_con_low);
            this.groupOutputs.Controls.Add(this.button_do_input_con_high);
            this.groupOutputs.Controls.Add(this.labDO_output_con_name);
            this.groupOutputs.Controls.Add(this.label_do_output_con_status);
            this.groupOutputs.Controls.Add(this.button_do_output_con_low);
            this.groupOutputs.Controls.Add(this.button_do_output_con_high);
            this.groupOutputs.Controls.Add(this.labDO_relay_1_name);
            this.groupOutputs.Controls.Add(this.label_do_relay_1);
            this.groupOutputs.Controls.Add(this.button_do_relay_1_low);
            this.groupOutputs.Controls.Add(this.button_do_relay_1_high);
            this.groupOutputs.Controls.Add(this.labDO_relay_2_name);
            this.groupOutputs.Controls.Add(this.label_do_relay_2);
            this.groupOutputs.Controls.Add(this.button_do_relay_2_low);
            this.groupOutputs.Controls.Add(this.button_do_relay_2_high);
            this.groupOutputs.Controls.Add(this.labDO_output_1_name);
            this.groupOutputs.Controls.Add(this.label_do_output_1);
            this.groupOutputs.Controls.Add(this.button_do_output_1_low);
            this.groupOutputs.Controls.Add(this.button_do_output_1_high);
            this.groupOutputs.Controls.Add(this.labDO_output_2_name);
            this.groupOutputs.Controls.Add(this.label_do_output_2);
            this.groupOutputs.Controls.Add(this.button_do_output_2_low);
            this.groupOutputs.Controls.Add(this.button_do_output_2_high);
            this.groupOutputs.Controls.Add(this.labDO_en_u_c1_name);
            this.groupOutputs.Controls.Add(this.label_do_en_u_c1);
            this.groupOutputs.Controls.Add(this.button_do_en_u_c1_low);
            this.groupOutputs.Controls.Add(this.button_do_en_u_c1_high);
            this.groupOutputs.Controls.Add(this.labDO_en_mcu_ntc_name);
            this.groupOutputs.Controls.Add(this.label_do_en_mcu_ntc);
            this.groupOutputs.Controls.Add(this.button_do_en_mcu_ntc_low);
            this.groupOutputs.Controls.Add(this.button_do_en_mcu_ntc_high);
            this.groupOutputs.Location = new System.Drawing.Point(440, 6);
            this.groupOutputs.Name = "groupOutputs";
            this.groupOutputs.Size = new System.Drawing.Size(480, 320);
            this.groupOutputs.TabIndex = 3;
            this.groupOutputs.TabStop = false;
            this.groupOutputs.Text = "Digital outputs";
            // 
            // labDO_input_con_name
            // 
            this.labDO_input_con_name.Location = new System.Drawing.Point(10, 29);
            this.labDO_input_con_name.Name = "labDO_input_con_name";
            this.labDO_input_con_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_input_con_name.Text = "Input connector";
            // 
            // label_do_input_con_status
            // 
            this.label_do_input_con_status.Location = new System.Drawing.Point(200, 29);
            this.label_do_input_con_status.Name = "label_do_input_con_status";
            this.label_do_input_con_status.Size = new System.Drawing.Size(60, 15);
            this.label_do_input_con_status.Text = "";
            // 
            // button_do_input_con_low
            // 
            this.button_do_input_con_low.Location = new System.Drawing.Point(280, 22);
            this.button_do_input_con_low.Name = "button_do_input_con_low";
            this.button_do_input_con_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_input_con_low.TabIndex = 0;
            this.button_do_input_con_low.Text = "Low";
            this.button_do_input_con_low.UseVisualStyleBackColor = true;
            this.button_do_input_con_low.Click += new System.EventHandler(this.button_do_input_con_low_Click);
            // 
            // button_do_input_con_high
            // 
            this.button_do_input_con_high.Location = new System.Drawing.Point(370, 22);
            this.button_do_input_con_high.Name = "button_do_input_con_high";
            this.button_do_input_con_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_input_con_high.TabIndex = 1;
            this.button_do_input_con_high.Text = "High";
            this.button_do_input_con_high.UseVisualStyleBackColor = true;
            this.button_do_input_con_high.Click += new System.EventHandler(this.button_do_input_con_high_Click);
            // 
            // labDO_output_con_name
            // 
            this.labDO_output_con_name.Location = new System.Drawing.Point(10, 65);
            this.labDO_output_con_name.Name = "labDO_output_con_name";
            this.labDO_output_con_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_output_con_name.Text = "Output connector";
            // 
            // label_do_output_con_status
            // 
            this.label_do_output_con_status.Location = new System.Drawing.Point(200, 65);
            this.label_do_output_con_status.Name = "label_do_output_con_status";
            this.label_do_output_con_status.Size = new System.Drawing.Size(60, 15);
            this.label_do_output_con_status.Text = "";
            // 
            // button_do_output_con_low
            // 
            this.button_do_output_con_low.Location = new System.Drawing.Point(280, 58);
            this.button_do_output_con_low.Name = "button_do_output_con_low";
            this.button_do_output_con_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_con_low.TabIndex = 2;
            this.button_do_output_con_low.Text = "Low";
            this.button_do_output_con_low.UseVisualStyleBackColor = true;
            this.button_do_output_con_low.Click += new System.EventHandler(this.button_do_output_con_low_Click);
            // 
            // button_do_output_con_high
            // 
            this.button_do_output_con_high.Location = new System.Drawing.Point(370, 58);
            this.button_do_output_con_high.Name = "button_do_output_con_high";
            this.button_do_output_con_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_con_high.TabIndex = 3;
            this.button_do_output_con_high.Text = "High";
            this.button_do_output_con_high.UseVisualStyleBackColor = true;
            this.button_do_output_con_high.Click += new System.EventHandler(this.button_do_output_con_high_Click);
            // 
            // labDO_relay_1_name
            // 
            this.labDO_relay_1_name.Location = new System.Drawing.Point(10, 101);
            this.labDO_relay_1_name.Name = "labDO_relay_1_name";
            this.labDO_relay_1_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_relay_1_name.Text = "Relay 1";
            // 
            // label_do_relay_1
            // 
            this.label_do_relay_1.Location = new System.Drawing.Point(200, 101);
            this.label_do_relay_1.Name = "label_do_relay_1";
            this.label_do_relay_1.Size = new System.Drawing.Size(60, 15);
            this.label_do_relay_1.Text = "";
            // 
            // button_do_relay_1_low
            // 
            this.button_do_relay_1_low.Location = new System.Drawing.Point(280, 94);
            this.button_do_relay_1_low.Name = "button_do_relay_1_low";
            this.button_do_relay_1_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_relay_1_low.TabIndex = 4;
            this.button_do_relay_1_low.Text = "Low";
            this.button_do_relay_1_low.UseVisualStyleBackColor = true;
            this.button_do_relay_1_low.Click += new System.EventHandler(this.button_do_relay_1_low_Click);
            // 
            // button_do_relay_1_high
            // 
            this.button_do_relay_1_high.Location = new System.Drawing.Point(370, 94);
            this.button_do_relay_1_high.Name = "button_do_relay_1_high";
            this.button_do_relay_1_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_relay_1_high.TabIndex = 5;
            this.button_do_relay_1_high.Text = "High";
            this.button_do_relay_1_high.UseVisualStyleBackColor = true;
            this.button_do_relay_1_high.Click += new System.EventHandler(this.button_do_relay_1_high_Click);
            // 
            // labDO_relay_2_name
            // 
            this.labDO_relay_2_name.Location = new System.Drawing.Point(10, 137);
            this.labDO_relay_2_name.Name = "labDO_relay_2_name";
            this.labDO_relay_2_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_relay_2_name.Text = "Relay 2";
            // 
            // label_do_relay_2
            // 
            this.label_do_relay_2.Location = new System.Drawing.Point(200, 137);
            this.label_do_relay_2.Name = "label_do_relay_2";
            this.label_do_relay_2.Size = new System.Drawing.Size(60, 15);
            this.label_do_relay_2.Text = "";
            // 
            // button_do_relay_2_low
            // 
            this.button_do_relay_2_low.Location = new System.Drawing.Point(280, 130);
            this.button_do_relay_2_low.Name = "button_do_relay_2_low";
            this.button_do_relay_2_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_relay_2_low.TabIndex = 6;
            this.button_do_relay_2_low.Text = "Low";
            this.button_do_relay_2_low.UseVisualStyleBackColor = true;
            this.button_do_relay_2_low.Click += new System.EventHandler(this.button_do_relay_2_low_Click);
            // 
            // button_do_relay_2_high
            // 
            this.button_do_relay_2_high.Location = new System.Drawing.Point(370, 130);
            this.button_do_relay_2_high.Name = "button_do_relay_2_high";
            this.button_do_relay_2_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_relay_2_high.TabIndex = 7;
            this.button_do_relay_2_high.Text = "High";
            this.button_do_relay_2_high.UseVisualStyleBackColor = true;
            this.button_do_relay_2_high.Click += new System.EventHandler(this.button_do_relay_2_high_Click);
            // 
            // labDO_output_1_name
            // 
            this.labDO_output_1_name.Location = new System.Drawing.Point(10, 173);
            this.labDO_output_1_name.Name = "labDO_output_1_name";
            this.labDO_output_1_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_output_1_name.Text = "Output 1";
            // 
            // label_do_output_1
            // 
            this.label_do_output_1.Location = new System.Drawing.Point(200, 173);
            this.label_do_output_1.Name = "label_do_output_1";
            this.label_do_output_1.Size = new System.Drawing.Size(60, 15);
            this.label_do_output_1.Text = "";
            // 
            // button_do_output_1_low
            // 
            this.button_do_output_1_low.Location = new System.Drawing.Point(280, 166);
            this.button_do_output_1_low.Name = "button_do_output_1_low";
            this.button_do_output_1_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_1_low.TabIndex = 8;
            this.button_do_output_1_low.Text = "Low";
            this.button_do_output_1_low.UseVisualStyleBackColor = true;
            this.button_do_output_1_low.Click += new System.EventHandler(this.button_do_output_1_low_Click);
            // 
            // button_do_output_1_high
            // 
            this.button_do_output_1_high.Location = new System.Drawing.Point(370, 166);
            this.button_do_output_1_high.Name = "button_do_output_1_high";
            this.button_do_output_1_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_1_high.TabIndex = 9;
            this.button_do_output_1_high.Text = "High";
            this.button_do_output_1_high.UseVisualStyleBackColor = true;
            this.button_do_output_1_high.Click += new System.EventHandler(this.button_do_output_1_high_Click);
            // 
            // labDO_output_2_name
            // 
            this.labDO_output_2_name.Location = new System.Drawing.Point(10, 209);
            this.labDO_output_2_name.Name = "labDO_output_2_name";
            this.labDO_output_2_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_output_2_name.Text = "Output 2";
            // 
            // label_do_output_2
            // 
            this.label_do_output_2.Location = new System.Drawing.Point(200, 209);
            this.label_do_output_2.Name = "label_do_output_2";
            this.label_do_output_2.Size = new System.Drawing.Size(60, 15);
            this.label_do_output_2.Text = "";
            // 
            // button_do_output_2_low
            // 
            this.button_do_output_2_low.Location = new System.Drawing.Point(280, 202);
            this.button_do_output_2_low.Name = "button_do_output_2_low";
            this.button_do_output_2_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_2_low.TabIndex = 10;
            this.button_do_output_2_low.Text = "Low";
            this.button_do_output_2_low.UseVisualStyleBackColor = true;
            this.button_do_output_2_low.Click += new System.EventHandler(this.button_do_output_2_low_Click);
            // 
            // button_do_output_2_high
            // 
            this.button_do_output_2_high.Location = new System.Drawing.Point(370, 202);
            this.button_do_output_2_high.Name = "button_do_output_2_high";
            this.button_do_output_2_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_output_2_high.TabIndex = 11;
            this.button_do_output_2_high.Text = "High";
            this.button_do_output_2_high.UseVisualStyleBackColor = true;
            this.button_do_output_2_high.Click += new System.EventHandler(this.button_do_output_2_high_Click);
            // 
            // labDO_en_u_c1_name
            // 
            this.labDO_en_u_c1_name.Location = new System.Drawing.Point(10, 245);
            this.labDO_en_u_c1_name.Name = "labDO_en_u_c1_name";
            this.labDO_en_u_c1_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_en_u_c1_name.Text = "EN U C1";
            // 
            // label_do_en_u_c1
            // 
            this.label_do_en_u_c1.Location = new System.Drawing.Point(200, 245);
            this.label_do_en_u_c1.Name = "label_do_en_u_c1";
            this.label_do_en_u_c1.Size = new System.Drawing.Size(60, 15);
            this.label_do_en_u_c1.Text = "";
            // 
            // button_do_en_u_c1_low
            // 
            this.button_do_en_u_c1_low.Location = new System.Drawing.Point(280, 238);
            this.button_do_en_u_c1_low.Name = "button_do_en_u_c1_low";
            this.button_do_en_u_c1_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_en_u_c1_low.TabIndex = 12;
            this.button_do_en_u_c1_low.Text = "Low";
            this.button_do_en_u_c1_low.UseVisualStyleBackColor = true;
            this.button_do_en_u_c1_low.Click += new System.EventHandler(this.button_do_en_u_c1_low_Click);
            // 
            // button_do_en_u_c1_high
            // 
            this.button_do_en_u_c1_high.Location = new System.Drawing.Point(370, 238);
            this.button_do_en_u_c1_high.Name = "button_do_en_u_c1_high";
            this.button_do_en_u_c1_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_en_u_c1_high.TabIndex = 13;
            this.button_do_en_u_c1_high.Text = "High";
            this.button_do_en_u_c1_high.UseVisualStyleBackColor = true;
            this.button_do_en_u_c1_high.Click += new System.EventHandler(this.button_do_en_u_c1_high_Click);
            // 
            // labDO_en_mcu_ntc_name
            // 
            this.labDO_en_mcu_ntc_name.Location = new System.Drawing.Point(10, 281);
            this.labDO_en_mcu_ntc_name.Name = "labDO_en_mcu_ntc_name";
            this.labDO_en_mcu_ntc_name.Size = new System.Drawing.Size(180, 15);
            this.labDO_en_mcu_ntc_name.Text = "EN MCU NTC";
            // 
            // label_do_en_mcu_ntc
            // 
            this.label_do_en_mcu_ntc.Location = new System.Drawing.Point(200, 281);
            this.label_do_en_mcu_ntc.Name = "label_do_en_mcu_ntc";
            this.label_do_en_mcu_ntc.Size = new System.Drawing.Size(60, 15);
            this.label_do_en_mcu_ntc.Text = "";
            // 
            // button_do_en_mcu_ntc_low
            // 
            this.button_do_en_mcu_ntc_low.Location = new System.Drawing.Point(280, 274);
            this.button_do_en_mcu_ntc_low.Name = "button_do_en_mcu_ntc_low";
            this.button_do_en_mcu_ntc_low.Size = new System.Drawing.Size(80, 28);
            this.button_do_en_mcu_ntc_low.TabIndex = 14;
            this.button_do_en_mcu_ntc_low.Text = "Low";
            this.button_do_en_mcu_ntc_low.UseVisualStyleBackColor = true;
            this.button_do_en_mcu_ntc_low.Click += new System.EventHandler(this.button_do_en_mcu_ntc_low_Click);
            // 
            // button_do_en_mcu_ntc_high
            // 
            this.button_do_en_mcu_ntc_high.Location = new System.Drawing.Point(370, 274);
            this.button_do_en_mcu_ntc_high.Name = "button_do_en_mcu_ntc_high";
            this.button_do_en_mcu_ntc_high.Size = new System.Drawing.Size(80, 28);
            this.button_do_en_mcu_ntc_high.TabIndex = 15;
            this.button_do_en_mcu_ntc_high.Text = "High";
            this.button_do_en_mcu_ntc_high.UseVisualStyleBackColor = true;
            this.button_do_en_mcu_ntc_high.Click += new System.EventHandler(this.button_do_en_mcu_ntc_high_Click);
            // 
            // tabInverter
            // 
            this.tabInverter.Controls.Add(this.btnInverterData);
            this.tabInverter.Controls.Add(this.dataGridInverter_part1);
            this.tabInverter.Controls.Add(this.dataGridInverter_part2);
            this.tabInverter.Controls.Add(this.dataGridActiveAlarms_inverterData);
            this.tabInverter.Location = new System.Drawing.Point(4, 22);
            this.tabInverter.Name = "tabInverter";
            this.tabInverter.Padding = new System.Windows.Forms.Padding(3);
            this.tabInverter.Size = new System.Drawing.Size(1302, 654);
            this.tabInverter.TabIndex = 0;
            this.tabInverter.Text = "Inverter";
            this.tabInverter.UseVisualStyleBackColor = true;
            // 
            // btnInverterData
            // 
            this.btnInverterData.Location = new System.Drawing.Point(6, 6);
            this.btnInverterData.Name = "btnInverterData";
            this.btnInverterData.Size = new System.Drawing.Size(160, 28);
            this.btnInverterData.TabIndex = 0;
            this.btnInverterData.Text = "Read inverter data";
            this.btnInverterData.UseVisualStyleBackColor = true;
            this.btnInverterData.Click += new System.EventHandler(this.btnInverterData_Click);
            // 
            // dataGridInverter_part1
            // 
            this.dataGridInverter_part1.AllowUserToAddRows = false;
            this.dataGridInverter_part1.AllowUserToDeleteRows = false;
            this.dataGridInverter_part1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridInverter_part1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridInverter_part1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInverter1_name,
            this.colInverter1_value,
            this.colInverter1_unit});
            this.dataGridInverter_part1.Location = new System.Drawing.Point(6, 40);
            this.dataGridInverter_part1.Name = "dataGridInverter_part1";
            this.dataGridInverter_part1.ReadOnly = true;
            this.dataGridInverter_part1.RowHeadersVisible = false;
            this.dataGridInverter_part1.Size = new System.Drawing.Size(440, 360);
            this.dataGridInverter_part1.TabIndex = 1;
            // 
            // colInverter1_name
            // 
            this.colInverter1_name.HeaderText = "Name";
            this.colInverter1_name.Name = "colInverter1_name";
            this.colInverter1_name.Width = 260;
            // 
            // colInverter1_value
            // 
            this.colInverter1_value.HeaderText = "Value";
            this.colInverter1_value.Name = "colInverter1_value";
            this.colInverter1_value.Width = 100;
            // 
            // colInverter1_unit
            // 
            this.colInverter1_unit.HeaderText = "Unit";
            this.colInverter1_unit.Name = "colInverter1_unit";
            this.colInverter1_unit.Width = 60;
            // 
            // dataGridInverter_part2
            // 
            this.dataGridInverter_part2.AllowUserToAddRows = false;
            this.dataGridInverter_part2.AllowUserToDeleteRows = false;
            this.dataGridInverter_part2.BackgroundColor = System.Drawing.Color.White;
            this.dataGridInverter_part2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridInverter_part2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInverter2_name,
            this.colInverter2_value,
            this.colInverter2_unit});
            this.dataGridInverter_part2.Location = new System.Drawing.Point(456, 40);
            this.dataGridInverter_part2.Name = "dataGridInverter_part2";
            this.dataGridInverter_part2.ReadOnly = true;
            this.dataGridInverter_part2.RowHeadersVisible = false;
            this.dataGridInverter_part2.Size = new System.Drawing.Size(440, 380);
            this.dataGridInverter_part2.TabIndex = 2;
            this.dataGridInverter_part2.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridInverter_part2_CellContentClick);
            // 
            // colInverter2_name
            // 
            this.colInverter2_name.HeaderText = "Name";
            this.colInverter2_name.Name = "colInverter2_name";
            this.colInverter2_name.Width = 260;
            // 
            // colInverter2_value
            // 
            this.colInverter2_value.HeaderText = "Value";
            this.colInverter2_value.Name = "colInverter2_value";
            this.colInverter2_value.Width = 100;
            // 
            // colInverter2_unit
            // 
            this.colInverter2_unit.HeaderText = "Unit";
            this.colInverter2_unit.Name = "colInverter2_unit";
            this.colInverter2_unit.Width = 60;
            // 
            // dataGridActiveAlarms_inverterData
            // 
            this.dataGridActiveAlarms_inverterData.AllowUserToAddRows = false;
            this.dataGridActiveAlarms_inverterData.AllowUserToDeleteRows = false;
            this.dataGridActiveAlarms_inverterData.BackgroundColor = System.Drawing.Color.White;
            this.dataGridActiveAlarms_inverterData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridActiveAlarms_inverterData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInverterAlarms_name,
            this.colInverterAlarms_group,
            this.colInverterAlarms_level,
            this.colInverterAlarms_source});
            this.dataGridActiveAlarms_inverterData.Location = new System.Drawing.Point(906, 40);
            this.dataGridActiveAlarms_inverterData.Name = "dataGridActiveAlarms_inverterData";
            this.dataGridActiveAlarms_inverterData.ReadOnly = true;
            this.dataGridActiveAlarms_inverterData.RowHeadersVisible = false;
            this.dataGridActiveAlarms_inverterData.Size = new System.Drawing.Size(390, 300);
            this.dataGridActiveAlarms_inverterData.TabIndex = 3;
            this.dataGridActiveAlarms_inverterData.Visible = false;
            // 
            // colInverterAlarms_name
            // 
            this.colInverterAlarms_name.HeaderText = "Alarm";
            this.colInverterAlarms_name.Name = "colInverterAlarms_name";
            this.colInverterAlarms_name.Width = 150;
            // 
            // colInverterAlarms_group
            // 
            this.colInverterAlarms_group.HeaderText = "Group";
            this.colInverterAlarms_group.Name = "colInverterAlarms_group";
            this.colInverterAlarms_group.Width = 85;
            // 
            // colInverterAlarms_level
            // 
            this.colInverterAlarms_level.HeaderText = "Level";
            this.colInverterAlarms_level.Name = "colInverterAlarms_level";
            this.colInverterAlarms_level.Width = 70;
            // 
            // colInverterAlarms_source
            // 
            this.colInverterAlarms_source.HeaderText = "Source";
            this.colInverterAlarms_source.Name = "colInverterAlarms_source";
            this.colInverterAlarms_source.Width = 65;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // BMSmodule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1326, 728);
            this.Controls.Add(this.labModulSelect);
            this.Controls.Add(this.labModul_01);
            this.Controls.Add(this.labModul_02);
            this.Controls.Add(this.labModul_03);
            this.Controls.Add(this.labModul_04);
            this.Controls.Add(this.labModul_05);
            this.Controls.Add(this.labModul_06);
            this.Controls.Add(this.labModul_07);
            this.Controls.Add(this.labModul_08);
            this.Controls.Add(this.labModul_09);
            this.Controls.Add(this.labModul_10);
            this.Controls.Add(this.labModul_11);
            this.Controls.Add(this.labModul_12);
            this.Controls.Add(this.labModul_13);
            this.Controls.Add(this.labModul_14);
            this.Controls.Add(this.labModul_15);
            this.Controls.Add(this.labModul_16);
            this.Controls.Add(this.labModul_17);
            this.Controls.Add(this.labModul_18);
            this.Controls.Add(this.labModul_19);
            this.Controls.Add(this.labModul_20);
            this.Controls.Add(this.labModul_21);
            this.Controls.Add(this.labModul_22);
            this.Controls.Add(this.labModul_23);
            this.Controls.Add(this.labModul_24);
            this.Controls.Add(this.labModul_25);
            this.Controls.Add(this.labModul_26);
            this.Controls.Add(this.labModul_27);
            this.Controls.Add(this.labModul_28);
            this.Controls.Add(this.labModul_29);
            this.Controls.Add(this.labModul_30);
            this.Controls.Add(this.labModul_31);
            this.Controls.Add(this.labModul_32);
            this.Controls.Add(this.labModul_33);
            this.Controls.Add(this.tabControlBMS);
            this.Name = "BMSmodule";
            this.Text = "BMS module data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BMSmodule_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BMSmodule_FormClosed);
            this.Load += new System.EventHandler(this.BMSmodule_Load);
            this.SizeChanged += new System.EventHandler(this.BMSmodule_SizeChanged);
            this.tabControlBMS.ResumeLayout(false);
            this.tabBMSsystem.ResumeLayout(false);
            this.tabBMSsystem.PerformLayout();
            this.battery.ResumeLayout(false);
            this.battery.PerformLayout();
            this.panelBattery.ResumeLayout(false);
            this.panelBattery.PerformLayout();
            this.battery_status.ResumeLayout(false);
            this.battery_status.PerformLayout();
            this.groupBattCurrent.ResumeLayout(false);
            this.groupBattCurrent.PerformLayout();
            this.groupSOC_SOH.ResumeLayout(false);
            this.groupSOC_SOH.PerformLayout();
            this.groupState.ResumeLayout(false);
            this.groupState.PerformLayout();
            this.groupGauge.ResumeLayout(false);
            this.groupGauge.PerformLayout();
            this.DateTimeGroup.ResumeLayout(false);
            this.DateTimeGroup.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupCells.ResumeLayout(false);
            this.groupCells.PerformLayout();
            this.groupTemperature.ResumeLayout(false);
            this.groupTemperature.PerformLayout();
            this.moduleInfo.ResumeLayout(false);
            this.moduleInfo.PerformLayout();
            this.groupVersion.ResumeLayout(false);
            this.groupVersion.PerformLayout();
            this.groupIdent.ResumeLayout(false);
            this.groupIdent.PerformLayout();
            this.tabParameters.ResumeLayout(false);
            this.tabParameters.PerformLayout();
            this.tabErrors.ResumeLayout(false);
            this.tabErrors.PerformLayout();
            this.groupSavedError.ResumeLayout(false);
            this.groupSavedError.PerformLayout();
            this.tabLifetime.ResumeLayout(false);
            this.tabLifetime.PerformLayout();
            this.tabDiagnosis.ResumeLayout(false);
            this.tabDiagnosis.PerformLayout();
            this.tabService.ResumeLayout(false);
            this.tabService.PerformLayout();
            this.groupDIPswitch.ResumeLayout(false);
            this.groupDIPswitch.PerformLayout();
            this.groupOutputs.ResumeLayout(false);
            this.groupOutputs.PerformLayout();
            this.tabInverter.ResumeLayout(false);
            this.tabInverter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridActiveAlarms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_download_error)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_counters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_data_diagnostic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTool_6000_XML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridServisTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInverter_part1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridInverter_part2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridActiveAlarms_inverterData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labModulSelect;
        private System.Windows.Forms.Label labModul_01;
        private System.Windows.Forms.Label labModul_02;
        private System.Windows.Forms.Label labModul_03;
        private System.Windows.Forms.Label labModul_04;
        private System.Windows.Forms.Label labModul_05;
        private System.Windows.Forms.Label labModul_06;
        private System.Windows.Forms.Label labModul_07;
        private System.Windows.Forms.Label labModul_08;
        private System.Windows.Forms.Label labModul_09;
        private System.Windows.Forms.Label labModul_10;
        private System.Windows.Forms.Label labModul_11;
        private System.Windows.Forms.Label labModul_12;
        private System.Windows.Forms.Label labModul_13;
        private System.Windows.Forms.Label labModul_14;
        private System.Windows.Forms.Label labModul_15;
        private System.Windows.Forms.Label labModul_16;
        private System.Windows.Forms.Label labModul_17;
        private System.Windows.Forms.Label labModul_18;
        private System.Windows.Forms.Label labModul_19;
        private System.Windows.Forms.Label labModul_20;
        private System.Windows.Forms.Label labModul_21;
        private System.Windows.Forms.Label labModul_22;
        private System.Windows.Forms.Label labModul_23;
        private System.Windows.Forms.Label labModul_24;
        private System.Windows.Forms.Label labModul_25;
        private System.Windows.Forms.Label labModul_26;
        private System.Windows.Forms.Label labModul_27;
        private System.Windows.Forms.Label labModul_28;
        private System.Windows.Forms.Label labModul_29;
        private System.Windows.Forms.Label labModul_30;
        private System.Windows.Forms.Label labModul_31;
        private System.Windows.Forms.Label labModul_32;
        private System.Windows.Forms.Label labModul_33;
        private System.Windows.Forms.TabControl tabControlBMS;
        private System.Windows.Forms.TabPage tabBMSsystem;
        private System.Windows.Forms.GroupBox battery;
        private System.Windows.Forms.Panel panelSOC;
        private System.Windows.Forms.Panel panelBattery;
        private System.Windows.Forms.Label labSOCvalue;
        private System.Windows.Forms.GroupBox battery_status;
        private System.Windows.Forms.Label labBattStatus_acuVoltaga_name;
        private System.Windows.Forms.Label labBattStatus_acuVoltaga_value;
        private System.Windows.Forms.Label labBattStatus_packVoltaga_name;
        private System.Windows.Forms.Label labBattStatus_packVoltaga_value;
        private System.Windows.Forms.GroupBox groupBattCurrent;
        private System.Windows.Forms.Label labBattStatus_current_name;
        private System.Windows.Forms.Label labBattStatus_current_value;
        private System.Windows.Forms.Label labBMSmode;
        private System.Windows.Forms.GroupBox groupSOC_SOH;
        private System.Windows.Forms.Label labSOCname;
        private System.Windows.Forms.Label soc;
        private System.Windows.Forms.Label labSOHname;
        private System.Windows.Forms.Label soh;
        private System.Windows.Forms.GroupBox groupState;
        private System.Windows.Forms.Label labStateName;
        private System.Windows.Forms.Label labStateValue;
        private System.Windows.Forms.Button btnState_active;
        private System.Windows.Forms.Button btnState_predischarge;
        private System.Windows.Forms.Button btnState_standBy;
        private System.Windows.Forms.Button btnState_Maintenance;
        private System.Windows.Forms.Button btnState_off;
        private System.Windows.Forms.Button btnFETon;
        private System.Windows.Forms.Button btnFEToff;
        private System.Windows.Forms.Button btnPermannentError;
        private System.Windows.Forms.GroupBox groupGauge;
        private System.Windows.Forms.Button btnGAugeEnable;
        private System.Windows.Forms.Button btnGAugeReset;
        private System.Windows.Forms.Label labGaugeConfigDate;
        private System.Windows.Forms.GroupBox DateTimeGroup;
        private System.Windows.Forms.Label labPCdateName;
        private System.Windows.Forms.Label PCdate;
        private System.Windows.Forms.Label labElectronicTimeName;
        private System.Windows.Forms.Label electonicTime;
        private System.Windows.Forms.CheckBox timeUTC;
        private System.Windows.Forms.Button Update_date;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label labSafetyStateReason;
        private System.Windows.Forms.Label labelNoCorrectParameter;
        private System.Windows.Forms.GroupBox groupCells;
        private System.Windows.Forms.Label lab_cell_1;
        private System.Windows.Forms.Label lab_cell_2;
        private System.Windows.Forms.Label lab_cell_3;
        private System.Windows.Forms.Label lab_cell_4;
        private System.Windows.Forms.Label lab_cell_5;
        private System.Windows.Forms.Label lab_cell_6;
        private System.Windows.Forms.Label lab_cell_7;
        private System.Windows.Forms.Label lab_cell_8;
        private System.Windows.Forms.Label lab_cell_9;
        private System.Windows.Forms.Label lab_cell_10;
        private System.Windows.Forms.Label lab_cell_11;
        private System.Windows.Forms.Label lab_cell_12;
        private System.Windows.Forms.Label lab_cell_13;
        private System.Windows.Forms.Label lab_cell_14;
        private System.Windows.Forms.Label lab_cell_15;
        private System.Windows.Forms.Label lab_cell_16;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label c1;
        private System.Windows.Forms.Label c2;
        private System.Windows.Forms.Label c3;
        private System.Windows.Forms.Label c4;
        private System.Windows.Forms.Label c5;
        private System.Windows.Forms.Label c6;
        private System.Windows.Forms.Label c7;
        private System.Windows.Forms.Label c8;
        private System.Windows.Forms.Label c9;
        private System.Windows.Forms.Label c10;
        private System.Windows.Forms.Label c11;
        private System.Windows.Forms.Label c12;
        private System.Windows.Forms.Label c13;
        private System.Windows.Forms.Label c14;
        private System.Windows.Forms.Label c15;
        private System.Windows.Forms.Label c16;
        private System.Windows.Forms.Label labCellMin;
        private System.Windows.Forms.Label labCellMax;
        private System.Windows.Forms.GroupBox groupTemperature;
        private System.Windows.Forms.Label Temperature1_label;
        private System.Windows.Forms.Label label_temperature1;
        private System.Windows.Forms.Label Temperature2_label;
        private System.Windows.Forms.Label label_temperature2;
        private System.Windows.Forms.Label Temperature3_label;
        private System.Windows.Forms.Label label_temperature3;
        private System.Windows.Forms.Label Temperature4_label;
        private System.Windows.Forms.Label label_temperature4;
        private System.Windows.Forms.Label Temperature5_label;
        private System.Windows.Forms.Label label_temperature5;
        private System.Windows.Forms.Label Temperature6_label;
        private System.Windows.Forms.Label label_temperature6;
        private System.Windows.Forms.Label Temperature7_label;
        private System.Windows.Forms.Label label_temperature7;
        private System.Windows.Forms.Label Temperature8_label;
        private System.Windows.Forms.Label label_temperature8;
        private System.Windows.Forms.Label Temperature9_label;
        private System.Windows.Forms.Label label_temperature9;
        private System.Windows.Forms.Label labTempPackName_1;
        private System.Windows.Forms.Label labTempPackValue_1;
        private System.Windows.Forms.Label labTempPackName_2;
        private System.Windows.Forms.Label labTempPackValue_2;
        private System.Windows.Forms.Label labTempPackName_3;
        private System.Windows.Forms.Label labTempPackValue_3;
        private System.Windows.Forms.Label labTempPackName_4;
        private System.Windows.Forms.Label labTempPackValue_4;
        private System.Windows.Forms.Label labTempPackName_5;
        private System.Windows.Forms.Label labTempPackValue_5;
        private System.Windows.Forms.Label labTempFETname_1;
        private System.Windows.Forms.Label labTempFETvalue_1;
        private System.Windows.Forms.Label labTempFETname_2;
        private System.Windows.Forms.Label labTempFETvalue_2;
        private System.Windows.Forms.Label labTempFETname_3;
        private System.Windows.Forms.Label labTempFETvalue_3;
        private System.Windows.Forms.Label labActiveAlarmsName;
        private System.Windows.Forms.DataGridView dataGridActiveAlarms;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActiveAlarms_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActiveAlarms_group;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActiveAlarms_level;
        private System.Windows.Forms.DataGridViewTextBoxColumn colActiveAlarms_source;
        private System.Windows.Forms.TabPage moduleInfo;
        private System.Windows.Forms.GroupBox groupVersion;
        private System.Windows.Forms.Label lab_fw_version_name;
        private System.Windows.Forms.Label fw_version;
        private System.Windows.Forms.Label lab_bootloader_version_name;
        private System.Windows.Forms.Label bootloader_version;
        private System.Windows.Forms.Label lab_hw_version_logic_name;
        private System.Windows.Forms.Label hw_version_logic;
        private System.Windows.Forms.Label lab_hw_version_power_name;
        private System.Windows.Forms.Label hw_version_power;
        private System.Windows.Forms.GroupBox groupIdent;
        private System.Windows.Forms.Button btnIdent_serialNumber;
        private System.Windows.Forms.TextBox txtIdent_serialNumber;
        private System.Windows.Forms.Button btnIdent_ProductCode;
        private System.Windows.Forms.TextBox txtIdent_productCode;
        private System.Windows.Forms.Button btnIdent_ESS_UID;
        private System.Windows.Forms.TextBox txtIdent_ESS_UID;
        private System.Windows.Forms.Button btnIdent_DMC_CODE;
        private System.Windows.Forms.TextBox txtIdent_DMC_CODE;
        private System.Windows.Forms.Button btnTABserialNumberGET;
        private System.Windows.Forms.TextBox txtTABserialNumber;
        private System.Windows.Forms.Button btnTABserialNumberSET;
        private System.Windows.Forms.TabPage tabParameters;
        private System.Windows.Forms.Label labCurrentStateParametersName;
        private System.Windows.Forms.Label labCurrentStateParameters;
        private System.Windows.Forms.Button btnReadParameter;
        private System.Windows.Forms.Button btnParameterTest;
        private System.Windows.Forms.Button btnParameterDefault;
        private System.Windows.Forms.DataGridView dataGrid_Parameters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_default;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_min;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_max;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_writable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_type;
        private System.Windows.Forms.DataGridViewTextBoxColumn colParameters_id;
        private System.Windows.Forms.Label labParamDescription;
        private System.Windows.Forms.TabPage tabErrors;
        private System.Windows.Forms.Button button_data_error;
        private System.Windows.Forms.Button Data_error_button;
        private System.Windows.Forms.Label labWaitErrorDownload;
        private System.Windows.Forms.GroupBox groupSavedError;
        private System.Windows.Forms.ComboBox comboBox_SelectSavedError;
        private System.Windows.Forms.Button button_data_Error_left;
        private System.Windows.Forms.Button button_data_Error_right;
        private System.Windows.Forms.DataGridView dataGridView_download_error;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDownloadError_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDownloadError_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDownloadError_unit;
        private System.Windows.Forms.TabPage tabLifetime;
        private System.Windows.Forms.Button tabGetCounters;
        private System.Windows.Forms.Button tabSaveLifeTime;
        private System.Windows.Forms.Button btnLifetime_erase;
        private System.Windows.Forms.DataGridView dataGrid_counters;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCounters_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCounters_value;
        private System.Windows.Forms.TabPage tabDiagnosis;
        private System.Windows.Forms.Button btnSaveCompelteDiagnosis;
        private System.Windows.Forms.DataGridView dataGrid_data_diagnostic;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiagnostic_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiagnostic_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDiagnostic_unit;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labCompare_XML_EDS;
        private System.Windows.Forms.DataGridView dataGridTool_6000_XML;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_xmlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_xmlName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_xmlType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_edsNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_edsName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTool_edsType;
        private System.Windows.Forms.TabPage tabService;
        private System.Windows.Forms.Button FillServiceTabGrid;
        private System.Windows.Forms.DataGridView dataGridServisTab;
        private System.Windows.Forms.DataGridViewTextBoxColumn colServis_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colServis_status;
        private System.Windows.Forms.GroupBox groupDIPswitch;
        private System.Windows.Forms.Panel panSwitch_1_on;
        private System.Windows.Forms.Panel panSwitch_1_off;
        private System.Windows.Forms.Label labSwitch_1;
        private System.Windows.Forms.Panel panSwitch_2_on;
        private System.Windows.Forms.Panel panSwitch_2_off;
        private System.Windows.Forms.Label labSwitch_2;
        private System.Windows.Forms.Panel panSwitch_3_on;
        private System.Windows.Forms.Panel panSwitch_3_off;
        private System.Windows.Forms.Label labSwitch_3;
        private System.Windows.Forms.Panel panSwitch_4_on;
        private System.Windows.Forms.Panel panSwitch_4_off;
        private System.Windows.Forms.Label labSwitch_4;
        private System.Windows.Forms.Label labSwitch_on;
        private System.Windows.Forms.Label labSwitch_off;
        private System.Windows.Forms.GroupBox groupOutputs;
        private System.Windows.Forms.Label labDO_input_con_name;
        private System.Windows.Forms.Label label_do_input_con_status;
        private System.Windows.Forms.Button button_do_input_con_low;
        private System.Windows.Forms.Button button_do_input_con_high;
        private System.Windows.Forms.Label labDO_output_con_name;
        private System.Windows.Forms.Label label_do_output_con_status;
        private System.Windows.Forms.Button button_do_output_con_low;
        private System.Windows.Forms.Button button_do_output_con_high;
        private System.Windows.Forms.Label labDO_relay_1_name;
        private System.Windows.Forms.Label label_do_relay_1;
        private System.Windows.Forms.Button button_do_relay_1_low;
        private System.Windows.Forms.Button button_do_relay_1_high;
        private System.Windows.Forms.Label labDO_relay_2_name;
        private System.Windows.Forms.Label label_do_relay_2;
        private System.Windows.Forms.Button button_do_relay_2_low;
        private System.Windows.Forms.Button button_do_relay_2_high;
        private System.Windows.Forms.Label labDO_output_1_name;
        private System.Windows.Forms.Label label_do_output_1;
        private System.Windows.Forms.Button button_do_output_1_low;
        private System.Windows.Forms.Button button_do_output_1_high;
        private System.Windows.Forms.Label labDO_output_2_name;
        private System.Windows.Forms.Label label_do_output_2;
        private System.Windows.Forms.Button button_do_output_2_low;
        private System.Windows.Forms.Button button_do_output_2_high;
        private System.Windows.Forms.Label labDO_en_u_c1_name;
        private System.Windows.Forms.Label label_do_en_u_c1;
        private System.Windows.Forms.Button button_do_en_u_c1_low;
        private System.Windows.Forms.Button button_do_en_u_c1_high;
        private System.Windows.Forms.Label labDO_en_mcu_ntc_name;
        private System.Windows.Forms.Label label_do_en_mcu_ntc;
        private System.Windows.Forms.Button button_do_en_mcu_ntc_low;
        private System.Windows.Forms.Button button_do_en_mcu_ntc_high;
        private System.Windows.Forms.TabPage tabInverter;
        private System.Windows.Forms.Button btnInverterData;
        private System.Windows.Forms.DataGridView dataGridInverter_part1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter1_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter1_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter1_unit;
        private System.Windows.Forms.DataGridView dataGridInverter_part2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter2_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter2_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverter2_unit;
        private System.Windows.Forms.DataGridView dataGridActiveAlarms_inverterData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverterAlarms_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverterAlarms_group;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverterAlarms_level;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInverterAlarms_source;
        private System.Windows.Forms.Timer timer1;
    }
}
