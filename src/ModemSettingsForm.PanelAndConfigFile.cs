/*
 * Copies the modem's settings from ModemData into the form's controls, and keeps a small binary
 * settings file for the connection choices and the phone and template archives.
 * UpdatePanelElements rebuilds each option list and then selects the stored value. It shows,
 * hides, enables or disables groups of controls by comparing the number VPoInt with fixed
 * thresholds. ReadConfigFile and WriteConfigFile must use the same field order, and a failed read
 * ends by rewriting the file from the current form state. The last two methods turn btApply on
 * only when no control holds an error and the edited copy _data differs from ModemData.
 */
namespace ZalviRa
{
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

    public sealed partial class ModemSettingsForm : Form
    {
        /// <summary>
        /// Fills every panel control from ModemData and, in a few places, from the edited copy
        /// _data. Later blocks can undo the visibility set by earlier ones, so the order of the
        /// version blocks matters. fromModem only decides whether the TextChanged handlers of the
        /// voltage and analog boxes are detached while their text is set.
        /// </summary>
        private void UpdatePanelElements(bool fromModem)
        {
            this.cbInternalTemp.Items.Clear();
            // The items are replaced and then index 0 is selected, so the box shows the first
            // value returned by GetInternalTemp.
            this.cbInternalTemp.Items.AddRange(this.ModemData.GetInternalTemp());
            this.cbInternalTemp.SelectedIndex = 0;
            
            this.tbTimeSecond.Text = this.ModemData.Seconds;
            this.tbTimeMinute.Text = this.ModemData.Minutes;
            this.tbTimeHour.Text = this.ModemData.Hour;
            this.tbTimeDay.Text = this.ModemData.Day;
            this.tbTimeMonth.Text = this.ModemData.Month;
            // Year is shown with the prefix "20", so ModemData.Year is expected to hold only the
            // last two digits.
            this.tbTimeYear.Text = "20" + this.ModemData.Year;
            this.tbAddressInMemory.Text = this.ModemData.AdrKeep;
            this.tbModemMemStatus.Text = this.ModemData.RamStat;
            this.cbEventsForReadingData.Items.Clear();
            this.cbEventsForReadingData.Items.AddRange(this.ModemData.CallStat);
            // Adds the placeholder "Пусто" when CallStat is empty, so the SelectedIndex = 0 below
            // has an item to select.
            if (this.cbEventsForReadingData.Items.Count == 0)
            {
                this.cbEventsForReadingData.Items.Add("Пусто");
            }
            this.cbEventsForReadingData.SelectedIndex = 0;
            
            this.tbControlledStationID.Text = this.ModemData.GetAdrLook();
            this.tbDigitalOutputStates.Items.Clear();
            this.tbDigitalOutputStates.Items.AddRange(this.ModemData.DigIn);
            this.cbDOOut1.Checked = this.ModemData.GetCbDoOut1();
            this.rbDO1_01.Checked = this.ModemData.GetRbDo101();
            this.rbDO1_10.Checked = this.ModemData.GetRbDo110();
            this.cbDOOut2.Checked = this.ModemData.GetCbDoOut2();
            this.rbDO2_01.Checked = this.ModemData.GetRbDo201();
            this.rbDO2_10.Checked = this.ModemData.GetRbDo210();
            // Each action list is rebuilt before SelectedItem is set, because the stored choice is
            // matched against these exact texts.
            this.cbDO1_actions.Items.Clear();
            this.cbDO1_actions.Items.Add("Уставки и параметры");
            this.cbDO1_actions.Items.Add("Уставки и события");
            this.cbDO1_actions.Items.Add("Уставки и хронологию");
            this.cbDO1_actions.SelectedItem = this.ModemData.GetCbDo1Actions();
            this.cbDO2_actions.Items.Clear();
            this.cbDO2_actions.Items.Add("Уставки и параметры");
            this.cbDO2_actions.Items.Add("Уставки и события");
            this.cbDO2_actions.Items.Add("Уставки и хронологию");
            this.cbDO2_actions.SelectedItem = this.ModemData.GetCbDo2Actions();
            
            // The MODBUS switch is shown only when VPoInt is at least 317, but its Checked state
            // is loaded in every case.
            this.Switch_to_MODBUS.Visible = this.ModemData.VPoInt >= 317;
            this.Switch_to_MODBUS.Checked = this.ModemData.GetSwitchToModbus();

            // Both MODBUS filter boxes exist only for VPoInt from 411 to 499. Their Checked state
            // is read only in that range, so outside it the boxes keep whatever state they last
            // had.
            bool supportMODBUSFilter = this.ModemData.VPoInt >= 411 && this.ModemData.VPoInt < 500;
            this.Filter_MODBUS.Enabled = supportMODBUSFilter;
            this.Filter_MODBUS.Visible = supportMODBUSFilter;
            this.Filter_MODBUS_LAN.Enabled = supportMODBUSFilter;
            this.Filter_MODBUS_LAN.Visible = supportMODBUSFilter;
            if (supportMODBUSFilter)
            {
                this.Filter_MODBUS.Checked = this.ModemData.GetFilterMODBUS();
                this.Filter_MODBUS_LAN.Checked = this.ModemData.GetFilterMODBUS_LAN();
            }

            this.cbDO_Off.Checked = this.ModemData.GetCbDoOff();
            this.cbDO_On.Checked = this.ModemData.GetCbDoOn();
            this.tbAutoDial.Text = this.ModemData.GetTimeCall();
            this.chbTimerResponse.Checked = this.ModemData.GetTCall();
            this.cbTimerActions.Items.Clear();
            this.cbTimerActions.Items.Add("Считать уставки и параметры");
            this.cbTimerActions.Items.Add("Считать уставки и события");
            this.cbTimerActions.Items.Add("Считать уставки и хронологию");
            this.cbTimerActions.SelectedItem = this.ModemData.GetHCall();
            this.tbPhoneAutoDialing.Text = this.ModemData.GetPhoneAutoDialing();
            // From VPoInt 404 on, the version text also shows the compat code in parentheses. That
            // code is taken from _data, not ModemData.
            this.tbModemVersion.Text = this.ModemData.VPoInt >= 404 ? $"{this.ModemData.VPo} ({this._data.GetCompatCode()})" : this.ModemData.VPo;
            this.lbInformation.Items.Clear();
            this.lbInformation.Items.AddRange(this.ModemData.Status);
            // A flash error from the modem shows as a light coral background on the status list.
            // Otherwise the list uses the normal window colour.
            this.lbInformation.BackColor = this.ModemData.IsFlashError ? Color.LightCoral : SystemColors.Window;
            this.tbModemID.Text = this.ModemData.IdNum;
            // When fromModem is true, tbUbat_TextChanged is detached for this one assignment and
            // attached again afterwards, so loading the modem's value does not run it. When
            // fromModem is false, setting the text raises TextChanged with whatever handlers are
            // attached.
            if (fromModem)
            {
                this.tbUbat.TextChanged -= new EventHandler(this.tbUbat_TextChanged);
            }
            this.tbUbat.Text = this.ModemData.Ubat;
            if (fromModem)
            {
                this.tbUbat.TextChanged += new EventHandler(this.tbUbat_TextChanged);
            }
            // Uses the same detach, assign and reattach pattern as tbUbat, here for
            // tbUext_TextChanged.
            if (fromModem)
            {
                this.tbUext.TextChanged -= new EventHandler(this.tbUext_TextChanged);
            }
            this.tbUext.Text = this.ModemData.Uext;
            if (fromModem)
            {
                this.tbUext.TextChanged += new EventHandler(this.tbUext_TextChanged);
            }
            this.tbSpeedWithModem.Text = this.ModemData.USpeed;
            // Each radio button in the phone 1 and phone 2 groups gets its own getter. The form
            // does no grouping of its own here; it relies on those getters.
            this.cbPhone1ON.Checked = this.ModemData.GetCbPhone1ON();
            this.cbPhone1OFF.Checked = this.ModemData.GetCbPhone1OFF();
            this.rbP1_1_01_no.Checked = this.ModemData.GetRbP1101No();
            this.rbP1_1_01_yes.Checked = this.ModemData.GetRbP1101Yes();
            this.rbP1_1_01_stop.Checked = this.ModemData.GetRbP1101Stop();
            this.rbP1_1_01_start.Checked = this.ModemData.GetRbP1101Start();

            this.rbP1_1_10_no.Checked = this.ModemData.GetRbP1110No();
            this.rbP1_1_10_yes.Checked = this.ModemData.GetRbP1110Yes();
            this.rbP1_1_10_stop.Checked = this.ModemData.GetRbP1110Stop();
            this.rbP1_1_10_start.Checked = this.ModemData.GetRbP1110Start();

            this.rbP1_2_01_no.Checked = this.ModemData.GetRbP1201No();
            this.rbP1_2_01_yes.Checked = this.ModemData.GetRbP1201Yes();
            this.rbP1_2_01_stop.Checked = this.ModemData.GetRbP1201Stop();
            this.rbP1_2_01_start.Checked = this.ModemData.GetRbP1201Start();

            this.rbP1_2_10_no.Checked = this.ModemData.GetRbP1210No();
            this.rbP1_2_10_yes.Checked = this.ModemData.GetRbP1210Yes();
            this.rbP1_2_10_stop.Checked = this.ModemData.GetRbP1210Stop();
            this.rbP1_2_10_start.Checked = this.ModemData.GetRbP1210Start();

            this.tbPhone1.Text = this.ModemData.GetPhone1();
            this.cbPhone2ON.Checked = this.ModemData.GetCbPhone2ON();
            this.cbPhone2OFF.Checked = this.ModemData.GetCbPhone2OFF();
            this.rbP2_1_01_no.Checked = this.ModemData.GetRbP2101No();
            this.rbP2_1_01_yes.Checked = this.ModemData.GetRbP2101Yes();
            this.rbP2_1_01_stop.Checked = this.ModemData.GetRbP2101Stop();
            this.rbP2_1_01_start.Checked = this.ModemData.GetRbP2101Start();

            this.rbP2_1_10_no.Checked = this.ModemData.GetRbP2110No();
            this.rbP2_1_10_yes.Checked = this.ModemData.GetRbP2110Yes();
            this.rbP2_1_10_stop.Checked = this.ModemData.GetRbP2110Stop();
            this.rbP2_1_10_start.Checked = this.ModemData.GetRbP2110Start();

            this.rbP2_2_01_no.Checked = this.ModemData.GetRbP2201No();
            this.rbP2_2_01_yes.Checked = this.ModemData.GetRbP2201Yes();
            this.rbP2_2_01_stop.Checked = this.ModemData.GetRbP2201Stop();
            this.rbP2_2_01_start.Checked = this.ModemData.GetRbP2201Start();

            this.rbP2_2_10_no.Checked = this.ModemData.GetRbP2210No();
            this.rbP2_2_10_yes.Checked = this.ModemData.GetRbP2210Yes();
            this.rbP2_2_10_stop.Checked = this.ModemData.GetRbP2210Stop();
            this.rbP2_2_10_start.Checked = this.ModemData.GetRbP2210Start();
            this.tbPhone2.Text = this.ModemData.GetPhone2();
            this.cbGPRSOut1.Checked = this.ModemData.GetCbGPRSOut1();
            this.cbGPRSOut2.Checked = this.ModemData.GetCbGPRSOut2();
            this.cbGPRS_OFF.Checked = this.ModemData.GetCbGprsOff();
            this.cbGPRS_ON.Checked = this.ModemData.GetCbGprsOn();
            this.cbGPRS_SentByTimer.Checked = this.ModemData.GetCbGprsSentByTimer();
            // From VPoInt 311 on, the input-send lists are enabled and the three action lists get
            // a fourth choice, "Cжатую хронологию". Below 311, TimerRD_actions has only two
            // choices.
            if (this.ModemData.VPoInt >= 311)
            {
                this.SendIN1_actions.Enabled = true;
                this.SendIN2_actions.Enabled = true;
                this.label46.Enabled = true;
                this.label45.Enabled = true;
                // The port and connection-type controls are shown and enabled only from VPoInt
                // 313. Below that they are hidden, but the SendIN lists stay enabled.
                if (this.ModemData.VPoInt >= 313)
                {
                    this.label36.Enabled = true;
                    this.tbPeriodCommandCheck.Enabled = true;
                    this.tbPortConnect.Visible = true;
                    this.cbConnType.Visible = true;
                    this.label50.Visible = true;
                    this.label49.Visible = true;
                    this.tbPortConnect.Enabled = true;
                    this.cbConnType.Enabled = true;
                    this.label50.Enabled = true;
                    this.label49.Enabled = true;

                }
                else
                {
                    this.label36.Enabled = false;
                    this.tbPeriodCommandCheck.Enabled = false;
                    this.tbPortConnect.Visible = false;
                    this.cbConnType.Visible = false;
                    this.label50.Visible = false;
                    this.label49.Visible = false;
                    this.tbPortConnect.Enabled = false;
                    this.cbConnType.Enabled = false;
                    this.label50.Enabled = false;
                    this.label49.Enabled = false;
                }
                this.SendIN1_actions.Items.Clear();
                this.SendIN1_actions.Items.Add("Уставки и параметры");
                this.SendIN1_actions.Items.Add("Уставки и события");
                this.SendIN1_actions.Items.Add("Уставки и хронологию");
                this.SendIN1_actions.Items.Add("Cжатую хронологию");
                this.SendIN1_actions.SelectedItem = this.ModemData.GetSendIn1Actions();
                this.SendIN2_actions.Items.Clear();
                this.SendIN2_actions.Items.Add("Уставки и параметры");
                this.SendIN2_actions.Items.Add("Уставки и события");
                this.SendIN2_actions.Items.Add("Уставки и хронологию");
                this.SendIN2_actions.Items.Add("Cжатую хронологию");
                this.SendIN2_actions.SelectedItem = this.ModemData.GetSendIn2Actions();
                this.TimerRD_actions.Items.Clear();
                this.TimerRD_actions.Items.Add("Уставки и параметры");
                this.TimerRD_actions.Items.Add("Уставки и события");
                this.TimerRD_actions.Items.Add("Уставки и хронологию");
                this.TimerRD_actions.Items.Add("Cжатую хронологию");
            }
            else
            {
                // Below 311, TimerRD_actions gets only the first two choices. A stored third or
                // fourth choice then has no matching item to select.
                this.TimerRD_actions.Items.Clear();
                this.TimerRD_actions.Items.Add("Уставки и параметры");
                this.TimerRD_actions.Items.Add("Уставки и события");
                this.SendIN1_actions.Enabled = false;
                this.SendIN2_actions.Enabled = false;
                this.label46.Enabled = false;
                this.label45.Enabled = false;
                this.label36.Enabled = true;
                this.tbPeriodCommandCheck.Enabled = true;
            }
            
            // This depends on cbGPRS_SentByTimer being set earlier in this method. The timer
            // action list is usable only while sending by timer is checked.
            this.TimerRD_actions.Enabled = this.cbGPRS_SentByTimer.Checked;
            this.TimerRD_actions.SelectedItem = this.ModemData.GetTimerRdActions();
            this.cbDO1_actions.SelectedItem = this.ModemData.GetCbDo1Actions();
            this.rbGPRS1_01.Checked = this.ModemData.GetRbGprs101();
            this.rbGPRS1_10.Checked = this.ModemData.GetRbGprs110();
            this.rbGPRS2_01.Checked = this.ModemData.GetRbGprs201();
            this.rbGPRS2_10.Checked = this.ModemData.GetRbGprs210();
            this.tbGPRSPeriodAutoDial.Text = this.ModemData.GetGprsTmr();
            this.tbGPRSLogin.Text = this.ModemData.GetGprsLogin();
            this.tbGPRSPassword.Text = this.ModemData.GetGprsPassword();
            this.tbGPRSEntryPoint.Text = this.ModemData.GetGprsEntryPoint();
            this.tbGPRSDNS.Text = this.ModemData.GetGprsDns();
            this.tbFTPLogin.Text = this.ModemData.GetFtpLogin();
            this.tbFTPPassword.Text = this.ModemData.GetFtpPassword();
            this.tbFTPSite.Text = this.ModemData.GetFtpSite();
            // The station type is stored as an index into the box's fixed items. The box is locked
            // only when VPoInt equals 305.
            this.cbTypeOfStation.SelectedIndex = this.ModemData.GetStationType();
            this.cbTypeOfStation.Enabled = this.ModemData.VPoInt != 305;
            this.tbPeriodCommandCheck.Text = this.ModemData.GetPeriodCommandCheck();
            // The connection-type list depends on the version, so the same kind of connection can
            // sit at different positions. That is why the stored choice is restored by its text
            // (SelectedItem) and not by an index. For example, VPoInt 320 yields six items: not
            // used, FTP, Torrevo client, transparent MODBUS client, and the MODBUS OVER TCP client
            // and server.
            if (this.ModemData.VPoInt >= 313)
            {
                this.cbConnType.Items.Clear();
                this.cbConnType.Items.Add("GPRS не используется");
                // The FTP option is offered only below VPoInt 400.
                if (this.ModemData.VPoInt < 400)
                    this.cbConnType.Items.Add("FTP подключение");
                this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол «Torrevo»");
                if (this.ModemData.VPoInt >= 318 && this.ModemData.VPoInt < 400)
                {
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол прозрачный MODBUS");
                }
                if (this.ModemData.VPoInt >= 319 && this.ModemData.VPoInt < 400)
                {
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол MODBUS OVER TCP");
                    this.cbConnType.Items.Add("Постоянное подключение/Сервер/протокол MODBUS OVER TCP");
                }
                // VPoInt 401 to 403 adds two client options. From 404 on, seven options are added,
                // so the full list has nine items, for example at VPoInt 405.
                if (this.ModemData.VPoInt >= 401 && this.ModemData.VPoInt < 404)
                {
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол «Torrevo» (шифрование)");
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол прозрачный MODBUS");
                }
                if (this.ModemData.VPoInt >= 404)
                {
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол «Torrevo» (шифрование)");
                    this.cbConnType.Items.Add("Постоянное подключение/Сервер/протокол «Torrevo»");
                    this.cbConnType.Items.Add("Постоянное подключение/Сервер/протокол «Torrevo» (шифрование)");
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол прозрачный MODBUS");
                    this.cbConnType.Items.Add("Постоянное подключение/Сервер/протокол прозрачный MODBUS");
                    this.cbConnType.Items.Add("Постоянное подключение/Клиент/протокол MODBUS OVER TCP");
                    this.cbConnType.Items.Add("Постоянное подключение/Сервер/протокол MODBUS OVER TCP");
                    this._tbPinCode.Text = this.ModemData.GetPinCode();
                    this._cbLanType.Items.Clear();
                    this._cbLanType.Items.Add("протокол «Torrevo»");
                    this._cbLanType.Items.Add("протокол прозрачный MODBUS");
                    this._cbLanType.Items.Add("протокол MODBUS OVER TCP");
                    if (this.ModemData.VPoInt >= 413)
                    { this._cbLanType.Items.Add("LAN для связи с КСУ"); }
                    // The LAN type list has a fourth item only from VPoInt 413. The stored value
                    // is matched by its text.
                    this._cbLanType.SelectedItem = this.ModemData.GetLanType();
                }
                else
                {
                    // This branch covers VPoInt 313 to 403 and hides the PIN and LAN type
                    // controls. For 400 to 403 the block further below makes the LAN type label
                    // and box visible again.
                    this._tbPinCode.Visible = false;
                    this._labelPinCode.Visible = false;
                    this._labelLanType.Visible = false;
                    this._cbLanType.Visible = false;
                }
                // When GetConnTypeInt returns 254, the window title gets a suffix saying the demo
                // period has ended, and that message is added as an extra list item. Any other
                // value restores the plain title.
                if (this.ModemData.GetConnTypeInt() == 254)
                {
                    this.Text = this._headerText + " - Срок демоверсии окончен!";
                    this.cbConnType.Items.Add("Время работы демоверсии окончено!");
                }
                else
                {
                    this.Text = this._headerText;
                }
                this.cbConnType.SelectedItem = this.ModemData.GetConnType();
                this.tbPortConnect.Text = this.ModemData.GetPortConnect();
            }
            // From VPoInt 400 on, the LAN address, mask and port fields are shown and label54 is
            // hidden. Below 400 the reverse holds.
            if (this.ModemData.VPoInt >= 400)
            {
                this.label54.Visible = false;
                this.tbLanIpAddress.Visible = true;
                this.tbLanMask.Visible = true;
                this.tbLanPort.Visible = true;
                this.label51.Visible = true;
                this.label52.Visible = true;
                this.label53.Visible = true;
                this._labelLanType.Visible = true;
                this._cbLanType.Visible = true;
                this.tbLanIpAddress.Text = this.ModemData.GetLanIp();
                this.tbLanMask.Text = this.ModemData.GetLanMask();
                this.tbLanPort.Text = this.ModemData.GetLanPort();
            }
            else
            {
                this.label54.Visible = true;
                this.tbLanIpAddress.Visible = false;
                this.tbLanMask.Visible = false;
                this.tbLanPort.Visible = false;
                this.label51.Visible = false;
                this.label52.Visible = false;
                this.label53.Visible = false;
                this._labelLanType.Visible = false;
                this._cbLanType.Visible = false;
            }
            // The controller's LAN address and port are shown and filled only from VPoInt 413.
            if (this.ModemData.VPoInt >= 413)
            {
                this.label68.Visible = true;
                this.label69.Visible = true;
                this.tbLanIpAddressController.Visible = true;
                this.tbLanPortController.Visible = true;
                this.tbLanIpAddressController.Text = this.ModemData.GetLanIpController();
                this.tbLanPortController.Text = this.ModemData.GetLanPortController();
            }
            else
            {
                this.label68.Visible = false;
                this.label69.Visible = false;
                this.tbLanIpAddressController.Visible = false;
                this.tbLanPortController.Visible = false;
            }
            // The second DNS field is filled and enabled only from VPoInt 401. Below that it is
            // disabled and keeps its previous text.
            if (this.ModemData.VPoInt >= 401)
            {
                this.tbGPRSDNS2.Text = this.ModemData.GetGprsDns2();
                this._lbDNS2.Enabled = true;
                this.tbGPRSDNS2.Enabled = true;
            }
            else
            {
                this._lbDNS2.Enabled = false;
                this.tbGPRSDNS2.Enabled = false;
            }
            if (this.ModemData.VPoInt >= 405)
            {
                // Any nonzero protocol type is changed to 1 and written back into ModemData, so
                // the combo box index is always 0 or 1. For example, a stored 3 becomes 1 both in
                // the box and in ModemData.
                var protocolType = this.ModemData.GetProtocolType();
                if (protocolType != 0)
                {
                    protocolType = 1;
                    this.ModemData.SetProtocolType(protocolType);
                }
                this._cbProtocolType.SelectedIndex = protocolType;
                this._cbProtocolType.Visible = true;
                this._labelProtocolType.Visible = true;
            }
            else
            {
                this._cbProtocolType.Visible = false;
                this._labelProtocolType.Visible = false;
            }

            // From VPoInt 500 on, the FTP group is disabled and the second SIM, analog and relay
            // groups are enabled and filled. Lower versions get the opposite.
            if (this.ModemData.VPoInt >= 500)
            {
                this.gbFTP.Enabled = false;
                this.gbServiceSIM2.Enabled = true;
                this.gbSIM2.Enabled = true;
                this.gbAnal.Enabled = true;

                this.cbUseSim2.Checked = this.ModemData.GetUseSim2();

                this.cbUseAutoSims.Checked = this.ModemData.GetUseAutoSims();

                this.tbBalanceNumber2.Text = this.ModemData.BalanceNumber2.ToString(CultureInfo.InvariantCulture);

                this.tbBalanceNumberText2.Text = this.ModemData.GetBalanceNumberText2();

                this.tbGPRSLogin2.Text = this.ModemData.GetGprsLogin2();

                this.tbGPRSPassword2.Text = this.ModemData.GetGprsPassword2();

                this.tbGPRSEntryPoint2.Text = this.ModemData.GetGprsEntryPoint2();

                this.tbGPRSDNS_SIM2.Text = this.ModemData.GetGprsDns_SIM2();

                this.tbGPRSDNS2_SIM2.Text = this.ModemData.GetGprsDns2_SIM2();

                // When the values come from the modem, tbAnal_TextChanged is detached from all
                // four analog boxes while they are filled and then attached again. This keeps
                // loading from running the edit handler.
                if (fromModem)
                {
                    this.tbAnal1.TextChanged -= this.tbAnal_TextChanged;
                    this.tbAnal2.TextChanged -= this.tbAnal_TextChanged;
                    this.tbAnal3.TextChanged -= this.tbAnal_TextChanged;
                    this.tbAnal4.TextChanged -= this.tbAnal_TextChanged;
                    this.tbAnal1.Text = this.ModemData.GetAnal(0);
                    this.tbAnal2.Text = this.ModemData.GetAnal(1);
                    this.tbAnal3.Text = this.ModemData.GetAnal(2);
                    this.tbAnal4.Text = this.ModemData.GetAnal(3);
                    this.tbAnal1.TextChanged += this.tbAnal_TextChanged;
                    this.tbAnal2.TextChanged += this.tbAnal_TextChanged;
                    this.tbAnal3.TextChanged += this.tbAnal_TextChanged;
                    this.tbAnal4.TextChanged += this.tbAnal_TextChanged;
                    // The four coefficient boxes are filled only when _isShowAll is set. Otherwise
                    // they keep their current text.
                    if (this._isShowAll)
                    {
                        this.tbKKAnal1.TextChanged -= this.tbKKAnal_TextChanged;
                        this.tbKKAnal2.TextChanged -= this.tbKKAnal_TextChanged;
                        this.tbKKAnal3.TextChanged -= this.tbKKAnal_TextChanged;
                        this.tbKKAnal4.TextChanged -= this.tbKKAnal_TextChanged;
                        this.tbKKAnal1.Text = this.ModemData.GetKKAnal(0);
                        this.tbKKAnal2.Text = this.ModemData.GetKKAnal(1);
                        this.tbKKAnal3.Text = this.ModemData.GetKKAnal(2);
                        this.tbKKAnal4.Text = this.ModemData.GetKKAnal(3);
                        this.tbKKAnal1.TextChanged += this.tbKKAnal_TextChanged;
                        this.tbKKAnal2.TextChanged += this.tbKKAnal_TextChanged;
                        this.tbKKAnal3.TextChanged += this.tbKKAnal_TextChanged;
                        this.tbKKAnal4.TextChanged += this.tbKKAnal_TextChanged;
                    }
                }
                else
                {
                    // When fromModem is false, the handlers stay attached, so each assignment can
                    // raise TextChanged.
                    this.tbAnal1.Text = this.ModemData.GetAnal(0);
                    this.tbAnal2.Text = this.ModemData.GetAnal(1);
                    this.tbAnal3.Text = this.ModemData.GetAnal(2);
                    this.tbAnal4.Text = this.ModemData.GetAnal(3);
                    if (this._isShowAll)
                    {
                        this.tbKKAnal1.Text = this.ModemData.GetKKAnal(0);
                        this.tbKKAnal2.Text = this.ModemData.GetKKAnal(1);
                        this.tbKKAnal3.Text = this.ModemData.GetKKAnal(2);
                        this.tbKKAnal4.Text = this.ModemData.GetKKAnal(3);
                    }
                }

                this.cbReleOut1.Items.Clear();
                // Each relay list is replaced with the values from the getter, and its first entry
                // is selected.
                this.cbReleOut1.Items.AddRange(this.ModemData.GetReleOut1());
                this.cbReleOut1.SelectedIndex = 0;

                this.cbReleOut2.Items.Clear();
                this.cbReleOut2.Items.AddRange(this.ModemData.GetReleOut2());
                this.cbReleOut2.SelectedIndex = 0;

                this.gbRele.Enabled = true;
            }
            else
            {
                // Below VPoInt 500, the SIM PIN, PUK and roaming controls for SIM 1 and roaming
                // for SIM 2 are also disabled. The PIN and PUK boxes for SIM 2 are not touched
                // here.
                this.gbFTP.Enabled = true;
                this.gbServiceSIM2.Enabled = false;
                this.gbSIM2.Enabled = false;
                this.gbAnal.Enabled = false;
                this.gbRele.Enabled = false;
                this.tbPUKSIM1.Enabled = false;
                this.tbPINSIM1.Enabled = false;
                this.cbRoamingSIM1.Enabled = false;
                this.cbRoamingSIM2.Enabled = false;
                this.label72.Enabled = false;
                this.label73.Enabled = false;
            }

            // The balance controls are shown only from VPoInt 406.
            bool supportBalance = this.ModemData.VPoInt >= 406;
            this.labelBalance.Visible = supportBalance;
            this.tbBalance.Visible = supportBalance;
            this.label83.Visible = supportBalance;
            this.label84.Visible = supportBalance;
            this.label85.Visible = supportBalance;
            this.tbBalanceNumber.Visible = supportBalance;
            this.tbBalanceNumberText.Visible = supportBalance;
            if (supportBalance)
            {
                // short.MinValue is used as "no balance known" and is shown as "--- руб." in
                // black.
                if (this.ModemData.Balance == short.MinValue)
                {
                    this.tbBalance.Text = "--- руб.";
                    this.tbBalance.ForeColor = Color.Black;
                }
                else
                {
                    this.tbBalance.Text = this.ModemData.Balance + " руб.";
                    // A positive balance is dark green, and zero or a negative balance is dark
                    // red. For example, -15 shows as "-15 руб." in dark red.
                    this.tbBalance.ForeColor = this.ModemData.Balance > 0 ? Color.DarkGreen : Color.DarkRed;
                }
                this.tbBalanceNumber.Text = this.ModemData.BalanceNumber.ToString(CultureInfo.InvariantCulture);
                this.tbBalanceNumberText.Text = this.ModemData.GetBalanceNumberText();
            }

            // The SU protocol selector exists only for VPoInt 411 < v < 500, that is, from 412 to
            // 499. Its value is an index into the box's items.
            bool supportProtocol_SU = this.ModemData.VPoInt >= 412 && this.ModemData.VPoInt < 500;
            if (supportProtocol_SU)
            {
                this.labeltbProtocol_SU.Visible = true;
                this.tbProtocol_SU.Visible = true;
                this.tbProtocol_SU.SelectedIndex = this.ModemData.GetProtocol_SU();
            }
            else
            {
                this.tbProtocol_SU.Visible = false;
                this.labeltbProtocol_SU.Visible = false;
            }

            // The IMEI is filled from VPoInt 413. Below that the field and its label are hidden.
            if (this.ModemData.VPoInt >= 413)
            {
                this.tbIMEI.Text = this.ModemData.GetIMEI();
            }
            else
            {
                this.labelIMEI.Visible = false;
                this.tbIMEI.Visible = false;
            }

            if (this.ModemData.VPoInt >= 500)
            {
                this.cbRoamingSIM1.Checked = this.ModemData.GetRoamingSIM1();
                this.cbRoamingSIM2.Checked = this.ModemData.GetRoamingSIM2();
                this.tbPUKSIM1.Text = this.ModemData.GetPUKSIM1();
                this.tbPUKSIM2.Text = this.ModemData.GetPUKSIM2();
                this.tbPINSIM1.Text = this.ModemData.GetPINSIM1();
                this.tbPINSIM2.Text = this.ModemData.GetPINSIM2();

                this.tbOwnPhone1.Text = this.ModemData.GetSIM1Number();
                this.tbOwnPhone2.Text = this.ModemData.GetSIM2Number();

                // Two bytes of _data's raw buffer form a 16-bit value, with the first byte as the
                // high part. For example, bytes 0x00 and 0x03 give 3, which sets both SIM errors
                // below.
                int registerErrors = _data.Data[384] * 256 + _data.Data[385];
                // Bit 0x0001 flags SIM 1 and bit 0x0002 flags SIM 2. The error icon appears on
                // that SIM's PUK box. This code only sets errors; it never clears them.
                if ((registerErrors & 0x0001) > 0)
                {
                    this.errorProvider.SetError(this.tbPUKSIM1, "В модеме записан неверный PIN и PUK код для СИМ карты 1!");
                }
                if ((registerErrors & 0x0002) > 0)
                {
                    this.errorProvider.SetError(this.tbPUKSIM2, "В модеме записан неверный PIN и PUK код для СИМ карты 2!");
                }
            }

            if (this.ModemData.VPoInt >= 510)
            {
                this.gbWhitelist.Visible = true;
                this.lbWhitelist.Items.Clear();
                // Reads five whitelist slots and lists only those whose getter returns a non-null
                // number.
                for (int i = 0; i < 5; i++)
                {
                    string number = this.ModemData.GetWhitelist(i);
                    if (number != null)
                    {
                        this.lbWhitelist.Items.Add(number);
                    }
                }
            }
            else
            {
                this.gbWhitelist.Visible = false;
            }
        }

