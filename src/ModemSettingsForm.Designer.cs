namespace ZalviRa
{
    public sealed partial class ModemSettingsForm:System.Windows.Forms.Form
    {
		/// <summary>
		/// Initializes components and controls (form).
	    /// </summary>
	    void InitializeComponent ()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModemSettingsForm));
            this.btApply = new System.Windows.Forms.Button();
            this.btUpdate = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbAddressInMemory = new System.Windows.Forms.TextBox();
            this.tbSpeedWithModem = new System.Windows.Forms.TextBox();
            this.tbAutoDial = new System.Windows.Forms.TextBox();
            this.tbControlledStationID = new System.Windows.Forms.TextBox();
            this.tbWhitelistEdit = new System.Windows.Forms.TextBox();
            this.tbPhoneAutoDialing = new System.Windows.Forms.TextBox();
            this.tbPINSIM2 = new System.Windows.Forms.TextBox();
            this.tbPUKSIM2 = new System.Windows.Forms.TextBox();
            this.tbBalanceNumberText2 = new System.Windows.Forms.TextBox();
            this._tbPinCode = new System.Windows.Forms.TextBox();
            this.tbPINSIM1 = new System.Windows.Forms.TextBox();
            this.tbPUKSIM1 = new System.Windows.Forms.TextBox();
            this.tbBalanceNumberText = new System.Windows.Forms.TextBox();
            this.tbPhone1 = new System.Windows.Forms.TextBox();
            this.tbPhone2 = new System.Windows.Forms.TextBox();
            this.tbFTPSite = new System.Windows.Forms.TextBox();
            this.tbGPRSLogin2 = new System.Windows.Forms.TextBox();
            this.tbGPRSPassword2 = new System.Windows.Forms.TextBox();
            this.tbGPRSEntryPoint2 = new System.Windows.Forms.TextBox();
            this.tbGPRSDNS2_SIM2 = new System.Windows.Forms.TextBox();
            this.tbGPRSDNS_SIM2 = new System.Windows.Forms.TextBox();
            this.tbGPRSLogin = new System.Windows.Forms.TextBox();
            this.tbGPRSPassword = new System.Windows.Forms.TextBox();
            this.tbGPRSEntryPoint = new System.Windows.Forms.TextBox();
            this.tbGPRSDNS2 = new System.Windows.Forms.TextBox();
            this.tbGPRSDNS = new System.Windows.Forms.TextBox();
            this.tbPortConnect = new System.Windows.Forms.TextBox();
            this.tbPeriodCommandCheck = new System.Windows.Forms.TextBox();
            this.tbFTPPassword = new System.Windows.Forms.TextBox();
            this.tbFTPLogin = new System.Windows.Forms.TextBox();
            this.tbGPRSPeriodAutoDial = new System.Windows.Forms.TextBox();
            this.tbLanPortController = new System.Windows.Forms.TextBox();
            this.tbLanIpAddressController = new System.Windows.Forms.TextBox();
            this.tbLanPort = new System.Windows.Forms.TextBox();
            this.tbLanMask = new System.Windows.Forms.TextBox();
            this.tbLanIpAddress = new System.Windows.Forms.TextBox();
            this.tbOwnPhone1 = new System.Windows.Forms.TextBox();
            this.tbOwnPhone2 = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rbDO2_10 = new System.Windows.Forms.RadioButton();
            this.rbDO2_01 = new System.Windows.Forms.RadioButton();
            this.rbDO1_01 = new System.Windows.Forms.RadioButton();
            this.rbDO1_10 = new System.Windows.Forms.RadioButton();
            this.rbGPRS1_10 = new System.Windows.Forms.RadioButton();
            this.rbGPRS1_01 = new System.Windows.Forms.RadioButton();
            this.rbGPRS2_01 = new System.Windows.Forms.RadioButton();
            this.rbGPRS2_10 = new System.Windows.Forms.RadioButton();
            this.cbPorts = new System.Windows.Forms.ComboBox();
            this.OnReset = new System.Windows.Forms.Button();
            this.modemPhone = new System.Windows.Forms.ComboBox();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._btFirmware = new System.Windows.Forms.Button();
            this._tbFirmware = new System.Windows.Forms.TextBox();
            this._btFirmwareSelect = new System.Windows.Forms.Button();
            this.btLogs = new System.Windows.Forms.Button();
            this.cbBaudrate = new System.Windows.Forms.ComboBox();
            this.label66 = new System.Windows.Forms.Label();
            this.checkSMSWorker = new System.ComponentModel.BackgroundWorker();
            this._is2G = new System.Windows.Forms.CheckBox();
            this.cbDisconnect = new System.Windows.Forms.CheckBox();
            this.inactionWorker = new System.ComponentModel.BackgroundWorker();
            this.btDisconnect = new System.Windows.Forms.Button();
            this.btDialBSK = new System.Windows.Forms.Button();
            this.ownPhone = new System.Windows.Forms.ComboBox();
            this.tabControlPanel = new System.Windows.Forms.TabControl();
            this.CSD = new System.Windows.Forms.TabPage();
            this.RS = new System.Windows.Forms.TabPage();
            this.cbAutoUpdate = new System.Windows.Forms.CheckBox();
            this.btLogs485 = new System.Windows.Forms.Button();
            this.cbPorts485 = new System.Windows.Forms.ComboBox();
            this.Server = new System.Windows.Forms.TabPage();
            this.btCheckFirmware = new System.Windows.Forms.Button();
            this.btDisconnectServer = new System.Windows.Forms.Button();
            this.cbPortsServer = new System.Windows.Forms.ComboBox();
            this.modemPhoneServer = new System.Windows.Forms.ComboBox();
            this.label89 = new System.Windows.Forms.Label();
            this.Firmware = new System.Windows.Forms.TabPage();
            this.stayConnectionWorker = new System.ComponentModel.BackgroundWorker();
            this.cbSelectMode = new System.Windows.Forms.ComboBox();
            this.label76 = new System.Windows.Forms.Label();
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.bt2B = new System.Windows.Forms.Button();
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.adjusterWorker = new System.ComponentModel.BackgroundWorker();
            this.tabControl = new ZalviRa.TabControlFlickerFree();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.gbKKAnal = new System.Windows.Forms.GroupBox();
            this.tbKKAnal4 = new System.Windows.Forms.TextBox();
            this.tbKKAnal3 = new System.Windows.Forms.TextBox();
            this.tbKKAnal2 = new System.Windows.Forms.TextBox();
            this.tbKKAnal1 = new System.Windows.Forms.TextBox();
            this.labelIMEI = new System.Windows.Forms.Label();
            this.tbIMEI = new System.Windows.Forms.TextBox();
            this.lbInformation = new System.Windows.Forms.ListBox();
            this.gbRele = new System.Windows.Forms.GroupBox();
            this.cbReleOut2 = new System.Windows.Forms.ComboBox();
            this.cbReleOut1 = new System.Windows.Forms.ComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tbDigitalOutputStates = new System.Windows.Forms.ListBox();
            this.gbAnal = new System.Windows.Forms.GroupBox();
            this.tbAnal4 = new System.Windows.Forms.TextBox();
            this.tbAnal3 = new System.Windows.Forms.TextBox();
            this.tbAnal2 = new System.Windows.Forms.TextBox();
            this.tbAnal1 = new System.Windows.Forms.TextBox();
            this.tbBalance = new System.Windows.Forms.TextBox();
            this.labelBalance = new System.Windows.Forms.Label();
            this.cbInternalTemp = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.tbUext = new System.Windows.Forms.TextBox();
            this.tbUbat = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tbModemID = new System.Windows.Forms.TextBox();
            this.tbTimeSecond = new System.Windows.Forms.TextBox();
            this.cbEventsForReadingData = new System.Windows.Forms.ComboBox();
            this.tbTimeMonth = new System.Windows.Forms.TextBox();
            this.tbModemVersion = new System.Windows.Forms.TextBox();
            this.tbTimeYear = new System.Windows.Forms.TextBox();
            this.tbTimeHour = new System.Windows.Forms.TextBox();
            this.tbTimeMinute = new System.Windows.Forms.TextBox();
            this.tbTimeDay = new System.Windows.Forms.TextBox();
            this.tbModemMemStatus = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tbProtocol_SU = new System.Windows.Forms.ComboBox();
            this.labeltbProtocol_SU = new System.Windows.Forms.Label();
            this.Filter_MODBUS = new System.Windows.Forms.CheckBox();
            this.cbTypeOfStation = new System.Windows.Forms.ComboBox();
            this.Switch_to_MODBUS = new System.Windows.Forms.CheckBox();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chbTimerResponse = new System.Windows.Forms.CheckBox();
            this.cbTimerActions = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbDO2_actions = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbDO1_actions = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbDO_On = new System.Windows.Forms.CheckBox();
            this.cbDO_Off = new System.Windows.Forms.CheckBox();
            this.cbDOOut2 = new System.Windows.Forms.CheckBox();
            this.cbDOOut1 = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.gbWhitelist = new System.Windows.Forms.GroupBox();
            this.lbWhitelist = new System.Windows.Forms.ListBox();
            this.btRemoveWhitelist = new System.Windows.Forms.Button();
            this.btAddWhitelist = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gbServiceSIM2 = new System.Windows.Forms.GroupBox();
            this.label82 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label74 = new System.Windows.Forms.Label();
            this.cbRoamingSIM2 = new System.Windows.Forms.CheckBox();
            this.cbUseAutoSims = new System.Windows.Forms.CheckBox();
            this.cbUseSim2 = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbBalanceNumber2 = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this._labelPinCode = new System.Windows.Forms.Label();
            this.gbServiceSIM1 = new System.Windows.Forms.GroupBox();
            this.label80 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.cbRoamingSIM1 = new System.Windows.Forms.CheckBox();
            this.label83 = new System.Windows.Forms.Label();
            this.tbBalanceNumber = new System.Windows.Forms.TextBox();
            this.label84 = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.rbP1_2_10_no = new System.Windows.Forms.RadioButton();
            this.rbP1_2_10_yes = new System.Windows.Forms.RadioButton();
            this.rbP1_2_10_start = new System.Windows.Forms.RadioButton();
            this.rbP1_2_10_stop = new System.Windows.Forms.RadioButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.rbP1_1_10_yes = new System.Windows.Forms.RadioButton();
            this.rbP1_1_10_no = new System.Windows.Forms.RadioButton();
            this.rbP1_1_10_stop = new System.Windows.Forms.RadioButton();
            this.rbP1_1_10_start = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rbP1_2_01_yes = new System.Windows.Forms.RadioButton();
            this.rbP1_2_01_no = new System.Windows.Forms.RadioButton();
            this.rbP1_2_01_stop = new System.Windows.Forms.RadioButton();
            this.rbP1_2_01_start = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.rbP1_1_01_no = new System.Windows.Forms.RadioButton();
            this.rbP1_1_01_yes = new System.Windows.Forms.RadioButton();
            this.rbP1_1_01_stop = new System.Windows.Forms.RadioButton();
            this.rbP1_1_01_start = new System.Windows.Forms.RadioButton();
            this.cbPhone1OFF = new System.Windows.Forms.CheckBox();
            this.cbPhone1ON = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rbP2_2_10_no = new System.Windows.Forms.RadioButton();
            this.rbP2_2_10_start = new System.Windows.Forms.RadioButton();
            this.rbP2_2_10_yes = new System.Windows.Forms.RadioButton();
            this.rbP2_2_10_stop = new System.Windows.Forms.RadioButton();
            this.panel9 = new System.Windows.Forms.Panel();
            this.rbP2_1_10_no = new System.Windows.Forms.RadioButton();
            this.rbP2_1_10_yes = new System.Windows.Forms.RadioButton();
            this.rbP2_1_10_stop = new System.Windows.Forms.RadioButton();
            this.rbP2_1_10_start = new System.Windows.Forms.RadioButton();
            this.panel10 = new System.Windows.Forms.Panel();
            this.rbP2_2_01_no = new System.Windows.Forms.RadioButton();
            this.rbP2_2_01_yes = new System.Windows.Forms.RadioButton();
            this.rbP2_2_01_stop = new System.Windows.Forms.RadioButton();
            this.rbP2_2_01_start = new System.Windows.Forms.RadioButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbP2_1_01_no = new System.Windows.Forms.RadioButton();
            this.rbP2_1_01_yes = new System.Windows.Forms.RadioButton();
            this.rbP2_1_01_stop = new System.Windows.Forms.RadioButton();
            this.rbP2_1_01_start = new System.Windows.Forms.RadioButton();
            this.cbPhone2OFF = new System.Windows.Forms.CheckBox();
            this.cbPhone2ON = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.gbSIM2 = new System.Windows.Forms.GroupBox();
            this._labelProtocolType = new System.Windows.Forms.Label();
            this._cbProtocolType = new System.Windows.Forms.ComboBox();
            this.gbSIM1 = new System.Windows.Forms.GroupBox();
            this._lbDNS2 = new System.Windows.Forms.Label();
            this.cbConnType = new System.Windows.Forms.ComboBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.gbFTP = new System.Windows.Forms.GroupBox();
            this.label36 = new System.Windows.Forms.Label();
            this.cbGPRSOut1 = new System.Windows.Forms.CheckBox();
            this.cbGPRSOut2 = new System.Windows.Forms.CheckBox();
            this.TimerRD_actions = new System.Windows.Forms.ComboBox();
            this.cbGPRS_OFF = new System.Windows.Forms.CheckBox();
            this.SendIN2_actions = new System.Windows.Forms.ComboBox();
            this.cbGPRS_ON = new System.Windows.Forms.CheckBox();
            this.label45 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.SendIN1_actions = new System.Windows.Forms.ComboBox();
            this.cbGPRS_SentByTimer = new System.Windows.Forms.CheckBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.Filter_MODBUS_LAN = new System.Windows.Forms.CheckBox();
            this._cbLanType = new System.Windows.Forms.ComboBox();
            this._labelLanType = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.tabPageSMS = new System.Windows.Forms.TabPage();
            this.onClearArrivedSMS = new System.Windows.Forms.Button();
            this.richArrivedSMS = new System.Windows.Forms.RichTextBox();
            this.label67 = new System.Windows.Forms.Label();
            this.lSymbolCount = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.btSaveAsTemplate = new System.Windows.Forms.Button();
            this.btSend = new System.Windows.Forms.Button();
            this.richSMSData = new System.Windows.Forms.RichTextBox();
            this.cbTemplate = new System.Windows.Forms.ComboBox();
            this.label71 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label47 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label48 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label55 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label79 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label81 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label87 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label88 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label91 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label92 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label93 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label94 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label65 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label64 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label62 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label63 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label61 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label23 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label60 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label59 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label58 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label57 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label44 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label14 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label19 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label24 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label25 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label22 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label21 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label20 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label26 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label27 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label28 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label29 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label30 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label35 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label34 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label33 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label32 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label38 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label39 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label31 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tabControlPanel.SuspendLayout();
            this.CSD.SuspendLayout();
            this.RS.SuspendLayout();
            this.Server.SuspendLayout();
            this.Firmware.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.gbKKAnal.SuspendLayout();
            this.gbRele.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.gbAnal.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.gbWhitelist.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbServiceSIM2.SuspendLayout();
            this.gbServiceSIM1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbSIM2.SuspendLayout();
            this.gbSIM1.SuspendLayout();
            this.gbFTP.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPageSMS.SuspendLayout();
            this.SuspendLayout();
            // 
            // btApply
            // 
            this.btApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btApply.Location = new System.Drawing.Point(401, 689);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(130, 40);
            this.btApply.TabIndex = 1;
            this.btApply.Text = "Принять изменения";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // btUpdate
            // 
            this.btUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btUpdate.Enabled = false;
            this.btUpdate.Location = new System.Drawing.Point(401, 638);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(130, 45);
            this.btUpdate.TabIndex = 3;
            this.btUpdate.Text = "Обновить параметры с модема";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // tbAddressInMemory
            // 
            this.tbAddressInMemory.BackColor = System.Drawing.SystemColors.Window;
            this.tbAddressInMemory.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.tbAddressInMemory, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbAddressInMemory.Location = new System.Drawing.Point(462, 6);
            this.tbAddressInMemory.Name = "tbAddressInMemory";
            this.tbAddressInMemory.ReadOnly = true;
            this.tbAddressInMemory.Size = new System.Drawing.Size(54, 20);
            this.tbAddressInMemory.TabIndex = 9;
            this.tbAddressInMemory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbSpeedWithModem
            // 
            this.tbSpeedWithModem.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbSpeedWithModem, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbSpeedWithModem.Location = new System.Drawing.Point(205, 35);
            this.tbSpeedWithModem.Name = "tbSpeedWithModem";
            this.tbSpeedWithModem.Size = new System.Drawing.Size(180, 20);
            this.tbSpeedWithModem.TabIndex = 107;
            this.tbSpeedWithModem.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbSpeedWithModem.TextChanged += new System.EventHandler(this.tbSpeedWithModem_Validating);
            // 
            // tbAutoDial
            // 
            this.tbAutoDial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbAutoDial.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbAutoDial, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbAutoDial.Location = new System.Drawing.Point(116, 17);
            this.tbAutoDial.Name = "tbAutoDial";
            this.tbAutoDial.Size = new System.Drawing.Size(47, 20);
            this.tbAutoDial.TabIndex = 0;
            this.tbAutoDial.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAutoDial.TextChanged += new System.EventHandler(this.tbAutoDial_TextChanged);
            // 
            // tbControlledStationID
            // 
            this.tbControlledStationID.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbControlledStationID, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbControlledStationID.Location = new System.Drawing.Point(205, 8);
            this.tbControlledStationID.Name = "tbControlledStationID";
            this.tbControlledStationID.Size = new System.Drawing.Size(180, 20);
            this.tbControlledStationID.TabIndex = 1;
            this.tbControlledStationID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbControlledStationID.TextChanged += new System.EventHandler(this.tbControlledStationID_TextChanged);
            // 
            // tbWhitelistEdit
            // 
            this.tbWhitelistEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbWhitelistEdit.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbWhitelistEdit, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbWhitelistEdit.Location = new System.Drawing.Point(6, 107);
            this.tbWhitelistEdit.Name = "tbWhitelistEdit";
            this.tbWhitelistEdit.Size = new System.Drawing.Size(169, 20);
            this.tbWhitelistEdit.TabIndex = 107;
            this.tbWhitelistEdit.TabStop = false;
            this.tbWhitelistEdit.TextChanged += new System.EventHandler(this.tbWhitelistEdit_TextChanged);
            // 
            // tbPhoneAutoDialing
            // 
            this.tbPhoneAutoDialing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPhoneAutoDialing.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPhoneAutoDialing, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPhoneAutoDialing.Location = new System.Drawing.Point(203, 11);
            this.tbPhoneAutoDialing.Name = "tbPhoneAutoDialing";
            this.tbPhoneAutoDialing.Size = new System.Drawing.Size(180, 20);
            this.tbPhoneAutoDialing.TabIndex = 103;
            this.tbPhoneAutoDialing.TabStop = false;
            this.tbPhoneAutoDialing.TextChanged += new System.EventHandler(this.tbPhoneAutoDialing_TextChanged);
            // 
            // tbPINSIM2
            // 
            this.tbPINSIM2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPINSIM2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPINSIM2.Location = new System.Drawing.Point(152, 42);
            this.tbPINSIM2.Name = "tbPINSIM2";
            this.tbPINSIM2.Size = new System.Drawing.Size(60, 20);
            this.tbPINSIM2.TabIndex = 107;
            this.tbPINSIM2.TextChanged += new System.EventHandler(this.tbPINSIM2_TextChanged);
            // 
            // tbPUKSIM2
            // 
            this.tbPUKSIM2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPUKSIM2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPUKSIM2.Location = new System.Drawing.Point(40, 42);
            this.tbPUKSIM2.Name = "tbPUKSIM2";
            this.tbPUKSIM2.Size = new System.Drawing.Size(60, 20);
            this.tbPUKSIM2.TabIndex = 104;
            this.tbPUKSIM2.TextChanged += new System.EventHandler(this.tbPUKSIM2_TextChanged);
            // 
            // tbBalanceNumberText2
            // 
            this.tbBalanceNumberText2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbBalanceNumberText2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbBalanceNumberText2.Location = new System.Drawing.Point(343, 16);
            this.tbBalanceNumberText2.Name = "tbBalanceNumberText2";
            this.tbBalanceNumberText2.Size = new System.Drawing.Size(150, 20);
            this.tbBalanceNumberText2.TabIndex = 99;
            this.tbBalanceNumberText2.TextChanged += new System.EventHandler(this.tbBalanceNumberText2_TextChanged);
            this.tbBalanceNumberText2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUSSDKeyPress);
            // 
            // _tbPinCode
            // 
            this._tbPinCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._tbPinCode.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this._tbPinCode, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this._tbPinCode.Location = new System.Drawing.Point(213, 19);
            this._tbPinCode.Name = "_tbPinCode";
            this._tbPinCode.Size = new System.Drawing.Size(58, 20);
            this._tbPinCode.TabIndex = 26;
            this._tbPinCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._tbPinCode.TextChanged += new System.EventHandler(this.tbPinCode_TextChanged);
            // 
            // tbPINSIM1
            // 
            this.tbPINSIM1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPINSIM1, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPINSIM1.Location = new System.Drawing.Point(152, 40);
            this.tbPINSIM1.Name = "tbPINSIM1";
            this.tbPINSIM1.Size = new System.Drawing.Size(60, 20);
            this.tbPINSIM1.TabIndex = 104;
            this.tbPINSIM1.TextChanged += new System.EventHandler(this.tbPINSIM1_TextChanged);
            // 
            // tbPUKSIM1
            // 
            this.tbPUKSIM1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPUKSIM1, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPUKSIM1.Location = new System.Drawing.Point(40, 40);
            this.tbPUKSIM1.Name = "tbPUKSIM1";
            this.tbPUKSIM1.Size = new System.Drawing.Size(60, 20);
            this.tbPUKSIM1.TabIndex = 101;
            this.tbPUKSIM1.TextChanged += new System.EventHandler(this.tbPUKSIM1_TextChanged);
            // 
            // tbBalanceNumberText
            // 
            this.tbBalanceNumberText.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbBalanceNumberText, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbBalanceNumberText.Location = new System.Drawing.Point(343, 16);
            this.tbBalanceNumberText.Name = "tbBalanceNumberText";
            this.tbBalanceNumberText.Size = new System.Drawing.Size(150, 20);
            this.tbBalanceNumberText.TabIndex = 99;
            this.tbBalanceNumberText.TextChanged += new System.EventHandler(this.tbBalanceNumberText_TextChanged);
            this.tbBalanceNumberText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbUSSDKeyPress);
            // 
            // tbPhone1
            // 
            this.tbPhone1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPhone1, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPhone1.Location = new System.Drawing.Point(156, 8);
            this.tbPhone1.Name = "tbPhone1";
            this.tbPhone1.Size = new System.Drawing.Size(180, 20);
            this.tbPhone1.TabIndex = 0;
            this.tbPhone1.TextChanged += new System.EventHandler(this.tbPhone1_TextChanged);
            // 
            // tbPhone2
            // 
            this.tbPhone2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPhone2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPhone2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPhone2.Location = new System.Drawing.Point(156, 8);
            this.tbPhone2.Name = "tbPhone2";
            this.tbPhone2.Size = new System.Drawing.Size(180, 20);
            this.tbPhone2.TabIndex = 0;
            this.tbPhone2.TextChanged += new System.EventHandler(this.tbPhone2_TextChanged);
            // 
            // tbFTPSite
            // 
            this.tbFTPSite.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbFTPSite, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbFTPSite.Location = new System.Drawing.Point(202, 210);
            this.tbFTPSite.Name = "tbFTPSite";
            this.tbFTPSite.Size = new System.Drawing.Size(223, 20);
            this.tbFTPSite.TabIndex = 2;
            this.tbFTPSite.TextChanged += new System.EventHandler(this.tbFTPSite_TextChanged);
            this.tbFTPSite.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSLogin2
            // 
            this.tbGPRSLogin2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSLogin2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSLogin2.Location = new System.Drawing.Point(10, 19);
            this.tbGPRSLogin2.Name = "tbGPRSLogin2";
            this.tbGPRSLogin2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSLogin2.TabIndex = 9;
            this.tbGPRSLogin2.TextChanged += new System.EventHandler(this.tbGPRSLogin2_TextChanged);
            this.tbGPRSLogin2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSPassword2
            // 
            this.tbGPRSPassword2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSPassword2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSPassword2.Location = new System.Drawing.Point(10, 45);
            this.tbGPRSPassword2.Name = "tbGPRSPassword2";
            this.tbGPRSPassword2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSPassword2.TabIndex = 10;
            this.tbGPRSPassword2.TextChanged += new System.EventHandler(this.tbGPRSPassword2_TextChanged);
            this.tbGPRSPassword2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSEntryPoint2
            // 
            this.tbGPRSEntryPoint2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSEntryPoint2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSEntryPoint2.Location = new System.Drawing.Point(10, 71);
            this.tbGPRSEntryPoint2.Name = "tbGPRSEntryPoint2";
            this.tbGPRSEntryPoint2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSEntryPoint2.TabIndex = 11;
            this.tbGPRSEntryPoint2.TextChanged += new System.EventHandler(this.tbGPRSEntryPoint2_TextChanged);
            this.tbGPRSEntryPoint2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSDNS2_SIM2
            // 
            this.tbGPRSDNS2_SIM2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSDNS2_SIM2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSDNS2_SIM2.Location = new System.Drawing.Point(10, 123);
            this.tbGPRSDNS2_SIM2.Name = "tbGPRSDNS2_SIM2";
            this.tbGPRSDNS2_SIM2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSDNS2_SIM2.TabIndex = 59;
            this.tbGPRSDNS2_SIM2.TextChanged += new System.EventHandler(this.tbGPRSDNS2_SIM2_TextChanged);
            this.tbGPRSDNS2_SIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSDNS_SIM2
            // 
            this.tbGPRSDNS_SIM2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSDNS_SIM2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSDNS_SIM2.Location = new System.Drawing.Point(10, 97);
            this.tbGPRSDNS_SIM2.Name = "tbGPRSDNS_SIM2";
            this.tbGPRSDNS_SIM2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSDNS_SIM2.TabIndex = 12;
            this.tbGPRSDNS_SIM2.TextChanged += new System.EventHandler(this.tbGPRSDNS_SIM2_TextChanged);
            this.tbGPRSDNS_SIM2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSLogin
            // 
            this.tbGPRSLogin.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSLogin, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSLogin.Location = new System.Drawing.Point(10, 19);
            this.tbGPRSLogin.Name = "tbGPRSLogin";
            this.tbGPRSLogin.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSLogin.TabIndex = 9;
            this.tbGPRSLogin.TextChanged += new System.EventHandler(this.tbGPRSLogin_TextChanged);
            this.tbGPRSLogin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSPassword
            // 
            this.tbGPRSPassword.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSPassword, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSPassword.Location = new System.Drawing.Point(10, 45);
            this.tbGPRSPassword.Name = "tbGPRSPassword";
            this.tbGPRSPassword.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSPassword.TabIndex = 10;
            this.tbGPRSPassword.TextChanged += new System.EventHandler(this.tbGPRSPassword_TextChanged);
            this.tbGPRSPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSEntryPoint
            // 
            this.tbGPRSEntryPoint.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSEntryPoint, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSEntryPoint.Location = new System.Drawing.Point(10, 71);
            this.tbGPRSEntryPoint.Name = "tbGPRSEntryPoint";
            this.tbGPRSEntryPoint.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSEntryPoint.TabIndex = 11;
            this.tbGPRSEntryPoint.TextChanged += new System.EventHandler(this.tbGPRSEntryPoint_TextChanged);
            this.tbGPRSEntryPoint.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSDNS2
            // 
            this.tbGPRSDNS2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSDNS2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSDNS2.Location = new System.Drawing.Point(10, 123);
            this.tbGPRSDNS2.Name = "tbGPRSDNS2";
            this.tbGPRSDNS2.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSDNS2.TabIndex = 59;
            this.tbGPRSDNS2.TextChanged += new System.EventHandler(this.tbGPRSDNS2_TextChanged);
            this.tbGPRSDNS2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSDNS
            // 
            this.tbGPRSDNS.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSDNS, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSDNS.Location = new System.Drawing.Point(10, 97);
            this.tbGPRSDNS.Name = "tbGPRSDNS";
            this.tbGPRSDNS.Size = new System.Drawing.Size(131, 20);
            this.tbGPRSDNS.TabIndex = 12;
            this.tbGPRSDNS.TextChanged += new System.EventHandler(this.tbGPRSDNS_TextChanged);
            this.tbGPRSDNS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbPortConnect
            // 
            this.tbPortConnect.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPortConnect, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPortConnect.Location = new System.Drawing.Point(431, 210);
            this.tbPortConnect.Name = "tbPortConnect";
            this.tbPortConnect.Size = new System.Drawing.Size(77, 20);
            this.tbPortConnect.TabIndex = 53;
            this.tbPortConnect.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbPortConnect.TextChanged += new System.EventHandler(this.tbPortConnect_TextChanged);
            // 
            // tbPeriodCommandCheck
            // 
            this.tbPeriodCommandCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbPeriodCommandCheck.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbPeriodCommandCheck, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbPeriodCommandCheck.Location = new System.Drawing.Point(377, 209);
            this.tbPeriodCommandCheck.Name = "tbPeriodCommandCheck";
            this.tbPeriodCommandCheck.Size = new System.Drawing.Size(131, 20);
            this.tbPeriodCommandCheck.TabIndex = 3;
            this.tbPeriodCommandCheck.TextChanged += new System.EventHandler(this.tbPeriodCommandCheck_TextChanged);
            // 
            // tbFTPPassword
            // 
            this.tbFTPPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFTPPassword.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbFTPPassword, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbFTPPassword.Location = new System.Drawing.Point(377, 183);
            this.tbFTPPassword.Name = "tbFTPPassword";
            this.tbFTPPassword.Size = new System.Drawing.Size(131, 20);
            this.tbFTPPassword.TabIndex = 1;
            this.tbFTPPassword.TextChanged += new System.EventHandler(this.tbFTPPassword_TextChanged);
            this.tbFTPPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbFTPLogin
            // 
            this.tbFTPLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFTPLogin.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbFTPLogin, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbFTPLogin.Location = new System.Drawing.Point(377, 157);
            this.tbFTPLogin.Name = "tbFTPLogin";
            this.tbFTPLogin.Size = new System.Drawing.Size(131, 20);
            this.tbFTPLogin.TabIndex = 0;
            this.tbFTPLogin.TextChanged += new System.EventHandler(this.tbFTPLogin_TextChanged);
            this.tbFTPLogin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbLatinKeyPress);
            // 
            // tbGPRSPeriodAutoDial
            // 
            this.tbGPRSPeriodAutoDial.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbGPRSPeriodAutoDial, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbGPRSPeriodAutoDial.Location = new System.Drawing.Point(261, 131);
            this.tbGPRSPeriodAutoDial.Name = "tbGPRSPeriodAutoDial";
            this.tbGPRSPeriodAutoDial.Size = new System.Drawing.Size(55, 20);
            this.tbGPRSPeriodAutoDial.TabIndex = 8;
            this.tbGPRSPeriodAutoDial.TextChanged += new System.EventHandler(this.tbGPRSPeriodAutoDial_TextChanged);
            // 
            // tbLanPortController
            // 
            this.tbLanPortController.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbLanPortController, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbLanPortController.Location = new System.Drawing.Point(147, 191);
            this.tbLanPortController.Name = "tbLanPortController";
            this.tbLanPortController.Size = new System.Drawing.Size(131, 20);
            this.tbLanPortController.TabIndex = 109;
            this.tbLanPortController.Visible = false;
            this.tbLanPortController.TextChanged += new System.EventHandler(this.tbLanPortController_TextChanged);
            // 
            // tbLanIpAddressController
            // 
            this.tbLanIpAddressController.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbLanIpAddressController, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbLanIpAddressController.Location = new System.Drawing.Point(147, 165);
            this.tbLanIpAddressController.Name = "tbLanIpAddressController";
            this.tbLanIpAddressController.Size = new System.Drawing.Size(131, 20);
            this.tbLanIpAddressController.TabIndex = 106;
            this.tbLanIpAddressController.Visible = false;
            this.tbLanIpAddressController.TextChanged += new System.EventHandler(this.tbLanIpAddressController_TextChanged);
            // 
            // tbLanPort
            // 
            this.tbLanPort.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbLanPort, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbLanPort.Location = new System.Drawing.Point(147, 85);
            this.tbLanPort.Name = "tbLanPort";
            this.tbLanPort.Size = new System.Drawing.Size(131, 20);
            this.tbLanPort.TabIndex = 45;
            this.tbLanPort.Visible = false;
            this.tbLanPort.TextChanged += new System.EventHandler(this.tbLanPort_TextChanged);
            // 
            // tbLanMask
            // 
            this.tbLanMask.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbLanMask, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbLanMask.Location = new System.Drawing.Point(147, 59);
            this.tbLanMask.Name = "tbLanMask";
            this.tbLanMask.Size = new System.Drawing.Size(131, 20);
            this.tbLanMask.TabIndex = 44;
            this.tbLanMask.Visible = false;
            this.tbLanMask.TextChanged += new System.EventHandler(this.tbLanMask_TextChanged);
            // 
            // tbLanIpAddress
            // 
            this.tbLanIpAddress.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbLanIpAddress, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbLanIpAddress.Location = new System.Drawing.Point(147, 32);
            this.tbLanIpAddress.Name = "tbLanIpAddress";
            this.tbLanIpAddress.Size = new System.Drawing.Size(131, 20);
            this.tbLanIpAddress.TabIndex = 40;
            this.tbLanIpAddress.Visible = false;
            this.tbLanIpAddress.TextChanged += new System.EventHandler(this.tbLanIpAddress_TextChanged);
            // 
            // tbOwnPhone1
            // 
            this.tbOwnPhone1.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbOwnPhone1, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbOwnPhone1.Location = new System.Drawing.Point(122, 65);
            this.tbOwnPhone1.Name = "tbOwnPhone1";
            this.tbOwnPhone1.Size = new System.Drawing.Size(168, 20);
            this.tbOwnPhone1.TabIndex = 112;
            this.tbOwnPhone1.TextChanged += new System.EventHandler(this.tbOwnPhone1_TextChanged);
            // 
            // tbOwnPhone2
            // 
            this.tbOwnPhone2.BackColor = System.Drawing.SystemColors.Window;
            this.errorProvider.SetIconAlignment(this.tbOwnPhone2, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.tbOwnPhone2.Location = new System.Drawing.Point(123, 67);
            this.tbOwnPhone2.Name = "tbOwnPhone2";
            this.tbOwnPhone2.Size = new System.Drawing.Size(167, 20);
            this.tbOwnPhone2.TabIndex = 114;
            this.tbOwnPhone2.TextChanged += new System.EventHandler(this.tbOwnPhone2_TextChanged);
            // 
            // rbDO2_10
            // 
            this.rbDO2_10.AutoSize = true;
            this.rbDO2_10.Location = new System.Drawing.Point(70, 3);
            this.rbDO2_10.Name = "rbDO2_10";
            this.rbDO2_10.Size = new System.Drawing.Size(64, 17);
            this.rbDO2_10.TabIndex = 1;
            this.rbDO2_10.TabStop = true;
            this.rbDO2_10.Text = "из 1 в 0";
            this.toolTip.SetToolTip(this.rbDO2_10, "Размыкание (переход из 1 в 0)");
            this.rbDO2_10.UseVisualStyleBackColor = true;
            this.rbDO2_10.CheckedChanged += new System.EventHandler(this.rbDO2_10_CheckedChanged);
            // 
            // rbDO2_01
            // 
            this.rbDO2_01.AutoSize = true;
            this.rbDO2_01.Location = new System.Drawing.Point(1, 3);
            this.rbDO2_01.Name = "rbDO2_01";
            this.rbDO2_01.Size = new System.Drawing.Size(64, 17);
            this.rbDO2_01.TabIndex = 0;
            this.rbDO2_01.TabStop = true;
            this.rbDO2_01.Text = "из 0 в 1";
            this.toolTip.SetToolTip(this.rbDO2_01, "Замыкание (переход из 0 в 1)");
            this.rbDO2_01.UseVisualStyleBackColor = true;
            this.rbDO2_01.CheckedChanged += new System.EventHandler(this.rbDO2_01_CheckedChanged);
            // 
            // rbDO1_01
            // 
            this.rbDO1_01.AutoSize = true;
            this.rbDO1_01.Location = new System.Drawing.Point(3, 3);
            this.rbDO1_01.Name = "rbDO1_01";
            this.rbDO1_01.Size = new System.Drawing.Size(64, 17);
            this.rbDO1_01.TabIndex = 0;
            this.rbDO1_01.TabStop = true;
            this.rbDO1_01.Text = "из 0 в 1";
            this.toolTip.SetToolTip(this.rbDO1_01, "Замыкание (переход из 0 в 1)");
            this.rbDO1_01.UseVisualStyleBackColor = true;
            this.rbDO1_01.CheckedChanged += new System.EventHandler(this.rbDO1_01_CheckedChanged);
            // 
            // rbDO1_10
            // 
            this.rbDO1_10.AutoSize = true;
            this.rbDO1_10.Location = new System.Drawing.Point(70, 3);
            this.rbDO1_10.Name = "rbDO1_10";
            this.rbDO1_10.Size = new System.Drawing.Size(64, 17);
            this.rbDO1_10.TabIndex = 1;
            this.rbDO1_10.TabStop = true;
            this.rbDO1_10.Text = "из 1 в 0";
            this.toolTip.SetToolTip(this.rbDO1_10, "Размыкание (переход из 1 в 0)");
            this.rbDO1_10.UseVisualStyleBackColor = true;
            this.rbDO1_10.CheckedChanged += new System.EventHandler(this.rbDO1_10_CheckedChanged);
            // 
            // rbGPRS1_10
            // 
            this.rbGPRS1_10.AutoSize = true;
            this.rbGPRS1_10.Location = new System.Drawing.Point(70, 3);
            this.rbGPRS1_10.Name = "rbGPRS1_10";
            this.rbGPRS1_10.Size = new System.Drawing.Size(64, 17);
            this.rbGPRS1_10.TabIndex = 1;
            this.rbGPRS1_10.TabStop = true;
            this.rbGPRS1_10.Text = "из 1 в 0";
            this.toolTip.SetToolTip(this.rbGPRS1_10, "Размыкание (переход из 1 в 0)");
            this.rbGPRS1_10.UseVisualStyleBackColor = true;
            this.rbGPRS1_10.CheckedChanged += new System.EventHandler(this.rbGPRS1_10_CheckedChanged);
            // 
            // rbGPRS1_01
            // 
            this.rbGPRS1_01.AutoSize = true;
            this.rbGPRS1_01.Location = new System.Drawing.Point(1, 3);
            this.rbGPRS1_01.Name = "rbGPRS1_01";
            this.rbGPRS1_01.Size = new System.Drawing.Size(64, 17);
            this.rbGPRS1_01.TabIndex = 0;
            this.rbGPRS1_01.TabStop = true;
            this.rbGPRS1_01.Text = "из 0 в 1";
            this.toolTip.SetToolTip(this.rbGPRS1_01, "Замыкание (переход из 0 в 1)");
            this.rbGPRS1_01.UseVisualStyleBackColor = true;
            this.rbGPRS1_01.CheckedChanged += new System.EventHandler(this.rbGPRS1_01_CheckedChanged);
            // 
            // rbGPRS2_01
            // 
            this.rbGPRS2_01.AutoSize = true;
            this.rbGPRS2_01.Location = new System.Drawing.Point(1, 3);
            this.rbGPRS2_01.Name = "rbGPRS2_01";
            this.rbGPRS2_01.Size = new System.Drawing.Size(64, 17);
            this.rbGPRS2_01.TabIndex = 0;
            this.rbGPRS2_01.TabStop = true;
            this.rbGPRS2_01.Text = "из 0 в 1";
            this.toolTip.SetToolTip(this.rbGPRS2_01, "Замыкание (переход из 0 в 1)");
            this.rbGPRS2_01.UseVisualStyleBackColor = true;
            this.rbGPRS2_01.CheckedChanged += new System.EventHandler(this.rbGPRS2_01_CheckedChanged);
            // 
            // rbGPRS2_10
            // 
            this.rbGPRS2_10.AutoSize = true;
            this.rbGPRS2_10.Location = new System.Drawing.Point(70, 3);
            this.rbGPRS2_10.Name = "rbGPRS2_10";
            this.rbGPRS2_10.Size = new System.Drawing.Size(64, 17);
            this.rbGPRS2_10.TabIndex = 1;
            this.rbGPRS2_10.TabStop = true;
            this.rbGPRS2_10.Text = "из 1 в 0";
            this.toolTip.SetToolTip(this.rbGPRS2_10, "Размыкание (переход из 1 в 0)");
            this.rbGPRS2_10.UseVisualStyleBackColor = true;
            this.rbGPRS2_10.CheckedChanged += new System.EventHandler(this.rbGPRS2_10_CheckedChanged);
            // 
            // cbPorts
            // 
            this.cbPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorts.FormattingEnabled = true;
            this.cbPorts.Location = new System.Drawing.Point(114, 6);
            this.cbPorts.Name = "cbPorts";
            this.cbPorts.Size = new System.Drawing.Size(250, 21);
            this.cbPorts.Sorted = true;
            this.cbPorts.TabIndex = 42;
            this.cbPorts.DropDown += new System.EventHandler(this.cbPorts_DropDown);
            // 
            // OnReset
            // 
            this.OnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.OnReset.Location = new System.Drawing.Point(19, 114);
            this.OnReset.Name = "OnReset";
            this.OnReset.Size = new System.Drawing.Size(78, 23);
            this.OnReset.TabIndex = 46;
            this.OnReset.Text = "Сброс ТСК";
            this.OnReset.UseVisualStyleBackColor = true;
            this.OnReset.Click += new System.EventHandler(this.OnReset_Click);
            // 
            // modemPhone
            // 
            this.modemPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.modemPhone.FormattingEnabled = true;
            this.modemPhone.Location = new System.Drawing.Point(114, 33);
            this.modemPhone.Name = "modemPhone";
            this.modemPhone.Size = new System.Drawing.Size(250, 21);
            this.modemPhone.TabIndex = 47;
            this.modemPhone.TextChanged += new System.EventHandler(this.modemPhone_TextChanged);
            this.modemPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.modemPhone_KeyDown);
            // 
            // _openFileDialog
            // 
            this._openFileDialog.DefaultExt = "bxx";
            this._openFileDialog.Filter = "Файл прошивки  (*.bxx)|*.bxx|Все файлы (*.*)|*.*";
            // 
            // _btFirmware
            // 
            this._btFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btFirmware.Enabled = false;
            this._btFirmware.Location = new System.Drawing.Point(244, 33);
            this._btFirmware.Name = "_btFirmware";
            this._btFirmware.Size = new System.Drawing.Size(120, 23);
            this._btFirmware.TabIndex = 50;
            this._btFirmware.Text = "Прошить";
            this._btFirmware.UseVisualStyleBackColor = true;
            this._btFirmware.Click += new System.EventHandler(this._btFirmware_Click);
            // 
            // _tbFirmware
            // 
            this._tbFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._tbFirmware.BackColor = System.Drawing.SystemColors.Window;
            this._tbFirmware.Location = new System.Drawing.Point(114, 6);
            this._tbFirmware.Name = "_tbFirmware";
            this._tbFirmware.ReadOnly = true;
            this._tbFirmware.Size = new System.Drawing.Size(250, 20);
            this._tbFirmware.TabIndex = 42;
            this._tbFirmware.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _btFirmwareSelect
            // 
            this._btFirmwareSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btFirmwareSelect.Location = new System.Drawing.Point(114, 33);
            this._btFirmwareSelect.Name = "_btFirmwareSelect";
            this._btFirmwareSelect.Size = new System.Drawing.Size(120, 23);
            this._btFirmwareSelect.TabIndex = 51;
            this._btFirmwareSelect.Text = "Выбрать...";
            this._btFirmwareSelect.UseVisualStyleBackColor = true;
            this._btFirmwareSelect.Click += new System.EventHandler(this._btFirmwareSelect_Click);
            // 
            // btLogs
            // 
            this.btLogs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLogs.Location = new System.Drawing.Point(103, 113);
            this.btLogs.Name = "btLogs";
            this.btLogs.Size = new System.Drawing.Size(95, 23);
            this.btLogs.TabIndex = 52;
            this.btLogs.Text = "Прочитать логи";
            this.btLogs.UseVisualStyleBackColor = true;
            this.btLogs.Visible = false;
            this.btLogs.Click += new System.EventHandler(this.btLogs_Click);
            // 
            // cbBaudrate
            // 
            this.cbBaudrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudrate.FormattingEnabled = true;
            this.cbBaudrate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "14400",
            "19200",
            "28800",
            "33600",
            "38400",
            "57600",
            "115200",
            "128000",
            "230400",
            "460800",
            "921600"});
            this.cbBaudrate.Location = new System.Drawing.Point(287, 6);
            this.cbBaudrate.Name = "cbBaudrate";
            this.cbBaudrate.Size = new System.Drawing.Size(77, 21);
            this.cbBaudrate.TabIndex = 53;
            // 
            // label66
            // 
            this.label66.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label66.Location = new System.Drawing.Point(231, 55);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(133, 9);
            this.label66.TabIndex = 54;
            this.label66.Text = "(удалить номер из списка Ctrl+Del)";
            // 
            // checkSMSWorker
            // 
            this.checkSMSWorker.WorkerSupportsCancellation = true;
            this.checkSMSWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.checkSMSWorker_DoWork);
            // 
            // _is2G
            // 
            this._is2G.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._is2G.AutoSize = true;
            this._is2G.Location = new System.Drawing.Point(19, 62);
            this._is2G.Name = "_is2G";
            this._is2G.Size = new System.Drawing.Size(40, 17);
            this._is2G.TabIndex = 55;
            this._is2G.Text = "2G";
            this._is2G.UseVisualStyleBackColor = true;
            // 
            // cbDisconnect
            // 
            this.cbDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDisconnect.AutoSize = true;
            this.cbDisconnect.BackColor = System.Drawing.SystemColors.Control;
            this.cbDisconnect.Location = new System.Drawing.Point(19, 85);
            this.cbDisconnect.Name = "cbDisconnect";
            this.cbDisconnect.Size = new System.Drawing.Size(108, 17);
            this.cbDisconnect.TabIndex = 56;
            this.cbDisconnect.Text = "Не отключаться";
            this.cbDisconnect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbDisconnect.UseVisualStyleBackColor = false;
            // 
            // inactionWorker
            // 
            this.inactionWorker.WorkerSupportsCancellation = true;
            this.inactionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.inactionWorker_DoWork);
            // 
            // btDisconnect
            // 
            this.btDisconnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDisconnect.Location = new System.Drawing.Point(281, 113);
            this.btDisconnect.Name = "btDisconnect";
            this.btDisconnect.Size = new System.Drawing.Size(83, 23);
            this.btDisconnect.TabIndex = 57;
            this.btDisconnect.Text = "Отключиться";
            this.btDisconnect.UseVisualStyleBackColor = true;
            this.btDisconnect.Visible = false;
            this.btDisconnect.Click += new System.EventHandler(this.btDisconnect_Click);
            // 
            // btDialBSK
            // 
            this.btDialBSK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDialBSK.Enabled = false;
            this.btDialBSK.Location = new System.Drawing.Point(286, 5);
            this.btDialBSK.Name = "btDialBSK";
            this.btDialBSK.Size = new System.Drawing.Size(78, 23);
            this.btDialBSK.TabIndex = 61;
            this.btDialBSK.Text = "Дозвон";
            this.btDialBSK.UseVisualStyleBackColor = true;
            this.btDialBSK.Click += new System.EventHandler(this.btDialBSK_Click);
            // 
            // ownPhone
            // 
            this.ownPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ownPhone.FormattingEnabled = true;
            this.ownPhone.Location = new System.Drawing.Point(114, 65);
            this.ownPhone.Name = "ownPhone";
            this.ownPhone.Size = new System.Drawing.Size(250, 21);
            this.ownPhone.TabIndex = 56;
            this.ownPhone.TextChanged += new System.EventHandler(this.ownPhone_TextChanged);
            this.ownPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ownPhone_KeyDown);
            // 
            // tabControlPanel
            // 
            this.tabControlPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabControlPanel.Controls.Add(this.CSD);
            this.tabControlPanel.Controls.Add(this.RS);
            this.tabControlPanel.Controls.Add(this.Server);
            this.tabControlPanel.Controls.Add(this.Firmware);
            this.tabControlPanel.Location = new System.Drawing.Point(7, 589);
            this.tabControlPanel.Multiline = true;
            this.tabControlPanel.Name = "tabControlPanel";
            this.tabControlPanel.SelectedIndex = 0;
            this.tabControlPanel.Size = new System.Drawing.Size(388, 169);
            this.tabControlPanel.TabIndex = 61;
            // 
            // CSD
            // 
            this.CSD.BackColor = System.Drawing.SystemColors.Control;
            this.CSD.Controls.Add(this.btDisconnect);
            this.CSD.Controls.Add(this.cbPorts);
            this.CSD.Controls.Add(this.btLogs);
            this.CSD.Controls.Add(label47);
            this.CSD.Controls.Add(label48);
            this.CSD.Controls.Add(this.modemPhone);
            this.CSD.Controls.Add(this.label66);
            this.CSD.Controls.Add(this.OnReset);
            this.CSD.Controls.Add(this.cbDisconnect);
            this.CSD.Controls.Add(this._is2G);
            this.CSD.Location = new System.Drawing.Point(4, 22);
            this.CSD.Name = "CSD";
            this.CSD.Padding = new System.Windows.Forms.Padding(3);
            this.CSD.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.CSD.Size = new System.Drawing.Size(380, 143);
            this.CSD.TabIndex = 0;
            this.CSD.Text = "ТСК";
            // 
            // RS
            // 
            this.RS.BackColor = System.Drawing.SystemColors.Control;
            this.RS.Controls.Add(this.cbAutoUpdate);
            this.RS.Controls.Add(this.btLogs485);
            this.RS.Controls.Add(this.cbBaudrate);
            this.RS.Controls.Add(this.cbPorts485);
            this.RS.Controls.Add(label81);
            this.RS.Location = new System.Drawing.Point(4, 22);
            this.RS.Name = "RS";
            this.RS.Padding = new System.Windows.Forms.Padding(3);
            this.RS.Size = new System.Drawing.Size(380, 143);
            this.RS.TabIndex = 1;
            this.RS.Text = "RS-485";
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(203, 117);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Size = new System.Drawing.Size(110, 17);
            this.cbAutoUpdate.TabIndex = 60;
            this.cbAutoUpdate.Text = "Автообновление";
            this.cbAutoUpdate.UseVisualStyleBackColor = true;
            this.cbAutoUpdate.Visible = false;
            this.cbAutoUpdate.CheckedChanged += new System.EventHandler(this.cbAutoUpdate_CheckedChanged);
            // 
            // btLogs485
            // 
            this.btLogs485.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLogs485.Location = new System.Drawing.Point(103, 113);
            this.btLogs485.Name = "btLogs485";
            this.btLogs485.Size = new System.Drawing.Size(95, 23);
            this.btLogs485.TabIndex = 57;
            this.btLogs485.Text = "Прочитать логи";
            this.btLogs485.UseVisualStyleBackColor = true;
            this.btLogs485.Visible = false;
            this.btLogs485.Click += new System.EventHandler(this.btLogs_Click);
            // 
            // cbPorts485
            // 
            this.cbPorts485.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPorts485.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorts485.FormattingEnabled = true;
            this.cbPorts485.Location = new System.Drawing.Point(114, 6);
            this.cbPorts485.Name = "cbPorts485";
            this.cbPorts485.Size = new System.Drawing.Size(169, 21);
            this.cbPorts485.Sorted = true;
            this.cbPorts485.TabIndex = 55;
            this.cbPorts485.DropDown += new System.EventHandler(this.cbPorts_DropDown);
            // 
            // Server
            // 
            this.Server.BackColor = System.Drawing.SystemColors.Control;
            this.Server.Controls.Add(this.btCheckFirmware);
            this.Server.Controls.Add(this.btDisconnectServer);
            this.Server.Controls.Add(this.btDialBSK);
            this.Server.Controls.Add(this.cbPortsServer);
            this.Server.Controls.Add(label87);
            this.Server.Controls.Add(label88);
            this.Server.Controls.Add(this.modemPhoneServer);
            this.Server.Controls.Add(this.label89);
            this.Server.Controls.Add(this.ownPhone);
            this.Server.Controls.Add(label79);
            this.Server.Location = new System.Drawing.Point(4, 22);
            this.Server.Name = "Server";
            this.Server.Size = new System.Drawing.Size(380, 143);
            this.Server.TabIndex = 2;
            this.Server.Text = "Сервер";
            // 
            // btCheckFirmware
            // 
            this.btCheckFirmware.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btCheckFirmware.Enabled = false;
            this.btCheckFirmware.Location = new System.Drawing.Point(114, 113);
            this.btCheckFirmware.Name = "btCheckFirmware";
            this.btCheckFirmware.Size = new System.Drawing.Size(161, 23);
            this.btCheckFirmware.TabIndex = 67;
            this.btCheckFirmware.Text = "Проверка версии прошивки";
            this.btCheckFirmware.UseVisualStyleBackColor = true;
            this.btCheckFirmware.Click += new System.EventHandler(this.btCheckFirmware_Click);
            // 
            // btDisconnectServer
            // 
            this.btDisconnectServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDisconnectServer.Enabled = false;
            this.btDisconnectServer.Location = new System.Drawing.Point(281, 113);
            this.btDisconnectServer.Name = "btDisconnectServer";
            this.btDisconnectServer.Size = new System.Drawing.Size(83, 23);
            this.btDisconnectServer.TabIndex = 66;
            this.btDisconnectServer.Text = "Отключиться";
            this.btDisconnectServer.UseVisualStyleBackColor = true;
            this.btDisconnectServer.Click += new System.EventHandler(this.btDisconnectServer_Click);
            // 
            // cbPortsServer
            // 
            this.cbPortsServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbPortsServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPortsServer.FormattingEnabled = true;
            this.cbPortsServer.Location = new System.Drawing.Point(114, 6);
            this.cbPortsServer.Name = "cbPortsServer";
            this.cbPortsServer.Size = new System.Drawing.Size(169, 21);
            this.cbPortsServer.Sorted = true;
            this.cbPortsServer.TabIndex = 60;
            this.cbPortsServer.DropDown += new System.EventHandler(this.cbPorts_DropDown);
            // 
            // modemPhoneServer
            // 
            this.modemPhoneServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.modemPhoneServer.FormattingEnabled = true;
            this.modemPhoneServer.Location = new System.Drawing.Point(114, 33);
            this.modemPhoneServer.Name = "modemPhoneServer";
            this.modemPhoneServer.Size = new System.Drawing.Size(250, 21);
            this.modemPhoneServer.TabIndex = 63;
            this.modemPhoneServer.TextChanged += new System.EventHandler(this.modemPhone_TextChanged);
            this.modemPhoneServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.modemPhoneServer_KeyDown);
            // 
            // label89
            // 
            this.label89.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label89.AutoSize = true;
            this.label89.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label89.Location = new System.Drawing.Point(231, 55);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(133, 9);
            this.label89.TabIndex = 64;
            this.label89.Text = "(удалить номер из списка Ctrl+Del)";
            // 
            // Firmware
            // 
            this.Firmware.BackColor = System.Drawing.SystemColors.Control;
            this.Firmware.Controls.Add(this._tbFirmware);
            this.Firmware.Controls.Add(this._btFirmwareSelect);
            this.Firmware.Controls.Add(label55);
            this.Firmware.Controls.Add(this._btFirmware);
            this.Firmware.Location = new System.Drawing.Point(4, 22);
            this.Firmware.Name = "Firmware";
            this.Firmware.Size = new System.Drawing.Size(380, 143);
            this.Firmware.TabIndex = 3;
            this.Firmware.Text = "Прошивка";
            // 
            // stayConnectionWorker
            // 
            this.stayConnectionWorker.WorkerSupportsCancellation = true;
            this.stayConnectionWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.stayConnectionWorker_DoWork);
            // 
            // cbSelectMode
            // 
            this.cbSelectMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbSelectMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelectMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cbSelectMode.FormattingEnabled = true;
            this.cbSelectMode.Items.AddRange(new object[] {
            "Режим CSD",
            "Режим RS-485",
            "Режим Server"});
            this.cbSelectMode.Location = new System.Drawing.Point(401, 611);
            this.cbSelectMode.Name = "cbSelectMode";
            this.cbSelectMode.Size = new System.Drawing.Size(130, 21);
            this.cbSelectMode.TabIndex = 62;
            this.cbSelectMode.SelectedIndexChanged += new System.EventHandler(this.cbSelectMode_SelectedIndexChanged);
            // 
            // label76
            // 
            this.label76.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label76.Location = new System.Drawing.Point(420, 591);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(94, 13);
            this.label76.TabIndex = 63;
            this.label76.Text = "Режим работы";
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "EMS.chm";
            // 
            // bt2B
            // 
            this.bt2B.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt2B.Enabled = false;
            this.bt2B.Location = new System.Drawing.Point(401, 735);
            this.bt2B.Name = "bt2B";
            this.bt2B.Size = new System.Drawing.Size(130, 23);
            this.bt2B.TabIndex = 68;
            this.bt2B.Text = "Считать журнал";
            this.bt2B.UseVisualStyleBackColor = true;
            this.bt2B.Click += new System.EventHandler(this.bt2B_Click);
            // 
            // _saveFileDialog
            // 
            this._saveFileDialog.Filter = "Файл хронологии (*.elr)|*.elr|All files (*.*)|*.*";
            // 
            // adjusterWorker
            // 
            this.adjusterWorker.WorkerSupportsCancellation = true;
            this.adjusterWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.adjusterWorker_DoWork);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage7);
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Controls.Add(this.tabPage6);
            this.tabControl.Controls.Add(this.tabPageSMS);
            this.tabControl.Location = new System.Drawing.Point(7, 6);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(532, 581);
            this.tabControl.TabIndex = 40;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPage5
            // 
            this.tabPage5.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage5.Controls.Add(this.gbKKAnal);
            this.tabPage5.Controls.Add(this.labelIMEI);
            this.tabPage5.Controls.Add(this.tbIMEI);
            this.tabPage5.Controls.Add(this.lbInformation);
            this.tabPage5.Controls.Add(this.gbRele);
            this.tabPage5.Controls.Add(this.groupBox8);
            this.tabPage5.Controls.Add(this.gbAnal);
            this.tabPage5.Controls.Add(this.tbBalance);
            this.tabPage5.Controls.Add(this.labelBalance);
            this.tabPage5.Controls.Add(this.cbInternalTemp);
            this.tabPage5.Controls.Add(this.label42);
            this.tabPage5.Controls.Add(this.label41);
            this.tabPage5.Controls.Add(this.tbUext);
            this.tabPage5.Controls.Add(this.tbUbat);
            this.tabPage5.Controls.Add(this.label40);
            this.tabPage5.Controls.Add(label1);
            this.tabPage5.Controls.Add(this.tbModemID);
            this.tabPage5.Controls.Add(this.tbTimeSecond);
            this.tabPage5.Controls.Add(label18);
            this.tabPage5.Controls.Add(this.cbEventsForReadingData);
            this.tabPage5.Controls.Add(label17);
            this.tabPage5.Controls.Add(label8);
            this.tabPage5.Controls.Add(this.tbTimeMonth);
            this.tabPage5.Controls.Add(this.tbModemVersion);
            this.tabPage5.Controls.Add(label16);
            this.tabPage5.Controls.Add(this.tbTimeYear);
            this.tabPage5.Controls.Add(this.tbTimeHour);
            this.tabPage5.Controls.Add(this.tbTimeMinute);
            this.tabPage5.Controls.Add(label6);
            this.tabPage5.Controls.Add(this.tbTimeDay);
            this.tabPage5.Controls.Add(this.tbAddressInMemory);
            this.tabPage5.Controls.Add(label7);
            this.tabPage5.Controls.Add(this.tbModemMemStatus);
            this.tabPage5.Controls.Add(this.label3);
            this.tabPage5.Controls.Add(this.label2);
            this.tabPage5.Controls.Add(this.label5);
            this.tabPage5.Controls.Add(this.label4);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(524, 555);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Статус";
            // 
            // gbKKAnal
            // 
            this.gbKKAnal.Controls.Add(this.tbKKAnal4);
            this.gbKKAnal.Controls.Add(label91);
            this.gbKKAnal.Controls.Add(this.tbKKAnal3);
            this.gbKKAnal.Controls.Add(label92);
            this.gbKKAnal.Controls.Add(this.tbKKAnal2);
            this.gbKKAnal.Controls.Add(label93);
            this.gbKKAnal.Controls.Add(this.tbKKAnal1);
            this.gbKKAnal.Controls.Add(label94);
            this.gbKKAnal.Location = new System.Drawing.Point(357, 112);
            this.gbKKAnal.Name = "gbKKAnal";
            this.gbKKAnal.Size = new System.Drawing.Size(159, 139);
            this.gbKKAnal.TabIndex = 71;
            this.gbKKAnal.TabStop = false;
            this.gbKKAnal.Text = "Коэффициенты коррекции:";
            this.gbKKAnal.Visible = false;
            // 
            // tbKKAnal4
            // 
            this.tbKKAnal4.BackColor = System.Drawing.SystemColors.Window;
            this.tbKKAnal4.Location = new System.Drawing.Point(70, 103);
            this.tbKKAnal4.Name = "tbKKAnal4";
            this.tbKKAnal4.Size = new System.Drawing.Size(76, 20);
            this.tbKKAnal4.TabIndex = 65;
            this.tbKKAnal4.Tag = "3";
            this.tbKKAnal4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKKAnal4.TextChanged += new System.EventHandler(this.tbKKAnal_TextChanged);
            // 
            // tbKKAnal3
            // 
            this.tbKKAnal3.BackColor = System.Drawing.SystemColors.Window;
            this.tbKKAnal3.Location = new System.Drawing.Point(70, 77);
            this.tbKKAnal3.Name = "tbKKAnal3";
            this.tbKKAnal3.Size = new System.Drawing.Size(76, 20);
            this.tbKKAnal3.TabIndex = 63;
            this.tbKKAnal3.Tag = "2";
            this.tbKKAnal3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKKAnal3.TextChanged += new System.EventHandler(this.tbKKAnal_TextChanged);
            // 
            // tbKKAnal2
            // 
            this.tbKKAnal2.BackColor = System.Drawing.SystemColors.Window;
            this.tbKKAnal2.Location = new System.Drawing.Point(70, 51);
            this.tbKKAnal2.Name = "tbKKAnal2";
            this.tbKKAnal2.Size = new System.Drawing.Size(76, 20);
            this.tbKKAnal2.TabIndex = 61;
            this.tbKKAnal2.Tag = "1";
            this.tbKKAnal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKKAnal2.TextChanged += new System.EventHandler(this.tbKKAnal_TextChanged);
            // 
            // tbKKAnal1
            // 
            this.tbKKAnal1.BackColor = System.Drawing.SystemColors.Window;
            this.tbKKAnal1.Location = new System.Drawing.Point(70, 25);
            this.tbKKAnal1.Name = "tbKKAnal1";
            this.tbKKAnal1.Size = new System.Drawing.Size(76, 20);
            this.tbKKAnal1.TabIndex = 59;
            this.tbKKAnal1.Tag = "0";
            this.tbKKAnal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbKKAnal1.TextChanged += new System.EventHandler(this.tbKKAnal_TextChanged);
            // 
            // labelIMEI
            // 
            this.labelIMEI.AutoSize = true;
            this.labelIMEI.Location = new System.Drawing.Point(6, 35);
            this.labelIMEI.Name = "labelIMEI";
            this.labelIMEI.Size = new System.Drawing.Size(72, 13);
            this.labelIMEI.TabIndex = 67;
            this.labelIMEI.Text = "IMEI модуля:";
            // 
            // tbIMEI
            // 
            this.tbIMEI.BackColor = System.Drawing.SystemColors.Window;
            this.tbIMEI.ForeColor = System.Drawing.Color.Black;
            this.tbIMEI.Location = new System.Drawing.Point(211, 32);
            this.tbIMEI.Name = "tbIMEI";
            this.tbIMEI.ReadOnly = true;
            this.tbIMEI.Size = new System.Drawing.Size(305, 20);
            this.tbIMEI.TabIndex = 66;
            this.tbIMEI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbInformation
            // 
            this.lbInformation.BackColor = System.Drawing.SystemColors.Window;
            this.lbInformation.FormattingEnabled = true;
            this.lbInformation.Location = new System.Drawing.Point(148, 317);
            this.lbInformation.Name = "lbInformation";
            this.lbInformation.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lbInformation.Size = new System.Drawing.Size(368, 108);
            this.lbInformation.TabIndex = 59;
            // 
            // gbRele
            // 
            this.gbRele.Controls.Add(this.cbReleOut2);
            this.gbRele.Controls.Add(label65);
            this.gbRele.Controls.Add(this.cbReleOut1);
            this.gbRele.Controls.Add(label64);
            this.gbRele.Location = new System.Drawing.Point(9, 257);
            this.gbRele.Name = "gbRele";
            this.gbRele.Size = new System.Drawing.Size(507, 54);
            this.gbRele.TabIndex = 65;
            this.gbRele.TabStop = false;
            this.gbRele.Text = "Релейные выхода:";
            // 
            // cbReleOut2
            // 
            this.cbReleOut2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReleOut2.DropDownWidth = 165;
            this.cbReleOut2.FormattingEnabled = true;
            this.cbReleOut2.Location = new System.Drawing.Point(343, 19);
            this.cbReleOut2.Name = "cbReleOut2";
            this.cbReleOut2.Size = new System.Drawing.Size(153, 21);
            this.cbReleOut2.TabIndex = 66;
            this.cbReleOut2.SelectedIndexChanged += new System.EventHandler(this.cbReleOut2_SelectedIndexChanged);
            // 
            // cbReleOut1
            // 
            this.cbReleOut1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReleOut1.DropDownWidth = 165;
            this.cbReleOut1.FormattingEnabled = true;
            this.cbReleOut1.Location = new System.Drawing.Point(78, 19);
            this.cbReleOut1.Name = "cbReleOut1";
            this.cbReleOut1.Size = new System.Drawing.Size(153, 21);
            this.cbReleOut1.TabIndex = 64;
            this.cbReleOut1.SelectedIndexChanged += new System.EventHandler(this.cbReleOut1_SelectedIndexChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.tbDigitalOutputStates);
            this.groupBox8.Location = new System.Drawing.Point(177, 112);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(339, 139);
            this.groupBox8.TabIndex = 62;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Цифровые входа:";
            // 
            // tbDigitalOutputStates
            // 
            this.tbDigitalOutputStates.FormattingEnabled = true;
            this.tbDigitalOutputStates.Location = new System.Drawing.Point(6, 21);
            this.tbDigitalOutputStates.Name = "tbDigitalOutputStates";
            this.tbDigitalOutputStates.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.tbDigitalOutputStates.Size = new System.Drawing.Size(320, 108);
            this.tbDigitalOutputStates.TabIndex = 58;
            // 
            // gbAnal
            // 
            this.gbAnal.Controls.Add(label62);
            this.gbAnal.Controls.Add(label63);
            this.gbAnal.Controls.Add(label61);
            this.gbAnal.Controls.Add(label23);
            this.gbAnal.Controls.Add(this.tbAnal4);
            this.gbAnal.Controls.Add(label60);
            this.gbAnal.Controls.Add(this.tbAnal3);
            this.gbAnal.Controls.Add(label59);
            this.gbAnal.Controls.Add(this.tbAnal2);
            this.gbAnal.Controls.Add(label58);
            this.gbAnal.Controls.Add(this.tbAnal1);
            this.gbAnal.Controls.Add(label57);
            this.gbAnal.Location = new System.Drawing.Point(9, 113);
            this.gbAnal.Name = "gbAnal";
            this.gbAnal.Size = new System.Drawing.Size(162, 139);
            this.gbAnal.TabIndex = 61;
            this.gbAnal.TabStop = false;
            this.gbAnal.Text = "Аналоговые входа:";
            // 
            // tbAnal4
            // 
            this.tbAnal4.BackColor = System.Drawing.SystemColors.Window;
            this.tbAnal4.Location = new System.Drawing.Point(70, 103);
            this.tbAnal4.Name = "tbAnal4";
            this.tbAnal4.Size = new System.Drawing.Size(63, 20);
            this.tbAnal4.TabIndex = 65;
            this.tbAnal4.Tag = "3";
            this.tbAnal4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAnal4.TextChanged += new System.EventHandler(this.tbAnal_TextChanged);
            // 
            // tbAnal3
            // 
            this.tbAnal3.BackColor = System.Drawing.SystemColors.Window;
            this.tbAnal3.Location = new System.Drawing.Point(70, 77);
            this.tbAnal3.Name = "tbAnal3";
            this.tbAnal3.Size = new System.Drawing.Size(63, 20);
            this.tbAnal3.TabIndex = 63;
            this.tbAnal3.Tag = "2";
            this.tbAnal3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAnal3.TextChanged += new System.EventHandler(this.tbAnal_TextChanged);
            // 
            // tbAnal2
            // 
            this.tbAnal2.BackColor = System.Drawing.SystemColors.Window;
            this.tbAnal2.Location = new System.Drawing.Point(70, 51);
            this.tbAnal2.Name = "tbAnal2";
            this.tbAnal2.Size = new System.Drawing.Size(63, 20);
            this.tbAnal2.TabIndex = 61;
            this.tbAnal2.Tag = "1";
            this.tbAnal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAnal2.TextChanged += new System.EventHandler(this.tbAnal_TextChanged);
            // 
            // tbAnal1
            // 
            this.tbAnal1.BackColor = System.Drawing.SystemColors.Window;
            this.tbAnal1.Location = new System.Drawing.Point(70, 25);
            this.tbAnal1.Name = "tbAnal1";
            this.tbAnal1.Size = new System.Drawing.Size(63, 20);
            this.tbAnal1.TabIndex = 59;
            this.tbAnal1.Tag = "0";
            this.tbAnal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbAnal1.TextChanged += new System.EventHandler(this.tbAnal_TextChanged);
            // 
            // tbBalance
            // 
            this.tbBalance.BackColor = System.Drawing.SystemColors.Window;
            this.tbBalance.Location = new System.Drawing.Point(209, 456);
            this.tbBalance.Name = "tbBalance";
            this.tbBalance.ReadOnly = true;
            this.tbBalance.Size = new System.Drawing.Size(107, 20);
            this.tbBalance.TabIndex = 56;
            this.tbBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelBalance
            // 
            this.labelBalance.AutoSize = true;
            this.labelBalance.Location = new System.Drawing.Point(49, 459);
            this.labelBalance.Name = "labelBalance";
            this.labelBalance.Size = new System.Drawing.Size(153, 13);
            this.labelBalance.TabIndex = 57;
            this.labelBalance.Text = "Баланс активной SIM карты:";
            this.labelBalance.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbInternalTemp
            // 
            this.cbInternalTemp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInternalTemp.DropDownWidth = 165;
            this.cbInternalTemp.FormattingEnabled = true;
            this.cbInternalTemp.Location = new System.Drawing.Point(209, 528);
            this.cbInternalTemp.Name = "cbInternalTemp";
            this.cbInternalTemp.Size = new System.Drawing.Size(307, 21);
            this.cbInternalTemp.TabIndex = 39;
            this.cbInternalTemp.SelectedIndexChanged += new System.EventHandler(this.cbInternalTemp_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(101, 531);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(101, 13);
            this.label42.TabIndex = 37;
            this.label42.Text = "Температура БСК:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(57, 507);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(145, 13);
            this.label41.TabIndex = 36;
            this.label41.Text = "Напряжение внешнего ИП:";
            // 
            // tbUext
            // 
            this.tbUext.BackColor = System.Drawing.SystemColors.Window;
            this.tbUext.Location = new System.Drawing.Point(209, 504);
            this.tbUext.Name = "tbUext";
            this.tbUext.ReadOnly = true;
            this.tbUext.Size = new System.Drawing.Size(107, 20);
            this.tbUext.TabIndex = 35;
            this.tbUext.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbUext.TextChanged += new System.EventHandler(this.tbUext_TextChanged);
            // 
            // tbUbat
            // 
            this.tbUbat.BackColor = System.Drawing.SystemColors.Window;
            this.tbUbat.Location = new System.Drawing.Point(209, 480);
            this.tbUbat.Name = "tbUbat";
            this.tbUbat.ReadOnly = true;
            this.tbUbat.Size = new System.Drawing.Size(107, 20);
            this.tbUbat.TabIndex = 34;
            this.tbUbat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbUbat.TextChanged += new System.EventHandler(this.tbUbat_TextChanged);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(47, 483);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(155, 13);
            this.label40.TabIndex = 33;
            this.label40.Text = "Напряжение резервного ИП:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(198, 13);
            label1.TabIndex = 0;
            label1.Text = "Время чтения последней хронологии:";
            // 
            // tbModemID
            // 
            this.tbModemID.BackColor = System.Drawing.SystemColors.Window;
            this.tbModemID.Location = new System.Drawing.Point(209, 432);
            this.tbModemID.Name = "tbModemID";
            this.tbModemID.ReadOnly = true;
            this.tbModemID.Size = new System.Drawing.Size(107, 20);
            this.tbModemID.TabIndex = 15;
            this.tbModemID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbModemID.TextChanged += new System.EventHandler(this.tbModemID_TextChanged);
            // 
            // tbTimeSecond
            // 
            this.tbTimeSecond.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeSecond.ForeColor = System.Drawing.Color.Black;
            this.tbTimeSecond.Location = new System.Drawing.Point(261, 6);
            this.tbTimeSecond.Name = "tbTimeSecond";
            this.tbTimeSecond.ReadOnly = true;
            this.tbTimeSecond.Size = new System.Drawing.Size(22, 20);
            this.tbTimeSecond.TabIndex = 4;
            this.tbTimeSecond.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(7, 435);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(195, 13);
            label18.TabIndex = 32;
            label18.Text = "Идентификационный номер модема:";
            // 
            // cbEventsForReadingData
            // 
            this.cbEventsForReadingData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEventsForReadingData.DropDownWidth = 300;
            this.cbEventsForReadingData.FormattingEnabled = true;
            this.cbEventsForReadingData.Location = new System.Drawing.Point(211, 84);
            this.cbEventsForReadingData.Name = "cbEventsForReadingData";
            this.cbEventsForReadingData.Size = new System.Drawing.Size(305, 21);
            this.cbEventsForReadingData.TabIndex = 11;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(9, 317);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(133, 13);
            label17.TabIndex = 31;
            label17.Text = "Служебная информация:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 87);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(153, 13);
            label8.TabIndex = 15;
            label8.Text = "Причины чтения хронологии:";
            // 
            // tbTimeMonth
            // 
            this.tbTimeMonth.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeMonth.ForeColor = System.Drawing.Color.Black;
            this.tbTimeMonth.Location = new System.Drawing.Point(329, 6);
            this.tbTimeMonth.Name = "tbTimeMonth";
            this.tbTimeMonth.ReadOnly = true;
            this.tbTimeMonth.Size = new System.Drawing.Size(22, 20);
            this.tbTimeMonth.TabIndex = 7;
            this.tbTimeMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbModemVersion
            // 
            this.tbModemVersion.BackColor = System.Drawing.SystemColors.Window;
            this.tbModemVersion.Location = new System.Drawing.Point(408, 432);
            this.tbModemVersion.Name = "tbModemVersion";
            this.tbModemVersion.ReadOnly = true;
            this.tbModemVersion.Size = new System.Drawing.Size(108, 20);
            this.tbModemVersion.TabIndex = 13;
            this.tbModemVersion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(337, 435);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(66, 13);
            label16.TabIndex = 29;
            label16.Text = "Версия ПО:";
            // 
            // tbTimeYear
            // 
            this.tbTimeYear.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeYear.ForeColor = System.Drawing.Color.Black;
            this.tbTimeYear.Location = new System.Drawing.Point(356, 6);
            this.tbTimeYear.Name = "tbTimeYear";
            this.tbTimeYear.ReadOnly = true;
            this.tbTimeYear.Size = new System.Drawing.Size(34, 20);
            this.tbTimeYear.TabIndex = 8;
            this.tbTimeYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbTimeHour
            // 
            this.tbTimeHour.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeHour.ForeColor = System.Drawing.Color.Black;
            this.tbTimeHour.Location = new System.Drawing.Point(211, 6);
            this.tbTimeHour.Name = "tbTimeHour";
            this.tbTimeHour.ReadOnly = true;
            this.tbTimeHour.Size = new System.Drawing.Size(22, 20);
            this.tbTimeHour.TabIndex = 1;
            this.tbTimeHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbTimeMinute
            // 
            this.tbTimeMinute.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeMinute.ForeColor = System.Drawing.Color.Black;
            this.tbTimeMinute.Location = new System.Drawing.Point(236, 6);
            this.tbTimeMinute.Name = "tbTimeMinute";
            this.tbTimeMinute.ReadOnly = true;
            this.tbTimeMinute.Size = new System.Drawing.Size(22, 20);
            this.tbTimeMinute.TabIndex = 3;
            this.tbTimeMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(397, 9);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(59, 13);
            label6.TabIndex = 11;
            label6.Text = "Адрес СУ:";
            // 
            // tbTimeDay
            // 
            this.tbTimeDay.BackColor = System.Drawing.SystemColors.Window;
            this.tbTimeDay.ForeColor = System.Drawing.Color.Black;
            this.tbTimeDay.Location = new System.Drawing.Point(302, 6);
            this.tbTimeDay.Name = "tbTimeDay";
            this.tbTimeDay.ReadOnly = true;
            this.tbTimeDay.Size = new System.Drawing.Size(22, 20);
            this.tbTimeDay.TabIndex = 5;
            this.tbTimeDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbModemMemStatus
            // 
            this.tbModemMemStatus.BackColor = System.Drawing.SystemColors.Window;
            this.tbModemMemStatus.ForeColor = System.Drawing.Color.Black;
            this.tbModemMemStatus.Location = new System.Drawing.Point(211, 58);
            this.tbModemMemStatus.Name = "tbModemMemStatus";
            this.tbModemMemStatus.ReadOnly = true;
            this.tbModemMemStatus.Size = new System.Drawing.Size(305, 20);
            this.tbModemMemStatus.TabIndex = 10;
            this.tbModemMemStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(255, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(10, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = ":";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(230, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = ":";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(322, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 17);
            this.label5.TabIndex = 9;
            this.label5.Text = "/";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(349, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "/";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage4.Controls.Add(this.tbSpeedWithModem);
            this.tabPage4.Controls.Add(this.tbProtocol_SU);
            this.tabPage4.Controls.Add(this.labeltbProtocol_SU);
            this.tabPage4.Controls.Add(this.Filter_MODBUS);
            this.tabPage4.Controls.Add(this.cbTypeOfStation);
            this.tabPage4.Controls.Add(label44);
            this.tabPage4.Controls.Add(this.Switch_to_MODBUS);
            this.tabPage4.Controls.Add(this.label43);
            this.tabPage4.Controls.Add(this.groupBox6);
            this.tabPage4.Controls.Add(label19);
            this.tabPage4.Controls.Add(label9);
            this.tabPage4.Controls.Add(this.tbControlledStationID);
            this.tabPage4.Controls.Add(this.groupBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(524, 555);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Настройки станции";
            // 
            // tbProtocol_SU
            // 
            this.tbProtocol_SU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tbProtocol_SU.FormattingEnabled = true;
            this.tbProtocol_SU.Items.AddRange(new object[] {
            "Электон MODBUS-RTU",
            "Регион-2000 v3",
            "Регион2000 ETT6"});
            this.tbProtocol_SU.Location = new System.Drawing.Point(205, 89);
            this.tbProtocol_SU.Name = "tbProtocol_SU";
            this.tbProtocol_SU.Size = new System.Drawing.Size(306, 21);
            this.tbProtocol_SU.TabIndex = 105;
            this.tbProtocol_SU.Visible = false;
            this.tbProtocol_SU.SelectedIndexChanged += new System.EventHandler(this.tbProtocol_SU_SelectedIndexChanged);
            // 
            // labeltbProtocol_SU
            // 
            this.labeltbProtocol_SU.AutoSize = true;
            this.labeltbProtocol_SU.Location = new System.Drawing.Point(9, 92);
            this.labeltbProtocol_SU.Name = "labeltbProtocol_SU";
            this.labeltbProtocol_SU.Size = new System.Drawing.Size(177, 13);
            this.labeltbProtocol_SU.TabIndex = 106;
            this.labeltbProtocol_SU.Text = "Протокол связи с контроллером:";
            this.labeltbProtocol_SU.Visible = false;
            // 
            // Filter_MODBUS
            // 
            this.Filter_MODBUS.AutoSize = true;
            this.Filter_MODBUS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Filter_MODBUS.Location = new System.Drawing.Point(12, 139);
            this.Filter_MODBUS.Name = "Filter_MODBUS";
            this.Filter_MODBUS.Size = new System.Drawing.Size(280, 17);
            this.Filter_MODBUS.TabIndex = 104;
            this.Filter_MODBUS.Text = "Фильтрация запросов по адресу MODBUS";
            this.Filter_MODBUS.UseVisualStyleBackColor = true;
            this.Filter_MODBUS.Visible = false;
            this.Filter_MODBUS.CheckedChanged += new System.EventHandler(this.FilterMODBUS_CheckedChanged);
            // 
            // cbTypeOfStation
            // 
            this.cbTypeOfStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTypeOfStation.DropDownWidth = 165;
            this.cbTypeOfStation.FormattingEnabled = true;
            this.cbTypeOfStation.Items.AddRange(new object[] {
            "Электон",
            "НЭК"});
            this.cbTypeOfStation.Location = new System.Drawing.Point(205, 62);
            this.cbTypeOfStation.Name = "cbTypeOfStation";
            this.cbTypeOfStation.Size = new System.Drawing.Size(107, 21);
            this.cbTypeOfStation.TabIndex = 103;
            this.cbTypeOfStation.SelectedIndexChanged += new System.EventHandler(this.cbTypeOfStation_SelectedIndexChanged);
            // 
            // Switch_to_MODBUS
            // 
            this.Switch_to_MODBUS.AutoSize = true;
            this.Switch_to_MODBUS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Switch_to_MODBUS.Location = new System.Drawing.Point(12, 116);
            this.Switch_to_MODBUS.Name = "Switch_to_MODBUS";
            this.Switch_to_MODBUS.Size = new System.Drawing.Size(315, 17);
            this.Switch_to_MODBUS.TabIndex = 23;
            this.Switch_to_MODBUS.Text = "Принудительное включение протокола MODBUS";
            this.Switch_to_MODBUS.UseVisualStyleBackColor = true;
            this.Switch_to_MODBUS.Visible = false;
            this.Switch_to_MODBUS.CheckedChanged += new System.EventHandler(this.Switch_to_MODBUS_CheckedChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(391, 38);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(25, 13);
            this.label43.TabIndex = 35;
            this.label43.Text = "бод";
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox6.Controls.Add(this.chbTimerResponse);
            this.groupBox6.Controls.Add(this.tbAutoDial);
            this.groupBox6.Controls.Add(label14);
            this.groupBox6.Controls.Add(this.cbTimerActions);
            this.groupBox6.Controls.Add(label12);
            this.groupBox6.Location = new System.Drawing.Point(3, 307);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(519, 50);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Настройки таймера:";
            // 
            // chbTimerResponse
            // 
            this.chbTimerResponse.AutoSize = true;
            this.chbTimerResponse.Location = new System.Drawing.Point(6, 20);
            this.chbTimerResponse.Name = "chbTimerResponse";
            this.chbTimerResponse.Size = new System.Drawing.Size(15, 14);
            this.chbTimerResponse.TabIndex = 101;
            this.chbTimerResponse.UseVisualStyleBackColor = true;
            this.chbTimerResponse.CheckedChanged += new System.EventHandler(this.chbTimerResponse_CheckedChanged);
            // 
            // cbTimerActions
            // 
            this.cbTimerActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTimerActions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimerActions.DropDownWidth = 250;
            this.cbTimerActions.FormattingEnabled = true;
            this.cbTimerActions.Location = new System.Drawing.Point(295, 18);
            this.cbTimerActions.Name = "cbTimerActions";
            this.cbTimerActions.Size = new System.Drawing.Size(217, 21);
            this.cbTimerActions.TabIndex = 2;
            this.cbTimerActions.SelectedIndexChanged += new System.EventHandler(this.cbTimerActions_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.cbDO2_actions);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbDO1_actions);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cbDO_On);
            this.groupBox1.Controls.Add(this.cbDO_Off);
            this.groupBox1.Controls.Add(this.cbDOOut2);
            this.groupBox1.Controls.Add(this.cbDOOut1);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Location = new System.Drawing.Point(3, 169);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(519, 136);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Настройка цифровых входов:";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.rbDO2_10);
            this.panel3.Controls.Add(this.rbDO2_01);
            this.panel3.Location = new System.Drawing.Point(348, 39);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(135, 23);
            this.panel3.TabIndex = 2;
            // 
            // cbDO2_actions
            // 
            this.cbDO2_actions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDO2_actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDO2_actions.DropDownWidth = 190;
            this.cbDO2_actions.FormattingEnabled = true;
            this.cbDO2_actions.Location = new System.Drawing.Point(322, 80);
            this.cbDO2_actions.Name = "cbDO2_actions";
            this.cbDO2_actions.Size = new System.Drawing.Size(190, 21);
            this.cbDO2_actions.TabIndex = 4;
            this.cbDO2_actions.SelectedIndexChanged += new System.EventHandler(this.cbDO2_actions_SelectedIndexChanged);
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(331, 64);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(162, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Что читать при срабатывании:";
            // 
            // cbDO1_actions
            // 
            this.cbDO1_actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDO1_actions.DropDownWidth = 190;
            this.cbDO1_actions.FormattingEnabled = true;
            this.cbDO1_actions.Location = new System.Drawing.Point(9, 80);
            this.cbDO1_actions.Name = "cbDO1_actions";
            this.cbDO1_actions.Size = new System.Drawing.Size(190, 21);
            this.cbDO1_actions.TabIndex = 3;
            this.cbDO1_actions.SelectedIndexChanged += new System.EventHandler(this.cbDO1_actions_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(16, 64);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(162, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Что читать при срабатывании:";
            // 
            // cbDO_On
            // 
            this.cbDO_On.AutoSize = true;
            this.cbDO_On.Location = new System.Drawing.Point(273, 107);
            this.cbDO_On.Name = "cbDO_On";
            this.cbDO_On.Size = new System.Drawing.Size(236, 17);
            this.cbDO_On.TabIndex = 6;
            this.cbDO_On.Text = "Сообщать о появлении сетевого питания";
            this.cbDO_On.UseVisualStyleBackColor = true;
            this.cbDO_On.CheckedChanged += new System.EventHandler(this.cbDO_On_CheckedChanged);
            // 
            // cbDO_Off
            // 
            this.cbDO_Off.AutoSize = true;
            this.cbDO_Off.Location = new System.Drawing.Point(9, 107);
            this.cbDO_Off.Name = "cbDO_Off";
            this.cbDO_Off.Size = new System.Drawing.Size(248, 17);
            this.cbDO_Off.TabIndex = 5;
            this.cbDO_Off.Text = "Сообщать об отключении сетевого питания";
            this.cbDO_Off.UseVisualStyleBackColor = true;
            this.cbDO_Off.CheckedChanged += new System.EventHandler(this.cbDO_Off_CheckedChanged);
            // 
            // cbDOOut2
            // 
            this.cbDOOut2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDOOut2.AutoSize = true;
            this.cbDOOut2.Location = new System.Drawing.Point(343, 20);
            this.cbDOOut2.Name = "cbDOOut2";
            this.cbDOOut2.Size = new System.Drawing.Size(155, 17);
            this.cbDOOut2.TabIndex = 1;
            this.cbDOOut2.Text = "Контролировать вход №2";
            this.cbDOOut2.UseVisualStyleBackColor = true;
            this.cbDOOut2.CheckedChanged += new System.EventHandler(this.cbDOOut2_CheckedChanged);
            // 
            // cbDOOut1
            // 
            this.cbDOOut1.AutoSize = true;
            this.cbDOOut1.Location = new System.Drawing.Point(19, 19);
            this.cbDOOut1.Name = "cbDOOut1";
            this.cbDOOut1.Size = new System.Drawing.Size(155, 17);
            this.cbDOOut1.TabIndex = 0;
            this.cbDOOut1.Text = "Контролировать вход №1";
            this.cbDOOut1.UseVisualStyleBackColor = true;
            this.cbDOOut1.CheckedChanged += new System.EventHandler(this.cbDOOut1_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbDO1_01);
            this.panel2.Controls.Add(this.rbDO1_10);
            this.panel2.Location = new System.Drawing.Point(28, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(135, 23);
            this.panel2.TabIndex = 0;
            // 
            // tabPage7
            // 
            this.tabPage7.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage7.Controls.Add(this.gbWhitelist);
            this.tabPage7.Controls.Add(this.tbPhoneAutoDialing);
            this.tabPage7.Controls.Add(this.groupBox5);
            this.tabPage7.Controls.Add(label15);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage7.Size = new System.Drawing.Size(524, 555);
            this.tabPage7.TabIndex = 7;
            this.tabPage7.Text = "GSM";
            // 
            // gbWhitelist
            // 
            this.gbWhitelist.Controls.Add(this.lbWhitelist);
            this.gbWhitelist.Controls.Add(this.btRemoveWhitelist);
            this.gbWhitelist.Controls.Add(this.tbWhitelistEdit);
            this.gbWhitelist.Controls.Add(this.btAddWhitelist);
            this.gbWhitelist.Location = new System.Drawing.Point(7, 287);
            this.gbWhitelist.Name = "gbWhitelist";
            this.gbWhitelist.Size = new System.Drawing.Size(191, 162);
            this.gbWhitelist.TabIndex = 110;
            this.gbWhitelist.TabStop = false;
            this.gbWhitelist.Text = "Список разрешенных номеров:";
            this.gbWhitelist.Visible = false;
            // 
            // lbWhitelist
            // 
            this.lbWhitelist.BackColor = System.Drawing.SystemColors.Window;
            this.lbWhitelist.FormattingEnabled = true;
            this.lbWhitelist.Location = new System.Drawing.Point(6, 19);
            this.lbWhitelist.Name = "lbWhitelist";
            this.lbWhitelist.Size = new System.Drawing.Size(169, 82);
            this.lbWhitelist.TabIndex = 106;
            // 
            // btRemoveWhitelist
            // 
            this.btRemoveWhitelist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRemoveWhitelist.Location = new System.Drawing.Point(95, 133);
            this.btRemoveWhitelist.Name = "btRemoveWhitelist";
            this.btRemoveWhitelist.Size = new System.Drawing.Size(80, 23);
            this.btRemoveWhitelist.TabIndex = 109;
            this.btRemoveWhitelist.Text = "Удалить";
            this.btRemoveWhitelist.UseVisualStyleBackColor = true;
            this.btRemoveWhitelist.Click += new System.EventHandler(this.btRemoveWhitelist_Click);
            // 
            // btAddWhitelist
            // 
            this.btAddWhitelist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddWhitelist.Enabled = false;
            this.btAddWhitelist.Location = new System.Drawing.Point(6, 133);
            this.btAddWhitelist.Name = "btAddWhitelist";
            this.btAddWhitelist.Size = new System.Drawing.Size(80, 23);
            this.btAddWhitelist.TabIndex = 108;
            this.btAddWhitelist.Text = "Добавить";
            this.btAddWhitelist.UseVisualStyleBackColor = true;
            this.btAddWhitelist.Click += new System.EventHandler(this.btAddWhitelist_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gbServiceSIM2);
            this.groupBox5.Controls.Add(this._tbPinCode);
            this.groupBox5.Controls.Add(this._labelPinCode);
            this.groupBox5.Controls.Add(this.gbServiceSIM1);
            this.groupBox5.Location = new System.Drawing.Point(6, 40);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(515, 245);
            this.groupBox5.TabIndex = 102;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Сервисные настройки";
            // 
            // gbServiceSIM2
            // 
            this.gbServiceSIM2.Controls.Add(this.tbOwnPhone2);
            this.gbServiceSIM2.Controls.Add(this.label82);
            this.gbServiceSIM2.Controls.Add(this.label75);
            this.gbServiceSIM2.Controls.Add(this.label74);
            this.gbServiceSIM2.Controls.Add(this.cbRoamingSIM2);
            this.gbServiceSIM2.Controls.Add(this.tbPINSIM2);
            this.gbServiceSIM2.Controls.Add(this.tbPUKSIM2);
            this.gbServiceSIM2.Controls.Add(this.cbUseAutoSims);
            this.gbServiceSIM2.Controls.Add(this.cbUseSim2);
            this.gbServiceSIM2.Controls.Add(this.label13);
            this.gbServiceSIM2.Controls.Add(this.tbBalanceNumberText2);
            this.gbServiceSIM2.Controls.Add(this.tbBalanceNumber2);
            this.gbServiceSIM2.Controls.Add(this.label37);
            this.gbServiceSIM2.Controls.Add(this.label56);
            this.gbServiceSIM2.Location = new System.Drawing.Point(9, 146);
            this.gbServiceSIM2.Name = "gbServiceSIM2";
            this.gbServiceSIM2.Size = new System.Drawing.Size(499, 95);
            this.gbServiceSIM2.TabIndex = 101;
            this.gbServiceSIM2.TabStop = false;
            this.gbServiceSIM2.Text = "SIM №2";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(7, 70);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(113, 13);
            this.label82.TabIndex = 113;
            this.label82.Text = "Собственный номер:";
            this.label82.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(119, 45);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(28, 13);
            this.label75.TabIndex = 111;
            this.label75.Text = "PIN:";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(7, 45);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(32, 13);
            this.label74.TabIndex = 110;
            this.label74.Text = "PUK:";
            // 
            // cbRoamingSIM2
            // 
            this.cbRoamingSIM2.AutoSize = true;
            this.cbRoamingSIM2.Location = new System.Drawing.Point(238, 44);
            this.cbRoamingSIM2.Name = "cbRoamingSIM2";
            this.cbRoamingSIM2.Size = new System.Drawing.Size(69, 17);
            this.cbRoamingSIM2.TabIndex = 108;
            this.cbRoamingSIM2.Text = "Роуминг";
            this.cbRoamingSIM2.UseVisualStyleBackColor = true;
            this.cbRoamingSIM2.CheckedChanged += new System.EventHandler(this.cbRoamingSIM2_CheckedChanged);
            // 
            // cbUseAutoSims
            // 
            this.cbUseAutoSims.AutoSize = true;
            this.cbUseAutoSims.Location = new System.Drawing.Point(343, 69);
            this.cbUseAutoSims.Margin = new System.Windows.Forms.Padding(5);
            this.cbUseAutoSims.Name = "cbUseAutoSims";
            this.cbUseAutoSims.Size = new System.Drawing.Size(145, 17);
            this.cbUseAutoSims.TabIndex = 103;
            this.cbUseAutoSims.Text = "Автопереключение SIM";
            this.cbUseAutoSims.UseVisualStyleBackColor = true;
            this.cbUseAutoSims.CheckedChanged += new System.EventHandler(this.cbUseAutoSims_CheckedChanged);
            // 
            // cbUseSim2
            // 
            this.cbUseSim2.AutoSize = true;
            this.cbUseSim2.Location = new System.Drawing.Point(343, 45);
            this.cbUseSim2.Margin = new System.Windows.Forms.Padding(5);
            this.cbUseSim2.Name = "cbUseSim2";
            this.cbUseSim2.Size = new System.Drawing.Size(127, 17);
            this.cbUseSim2.TabIndex = 102;
            this.cbUseSim2.Text = "Использовать SIM2";
            this.cbUseSim2.UseVisualStyleBackColor = true;
            this.cbUseSim2.CheckedChanged += new System.EventHandler(this.cbUseSim2_CheckedChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(7, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(205, 13);
            this.label13.TabIndex = 100;
            this.label13.Text = "USSD номер проверки баланса карты:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBalanceNumber2
            // 
            this.tbBalanceNumber2.BackColor = System.Drawing.SystemColors.Window;
            this.tbBalanceNumber2.Location = new System.Drawing.Point(238, 16);
            this.tbBalanceNumber2.Name = "tbBalanceNumber2";
            this.tbBalanceNumber2.Size = new System.Drawing.Size(52, 20);
            this.tbBalanceNumber2.TabIndex = 96;
            this.tbBalanceNumber2.TextChanged += new System.EventHandler(this.tbBalanceNumber2_TextChanged);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(218, 20);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(14, 13);
            this.label37.TabIndex = 97;
            this.label37.Text = "#";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(296, 20);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 13);
            this.label56.TabIndex = 98;
            this.label56.Text = "#   или";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelPinCode
            // 
            this._labelPinCode.AutoSize = true;
            this._labelPinCode.Location = new System.Drawing.Point(6, 22);
            this._labelPinCode.Name = "_labelPinCode";
            this._labelPinCode.Size = new System.Drawing.Size(201, 13);
            this._labelPinCode.TabIndex = 36;
            this._labelPinCode.Text = "Код доступа для настроек через СМС:";
            // 
            // gbServiceSIM1
            // 
            this.gbServiceSIM1.Controls.Add(this.tbOwnPhone1);
            this.gbServiceSIM1.Controls.Add(this.label80);
            this.gbServiceSIM1.Controls.Add(this.label73);
            this.gbServiceSIM1.Controls.Add(this.label72);
            this.gbServiceSIM1.Controls.Add(this.cbRoamingSIM1);
            this.gbServiceSIM1.Controls.Add(this.tbPINSIM1);
            this.gbServiceSIM1.Controls.Add(this.tbPUKSIM1);
            this.gbServiceSIM1.Controls.Add(this.label83);
            this.gbServiceSIM1.Controls.Add(this.tbBalanceNumberText);
            this.gbServiceSIM1.Controls.Add(this.tbBalanceNumber);
            this.gbServiceSIM1.Controls.Add(this.label84);
            this.gbServiceSIM1.Controls.Add(this.label85);
            this.gbServiceSIM1.Location = new System.Drawing.Point(9, 45);
            this.gbServiceSIM1.Name = "gbServiceSIM1";
            this.gbServiceSIM1.Size = new System.Drawing.Size(499, 95);
            this.gbServiceSIM1.TabIndex = 66;
            this.gbServiceSIM1.TabStop = false;
            this.gbServiceSIM1.Text = "SIM №1";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(6, 67);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(113, 13);
            this.label80.TabIndex = 111;
            this.label80.Text = "Собственный номер:";
            this.label80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(119, 43);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(28, 13);
            this.label73.TabIndex = 110;
            this.label73.Text = "PIN:";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(7, 43);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(32, 13);
            this.label72.TabIndex = 109;
            this.label72.Text = "PUK:";
            // 
            // cbRoamingSIM1
            // 
            this.cbRoamingSIM1.AutoSize = true;
            this.cbRoamingSIM1.Location = new System.Drawing.Point(238, 42);
            this.cbRoamingSIM1.Name = "cbRoamingSIM1";
            this.cbRoamingSIM1.Size = new System.Drawing.Size(69, 17);
            this.cbRoamingSIM1.TabIndex = 105;
            this.cbRoamingSIM1.Text = "Роуминг";
            this.cbRoamingSIM1.UseVisualStyleBackColor = true;
            this.cbRoamingSIM1.CheckedChanged += new System.EventHandler(this.cbRoamingSIM1_CheckedChanged);
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(7, 20);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(205, 13);
            this.label83.TabIndex = 100;
            this.label83.Text = "USSD номер проверки баланса карты:";
            this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbBalanceNumber
            // 
            this.tbBalanceNumber.BackColor = System.Drawing.SystemColors.Window;
            this.tbBalanceNumber.Location = new System.Drawing.Point(238, 16);
            this.tbBalanceNumber.Name = "tbBalanceNumber";
            this.tbBalanceNumber.Size = new System.Drawing.Size(52, 20);
            this.tbBalanceNumber.TabIndex = 96;
            this.tbBalanceNumber.TextChanged += new System.EventHandler(this.tbBalanceNumber_TextChanged);
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(218, 20);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(14, 13);
            this.label84.TabIndex = 97;
            this.label84.Text = "#";
            this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(296, 20);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(41, 13);
            this.label85.TabIndex = 98;
            this.label85.Text = "#   или";
            this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(label20);
            this.tabPage1.Controls.Add(this.tbPhone1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(524, 555);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "SMS №1";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.panel7);
            this.groupBox2.Controls.Add(this.panel5);
            this.groupBox2.Controls.Add(this.panel6);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Controls.Add(label24);
            this.groupBox2.Controls.Add(label25);
            this.groupBox2.Controls.Add(label22);
            this.groupBox2.Controls.Add(label21);
            this.groupBox2.Controls.Add(this.cbPhone1OFF);
            this.groupBox2.Controls.Add(this.cbPhone1ON);
            this.groupBox2.Location = new System.Drawing.Point(6, 34);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(515, 301);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Идентификатор SMS сообщения:";
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.Controls.Add(this.rbP1_2_10_no);
            this.panel7.Controls.Add(this.rbP1_2_10_yes);
            this.panel7.Controls.Add(this.rbP1_2_10_start);
            this.panel7.Controls.Add(this.rbP1_2_10_stop);
            this.panel7.Location = new System.Drawing.Point(335, 213);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(154, 82);
            this.panel7.TabIndex = 5;
            // 
            // rbP1_2_10_no
            // 
            this.rbP1_2_10_no.AutoSize = true;
            this.rbP1_2_10_no.Location = new System.Drawing.Point(3, 3);
            this.rbP1_2_10_no.Name = "rbP1_2_10_no";
            this.rbP1_2_10_no.Size = new System.Drawing.Size(92, 17);
            this.rbP1_2_10_no.TabIndex = 0;
            this.rbP1_2_10_no.Text = "Не сообщать";
            this.rbP1_2_10_no.UseVisualStyleBackColor = true;
            this.rbP1_2_10_no.CheckedChanged += new System.EventHandler(this.rbP1_2_10_no_CheckedChanged);
            // 
            // rbP1_2_10_yes
            // 
            this.rbP1_2_10_yes.AutoSize = true;
            this.rbP1_2_10_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP1_2_10_yes.Name = "rbP1_2_10_yes";
            this.rbP1_2_10_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP1_2_10_yes.TabIndex = 1;
            this.rbP1_2_10_yes.Text = "Сработал вход 2 (1>0)";
            this.rbP1_2_10_yes.UseVisualStyleBackColor = true;
            this.rbP1_2_10_yes.CheckedChanged += new System.EventHandler(this.rbP1_2_10_yes_CheckedChanged);
            // 
            // rbP1_2_10_start
            // 
            this.rbP1_2_10_start.AutoSize = true;
            this.rbP1_2_10_start.Location = new System.Drawing.Point(3, 57);
            this.rbP1_2_10_start.Name = "rbP1_2_10_start";
            this.rbP1_2_10_start.Size = new System.Drawing.Size(105, 17);
            this.rbP1_2_10_start.TabIndex = 3;
            this.rbP1_2_10_start.Text = "Запуск станции";
            this.rbP1_2_10_start.UseVisualStyleBackColor = true;
            this.rbP1_2_10_start.CheckedChanged += new System.EventHandler(this.rbP1_2_10_start_CheckedChanged);
            // 
            // rbP1_2_10_stop
            // 
            this.rbP1_2_10_stop.AutoSize = true;
            this.rbP1_2_10_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP1_2_10_stop.Name = "rbP1_2_10_stop";
            this.rbP1_2_10_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP1_2_10_stop.TabIndex = 2;
            this.rbP1_2_10_stop.Text = "Останов станции";
            this.rbP1_2_10_stop.UseVisualStyleBackColor = true;
            this.rbP1_2_10_stop.CheckedChanged += new System.EventHandler(this.rbP1_2_10_stop_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.rbP1_1_10_yes);
            this.panel5.Controls.Add(this.rbP1_1_10_no);
            this.panel5.Controls.Add(this.rbP1_1_10_stop);
            this.panel5.Controls.Add(this.rbP1_1_10_start);
            this.panel5.Location = new System.Drawing.Point(19, 213);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(154, 82);
            this.panel5.TabIndex = 4;
            // 
            // rbP1_1_10_yes
            // 
            this.rbP1_1_10_yes.AutoSize = true;
            this.rbP1_1_10_yes.Location = new System.Drawing.Point(3, 22);
            this.rbP1_1_10_yes.Name = "rbP1_1_10_yes";
            this.rbP1_1_10_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP1_1_10_yes.TabIndex = 1;
            this.rbP1_1_10_yes.Text = "Сработал вход 1 (1>0)";
            this.rbP1_1_10_yes.UseVisualStyleBackColor = true;
            this.rbP1_1_10_yes.CheckedChanged += new System.EventHandler(this.rbP1_1_10_yes_CheckedChanged);
            // 
            // rbP1_1_10_no
            // 
            this.rbP1_1_10_no.AutoSize = true;
            this.rbP1_1_10_no.Location = new System.Drawing.Point(3, 4);
            this.rbP1_1_10_no.Name = "rbP1_1_10_no";
            this.rbP1_1_10_no.Size = new System.Drawing.Size(92, 17);
            this.rbP1_1_10_no.TabIndex = 0;
            this.rbP1_1_10_no.Text = "Не сообщать";
            this.rbP1_1_10_no.UseVisualStyleBackColor = true;
            this.rbP1_1_10_no.CheckedChanged += new System.EventHandler(this.rbP1_1_10_no_CheckedChanged);
            // 
            // rbP1_1_10_stop
            // 
            this.rbP1_1_10_stop.AutoSize = true;
            this.rbP1_1_10_stop.Location = new System.Drawing.Point(3, 40);
            this.rbP1_1_10_stop.Name = "rbP1_1_10_stop";
            this.rbP1_1_10_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP1_1_10_stop.TabIndex = 2;
            this.rbP1_1_10_stop.Text = "Останов станции";
            this.rbP1_1_10_stop.UseVisualStyleBackColor = true;
            this.rbP1_1_10_stop.CheckedChanged += new System.EventHandler(this.rbP1_1_10_stop_CheckedChanged);
            // 
            // rbP1_1_10_start
            // 
            this.rbP1_1_10_start.AutoSize = true;
            this.rbP1_1_10_start.Location = new System.Drawing.Point(3, 58);
            this.rbP1_1_10_start.Name = "rbP1_1_10_start";
            this.rbP1_1_10_start.Size = new System.Drawing.Size(105, 17);
            this.rbP1_1_10_start.TabIndex = 3;
            this.rbP1_1_10_start.Text = "Запуск станции";
            this.rbP1_1_10_start.UseVisualStyleBackColor = true;
            this.rbP1_1_10_start.CheckedChanged += new System.EventHandler(this.rbP1_1_10_start_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.Controls.Add(this.rbP1_2_01_yes);
            this.panel6.Controls.Add(this.rbP1_2_01_no);
            this.panel6.Controls.Add(this.rbP1_2_01_stop);
            this.panel6.Controls.Add(this.rbP1_2_01_start);
            this.panel6.Location = new System.Drawing.Point(335, 97);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(154, 82);
            this.panel6.TabIndex = 3;
            // 
            // rbP1_2_01_yes
            // 
            this.rbP1_2_01_yes.AutoSize = true;
            this.rbP1_2_01_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP1_2_01_yes.Name = "rbP1_2_01_yes";
            this.rbP1_2_01_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP1_2_01_yes.TabIndex = 1;
            this.rbP1_2_01_yes.Text = "Сработал вход 2 (0>1)";
            this.rbP1_2_01_yes.UseVisualStyleBackColor = true;
            this.rbP1_2_01_yes.CheckedChanged += new System.EventHandler(this.rbP1_2_01_yes_CheckedChanged);
            // 
            // rbP1_2_01_no
            // 
            this.rbP1_2_01_no.AutoSize = true;
            this.rbP1_2_01_no.Location = new System.Drawing.Point(3, 3);
            this.rbP1_2_01_no.Name = "rbP1_2_01_no";
            this.rbP1_2_01_no.Size = new System.Drawing.Size(92, 17);
            this.rbP1_2_01_no.TabIndex = 0;
            this.rbP1_2_01_no.Text = "Не сообщать";
            this.rbP1_2_01_no.UseVisualStyleBackColor = true;
            this.rbP1_2_01_no.CheckedChanged += new System.EventHandler(this.rbP1_2_01_no_CheckedChanged);
            // 
            // rbP1_2_01_stop
            // 
            this.rbP1_2_01_stop.AutoSize = true;
            this.rbP1_2_01_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP1_2_01_stop.Name = "rbP1_2_01_stop";
            this.rbP1_2_01_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP1_2_01_stop.TabIndex = 2;
            this.rbP1_2_01_stop.Text = "Останов станции";
            this.rbP1_2_01_stop.UseVisualStyleBackColor = true;
            this.rbP1_2_01_stop.CheckedChanged += new System.EventHandler(this.rbP1_2_01_stop_CheckedChanged);
            // 
            // rbP1_2_01_start
            // 
            this.rbP1_2_01_start.AutoSize = true;
            this.rbP1_2_01_start.Location = new System.Drawing.Point(3, 57);
            this.rbP1_2_01_start.Name = "rbP1_2_01_start";
            this.rbP1_2_01_start.Size = new System.Drawing.Size(105, 17);
            this.rbP1_2_01_start.TabIndex = 3;
            this.rbP1_2_01_start.Text = "Запуск станции";
            this.rbP1_2_01_start.UseVisualStyleBackColor = true;
            this.rbP1_2_01_start.CheckedChanged += new System.EventHandler(this.rbP1_2_01_start_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.rbP1_1_01_no);
            this.panel4.Controls.Add(this.rbP1_1_01_yes);
            this.panel4.Controls.Add(this.rbP1_1_01_stop);
            this.panel4.Controls.Add(this.rbP1_1_01_start);
            this.panel4.Location = new System.Drawing.Point(19, 97);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(154, 82);
            this.panel4.TabIndex = 2;
            // 
            // rbP1_1_01_no
            // 
            this.rbP1_1_01_no.AutoSize = true;
            this.rbP1_1_01_no.Location = new System.Drawing.Point(3, 3);
            this.rbP1_1_01_no.Name = "rbP1_1_01_no";
            this.rbP1_1_01_no.Size = new System.Drawing.Size(92, 17);
            this.rbP1_1_01_no.TabIndex = 0;
            this.rbP1_1_01_no.Text = "Не сообщать";
            this.rbP1_1_01_no.UseVisualStyleBackColor = true;
            this.rbP1_1_01_no.CheckedChanged += new System.EventHandler(this.rbP1_1_01_no_CheckedChanged);
            // 
            // rbP1_1_01_yes
            // 
            this.rbP1_1_01_yes.AutoSize = true;
            this.rbP1_1_01_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP1_1_01_yes.Name = "rbP1_1_01_yes";
            this.rbP1_1_01_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP1_1_01_yes.TabIndex = 1;
            this.rbP1_1_01_yes.Text = "Сработал вход 1 (0>1)";
            this.rbP1_1_01_yes.UseVisualStyleBackColor = true;
            this.rbP1_1_01_yes.CheckedChanged += new System.EventHandler(this.rbP1_1_01_yes_CheckedChanged);
            // 
            // rbP1_1_01_stop
            // 
            this.rbP1_1_01_stop.AutoSize = true;
            this.rbP1_1_01_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP1_1_01_stop.Name = "rbP1_1_01_stop";
            this.rbP1_1_01_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP1_1_01_stop.TabIndex = 2;
            this.rbP1_1_01_stop.Text = "Останов станции";
            this.rbP1_1_01_stop.UseVisualStyleBackColor = true;
            this.rbP1_1_01_stop.CheckedChanged += new System.EventHandler(this.rbP1_1_01_stop_CheckedChanged);
            // 
            // rbP1_1_01_start
            // 
            this.rbP1_1_01_start.AutoSize = true;
            this.rbP1_1_01_start.Location = new System.Drawing.Point(3, 57);
            this.rbP1_1_01_start.Name = "rbP1_1_01_start";
            this.rbP1_1_01_start.Size = new System.Drawing.Size(105, 17);
            this.rbP1_1_01_start.TabIndex = 3;
            this.rbP1_1_01_start.Text = "Запуск станции";
            this.rbP1_1_01_start.UseVisualStyleBackColor = true;
            this.rbP1_1_01_start.CheckedChanged += new System.EventHandler(this.rbP1_1_01_start_CheckedChanged);
            // 
            // cbPhone1OFF
            // 
            this.cbPhone1OFF.AutoSize = true;
            this.cbPhone1OFF.Location = new System.Drawing.Point(6, 42);
            this.cbPhone1OFF.Name = "cbPhone1OFF";
            this.cbPhone1OFF.Size = new System.Drawing.Size(205, 17);
            this.cbPhone1OFF.TabIndex = 1;
            this.cbPhone1OFF.Text = "Сообщать при отключении питания";
            this.cbPhone1OFF.UseVisualStyleBackColor = true;
            this.cbPhone1OFF.CheckedChanged += new System.EventHandler(this.cbPhone1OFF_CheckedChanged);
            // 
            // cbPhone1ON
            // 
            this.cbPhone1ON.AutoSize = true;
            this.cbPhone1ON.Location = new System.Drawing.Point(6, 19);
            this.cbPhone1ON.Name = "cbPhone1ON";
            this.cbPhone1ON.Size = new System.Drawing.Size(200, 17);
            this.cbPhone1ON.TabIndex = 0;
            this.cbPhone1ON.Text = "Сообщать при включении питания";
            this.cbPhone1ON.UseVisualStyleBackColor = true;
            this.cbPhone1ON.CheckedChanged += new System.EventHandler(this.cbPhone1ON_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.tbPhone2);
            this.tabPage2.Controls.Add(label30);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(524, 555);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SMS №2";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.panel11);
            this.groupBox3.Controls.Add(this.panel9);
            this.groupBox3.Controls.Add(this.panel10);
            this.groupBox3.Controls.Add(this.panel8);
            this.groupBox3.Controls.Add(label26);
            this.groupBox3.Controls.Add(label27);
            this.groupBox3.Controls.Add(label28);
            this.groupBox3.Controls.Add(label29);
            this.groupBox3.Controls.Add(this.cbPhone2OFF);
            this.groupBox3.Controls.Add(this.cbPhone2ON);
            this.groupBox3.Location = new System.Drawing.Point(6, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(515, 301);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Идентификатор SMS сообщения:";
            // 
            // panel11
            // 
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel11.Controls.Add(this.rbP2_2_10_no);
            this.panel11.Controls.Add(this.rbP2_2_10_start);
            this.panel11.Controls.Add(this.rbP2_2_10_yes);
            this.panel11.Controls.Add(this.rbP2_2_10_stop);
            this.panel11.Location = new System.Drawing.Point(335, 213);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(154, 82);
            this.panel11.TabIndex = 5;
            // 
            // rbP2_2_10_no
            // 
            this.rbP2_2_10_no.AutoSize = true;
            this.rbP2_2_10_no.Location = new System.Drawing.Point(3, 3);
            this.rbP2_2_10_no.Name = "rbP2_2_10_no";
            this.rbP2_2_10_no.Size = new System.Drawing.Size(92, 17);
            this.rbP2_2_10_no.TabIndex = 0;
            this.rbP2_2_10_no.TabStop = true;
            this.rbP2_2_10_no.Text = "Не сообщать";
            this.rbP2_2_10_no.UseVisualStyleBackColor = true;
            this.rbP2_2_10_no.CheckedChanged += new System.EventHandler(this.rbP2_2_10_no_CheckedChanged);
            // 
            // rbP2_2_10_start
            // 
            this.rbP2_2_10_start.AutoSize = true;
            this.rbP2_2_10_start.Location = new System.Drawing.Point(3, 57);
            this.rbP2_2_10_start.Name = "rbP2_2_10_start";
            this.rbP2_2_10_start.Size = new System.Drawing.Size(105, 17);
            this.rbP2_2_10_start.TabIndex = 3;
            this.rbP2_2_10_start.TabStop = true;
            this.rbP2_2_10_start.Text = "Запуск станции";
            this.rbP2_2_10_start.UseVisualStyleBackColor = true;
            this.rbP2_2_10_start.CheckedChanged += new System.EventHandler(this.rbP2_2_10_start_CheckedChanged);
            // 
            // rbP2_2_10_yes
            // 
            this.rbP2_2_10_yes.AutoSize = true;
            this.rbP2_2_10_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP2_2_10_yes.Name = "rbP2_2_10_yes";
            this.rbP2_2_10_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP2_2_10_yes.TabIndex = 1;
            this.rbP2_2_10_yes.TabStop = true;
            this.rbP2_2_10_yes.Text = "Сработал вход 2 (1>0)";
            this.rbP2_2_10_yes.UseVisualStyleBackColor = true;
            this.rbP2_2_10_yes.CheckedChanged += new System.EventHandler(this.rbP2_2_10_yes_CheckedChanged);
            // 
            // rbP2_2_10_stop
            // 
            this.rbP2_2_10_stop.AutoSize = true;
            this.rbP2_2_10_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP2_2_10_stop.Name = "rbP2_2_10_stop";
            this.rbP2_2_10_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP2_2_10_stop.TabIndex = 2;
            this.rbP2_2_10_stop.TabStop = true;
            this.rbP2_2_10_stop.Text = "Останов станции";
            this.rbP2_2_10_stop.UseVisualStyleBackColor = true;
            this.rbP2_2_10_stop.CheckedChanged += new System.EventHandler(this.rbP2_2_10_stop_CheckedChanged);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.rbP2_1_10_no);
            this.panel9.Controls.Add(this.rbP2_1_10_yes);
            this.panel9.Controls.Add(this.rbP2_1_10_stop);
            this.panel9.Controls.Add(this.rbP2_1_10_start);
            this.panel9.Location = new System.Drawing.Point(19, 213);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(154, 82);
            this.panel9.TabIndex = 4;
            // 
            // rbP2_1_10_no
            // 
            this.rbP2_1_10_no.AutoSize = true;
            this.rbP2_1_10_no.Location = new System.Drawing.Point(3, 4);
            this.rbP2_1_10_no.Name = "rbP2_1_10_no";
            this.rbP2_1_10_no.Size = new System.Drawing.Size(92, 17);
            this.rbP2_1_10_no.TabIndex = 0;
            this.rbP2_1_10_no.TabStop = true;
            this.rbP2_1_10_no.Text = "Не сообщать";
            this.rbP2_1_10_no.UseVisualStyleBackColor = true;
            this.rbP2_1_10_no.CheckedChanged += new System.EventHandler(this.rbP2_1_10_no_CheckedChanged);
            // 
            // rbP2_1_10_yes
            // 
            this.rbP2_1_10_yes.AutoSize = true;
            this.rbP2_1_10_yes.Location = new System.Drawing.Point(3, 22);
            this.rbP2_1_10_yes.Name = "rbP2_1_10_yes";
            this.rbP2_1_10_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP2_1_10_yes.TabIndex = 1;
            this.rbP2_1_10_yes.TabStop = true;
            this.rbP2_1_10_yes.Text = "Сработал вход 1 (1>0)";
            this.rbP2_1_10_yes.UseVisualStyleBackColor = true;
            this.rbP2_1_10_yes.CheckedChanged += new System.EventHandler(this.rbP2_1_10_yes_CheckedChanged);
            // 
            // rbP2_1_10_stop
            // 
            this.rbP2_1_10_stop.AutoSize = true;
            this.rbP2_1_10_stop.Location = new System.Drawing.Point(3, 40);
            this.rbP2_1_10_stop.Name = "rbP2_1_10_stop";
            this.rbP2_1_10_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP2_1_10_stop.TabIndex = 2;
            this.rbP2_1_10_stop.TabStop = true;
            this.rbP2_1_10_stop.Text = "Останов станции";
            this.rbP2_1_10_stop.UseVisualStyleBackColor = true;
            this.rbP2_1_10_stop.CheckedChanged += new System.EventHandler(this.rbP2_1_10_stop_CheckedChanged);
            // 
            // rbP2_1_10_start
            // 
            this.rbP2_1_10_start.AutoSize = true;
            this.rbP2_1_10_start.Location = new System.Drawing.Point(3, 58);
            this.rbP2_1_10_start.Name = "rbP2_1_10_start";
            this.rbP2_1_10_start.Size = new System.Drawing.Size(105, 17);
            this.rbP2_1_10_start.TabIndex = 3;
            this.rbP2_1_10_start.TabStop = true;
            this.rbP2_1_10_start.Text = "Запуск станции";
            this.rbP2_1_10_start.UseVisualStyleBackColor = true;
            this.rbP2_1_10_start.CheckedChanged += new System.EventHandler(this.rbP2_1_10_start_CheckedChanged);
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.Controls.Add(this.rbP2_2_01_no);
            this.panel10.Controls.Add(this.rbP2_2_01_yes);
            this.panel10.Controls.Add(this.rbP2_2_01_stop);
            this.panel10.Controls.Add(this.rbP2_2_01_start);
            this.panel10.Location = new System.Drawing.Point(335, 97);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(154, 82);
            this.panel10.TabIndex = 3;
            // 
            // rbP2_2_01_no
            // 
            this.rbP2_2_01_no.AutoSize = true;
            this.rbP2_2_01_no.Location = new System.Drawing.Point(3, 3);
            this.rbP2_2_01_no.Name = "rbP2_2_01_no";
            this.rbP2_2_01_no.Size = new System.Drawing.Size(92, 17);
            this.rbP2_2_01_no.TabIndex = 0;
            this.rbP2_2_01_no.TabStop = true;
            this.rbP2_2_01_no.Text = "Не сообщать";
            this.rbP2_2_01_no.UseVisualStyleBackColor = true;
            this.rbP2_2_01_no.CheckedChanged += new System.EventHandler(this.rbP2_2_01_no_CheckedChanged);
            // 
            // rbP2_2_01_yes
            // 
            this.rbP2_2_01_yes.AutoSize = true;
            this.rbP2_2_01_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP2_2_01_yes.Name = "rbP2_2_01_yes";
            this.rbP2_2_01_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP2_2_01_yes.TabIndex = 1;
            this.rbP2_2_01_yes.TabStop = true;
            this.rbP2_2_01_yes.Text = "Сработал вход 2 (0>1)";
            this.rbP2_2_01_yes.UseVisualStyleBackColor = true;
            this.rbP2_2_01_yes.CheckedChanged += new System.EventHandler(this.rbP2_2_01_yes_CheckedChanged);
            // 
            // rbP2_2_01_stop
            // 
            this.rbP2_2_01_stop.AutoSize = true;
            this.rbP2_2_01_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP2_2_01_stop.Name = "rbP2_2_01_stop";
            this.rbP2_2_01_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP2_2_01_stop.TabIndex = 2;
            this.rbP2_2_01_stop.TabStop = true;
            this.rbP2_2_01_stop.Text = "Останов станции";
            this.rbP2_2_01_stop.UseVisualStyleBackColor = true;
            this.rbP2_2_01_stop.CheckedChanged += new System.EventHandler(this.rbP2_2_01_stop_CheckedChanged);
            // 
            // rbP2_2_01_start
            // 
            this.rbP2_2_01_start.AutoSize = true;
            this.rbP2_2_01_start.Location = new System.Drawing.Point(3, 57);
            this.rbP2_2_01_start.Name = "rbP2_2_01_start";
            this.rbP2_2_01_start.Size = new System.Drawing.Size(105, 17);
            this.rbP2_2_01_start.TabIndex = 3;
            this.rbP2_2_01_start.TabStop = true;
            this.rbP2_2_01_start.Text = "Запуск станции";
            this.rbP2_2_01_start.UseVisualStyleBackColor = true;
            this.rbP2_2_01_start.CheckedChanged += new System.EventHandler(this.rbP2_2_01_start_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.rbP2_1_01_no);
            this.panel8.Controls.Add(this.rbP2_1_01_yes);
            this.panel8.Controls.Add(this.rbP2_1_01_stop);
            this.panel8.Controls.Add(this.rbP2_1_01_start);
            this.panel8.Location = new System.Drawing.Point(19, 97);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(154, 82);
            this.panel8.TabIndex = 2;
            // 
            // rbP2_1_01_no
            // 
            this.rbP2_1_01_no.AutoSize = true;
            this.rbP2_1_01_no.Location = new System.Drawing.Point(3, 3);
            this.rbP2_1_01_no.Name = "rbP2_1_01_no";
            this.rbP2_1_01_no.Size = new System.Drawing.Size(92, 17);
            this.rbP2_1_01_no.TabIndex = 0;
            this.rbP2_1_01_no.TabStop = true;
            this.rbP2_1_01_no.Text = "Не сообщать";
            this.rbP2_1_01_no.UseVisualStyleBackColor = true;
            this.rbP2_1_01_no.CheckedChanged += new System.EventHandler(this.rbP2_1_01_no_CheckedChanged);
            // 
            // rbP2_1_01_yes
            // 
            this.rbP2_1_01_yes.AutoSize = true;
            this.rbP2_1_01_yes.Location = new System.Drawing.Point(3, 21);
            this.rbP2_1_01_yes.Name = "rbP2_1_01_yes";
            this.rbP2_1_01_yes.Size = new System.Drawing.Size(135, 17);
            this.rbP2_1_01_yes.TabIndex = 1;
            this.rbP2_1_01_yes.TabStop = true;
            this.rbP2_1_01_yes.Text = "Сработал вход 1 (0>1)";
            this.rbP2_1_01_yes.UseVisualStyleBackColor = true;
            this.rbP2_1_01_yes.CheckedChanged += new System.EventHandler(this.rbP2_1_01_yes_CheckedChanged);
            // 
            // rbP2_1_01_stop
            // 
            this.rbP2_1_01_stop.AutoSize = true;
            this.rbP2_1_01_stop.Location = new System.Drawing.Point(3, 39);
            this.rbP2_1_01_stop.Name = "rbP2_1_01_stop";
            this.rbP2_1_01_stop.Size = new System.Drawing.Size(112, 17);
            this.rbP2_1_01_stop.TabIndex = 2;
            this.rbP2_1_01_stop.TabStop = true;
            this.rbP2_1_01_stop.Text = "Останов станции";
            this.rbP2_1_01_stop.UseVisualStyleBackColor = true;
            this.rbP2_1_01_stop.CheckedChanged += new System.EventHandler(this.rbP2_1_01_stop_CheckedChanged);
            // 
            // rbP2_1_01_start
            // 
            this.rbP2_1_01_start.AutoSize = true;
            this.rbP2_1_01_start.Location = new System.Drawing.Point(3, 57);
            this.rbP2_1_01_start.Name = "rbP2_1_01_start";
            this.rbP2_1_01_start.Size = new System.Drawing.Size(105, 17);
            this.rbP2_1_01_start.TabIndex = 3;
            this.rbP2_1_01_start.TabStop = true;
            this.rbP2_1_01_start.Text = "Запуск станции";
            this.rbP2_1_01_start.UseVisualStyleBackColor = true;
            this.rbP2_1_01_start.CheckedChanged += new System.EventHandler(this.rbP2_1_01_start_CheckedChanged);
            // 
            // cbPhone2OFF
            // 
            this.cbPhone2OFF.AutoSize = true;
            this.cbPhone2OFF.Location = new System.Drawing.Point(6, 42);
            this.cbPhone2OFF.Name = "cbPhone2OFF";
            this.cbPhone2OFF.Size = new System.Drawing.Size(205, 17);
            this.cbPhone2OFF.TabIndex = 1;
            this.cbPhone2OFF.Text = "Сообщать при отключении питания";
            this.cbPhone2OFF.UseVisualStyleBackColor = true;
            this.cbPhone2OFF.CheckedChanged += new System.EventHandler(this.cbPhone2OFF_CheckedChanged);
            // 
            // cbPhone2ON
            // 
            this.cbPhone2ON.AutoSize = true;
            this.cbPhone2ON.Location = new System.Drawing.Point(6, 19);
            this.cbPhone2ON.Name = "cbPhone2ON";
            this.cbPhone2ON.Size = new System.Drawing.Size(200, 17);
            this.cbPhone2ON.TabIndex = 0;
            this.cbPhone2ON.Text = "Сообщать при включении питания";
            this.cbPhone2ON.UseVisualStyleBackColor = true;
            this.cbPhone2ON.CheckedChanged += new System.EventHandler(this.cbPhone2ON_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.AutoScroll = true;
            this.tabPage3.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.gbFTP);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(524, 555);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "GPRS";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbFTPSite);
            this.groupBox4.Controls.Add(this.gbSIM2);
            this.groupBox4.Controls.Add(this._labelProtocolType);
            this.groupBox4.Controls.Add(this._cbProtocolType);
            this.groupBox4.Controls.Add(this.gbSIM1);
            this.groupBox4.Controls.Add(this._lbDNS2);
            this.groupBox4.Controls.Add(this.cbConnType);
            this.groupBox4.Controls.Add(this.label49);
            this.groupBox4.Controls.Add(this.label50);
            this.groupBox4.Controls.Add(this.tbPortConnect);
            this.groupBox4.Controls.Add(label35);
            this.groupBox4.Controls.Add(label34);
            this.groupBox4.Controls.Add(label33);
            this.groupBox4.Controls.Add(label32);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(514, 266);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Настройка GPRS:";
            // 
            // gbSIM2
            // 
            this.gbSIM2.Controls.Add(this.tbGPRSLogin2);
            this.gbSIM2.Controls.Add(this.tbGPRSPassword2);
            this.gbSIM2.Controls.Add(this.tbGPRSEntryPoint2);
            this.gbSIM2.Controls.Add(this.tbGPRSDNS2_SIM2);
            this.gbSIM2.Controls.Add(this.tbGPRSDNS_SIM2);
            this.gbSIM2.Location = new System.Drawing.Point(358, 50);
            this.gbSIM2.Name = "gbSIM2";
            this.gbSIM2.Size = new System.Drawing.Size(150, 154);
            this.gbSIM2.TabIndex = 64;
            this.gbSIM2.TabStop = false;
            this.gbSIM2.Text = "SIM №2";
            // 
            // _labelProtocolType
            // 
            this._labelProtocolType.AutoSize = true;
            this._labelProtocolType.Location = new System.Drawing.Point(7, 26);
            this._labelProtocolType.Name = "_labelProtocolType";
            this._labelProtocolType.Size = new System.Drawing.Size(118, 13);
            this._labelProtocolType.TabIndex = 61;
            this._labelProtocolType.Text = "Тип протокола GPRS:";
            // 
            // _cbProtocolType
            // 
            this._cbProtocolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbProtocolType.DropDownWidth = 190;
            this._cbProtocolType.FormattingEnabled = true;
            this._cbProtocolType.Items.AddRange(new object[] {
            "программный",
            "QUECTEL"});
            this._cbProtocolType.Location = new System.Drawing.Point(131, 23);
            this._cbProtocolType.Name = "_cbProtocolType";
            this._cbProtocolType.Size = new System.Drawing.Size(377, 21);
            this._cbProtocolType.TabIndex = 62;
            this._cbProtocolType.SelectedIndexChanged += new System.EventHandler(this._cbProtocolType_SelectedIndexChanged);
            // 
            // gbSIM1
            // 
            this.gbSIM1.Controls.Add(this.tbGPRSLogin);
            this.gbSIM1.Controls.Add(this.tbGPRSPassword);
            this.gbSIM1.Controls.Add(this.tbGPRSEntryPoint);
            this.gbSIM1.Controls.Add(this.tbGPRSDNS2);
            this.gbSIM1.Controls.Add(this.tbGPRSDNS);
            this.gbSIM1.Location = new System.Drawing.Point(202, 50);
            this.gbSIM1.Name = "gbSIM1";
            this.gbSIM1.Size = new System.Drawing.Size(150, 154);
            this.gbSIM1.TabIndex = 63;
            this.gbSIM1.TabStop = false;
            this.gbSIM1.Text = "SIM №1";
            // 
            // _lbDNS2
            // 
            this._lbDNS2.AutoSize = true;
            this._lbDNS2.Location = new System.Drawing.Point(7, 179);
            this._lbDNS2.Name = "_lbDNS2";
            this._lbDNS2.Size = new System.Drawing.Size(79, 13);
            this._lbDNS2.TabIndex = 60;
            this._lbDNS2.Text = "Сервер DNS2:";
            // 
            // cbConnType
            // 
            this.cbConnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbConnType.DropDownWidth = 450;
            this.cbConnType.FormattingEnabled = true;
            this.cbConnType.Location = new System.Drawing.Point(144, 236);
            this.cbConnType.Name = "cbConnType";
            this.cbConnType.Size = new System.Drawing.Size(364, 21);
            this.cbConnType.TabIndex = 54;
            this.cbConnType.DropDown += new System.EventHandler(this.cbConnType_DropDown);
            this.cbConnType.SelectedIndexChanged += new System.EventHandler(this.cbConnType_SelectedIndexChanged);
            this.cbConnType.DropDownClosed += new System.EventHandler(this.cbConnType_DropDownClosed);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(7, 241);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(132, 13);
            this.label49.TabIndex = 56;
            this.label49.Text = "Тип подключения GPRS:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(7, 213);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(192, 13);
            this.label50.TabIndex = 55;
            this.label50.Text = "Адрес сайта и порт для соединения:";
            // 
            // gbFTP
            // 
            this.gbFTP.Controls.Add(this.tbPeriodCommandCheck);
            this.gbFTP.Controls.Add(this.label36);
            this.gbFTP.Controls.Add(this.tbFTPPassword);
            this.gbFTP.Controls.Add(label38);
            this.gbFTP.Controls.Add(this.tbFTPLogin);
            this.gbFTP.Controls.Add(label39);
            this.gbFTP.Controls.Add(this.cbGPRSOut1);
            this.gbFTP.Controls.Add(this.cbGPRSOut2);
            this.gbFTP.Controls.Add(this.TimerRD_actions);
            this.gbFTP.Controls.Add(this.cbGPRS_OFF);
            this.gbFTP.Controls.Add(this.SendIN2_actions);
            this.gbFTP.Controls.Add(this.cbGPRS_ON);
            this.gbFTP.Controls.Add(this.label45);
            this.gbFTP.Controls.Add(this.tbGPRSPeriodAutoDial);
            this.gbFTP.Controls.Add(this.panel12);
            this.gbFTP.Controls.Add(label31);
            this.gbFTP.Controls.Add(this.SendIN1_actions);
            this.gbFTP.Controls.Add(this.cbGPRS_SentByTimer);
            this.gbFTP.Controls.Add(this.panel13);
            this.gbFTP.Controls.Add(this.label46);
            this.gbFTP.Location = new System.Drawing.Point(6, 278);
            this.gbFTP.Name = "gbFTP";
            this.gbFTP.Size = new System.Drawing.Size(514, 245);
            this.gbFTP.TabIndex = 1;
            this.gbFTP.TabStop = false;
            this.gbFTP.Text = "Настройка FTP:";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(6, 206);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(247, 31);
            this.label36.TabIndex = 49;
            this.label36.Text = "Период опроса сервера на наличие команд (если 255, то опрос не производится) (сек" +
                ".):";
            // 
            // cbGPRSOut1
            // 
            this.cbGPRSOut1.AutoSize = true;
            this.cbGPRSOut1.Location = new System.Drawing.Point(22, 23);
            this.cbGPRSOut1.Name = "cbGPRSOut1";
            this.cbGPRSOut1.Size = new System.Drawing.Size(155, 17);
            this.cbGPRSOut1.TabIndex = 0;
            this.cbGPRSOut1.Text = "Контролировать вход №1";
            this.cbGPRSOut1.UseVisualStyleBackColor = true;
            this.cbGPRSOut1.CheckedChanged += new System.EventHandler(this.cbGPRSOut1_CheckedChanged);
            // 
            // cbGPRSOut2
            // 
            this.cbGPRSOut2.AutoSize = true;
            this.cbGPRSOut2.Location = new System.Drawing.Point(333, 23);
            this.cbGPRSOut2.Name = "cbGPRSOut2";
            this.cbGPRSOut2.Size = new System.Drawing.Size(155, 17);
            this.cbGPRSOut2.TabIndex = 2;
            this.cbGPRSOut2.Text = "Контролировать вход №2";
            this.cbGPRSOut2.UseVisualStyleBackColor = true;
            this.cbGPRSOut2.CheckedChanged += new System.EventHandler(this.cbGPRSOut2_CheckedChanged);
            // 
            // TimerRD_actions
            // 
            this.TimerRD_actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimerRD_actions.DropDownWidth = 190;
            this.TimerRD_actions.FormattingEnabled = true;
            this.TimerRD_actions.Location = new System.Drawing.Point(352, 130);
            this.TimerRD_actions.Name = "TimerRD_actions";
            this.TimerRD_actions.Size = new System.Drawing.Size(156, 21);
            this.TimerRD_actions.TabIndex = 52;
            this.TimerRD_actions.SelectedIndexChanged += new System.EventHandler(this.TimerRD_actions_SelectedIndexChanged);
            // 
            // cbGPRS_OFF
            // 
            this.cbGPRS_OFF.AutoSize = true;
            this.cbGPRS_OFF.Location = new System.Drawing.Point(7, 108);
            this.cbGPRS_OFF.Name = "cbGPRS_OFF";
            this.cbGPRS_OFF.Size = new System.Drawing.Size(248, 17);
            this.cbGPRS_OFF.TabIndex = 4;
            this.cbGPRS_OFF.Text = "Сообщать об отключении сетевого питания";
            this.cbGPRS_OFF.UseVisualStyleBackColor = true;
            this.cbGPRS_OFF.CheckedChanged += new System.EventHandler(this.cbGPRS_OFF_CheckedChanged);
            // 
            // SendIN2_actions
            // 
            this.SendIN2_actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SendIN2_actions.DropDownWidth = 190;
            this.SendIN2_actions.FormattingEnabled = true;
            this.SendIN2_actions.Location = new System.Drawing.Point(318, 81);
            this.SendIN2_actions.Name = "SendIN2_actions";
            this.SendIN2_actions.Size = new System.Drawing.Size(190, 21);
            this.SendIN2_actions.TabIndex = 49;
            this.SendIN2_actions.SelectedIndexChanged += new System.EventHandler(this.SendIN2_actions_SelectedIndexChanged);
            // 
            // cbGPRS_ON
            // 
            this.cbGPRS_ON.AutoSize = true;
            this.cbGPRS_ON.Location = new System.Drawing.Point(268, 108);
            this.cbGPRS_ON.Name = "cbGPRS_ON";
            this.cbGPRS_ON.Size = new System.Drawing.Size(236, 17);
            this.cbGPRS_ON.TabIndex = 5;
            this.cbGPRS_ON.Text = "Сообщать о появлении сетевого питания";
            this.cbGPRS_ON.UseVisualStyleBackColor = true;
            this.cbGPRS_ON.CheckedChanged += new System.EventHandler(this.cbGPRS_ON_CheckedChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(330, 65);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(162, 13);
            this.label45.TabIndex = 51;
            this.label45.Text = "Что читать при срабатывании:";
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.rbGPRS1_10);
            this.panel12.Controls.Add(this.rbGPRS1_01);
            this.panel12.Location = new System.Drawing.Point(39, 39);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(135, 23);
            this.panel12.TabIndex = 1;
            // 
            // SendIN1_actions
            // 
            this.SendIN1_actions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SendIN1_actions.DropDownWidth = 190;
            this.SendIN1_actions.FormattingEnabled = true;
            this.SendIN1_actions.Location = new System.Drawing.Point(7, 81);
            this.SendIN1_actions.Name = "SendIN1_actions";
            this.SendIN1_actions.Size = new System.Drawing.Size(190, 21);
            this.SendIN1_actions.TabIndex = 48;
            this.SendIN1_actions.SelectedIndexChanged += new System.EventHandler(this.SendIN1_actions_SelectedIndexChanged);
            // 
            // cbGPRS_SentByTimer
            // 
            this.cbGPRS_SentByTimer.AutoSize = true;
            this.cbGPRS_SentByTimer.Location = new System.Drawing.Point(7, 133);
            this.cbGPRS_SentByTimer.Name = "cbGPRS_SentByTimer";
            this.cbGPRS_SentByTimer.Size = new System.Drawing.Size(248, 17);
            this.cbGPRS_SentByTimer.TabIndex = 6;
            this.cbGPRS_SentByTimer.Text = "Передавать хронологию с периодом GPRS:";
            this.cbGPRS_SentByTimer.UseVisualStyleBackColor = true;
            this.cbGPRS_SentByTimer.CheckedChanged += new System.EventHandler(this.cbGPRS_SentByTimer_CheckedChanged);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.rbGPRS2_01);
            this.panel13.Controls.Add(this.rbGPRS2_10);
            this.panel13.Location = new System.Drawing.Point(350, 39);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(135, 23);
            this.panel13.TabIndex = 3;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(20, 65);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(162, 13);
            this.label46.TabIndex = 50;
            this.label46.Text = "Что читать при срабатывании:";
            // 
            // tabPage6
            // 
            this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage6.Controls.Add(this.tbLanPortController);
            this.tabPage6.Controls.Add(this.label68);
            this.tabPage6.Controls.Add(this.tbLanIpAddressController);
            this.tabPage6.Controls.Add(this.label69);
            this.tabPage6.Controls.Add(this.Filter_MODBUS_LAN);
            this.tabPage6.Controls.Add(this._cbLanType);
            this.tabPage6.Controls.Add(this._labelLanType);
            this.tabPage6.Controls.Add(this.label54);
            this.tabPage6.Controls.Add(this.tbLanPort);
            this.tabPage6.Controls.Add(this.tbLanMask);
            this.tabPage6.Controls.Add(this.label53);
            this.tabPage6.Controls.Add(this.label52);
            this.tabPage6.Controls.Add(this.tbLanIpAddress);
            this.tabPage6.Controls.Add(this.label51);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(524, 555);
            this.tabPage6.TabIndex = 5;
            this.tabPage6.Text = "LAN";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(38, 194);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(103, 13);
            this.label68.TabIndex = 108;
            this.label68.Text = "Порт контроллера:";
            this.label68.Visible = false;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(20, 168);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(121, 13);
            this.label69.TabIndex = 107;
            this.label69.Text = "IP адрес контроллера:";
            this.label69.Visible = false;
            // 
            // Filter_MODBUS_LAN
            // 
            this.Filter_MODBUS_LAN.AutoSize = true;
            this.Filter_MODBUS_LAN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Filter_MODBUS_LAN.Location = new System.Drawing.Point(147, 142);
            this.Filter_MODBUS_LAN.Name = "Filter_MODBUS_LAN";
            this.Filter_MODBUS_LAN.Size = new System.Drawing.Size(280, 17);
            this.Filter_MODBUS_LAN.TabIndex = 105;
            this.Filter_MODBUS_LAN.Text = "Фильтрация запросов по адресу MODBUS";
            this.Filter_MODBUS_LAN.UseVisualStyleBackColor = true;
            this.Filter_MODBUS_LAN.Visible = false;
            this.Filter_MODBUS_LAN.CheckedChanged += new System.EventHandler(this.FilterMODBUS_LAN_CheckedChanged);
            // 
            // _cbLanType
            // 
            this._cbLanType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._cbLanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbLanType.DropDownWidth = 350;
            this._cbLanType.FormattingEnabled = true;
            this._cbLanType.Location = new System.Drawing.Point(147, 115);
            this._cbLanType.Name = "_cbLanType";
            this._cbLanType.Size = new System.Drawing.Size(284, 21);
            this._cbLanType.TabIndex = 57;
            this._cbLanType.Visible = false;
            this._cbLanType.SelectedIndexChanged += new System.EventHandler(this._cbLanType_SelectedIndexChanged);
            // 
            // _labelLanType
            // 
            this._labelLanType.AutoSize = true;
            this._labelLanType.Location = new System.Drawing.Point(18, 118);
            this._labelLanType.Name = "_labelLanType";
            this._labelLanType.Size = new System.Drawing.Size(123, 13);
            this._labelLanType.TabIndex = 58;
            this._labelLanType.Text = "Тип подключения LAN:";
            this._labelLanType.Visible = false;
            // 
            // label54
            // 
            this.label54.Dock = System.Windows.Forms.DockStyle.Top;
            this.label54.ForeColor = System.Drawing.Color.Red;
            this.label54.Location = new System.Drawing.Point(3, 3);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(518, 13);
            this.label54.TabIndex = 46;
            this.label54.Text = "Настройки доступны только для V4.00 и выше!";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(106, 88);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(35, 13);
            this.label53.TabIndex = 43;
            this.label53.Text = "Порт:";
            this.label53.Visible = false;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(98, 62);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(43, 13);
            this.label52.TabIndex = 42;
            this.label52.Text = "Маска:";
            this.label52.Visible = false;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(88, 35);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(53, 13);
            this.label51.TabIndex = 41;
            this.label51.Text = "IP адрес:";
            this.label51.Visible = false;
            // 
            // tabPageSMS
            // 
            this.tabPageSMS.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageSMS.Controls.Add(this.onClearArrivedSMS);
            this.tabPageSMS.Controls.Add(this.richArrivedSMS);
            this.tabPageSMS.Controls.Add(this.label67);
            this.tabPageSMS.Controls.Add(this.lSymbolCount);
            this.tabPageSMS.Controls.Add(this.label70);
            this.tabPageSMS.Controls.Add(this.btSaveAsTemplate);
            this.tabPageSMS.Controls.Add(this.btSend);
            this.tabPageSMS.Controls.Add(this.richSMSData);
            this.tabPageSMS.Controls.Add(this.cbTemplate);
            this.tabPageSMS.Controls.Add(this.label71);
            this.tabPageSMS.Location = new System.Drawing.Point(4, 22);
            this.tabPageSMS.Name = "tabPageSMS";
            this.tabPageSMS.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSMS.Size = new System.Drawing.Size(524, 555);
            this.tabPageSMS.TabIndex = 6;
            this.tabPageSMS.Text = "SMS";
            // 
            // onClearArrivedSMS
            // 
            this.onClearArrivedSMS.Location = new System.Drawing.Point(6, 454);
            this.onClearArrivedSMS.Name = "onClearArrivedSMS";
            this.onClearArrivedSMS.Size = new System.Drawing.Size(75, 23);
            this.onClearArrivedSMS.TabIndex = 57;
            this.onClearArrivedSMS.Text = "Очистить...";
            this.onClearArrivedSMS.UseVisualStyleBackColor = true;
            this.onClearArrivedSMS.Click += new System.EventHandler(this.onClearArrivedSMS_Click);
            // 
            // richArrivedSMS
            // 
            this.richArrivedSMS.BackColor = System.Drawing.SystemColors.Window;
            this.richArrivedSMS.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.richArrivedSMS.Location = new System.Drawing.Point(6, 233);
            this.richArrivedSMS.Name = "richArrivedSMS";
            this.richArrivedSMS.ReadOnly = true;
            this.richArrivedSMS.Size = new System.Drawing.Size(507, 215);
            this.richArrivedSMS.TabIndex = 56;
            this.richArrivedSMS.Text = "";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label67.Location = new System.Drawing.Point(374, 7);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(139, 9);
            this.label67.TabIndex = 55;
            this.label67.Text = "(удалить шаблон из списка Ctrl+Del)";
            // 
            // lSymbolCount
            // 
            this.lSymbolCount.AutoSize = true;
            this.lSymbolCount.Location = new System.Drawing.Point(130, 43);
            this.lSymbolCount.Name = "lSymbolCount";
            this.lSymbolCount.Size = new System.Drawing.Size(13, 13);
            this.lSymbolCount.TabIndex = 23;
            this.lSymbolCount.Text = "0";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(3, 43);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(122, 13);
            this.label70.TabIndex = 21;
            this.label70.Text = "Количество символов:";
            // 
            // btSaveAsTemplate
            // 
            this.btSaveAsTemplate.Enabled = false;
            this.btSaveAsTemplate.Location = new System.Drawing.Point(6, 204);
            this.btSaveAsTemplate.Name = "btSaveAsTemplate";
            this.btSaveAsTemplate.Size = new System.Drawing.Size(136, 23);
            this.btSaveAsTemplate.TabIndex = 20;
            this.btSaveAsTemplate.Text = "Сохранить как шаблон";
            this.btSaveAsTemplate.UseVisualStyleBackColor = true;
            this.btSaveAsTemplate.Click += new System.EventHandler(this.btSaveAsTemplate_Click);
            // 
            // btSend
            // 
            this.btSend.Location = new System.Drawing.Point(148, 204);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(75, 23);
            this.btSend.TabIndex = 19;
            this.btSend.Text = "Отправить";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // richSMSData
            // 
            this.richSMSData.Location = new System.Drawing.Point(6, 59);
            this.richSMSData.MaxLength = 140;
            this.richSMSData.Name = "richSMSData";
            this.richSMSData.Size = new System.Drawing.Size(507, 139);
            this.richSMSData.TabIndex = 18;
            this.richSMSData.Text = "";
            this.richSMSData.TextChanged += new System.EventHandler(this.richSMSData_TextChanged);
            // 
            // cbTemplate
            // 
            this.cbTemplate.FormattingEnabled = true;
            this.cbTemplate.Location = new System.Drawing.Point(6, 19);
            this.cbTemplate.Name = "cbTemplate";
            this.cbTemplate.Size = new System.Drawing.Size(507, 21);
            this.cbTemplate.TabIndex = 17;
            this.cbTemplate.SelectedIndexChanged += new System.EventHandler(this.cbTemplate_SelectedIndexChanged);
            this.cbTemplate.TextChanged += new System.EventHandler(this.cbTemplate_TextChanged);
            this.cbTemplate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbTemplate_KeyDown);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(3, 3);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(131, 13);
            this.label71.TabIndex = 16;
            this.label71.Text = "Используемый шаблон: ";
            // 
            // label47
            // 
            label47.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label47.AutoSize = true;
            label47.Location = new System.Drawing.Point(15, 9);
            label47.Name = "label47";
            label47.Size = new System.Drawing.Size(92, 13);
            label47.TabIndex = 43;
            label47.Text = "Название порта:";
            // 
            // label48
            // 
            label48.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label48.AutoSize = true;
            label48.Location = new System.Drawing.Point(9, 36);
            label48.Name = "label48";
            label48.Size = new System.Drawing.Size(98, 13);
            label48.TabIndex = 44;
            label48.Text = "Номер для связи:";
            // 
            // label55
            // 
            label55.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label55.AutoSize = true;
            label55.Location = new System.Drawing.Point(15, 9);
            label55.Name = "label55";
            label55.Size = new System.Drawing.Size(92, 13);
            label55.TabIndex = 48;
            label55.Text = "Файл прошивки:";
            // 
            // label79
            // 
            label79.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label79.AutoSize = true;
            label79.Location = new System.Drawing.Point(37, 68);
            label79.Name = "label79";
            label79.Size = new System.Drawing.Size(70, 13);
            label79.TabIndex = 55;
            label79.Text = "Свой номер:";
            // 
            // label81
            // 
            label81.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label81.AutoSize = true;
            label81.Location = new System.Drawing.Point(15, 9);
            label81.Name = "label81";
            label81.Size = new System.Drawing.Size(92, 13);
            label81.TabIndex = 56;
            label81.Text = "Название порта:";
            // 
            // label87
            // 
            label87.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label87.AutoSize = true;
            label87.Location = new System.Drawing.Point(15, 9);
            label87.Name = "label87";
            label87.Size = new System.Drawing.Size(92, 13);
            label87.TabIndex = 61;
            label87.Text = "Название порта:";
            // 
            // label88
            // 
            label88.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label88.AutoSize = true;
            label88.Location = new System.Drawing.Point(9, 36);
            label88.Name = "label88";
            label88.Size = new System.Drawing.Size(98, 13);
            label88.TabIndex = 62;
            label88.Text = "Номер для связи:";
            // 
            // label91
            // 
            label91.AutoSize = true;
            label91.Location = new System.Drawing.Point(10, 106);
            label91.Name = "label91";
            label91.Size = new System.Drawing.Size(54, 13);
            label91.TabIndex = 66;
            label91.Text = "Вход №4:";
            // 
            // label92
            // 
            label92.AutoSize = true;
            label92.Location = new System.Drawing.Point(10, 80);
            label92.Name = "label92";
            label92.Size = new System.Drawing.Size(54, 13);
            label92.TabIndex = 64;
            label92.Text = "Вход №3:";
            // 
            // label93
            // 
            label93.AutoSize = true;
            label93.Location = new System.Drawing.Point(10, 54);
            label93.Name = "label93";
            label93.Size = new System.Drawing.Size(54, 13);
            label93.TabIndex = 62;
            label93.Text = "Вход №2:";
            // 
            // label94
            // 
            label94.AutoSize = true;
            label94.Location = new System.Drawing.Point(10, 28);
            label94.Name = "label94";
            label94.Size = new System.Drawing.Size(54, 13);
            label94.TabIndex = 60;
            label94.Text = "Вход №1:";
            // 
            // label65
            // 
            label65.AutoSize = true;
            label65.Location = new System.Drawing.Point(275, 22);
            label65.Name = "label65";
            label65.Size = new System.Drawing.Size(62, 13);
            label65.TabIndex = 65;
            label65.Text = "Выход №2:";
            // 
            // label64
            // 
            label64.AutoSize = true;
            label64.Location = new System.Drawing.Point(10, 22);
            label64.Name = "label64";
            label64.Size = new System.Drawing.Size(62, 13);
            label64.TabIndex = 63;
            label64.Text = "Выход №1:";
            // 
            // label62
            // 
            label62.AutoSize = true;
            label62.Location = new System.Drawing.Point(139, 106);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(14, 13);
            label62.TabIndex = 70;
            label62.Text = "В";
            // 
            // label63
            // 
            label63.AutoSize = true;
            label63.Location = new System.Drawing.Point(139, 80);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(14, 13);
            label63.TabIndex = 69;
            label63.Text = "В";
            // 
            // label61
            // 
            label61.AutoSize = true;
            label61.Location = new System.Drawing.Point(139, 54);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(14, 13);
            label61.TabIndex = 68;
            label61.Text = "В";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(139, 28);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(14, 13);
            label23.TabIndex = 67;
            label23.Text = "В";
            // 
            // label60
            // 
            label60.AutoSize = true;
            label60.Location = new System.Drawing.Point(10, 106);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(54, 13);
            label60.TabIndex = 66;
            label60.Text = "Вход №4:";
            // 
            // label59
            // 
            label59.AutoSize = true;
            label59.Location = new System.Drawing.Point(10, 80);
            label59.Name = "label59";
            label59.Size = new System.Drawing.Size(54, 13);
            label59.TabIndex = 64;
            label59.Text = "Вход №3:";
            // 
            // label58
            // 
            label58.AutoSize = true;
            label58.Location = new System.Drawing.Point(10, 54);
            label58.Name = "label58";
            label58.Size = new System.Drawing.Size(54, 13);
            label58.TabIndex = 62;
            label58.Text = "Вход №2:";
            // 
            // label57
            // 
            label57.AutoSize = true;
            label57.Location = new System.Drawing.Point(10, 28);
            label57.Name = "label57";
            label57.Size = new System.Drawing.Size(54, 13);
            label57.TabIndex = 60;
            label57.Text = "Вход №1:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 61);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(127, 13);
            label7.TabIndex = 13;
            label7.Text = "Статус памяти модема:";
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Location = new System.Drawing.Point(9, 65);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(73, 13);
            label44.TabIndex = 102;
            label44.Text = "Тип станции:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(169, 21);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(120, 13);
            label14.TabIndex = 25;
            label14.Text = "Действия по таймеру:";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(27, 20);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(86, 13);
            label12.TabIndex = 21;
            label12.Text = "Период  ( мин.):";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(9, 38);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(176, 13);
            label19.TabIndex = 34;
            label19.Text = "Скорость связи с контроллером:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(9, 11);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(85, 13);
            label9.TabIndex = 17;
            label9.Text = "Адрес станции:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(12, 14);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(185, 13);
            label15.TabIndex = 104;
            label15.Text = "Номер телефона для автодозвона:";
            // 
            // label24
            // 
            label24.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label24.Location = new System.Drawing.Point(333, 182);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(176, 29);
            label24.TabIndex = 15;
            label24.Text = "Информация по входу 2 при размыкании (переход из 1 в 0):";
            // 
            // label25
            // 
            label25.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label25.Location = new System.Drawing.Point(332, 67);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(177, 31);
            label25.TabIndex = 5;
            label25.Text = "Информация по входу 2 при замыкании (переход из 0 в 1):";
            // 
            // label22
            // 
            label22.Location = new System.Drawing.Point(17, 182);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(171, 29);
            label22.TabIndex = 10;
            label22.Text = "Информация по входу 1 при размыкании (переход из 1 в 0):";
            // 
            // label21
            // 
            label21.Location = new System.Drawing.Point(16, 67);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(177, 31);
            label21.TabIndex = 0;
            label21.Text = "Информация по входу 1 при замыкании (переход из 0 в 1):";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(4, 11);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(146, 13);
            label20.TabIndex = 37;
            label20.Text = "Номер телефона абонента:";
            // 
            // label26
            // 
            label26.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label26.Location = new System.Drawing.Point(333, 182);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(170, 29);
            label26.TabIndex = 54;
            label26.Text = "Информация по входу 2 при размыкании (переход из 1 в 0):";
            // 
            // label27
            // 
            label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label27.Location = new System.Drawing.Point(332, 67);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(177, 31);
            label27.TabIndex = 49;
            label27.Text = "Информация по входу 2 при замыкании (переход из 0 в 1):";
            // 
            // label28
            // 
            label28.Location = new System.Drawing.Point(17, 182);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(176, 29);
            label28.TabIndex = 44;
            label28.Text = "Информация по входу 1 при размыкании (переход из 1 в 0):";
            // 
            // label29
            // 
            label29.Location = new System.Drawing.Point(16, 67);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(177, 31);
            label29.TabIndex = 39;
            label29.Text = "Информация по входу 1 при замыкании (переход из 0 в 1):";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(4, 11);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(146, 13);
            label30.TabIndex = 41;
            label30.Text = "Номер телефона абонента:";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(7, 153);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(79, 13);
            label35.TabIndex = 47;
            label35.Text = "Сервер DNS1:";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(7, 127);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(189, 13);
            label34.TabIndex = 45;
            label34.Text = "Точка входа для провайдера GPRS:";
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(7, 101);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(165, 13);
            label33.TabIndex = 43;
            label33.Text = "Пароль для провайдера GPRS:";
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(7, 72);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(158, 13);
            label32.TabIndex = 41;
            label32.Text = "Логин для провайдера GPRS:";
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(6, 186);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(92, 13);
            label38.TabIndex = 43;
            label38.Text = "Пароль для FTP:";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(6, 160);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(85, 13);
            label39.TabIndex = 41;
            label39.Text = "Логин для FTP:";
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(322, 134);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(24, 13);
            label31.TabIndex = 39;
            label31.Text = "час";
            // 
            // ModemSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 761);
            this.Controls.Add(this.bt2B);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.cbSelectMode);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.tabControlPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "help.htm");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ModemSettingsForm";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Настройка БСК...";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ModemSettingsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tabControlPanel.ResumeLayout(false);
            this.CSD.ResumeLayout(false);
            this.CSD.PerformLayout();
            this.RS.ResumeLayout(false);
            this.RS.PerformLayout();
            this.Server.ResumeLayout(false);
            this.Server.PerformLayout();
            this.Firmware.ResumeLayout(false);
            this.Firmware.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.gbKKAnal.ResumeLayout(false);
            this.gbKKAnal.PerformLayout();
            this.gbRele.ResumeLayout(false);
            this.gbRele.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.gbAnal.ResumeLayout(false);
            this.gbAnal.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.gbWhitelist.ResumeLayout(false);
            this.gbWhitelist.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbServiceSIM2.ResumeLayout(false);
            this.gbServiceSIM2.PerformLayout();
            this.gbServiceSIM1.ResumeLayout(false);
            this.gbServiceSIM1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.gbSIM2.ResumeLayout(false);
            this.gbSIM2.PerformLayout();
            this.gbSIM1.ResumeLayout(false);
            this.gbSIM1.PerformLayout();
            this.gbFTP.ResumeLayout(false);
            this.gbFTP.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPageSMS.ResumeLayout(false);
            this.tabPageSMS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
    }
}
