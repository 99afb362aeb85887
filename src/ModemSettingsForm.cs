/*
 * Windows Forms dialog for viewing and editing modem settings, with tabs, port and phone
 * selectors, and background workers. The parameterless constructor builds the controls and adds
 * the assembly version to the title. It then fills the three port lists and loads phone entries
 * from *.tlf files in the program folder into three combo boxes and the shared
 * Common.ArchiveOfPhones list. After that it reads the config file, picks a default mode and,
 * unless _isAdjuster is already set, sets the baud rate and starts the SMS worker. The bool
 * constructor runs all of that first and then makes the measurement fields editable and visible.
 * TryDial keeps asking the user to connect until a connection succeeds or the user declines.
 */
namespace ZalviRa {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    public sealed partial class ModemSettingsForm : Form {
        /// <summary>
        /// Created by the field initializer, so it exists before the constructor body runs; the
        /// constructor clones it into _data and checks its IsInit flag.
        /// </summary>
        public ModemSettings ModemData = new ModemSettings();
        private bool isSMSTabSelected;
        /// <summary>
        /// Set once in the constructor from ModemData.Clone(), taken before the phone lists or
        /// config file are loaded.
        /// </summary>
        private ModemSettings _data;
        string _connectedPhone;
        /// <summary>
        /// Readonly reference created in the constructor body, so it is null only while
        /// InitializeComponent and the port drop-down calls run ahead of it.
        /// </summary>
        private readonly List<Control> _errorControls;
        /// <summary>
        /// Set by the bool constructor only after the whole parameterless constructor has finished,
        /// including its check of this flag before starting the SMS worker.
        /// </summary>
        private bool _isAdjuster;
        private bool _isServer;
        private readonly bool _isShowAll;
        private bool _isConnectedToServer;
        private bool _isConnectedToCSD;
        /// <summary>
        /// One-shot bypass read and cleared by TryDial; the next TryDial call after it is consumed
        /// shows the connect prompt again.
        /// </summary>
        bool _skipNextDial = false;

        /// <summary>
        /// Window title saved after the version suffix is added, so it includes the " -
        /// x.x.xxxx.xxxx" part.
        /// </summary>
        private string _headerText;