        /// <summary>
        /// Loads the saved connection settings and archives. The reads must follow the same order
        /// as the writes in WriteConfigFile. Any exception that escapes, such as a missing or
        /// truncated file, rewrites the file from the form's current state.
        /// </summary>
        private void ReadConfigFile()
        {
            try
            {
                // BinaryReader.ReadString reads a length-prefixed string, so each field can only
                // be read by stepping through all the fields before it.
                using (BinaryReader reader = new BinaryReader(new FileStream(Path.Combine(Common.StartupDirectory, Common.BINARY_FILE_NAME), FileMode.Open, FileAccess.Read)))
                {
                    // Port name
                    string portname = reader.ReadString();

                    // Num phone
                    string modemNumber = reader.ReadString();

                    // Ports
                    if (this.cbPorts.Items.Contains(portname))
                    {
                        // A saved port found in cbPorts is selected in all three port boxes. If it
                        // is not found, only cbPorts falls back to its first item, or to no
                        // selection when it is empty.
                        this.cbPorts.SelectedItem = portname;
                        this.cbPorts485.SelectedItem = portname;
                        this.cbPortsServer.SelectedItem = portname;
                    }
                    else if (this.cbPorts.Items.Count > 0)
                    {
                        this.cbPorts.SelectedIndex = 0;
                    }
                    else
                    {
                        this.cbPorts.SelectedIndex = -1;
                    }

                    // Speed
                    this.cbBaudrate.SelectedIndex = reader.ReadInt32();

                    // Archive
                    int count = reader.ReadInt32();
                    // Reads count phone numbers. A number already in Common.ArchiveOfPhones is
                    // skipped, so reading again does not add duplicate entries to the three phone
                    // boxes.
                    while (count-- > 0)
                    {
                        string phone = reader.ReadString();
                        if (!Common.ArchiveOfPhones.Contains(phone))
                        {
                            Common.ArchiveOfPhones.Add(phone);

                            this.modemPhone.Items.Add(phone);
                            this.modemPhoneServer.Items.Add(phone);
                            this.ownPhone.Items.Add(phone);
                        }
                    }

                    // Templates are stored as name and text pairs. A name already in the archive
                    // is skipped, and its text is still read so that the stream stays aligned.
                    int templatesCount = reader.ReadInt32();
                    while (templatesCount-- > 0)
                    {
                        string templateName = reader.ReadString();
                        string templateString = reader.ReadString();
                        if (!Common.ArchiveOfTemplates.ContainsKey(templateName))
                        {
                            Common.ArchiveOfTemplates.Add(templateName, templateString);
                            this.cbTemplate.Items.Add(templateName);
                        }
                    }

                    // Numbers
                    if (this.modemPhone.Items.Contains(modemNumber))
                    {
                        // This selection has to come after the archive load, because the saved
                        // number can only be found once the archive entries are in modemPhone.
                        this.modemPhone.SelectedItem = modemNumber;
                    }
                    else if (this.modemPhone.Items.Count > 0)
                    {
                        this.modemPhone.SelectedIndex = 0;
                    }
                    else
                    {
                        this.modemPhone.SelectedIndex = -1;
                    }

                    try
                    {
                        // If this read throws, the exception is caught, the box is unchecked, and
                        // reading goes on with the next field.
                        this._is2G.Checked = reader.ReadBoolean();
                    }
                    catch (Exception)
                    {
                        this._is2G.Checked = false;
                    }

                    // The own number is read from the stream even though the server box below is
                    // matched against modemNumber.
                    string ownNumber = reader.ReadString();
                    // The server combo box is matched against modemNumber, the same saved number as
                    // the normal phone box. A separate server number is never stored, because
                    // WriteConfigFile writes only one number.
                    if (this.modemPhoneServer.Items.Contains(modemNumber))
                    {
                        this.modemPhoneServer.SelectedItem = modemNumber;
                    }
                    else if (this.modemPhoneServer.Items.Count > 0)
                    {
                        this.modemPhoneServer.SelectedIndex = 0;
                    }
                    else
                    {
                        this.modemPhoneServer.SelectedIndex = -1;
                    }
                    if (this.ownPhone.Items.Contains(ownNumber))
                    {
                        // The own number is selected only if the archive contains it. Otherwise
                        // the first entry is selected, or nothing when the list is empty.
                        this.ownPhone.SelectedItem = ownNumber;
                    }
                    else if (this.ownPhone.Items.Count > 0)
                    {
                        this.ownPhone.SelectedIndex = 0;
                    }
                    else
                    {
                        this.ownPhone.SelectedIndex = -1;
                    }
                    // The disconnect flag uses the same fallback as _is2G: a failed read leaves it
                    // unchecked.
                    try
                    {
                        this.cbDisconnect.Checked = reader.ReadBoolean();
                    }
                    catch (Exception)
                    {
                        this.cbDisconnect.Checked = false;
                    }
                    this.cbSelectMode.SelectedIndex = reader.ReadInt32();
                    // The baud rate is stored twice. This second read overwrites the value taken
                    // near the start of the file, and WriteConfigFile writes the same index both
                    // times.
                    this.cbBaudrate.SelectedIndex = reader.ReadInt32();
                }
            }
            catch
            {
                // Any failure in reading, including a bad index assigned to SelectedIndex, ends
                // here. The file is then recreated from the current controls.
                WriteConfigFile();
            }
        }

        /// <summary>
        /// Writes the settings file in the order ReadConfigFile expects. Any exception is
        /// swallowed, so a failed write leaves no trace and may leave a partly written file.
        /// </summary>
        private void WriteConfigFile()
        {
            try
            {
                // FileMode.Create replaces an existing file, so each call writes the whole file
                // again.
                using (BinaryWriter writer = new BinaryWriter(new FileStream(Path.Combine(Common.StartupDirectory, Common.BINARY_FILE_NAME), FileMode.Create)))
                {
                    // In server mode, the number stored is the text of the server phone box.
                    // Otherwise it is the text of the normal phone box. Only one number is saved
                    // in either case.
                    string modemNumber = this._isServer ? this.modemPhoneServer.Text : this.modemPhone.Text;

                    // Port name
                    string portname = string.Empty;
                    // The port is taken from the server box in server mode, otherwise from the
                    // RS-485 box when _isAdjuster is set, and otherwise from cbPorts.
                    ComboBox ports = this._isServer ? this.cbPortsServer : this._isAdjuster ? this.cbPorts485 : this.cbPorts;
                    // With no items or no selection, an empty port name is written. ReadConfigFile
                    // then finds no match and falls back to the first port.
                    if (ports.Items.Count > 0 && ports.SelectedIndex >= 0)
                    {
                        portname = ports.SelectedItem.ToString();
                    }
                    writer.Write(portname);

                    // Num phone
                    writer.Write(modemNumber);

                    //Speed
                    writer.Write(this.cbBaudrate.SelectedIndex);

                    // Archive
                    writer.Write(Common.ArchiveOfPhones.Count);
                    // The count is written before the entries so that the reader knows how many
                    // strings follow.
                    foreach (string number in Common.ArchiveOfPhones)
                    {
                        writer.Write(number);
                    }

                    // Each template is written as its name followed by its text, the same pairing
                    // the reader uses.
                    writer.Write(Common.ArchiveOfTemplates.Count);
                    foreach (var keyVal in Common.ArchiveOfTemplates)
                    {
                        writer.Write(keyVal.Key);
                        writer.Write(keyVal.Value);
                    }

                    // The field order from here on must stay the same in both methods: 2G flag,
                    // own number, disconnect flag, mode index, baud index.
                    writer.Write(this._is2G.Checked);

                    writer.Write(this.ownPhone.Text);
                    writer.Write(this.cbDisconnect.Checked);
                    writer.Write(this.cbSelectMode.SelectedIndex);
                    // The baud index is written a second time to match the final read in
                    // ReadConfigFile.
                    writer.Write(this.cbBaudrate.SelectedIndex);
                }
            }
            catch { }
        }

        /// <summary>
        /// Apply stays off while any control has an error. Otherwise it is on only when the edited
        /// settings in _data differ from ModemData (ModemSettings compares their bytes) and _data
        /// has been initialised.
        /// </summary>
        private void CheckForEnableApplyButton()
        {
            if (this._errorControls.Count > 0)
            {
                this.btApply.Enabled = false;
                return;
            }
            this.btApply.Enabled = this.ModemData != this._data && this._data.IsInit;
        }

        /// <summary>
        /// Uses the same rule as CheckForEnableApplyButton and changes only btApply. Any entry in
        /// _errorControls disables it, whatever the state of the data.
        /// </summary>
        private void EnableButtons()
        {
            if (this._errorControls.Count > 0)
            {
                this.btApply.Enabled = false;
                return;
            }
            this.btApply.Enabled = (this.ModemData != this._data) && this._data.IsInit;
        }
    }
}