        private IContainer components;
        private TextBox tbTimeHour;
        private TextBox tbTimeMinute;
        private TextBox tbTimeSecond;
        private Label label2;
        private Label label3;
        private TextBox tbTimeYear;
        private TextBox tbTimeMonth;
        private TextBox tbTimeDay;
        private Label label4;
        private Label label5;
        private TextBox tbAddressInMemory;
        private ComboBox cbEventsForReadingData;
        private GroupBox groupBox1;
        private CheckBox cbDOOut2;
        private CheckBox cbDOOut1;
        private ComboBox cbDO2_actions;
        private Label label11;
        private ComboBox cbDO1_actions;
        private Label label10;
        private CheckBox cbDO_On;
        private CheckBox cbDO_Off;
        private RadioButton rbDO2_01;
        private RadioButton rbDO2_10;
        private RadioButton rbDO1_01;
        private RadioButton rbDO1_10;
        private ComboBox cbTimerActions;
        private TextBox tbAutoDial;
        private TextBox tbModemVersion;
        private TextBox tbModemID;
        private GroupBox groupBox2;
        private RadioButton rbP1_1_01_start;
        private RadioButton rbP1_1_01_stop;
        private RadioButton rbP1_1_01_yes;
        private CheckBox cbPhone1OFF;
        private RadioButton rbP1_1_01_no;
        private CheckBox cbPhone1ON;
        private RadioButton rbP1_1_10_start;
        private RadioButton rbP1_1_10_stop;
        private RadioButton rbP1_1_10_yes;
        private RadioButton rbP1_1_10_no;
        private RadioButton rbP1_2_10_start;
        private RadioButton rbP1_2_10_stop;
        private RadioButton rbP1_2_10_yes;
        private RadioButton rbP1_2_10_no;
        private RadioButton rbP1_2_01_start;
        private RadioButton rbP1_2_01_stop;
        private RadioButton rbP1_2_01_yes;
        private RadioButton rbP1_2_01_no;
        private GroupBox groupBox3;
        private RadioButton rbP2_2_10_start;
        private RadioButton rbP2_2_10_stop;
        private RadioButton rbP2_2_10_yes;
        private RadioButton rbP2_2_10_no;
        private RadioButton rbP2_2_01_start;
        private RadioButton rbP2_2_01_stop;
        private RadioButton rbP2_2_01_yes;
        private RadioButton rbP2_2_01_no;
        private RadioButton rbP2_1_10_start;
        private RadioButton rbP2_1_10_stop;
        private RadioButton rbP2_1_10_yes;
        private RadioButton rbP2_1_10_no;
        private RadioButton rbP2_1_01_start;
        private RadioButton rbP2_1_01_stop;
        private RadioButton rbP2_1_01_yes;
        private CheckBox cbPhone2OFF;
        private RadioButton rbP2_1_01_no;
        private CheckBox cbPhone2ON;
        private GroupBox groupBox4;
        private CheckBox cbGPRS_ON;
        private CheckBox cbGPRS_OFF;
        private RadioButton rbGPRS2_01;
        private RadioButton rbGPRS2_10;
        private RadioButton rbGPRS1_01;
        private RadioButton rbGPRS1_10;
        private CheckBox cbGPRSOut2;
        private CheckBox cbGPRSOut1;
        private CheckBox cbGPRS_SentByTimer;
        private TextBox tbGPRSDNS;
        private TextBox tbGPRSEntryPoint;
        private TextBox tbGPRSPassword;
        private TextBox tbGPRSLogin;
        private TextBox tbGPRSPeriodAutoDial;
        private GroupBox gbFTP;
        private TextBox tbFTPSite;
        private TextBox tbFTPPassword;
        private TextBox tbFTPLogin;
        private TextBox tbPeriodCommandCheck;
        private Button btApply;
        private Button btUpdate;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Panel panel7;
        private Panel panel5;
        private Panel panel6;
        private Panel panel11;
        private Panel panel9;
        private Panel panel10;
        private Panel panel8;
        private Panel panel12;
        private Panel panel13;
        private ErrorProvider errorProvider;
        private TextBox tbPhone2;
        private TextBox tbPhone1;
        private TextBox tbModemMemStatus;
        private ToolTip toolTip;
        private TabControlFlickerFree tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private GroupBox groupBox6;
        private TextBox tbUext;
        private TextBox tbUbat;
        private Label label43;
        private ComboBox cbInternalTemp;
        private ComboBox SendIN2_actions;
        private ComboBox SendIN1_actions;
        private ComboBox TimerRD_actions;
        private ComboBox cbPorts;
        private ComboBox cbConnType;
        private TextBox tbPortConnect;
        private Button OnReset;
        private CheckBox Switch_to_MODBUS;
        private TabPage tabPage6;
        private TextBox tbLanIpAddress;
        private TextBox tbLanPort;
        private TextBox tbLanMask;
        private Label label42;
        private Label label41;
        private Label label40;
        private Label label49;
        private Label label50;
        private Label label36;
        private Label label45;
        private Label label46;
        private Label label53;
        private Label label52;
        private Label label51;
        private Label label54;
        private ComboBox modemPhone;
        private TextBox tbGPRSDNS2;
        private Label _lbDNS2;
        private OpenFileDialog _openFileDialog;
        private Button _btFirmware;
        private Button _btFirmwareSelect;
        private TextBox _tbFirmware;
        private ComboBox _cbLanType;
        private Label _labelLanType;
        private ComboBox _cbProtocolType;
        private Label _labelProtocolType;
        private Button btLogs;
        private TextBox tbBalance;
        private ComboBox cbBaudrate;
        private GroupBox gbSIM2;
        private TextBox tbGPRSLogin2;
        private TextBox tbGPRSPassword2;
        private TextBox tbGPRSEntryPoint2;
        private TextBox tbGPRSDNS2_SIM2;
        private TextBox tbGPRSDNS_SIM2;
        private GroupBox gbSIM1;
        private CheckBox chbTimerResponse;
        private ListBox tbDigitalOutputStates;
        private GroupBox gbAnal;
        private TextBox tbAnal4;
        private TextBox tbAnal3;
        private TextBox tbAnal2;
        private TextBox tbAnal1;
        private GroupBox groupBox8;
        private GroupBox gbRele;
        private ComboBox cbReleOut2;
        private ComboBox cbReleOut1;
        private ComboBox cbTypeOfStation;
        private ListBox lbInformation;
        private TabPage tabPage5;
        private Label labelBalance;
        private Label label66;
        private TabPage tabPageSMS;
        private Label lSymbolCount;
        private Label label70;
        private Button btSaveAsTemplate;
        private Button btSend;
        private RichTextBox richSMSData;
        private ComboBox cbTemplate;
        private Label label71;
        private Label label67;
        private BackgroundWorker checkSMSWorker;
        private Button onClearArrivedSMS;
        private RichTextBox richArrivedSMS;
        private CheckBox _is2G;
        private CheckBox Filter_MODBUS;
        private CheckBox Filter_MODBUS_LAN;
        private ComboBox tbProtocol_SU;
        private Label labeltbProtocol_SU;
        private TextBox tbLanPortController;
        private Label label68;
        private TextBox tbLanIpAddressController;
        private Label label69;
        private TextBox tbSpeedWithModem;
        private TextBox tbIMEI;
        private Label labelIMEI;
        public CheckBox cbDisconnect;
        private BackgroundWorker inactionWorker;
        private Button btDisconnect;
        private TabPage tabPage7;
        private GroupBox groupBox5;
        private GroupBox gbServiceSIM2;
        private CheckBox cbRoamingSIM2;
        private TextBox tbPINSIM2;
        private TextBox tbPUKSIM2;
        private CheckBox cbUseAutoSims;
        private CheckBox cbUseSim2;
        private Label label13;
        private TextBox tbBalanceNumberText2;
        private TextBox tbBalanceNumber2;
        private Label label37;
        private Label label56;
        private TextBox _tbPinCode;
        private Label _labelPinCode;
        private GroupBox gbServiceSIM1;
        private CheckBox cbRoamingSIM1;
        private TextBox tbPINSIM1;
        private TextBox tbPUKSIM1;
        private Label label83;
        private TextBox tbBalanceNumberText;
        private TextBox tbBalanceNumber;
        private Label label84;
        private Label label85;
        private TextBox tbPhoneAutoDialing;
        private Label label72;
        private Label label73;
        private Label label75;
        private Label label74;
        private Button btDialBSK;
        private ComboBox ownPhone;
        private TabControl tabControlPanel;
        private TabPage CSD;
        private TabPage RS;
        private ComboBox cbPorts485;
        private TabPage Server;
        private ComboBox cbPortsServer;
        private ComboBox modemPhoneServer;
        private Label label89;
        private TabPage Firmware;
        private BackgroundWorker stayConnectionWorker;
        private ListBox lbWhitelist;
        private Button btRemoveWhitelist;
        private Button btAddWhitelist;
        private TextBox tbWhitelistEdit;
        private GroupBox gbWhitelist;
        private Button btDisconnectServer;
        private Button btLogs485;
        private ComboBox cbSelectMode;
        private Label label76;
        private HelpProvider helpProvider;
        private Button bt2B;
        private TextBox tbControlledStationID;
        private SaveFileDialog _saveFileDialog;
        private GroupBox gbKKAnal;
        private TextBox tbKKAnal4;
        private TextBox tbKKAnal3;
        private TextBox tbKKAnal2;
        private TextBox tbKKAnal1;
        private CheckBox cbAutoUpdate;
        private BackgroundWorker adjusterWorker;
        private Button btCheckFirmware;
        private TextBox tbOwnPhone2;
        private Label label82;
        private TextBox tbOwnPhone1;
        private Label label80;

        #region TryDial

        /// <summary>
        /// Returns true without dialing when _skipNextDial is set, and clears the flag so the
        /// next call dials again. The flag is a one-shot bypass, not a connection state.
        /// </summary>
        public bool TryDial() {
            if (_skipNextDial) {
                _skipNextDial = false; return true;
            }
            // Declared outside the loop so the while condition can read Successfully from the
            // dialog shown in the last pass.
            ModemStatusForm status;
            // Each pass asks first; answering No returns false at once, even after earlier failed
            // attempts. Answering Yes opens a modal ModemStatusForm with the current phone, port,
            // baud rate, 2G flag and ModemActions.Connect. A failed connect starts the question
            // again, so the method returns true only after a successful connect.
            do {
                if (MessageBox.Show("Связь с модемом не установлена.\nХотите установить связь?", "Состояние модема...",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return false;
                status = new ModemStatusForm(this.modemPhone.Text, this.cbPorts.Text, this.cbBaudrate.Text, this._is2G.Checked, ModemActions.Connect);
                status.ShowDialog(this);
            } while (!status.Successfully);
            return true;
        }

        #endregion

        public ModemSettingsForm() {
            this.InitializeComponent();
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            this.Text += string.Format(" - {0}.{1}.{2}.{3}", ver.Major, ver.Minor, ver.Build.ToString("D4"), ver.Revision.ToString("D4"));
            this._headerText = this.Text;

            // The same drop-down handler is called directly, with null event args, once for each
            // of the three port selectors so they are prepared before the user opens them.
            this.cbPorts_DropDown(this.cbPorts, null);
            this.cbPorts_DropDown(this.cbPorts485, null);
            this.cbPorts_DropDown(this.cbPortsServer, null);

            _data = (ModemSettings) ModemData.Clone();
            _errorControls = new List<Control>();

            // Panel controls are filled from the settings object only when ModemData reports
            // IsInit; otherwise they keep their designer values.
            if (ModemData.IsInit) {
                this.UpdatePanelElements();
            }
            tbModemID.ReadOnly = true; // запретить менять серийник
            tbUbat.ReadOnly = true; // запретить менять напряжение однофазной бат.
            tbUext.ReadOnly = true; // запретить менять напряжение внешнее
            tbUbat.Visible = false; // скрыть напряжение однофазной бат.
            tbUext.Visible = false; // скрыть напряжение внешнее
            cbInternalTemp.Visible = false; // скрыть внутреннюю температуру
            label40.Visible = false; // скрыть метку - напряжение однофазной бат.
            label41.Visible = false; // скрыть метку - напряжение внешнее
            label42.Visible = false; // скрыть метку - внутренняя температура
            // Unlike the fields above, the bool constructor does not show this check box again, so
            // it stays hidden in both modes.
            Switch_to_MODBUS.Visible = false;
            
            // получение списка телефонных книг
            string[] files;
            // Falls back to the current directory when the executable path does not contain the
            // module name. When it does, the name is cut out to leave the folder, e.g.
            // "C:\App\Tool.exe" with module "Tool.exe" gives "C:\App\".
            string dir = Environment.CurrentDirectory; // путь к настройкам
            string exeFileName = Environment.GetCommandLineArgs()[0]; // абсолютный путь к EXE-файлу
            string programFileName = System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name; // только имя программы
            if (exeFileName.Contains(programFileName)) {
                dir = exeFileName.Replace(programFileName, "");
            }
            // Only the top folder is searched; subfolders are ignored.
            files = Directory.GetFiles(dir, "*.tlf", SearchOption.TopDirectoryOnly);
            // The same folder is published through Common.StartupDirectory so other code uses the
            // folder the phone books came from.
            Common.StartupDirectory = dir;
            // The archive list is cleared before it is filled, so building the form again does not
            // add the same phones twice.
            Common.ArchiveOfPhones.Clear(); // очистка списка телефонов в архиве
            // Each file name without its extension becomes one entry, e.g. "123.tlf" gives "123".
            // The entry goes into the modem, server and own-phone combo boxes and into the
            // archive, so all four lists stay in the same order.
            foreach(string deviceFileName in files) {
                FileInfo deviceFile = new FileInfo(deviceFileName);
                string phone = deviceFile.Name.Replace(deviceFile.Extension, "");
                modemPhone.Items.Add(phone);
                modemPhoneServer.Items.Add(phone);
                ownPhone.Items.Add(phone);
                Common.ArchiveOfPhones.Add(phone);
            }
            // With no .tlf files the three combo boxes stay empty and no validation runs.
            // Otherwise the first entry is selected in each before ValidatePhoneNumber, so
            // validation checks that selected text.
            if (files.Length > 0) {
                modemPhone.SelectedIndex = 0;
                modemPhoneServer.SelectedIndex = 0;
                ownPhone.SelectedIndex = 0;
                this.ValidatePhoneNumber(modemPhone);
                this.ValidatePhoneNumber(modemPhoneServer);
                this.ValidatePhoneNumber(ownPhone);
            }
            // Runs after the phone lists and validation, so the Apply button state reflects the
            // loaded entries.
            this.CheckForEnableApplyButton();
            this.tbTimeHour.Focus();
            
            // The config file is read after the lists are filled, so saved values can refer to the
            // loaded ports and phones; an empty mode afterwards falls back to the first item.
            ReadConfigFile();
            if (cbSelectMode.Text == "") { cbSelectMode.SelectedIndex = 0; }
            // The adjuster constructor has not run yet, so _isAdjuster is true here only when the
            // config file chose the wired mode (cbSelectMode_SelectedIndexChanged sets it). So the
            // baud rate default and the SMS worker start unless the saved mode is the wired one.
            if(!_isAdjuster){
                // Selects the eleventh item of the baud rate list as the default.
                this.cbBaudrate.SelectedIndex = 10;
                // A BackgroundWorker throws if RunWorkerAsync is called while it is still busy.
                // This is the only start of the SMS worker in the shown code.
                checkSMSWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Chaining to this() means every default set there, including the worker start and the
        /// read-only and hidden fields, happens before the lines below undo them.
        /// </summary>
        public ModemSettingsForm(bool isAdjuster) 
            : this() {
            // Assigned only here, after the base constructor, so any code in this() that reads
            // _isAdjuster sees the value set during that run, not this argument.
            _isAdjuster = isAdjuster;
            tbModemID.ReadOnly = false; // разрешить менять серийник
            tbUbat.ReadOnly = false; // разрешить менять напряжение однофазной бат.
            tbUext.ReadOnly = false; // разрешить менять напряжение внешнее
            tbUbat.Visible = true; // показать напряжение однофазной бат.
            tbUext.Visible = true; // показать напряжение внешнее
            cbInternalTemp.Visible = true; // показать внутреннюю температуру
            label40.Visible = true; // показать метку - напряжение однофазной бат.
            label41.Visible = true; // показать метку - напряжение внешнее
            label42.Visible = true; // показать метку - внутренняя температура
        }

        #region Init data

        /// <summary>
        /// Установка данных к контролам
        /// </summary>
        private void UpdatePanelElements() {
            // The parameterless overload always passes false to the overload that does the work;
            // the constructor calls it this way when ModemData is initialised.
            this.UpdatePanelElements(false);
        }

        #endregion
    }
}
