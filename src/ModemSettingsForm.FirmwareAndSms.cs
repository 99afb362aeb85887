/*
 * Event handlers for the modem settings form. Text boxes validate their input, track failing boxes
 * in errorProvider and _errorControls, and write accepted values into _data, the editable clone of
 * ModemData, before CheckForEnableApplyButton and EnableButtons refresh the buttons. Firmware
 * upload and log download open a session (server link, dial-up via TryDial, or the direct or
 * RS-485 port), run ModemStatusForm dialogs in sequence and close the session in finally blocks.
 * Outgoing SMS are built as PDU hex strings and sent under ModbusProvider.LockThis. A worker polls
 * the modem under the same lock, deletes stored messages and prepends the decoded ones to
 * richArrivedSMS.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace ZalviRa
{
    public sealed partial class ModemSettingsForm : Form
    {
        #region Обработчики событий контролов на странице "Состояния входов" панели управления

        /// <summary>
        /// Validates each box wired to this handler. The box's Tag holds the integer index that
        /// SetKKAnal uses. The accepted range is 0 to 65.535 inclusive, parsed with float.TryParse
        /// under the current culture. The original text, not the parsed float, is what gets stored.
        /// </summary>
        private void tbKKAnal_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            var text = textBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                errorProvider.SetError(textBox, "Введите значение!");
                // _errorControls keeps each failing control only once. EnableButtons disables
                // Apply while it is not empty, so every branch calls it.
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            float value;
            // Example: "12.5" passes under a culture that uses a dot as decimal separator.
            // "65.536" or "-1" fail the range test and keep the box in _errorControls.
            if (!float.TryParse(text, out value) || value < 0 || value > 65.535f)
            {
                errorProvider.SetError(textBox, "Введите корректное значение! (от 0 до 65,535)");
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            // The error is cleared and the box leaves _errorControls before EnableButtons runs, so
            // Apply can come back once the last failing box is valid. Remove on a box that is not
            // in the list changes nothing.
            errorProvider.SetError(textBox, "");
            _errorControls.Remove(textBox);

            // int.Parse throws if a box wired here has no numeric Tag.
            var index = int.Parse(textBox.Tag.ToString());
            _data.SetKKAnal(index, textBox.Text);
            CheckForEnableApplyButton();
            EnableButtons();
        }

        #endregion

        #region Обработчики событий контролов на странице "Поведение модема" панели управления

        /// <summary>
        /// Same pattern for the modem ID. Values from 1 to 65535 are accepted; 0 and anything above
        /// 65535 are rejected. The text is stored as is in IdNum.
        /// </summary>
        private void tbModemID_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                var text = textBox.Text;
                if (string.IsNullOrEmpty(text))
                {
                    errorProvider.SetError(textBox, "Введите значение!");
                    if (!_errorControls.Contains(textBox))
                    {
                        _errorControls.Add(textBox);
                    }

                    EnableButtons();
                    return;
                }

                int value;
                if (!int.TryParse(text, out value) || value < 1 || value > 65535)
                {
                    errorProvider.SetError(textBox, "Введите корректное значение! (1..65535)");
                    if (!_errorControls.Contains(textBox))
                    {
                        _errorControls.Add(textBox);
                    }

                    EnableButtons();
                    return;
                }

                errorProvider.SetError(textBox, "");
                _errorControls.Remove(textBox);

                _data.IdNum = textBox.Text;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Takes plain EventArgs, so it never cancels validation; an invalid value is only flagged
        /// in errorProvider and _errorControls. The check rejects 0 and any value of 500000 or
        /// more. Accepted text is stored unchanged in USpeed.
        /// </summary>
        private void tbSpeedWithModem_Validating(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            var text = textBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                errorProvider.SetError(textBox, "Введите значение!");
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            int value;
            if (!int.TryParse(text, out value) || value < 1 || value >= 500000)
            {
                errorProvider.SetError(textBox, "Введите корректное значение! (1..500000)");
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            errorProvider.SetError(textBox, "");
            _errorControls.Remove(textBox);

            _data.USpeed = textBox.Text;
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// A positive index is stored as index minus one, so index 3 gives 2. Index 0 instead
        /// stores the integer parsed from that item's text after removing " °C". That first item
        /// must therefore be a plain integer followed by " °C".
        /// </summary>
        private void cbInternalTemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbInternalTemp.SelectedIndex > 0)
            {
                _data.SetInternalTemp(cbInternalTemp.SelectedIndex - 1);
                CheckForEnableApplyButton();
            }
            else
            {
                _data.SetInternalTemp(int.Parse(cbInternalTemp.SelectedItem.ToString().Replace(" °C", "")));
                CheckForEnableApplyButton();
            }
        }

        /// <summary>
        /// Index 0 is ignored. Index 1 stores false and index 2 or higher stores true, because
        /// SelectedIndex - 1 &gt; 0 only holds from index 2 on.
        /// </summary>
        private void cbReleOut1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbReleOut1.SelectedIndex > 0)
            {
                _data.SetReleOut1(cbReleOut1.SelectedIndex - 1 > 0);
                CheckForEnableApplyButton();
            }
        }

        /// <summary>
        /// Same mapping as cbReleOut1: 1 gives false, 2 or more gives true, and 0 changes nothing.
        /// </summary>
        private void cbReleOut2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbReleOut2.SelectedIndex > 0)
            {
                _data.SetReleOut2(cbReleOut2.SelectedIndex - 1 > 0);
                CheckForEnableApplyButton();
            }
        }

        /// <summary>
        /// This and the similar combo handlers below pass SelectedIndex straight to _data. The item
        /// order in each combo therefore defines the stored value, and a cleared selection passes
        /// -1.
        /// </summary>
        private void cbTypeOfStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetStationType(cbTypeOfStation.SelectedIndex);
            CheckForEnableApplyButton();
        }

        private void SendIN1_actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetSendIn1Actions(SendIN1_actions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        private void SendIN2_actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetSendIn2Actions(SendIN2_actions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        private void TimerRD_actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetTimerRdActions(TimerRD_actions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        private void _cbProtocolType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetProtocolType(_cbProtocolType.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// The port is accepted from 1 to 65535 and stored as an int. The int.Parse here cannot
        /// fail, because TryParse already succeeded on the same text.
        /// </summary>
        private void tbPortConnect_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                var text = textBox.Text;
                if (string.IsNullOrEmpty(text))
                {
                    errorProvider.SetError(textBox, "Введите значение!");
                    if (!_errorControls.Contains(textBox))
                    {
                        _errorControls.Add(textBox);
                    }

                    EnableButtons();
                    return;
                }

                int value;
                if (!int.TryParse(text, out value) || value < 1 || value > 65535)
                {
                    errorProvider.SetError(textBox, "Введите корректное значение! (1..65535)");
                    if (!_errorControls.Contains(textBox))
                    {
                        _errorControls.Add(textBox);
                    }

                    EnableButtons();
                    return;
                }

                errorProvider.SetError(textBox, "");
                _errorControls.Remove(textBox);

                _data.SetPortConnect(int.Parse(textBox.Text));
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        private void cbConnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetConnType(cbConnType.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// When ModemData reports connection type 254, an item with a message text is appended when
        /// the list closes. The paired removal in cbConnType_DropDown takes it out before the list
        /// opens again, so at most one copy exists and it is never offered as a choice. If nothing
        /// is selected, the item returned by ModemData.GetConnType() is selected.
        /// </summary>
        private void cbConnType_DropDownClosed(object sender, EventArgs e)
        {
            if (ModemData.GetConnTypeInt() != 254)
            {
                return;
            }

            cbConnType.Items.Add("Время работы демоверсии окончено!");
            if (cbConnType.SelectedIndex == -1)
            {
                cbConnType.SelectedItem = ModemData.GetConnType();
            }
        }

        private void cbConnType_DropDown(object sender, EventArgs e)
        {
            if (ModemData.GetConnTypeInt() != 254)
            {
                return;
            }

            cbConnType.Items.Remove("Время работы демоверсии окончено!");
        }

        /// <summary>
        /// Runs a Reset action through ModemStatusForm on the direct port. Every exception is
        /// swallowed, so this handler shows no message when the reset fails.
        /// </summary>
        private void OnReset_Click(object sender, EventArgs e)
        {
            try
            {
                var statusForm = new ModemStatusForm(
                    modemPhone.Text,
                    cbPorts.Text,
                    cbBaudrate.Text,
                    _is2G.Checked,
                    ModemActions.Reset);

                statusForm.ShowDialog(this);

                if (statusForm.Successfully)
                {
                    return;
                }
            }
            catch
            {
            }
        }

        private void Switch_to_MODBUS_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetSwitchToModbus(Switch_to_MODBUS.Checked);
            CheckForEnableApplyButton();
        }

        private void FilterMODBUS_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetFilterMODBUS(Filter_MODBUS.Checked);
            CheckForEnableApplyButton();
        }

        private void FilterMODBUS_LAN_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetFilterMODBUS_LAN(Filter_MODBUS_LAN.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Choosing an existing file enables the upload button only if btUpdate is enabled.
        /// Cancelling clears the path and the tooltip and disables the upload button.
        /// </summary>
        private void _btFirmwareSelect_Click(object sender, EventArgs e)
        {
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                var fileName = _openFileDialog.FileName;
                if (!File.Exists(fileName))
                {
                    return;
                }

                _btFirmware.Enabled = btUpdate.Enabled;
                _tbFirmware.Text = fileName;
                toolTip.SetToolTip(_tbFirmware, fileName);
            }
            else
            {
                toolTip.SetToolTip(_tbFirmware, "");
                _tbFirmware.Text = "";
                _btFirmware.Enabled = false;
            }
        }

        /// <summary>
        /// Uploads firmware in two dialog steps on one session. The first step reads the modem
        /// settings and checks version and compatibility; the second runs the Firmware action with
        /// the file path. isNeedDisconnect records that a session may be open, and isSuccessFW
        /// decides in finally whether a server link is dropped or its keep-alive restarted.
        /// </summary>
        private void _btFirmware_Click(object sender, EventArgs e)
        {
            var isNeedDisconnect = false;
            var isSuccessFW = false;

            try
            {
                if (_isServer && !_isConnectedToServer)
                {
                    ConnectToServer();
                    if (!_isConnectedToServer)
                    {
                        return;
                    }
                }

                // The keep-alive worker is stopped so it does not run alongside the status
                // dialogs. Waiting in 50 ms slices with Application.DoEvents keeps the UI
                // responsive until resetEvent is signalled.
                if (_isConnectedToServer && stayConnectionWorker.IsBusy)
                {
                    stayConnectionWorker.CancelAsync();
                    while (!resetEvent.WaitOne(50))
                    {
                        Application.DoEvents();
                    }
                }

                // The first two bytes of the file form the compatibility code, low byte first.
                // Bytes 0x34, 0x12 give (0x12 << 8) + 0x34 = 0x1234. A file shorter than two bytes
                // leaves the missing bytes at zero. A missing or locked file throws here and is
                // reported by the catch below.
                var versionCode = new byte[2];
                using (var reader = new BinaryReader(new FileStream(_tbFirmware.Text, FileMode.Open, FileAccess.Read)))
                {
                    reader.Read(versionCode, 0, 2);
                }

                // Direct mode without an open CSD session dials first. A failed dial returns, but
                // finally still runs. Server and adjuster modes skip dialing.
                if (!_isConnectedToCSD && !_isServer && !_isAdjuster)
                {
                    if (!TryDial())
                    {
                        return;
                    }
                }

                Cursor = Cursors.WaitCursor;

                {
                    // Server mode passes the server port, the server modem phone and the own
                    // phone. Otherwise the direct phone is used, and the RS-485 port replaces
                    // cbPorts in adjuster mode.
                    var statusForm = _isServer
                        // Работа через сервер
                        ? new ModemStatusForm(
                            cbPortsServer.Text,
                            modemPhoneServer.Text,
                            ownPhone.Text,
                            cbBaudrate.Text,
                            true,
                            ModemActions.GetModemSettings)
                        // Обычная работа
                        : new ModemStatusForm(
                            modemPhone.Text,
                            _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                            cbBaudrate.Text,
                            _is2G.Checked,
                            ModemActions.GetModemSettingsWithoutDisconnect,
                            new AdjusterSettings(_isAdjuster, _isShowAll));

                    statusForm.ShowDialog(this);

                    // Set after the first dialog whatever its outcome, so that finally closes any
                    // session the dialog may have opened.
                    isNeedDisconnect = true;

                    if (statusForm.Successfully &&
                        statusForm.Data != null)
                    {
                        // ModemData gets the freshly read settings and _data becomes its clone.
                        // Unapplied edits on the panels are replaced by the modem's current values
                        // before the checks run.
                        ModemData = new ModemSettings(statusForm.Data);
                        _data = (ModemSettings) ModemData.Clone();
                        UpdatePanelElements(true);
                        // A VPoInt below 404 aborts: 403 throws, 404 passes. The throw lands in
                        // the catch, and finally still tears the session down.
                        if (_data.VPoInt < 404)
                        {
                            throw new Exception("Прошивка модема возможно только для версий выше V4.03!");
                        }

                        // The file code must equal _data.GetCompatCode(). A mismatch aborts before
                        // the Firmware action starts.
                        if (((versionCode[1] << 8) + versionCode[0]) != _data.GetCompatCode())
                        {
                            throw new Exception("Версия прошивки несовместима с модемом!");
                        }

                        statusForm = _isServer
                            ? new ModemStatusForm(
                                cbPortsServer.Text,
                                modemPhoneServer.Text,
                                ownPhone.Text,
                                cbBaudrate.Text,
                                true,
                                ModemActions.Firmware,
                                _tbFirmware.Text)
                            : new ModemStatusForm(
                                modemPhone.Text,
                                _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                                cbBaudrate.Text,
                                _is2G.Checked,
                                ModemActions.Firmware,
                                new AdjusterSettings(_isAdjuster, _isShowAll),
                                _tbFirmware.Text);

                        statusForm.ShowDialog(this);

                        if (!statusForm.Successfully)
                        {
                            throw new Exception("Ошибка в процессе прошивки модема! Попробуйте снова.");
                        }

                        // Reached only when both dialogs succeeded. In server mode this makes
                        // finally drop the server connection instead of restarting keep-alive.
                        isSuccessFW = true;
                    }
                    else
                    {
                        throw new Exception("Параметры модема не получены! Попробуйте снова.");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message, 
                    "Информация о ошибке", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Warning);
            }
            finally
            {
                // Finally picks one teardown. A server link after a successful upload is dropped.
                // A server link otherwise gets its keep-alive worker restarted if it is idle. Any
                // other opened session gets an explicit Disconnect action.
                Cursor = Cursors.Arrow;

                if (_isServer && _isConnectedToServer && isSuccessFW)
                {
                    btDisconnectServer_Click(null, null);
                }
                else if (_isServer && _isConnectedToServer && !stayConnectionWorker.IsBusy)
                {
                    stayConnectionWorker.RunWorkerAsync();
                }
                else if (isNeedDisconnect)
                {
                    try
                    {
                        var statusForm = new ModemStatusForm(
                            modemPhone.Text,
                            _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                            cbBaudrate.Text,
                            _is2G.Checked,
                            ModemActions.Disconnect,
                            new AdjusterSettings(_isAdjuster, _isShowAll));

                        statusForm.ShowDialog(this);
                        if (!statusForm.Successfully)
                        {
                            throw new Exception("Ошибка в процессе отключения сессии!");
                        }

                        // Only a confirmed disconnect clears _isConnectedToCSD and hides
                        // btDisconnect. On failure both stay as they were.
                        _isConnectedToCSD = false;
                        btDisconnect.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            ex.Message,
                            "Информация о ошибке",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                // Mode selection is enabled only when neither a CSD session nor a server link
                // remains.
                cbSelectMode.Enabled = !_isConnectedToCSD && !_isConnectedToServer;
            }
        }

        #endregion

        #region Обработчики событий контролов на странице "Связь с модемом" панели управления

        /// <summary>
        /// The PIN is accepted from 0 to 9999 and stored as an int. Leading zeros are lost, so
        /// "0123" is stored as 123.
        /// </summary>
        private void tbPinCode_TextChanged(object sender, EventArgs e)
        {
            var textBox = sender as TextBox;
            if (textBox == null)
            {
                return;
            }

            var text = textBox.Text;
            if (string.IsNullOrEmpty(text))
            {
                errorProvider.SetError(textBox, "Введите значение!");
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            int value;
            if (!int.TryParse(text, out value) || value < 0 || value > 9999)
            {
                errorProvider.SetError(textBox, "Введите корректное значение! (0..9999)");
                if (!_errorControls.Contains(textBox))
                {
                    _errorControls.Add(textBox);
                }

                EnableButtons();
                return;
            }

            errorProvider.SetError(textBox, "");
            _errorControls.Remove(textBox);

            _data.SetPinCode(int.Parse(textBox.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        #endregion

        #region Обработчики событий контролов на странице "Информация о модеме" панели управления

        private void _cbLanType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetLanType(_cbLanType.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Reads the modem log over a dial-up or RS-485 session, then closes the session. LogsForm
        /// opens after the disconnect step, so it appears even if disconnecting failed. It is
        /// skipped when no log text was read.
        /// </summary>
        private void btLogs_Click(object sender, EventArgs e)
        {
            var isNeedDisconnect = false;
            string logs = null;
            
            try
            {
                if (!_isConnectedToCSD && !_isAdjuster)
                {
                    if (!TryDial())
                    {
                        return;
                    }
                }

                Cursor = Cursors.WaitCursor;

                var statusForm = new ModemStatusForm(
                    modemPhone.Text,
                    _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                    cbBaudrate.Text,
                    _is2G.Checked,
                    ModemActions.GetLogs,
                    new AdjusterSettings(_isAdjuster, _isShowAll));

                statusForm.ShowDialog(this);
                isNeedDisconnect = true;

                if (!statusForm.Successfully)
                {
                    throw new Exception("Логи с модема не получены! Попробуйте снова.");
                }

                logs = statusForm.Logs;
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message,
                    "Информация о ошибке",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Arrow;
                
                // No Disconnect is sent while _isConnectedToCSD is set, so a CSD session flagged
                // as open is left running.
                if (isNeedDisconnect && !_isConnectedToCSD)
                {
                    try
                    {
                        var statusForm = new ModemStatusForm(
                            modemPhone.Text,
                            _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                            cbBaudrate.Text,
                            _is2G.Checked,
                            ModemActions.Disconnect,
                            new AdjusterSettings(_isAdjuster, _isShowAll));

                        statusForm.ShowDialog(this);
                        if (!statusForm.Successfully)
                        {
                            throw new Exception("Ошибка в процессе отключения сессии!");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(
                            ex.Message,
                            "Информация об ошибке",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                if (logs != null)
                {
                    var form = new LogsForm {Log = logs};
                    form.ShowDialog(this);
                }

            }
        }

        #endregion

        #region  Обработчики событий на странице "Дополнительно" панели управления

        /// <summary>
        /// Checked maps to 1 and unchecked to 0.
        /// </summary>
        private void chbTimerResponse_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetTCall(chbTimerResponse.Checked ? 1 : 0);
            CheckForEnableApplyButton();
        }

        #endregion

        #region Обработчики событий на странице "СМС-сообщения"

        /// <summary>
        /// Ctrl+Delete on the phone box removes the shown number from the shared phone archive and
        /// from the list. Declining sets Handled, so the Delete key does not also erase text in the
        /// box. A number that is not in the archive falls through, and Delete edits the text
        /// normally.
        /// </summary>
        private void modemPhone_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || !e.Control)
            {
                return;
            }

            var number = modemPhone.Text;
            if (!Common.ArchiveOfPhones.Contains(number))
            {
                return;
            }

            if (MessageBox.Show(
                    "Вы хотите удалить номер \"" + number + "\" из списка?",
                    "Сообщение",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Common.ArchiveOfPhones.Remove(number);
                modemPhone.Items.Remove(number);

                ValidatePhoneNumber(sender as Control);
            }
            else
            {
                e.Handled = true;
            }
        }

        private void CheckSendButton()
        {
            // Server mode uses the server phone field. The button requires
            // a phone, a message body of at most MaxLength UTF-8 bytes (the septets ConvertTo7bit
            // packs), and no validation error on that phone field.
            btSend.Enabled = !string.IsNullOrEmpty(_isServer 
                ? modemPhoneServer.Text 
                : modemPhone.Text) &&
                !string.IsNullOrEmpty(richSMSData.Text) &&
                Encoding.UTF8.GetBytes(richSMSData.Text).Length <= richSMSData.MaxLength &&
                errorProvider.GetError(_isServer 
                ? modemPhoneServer 
                : modemPhone) == "";
        }

        /// <summary>
        /// Picking a template copies its body into the message box, which fires
        /// richSMSData_TextChanged and updates the buttons and the counter. Names not in the
        /// archive leave the text alone.
        /// </summary>
        private void cbTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            string body;
            if (Common.ArchiveOfTemplates.TryGetValue(cbTemplate.Text, out body))
            {
                richSMSData.Text = body;
            }
        }

        /// <summary>
        /// Ctrl+Delete removes the template from the shared archive and the list after
        /// confirmation. Declining marks the key handled so the text is kept.
        /// </summary>
        private void cbTemplate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || !e.Control)
            {
                return;
            }

            var template = cbTemplate.Text;
            if (!Common.ArchiveOfTemplates.ContainsKey(template))
            {
                return;
            }

            if (MessageBox.Show(
                    "Вы хотите удалить шаблон \"" + template + "\" из списка?",
                    "Сообщение",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                Common.ArchiveOfTemplates.Remove(template);
                cbTemplate.Items.Remove(template);
            }
            else
            {
                e.Handled = true;
            }
        }

        private void cbTemplate_TextChanged(object sender, EventArgs e)
        {
            CheckTemplateButton();
        }

        /// <summary>
        /// Saving needs both a template name and a message body.
        /// </summary>
        private void CheckTemplateButton()
        {
            btSaveAsTemplate.Enabled = !string.IsNullOrEmpty(cbTemplate.Text)
                                       && !string.IsNullOrEmpty(richSMSData.Text);
        }

        /// <summary>
        /// Builds the PDU strings, adds the target number to the phone archive and list if it is
        /// new, then sends. The number is archived before the confirmation below, so it stays even
        /// if sending is declined. An open CSD session needs confirmation because PerformSend ends
        /// by calling btDisconnect_Click.
        /// </summary>
        private void btSend_Click(object sender, EventArgs e)
        {
            int phoneLength;

            var phone = GetConvertedPhoneNumber(out phoneLength);

            var listBody = GetPackedTextMessage();

            // listBody always holds one packed body, so listSms holds one PDU per send.
            var listSms = PrepareSmsBody(phone, phoneLength, listBody);

            var number = _isServer
                ? modemPhoneServer.Text
                : modemPhone.Text;

            if (!Common.ArchiveOfPhones.Contains(number))
            {
                Common.ArchiveOfPhones.Add(number);
                modemPhone.Items.Add(number);
            }

            if (listSms.Count > 0)
            {
                if (_isConnectedToCSD &&
                    MessageBox.Show(
                        "Текущее подключение разорвется. Продолжить?",
                        "Сообщение",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }

                PerformSend(listSms);
            }
        }
        #endregion

        private void tbProtocol_SU_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetProtocol_SU(tbProtocol_SU.SelectedIndex);
            CheckForEnableApplyButton();
        }

        #region Вспомогательные функции страницы "СМС-сообщения"

        /// <summary>
        /// Converts the target number to GSM semi-octet form. A leading "+" is dropped and a
        /// leading "8" becomes "7". The digit count goes out in length, an odd count is padded with
        /// "F", and each digit pair is swapped. Example: "+12345" becomes "12345", length 5, padded
        /// to "12345F", returned as "2143F5". An empty field gives length 0 and "".
        /// </summary>
        private string GetConvertedPhoneNumber(out int length)
        {
            var phone = _isServer
                ? modemPhoneServer.Text
                : modemPhone.Text;
            if (phone.StartsWith("+"))
            {
                phone = phone.Substring(1);
            }
            else if (phone.StartsWith("8"))
            {
                phone = "7" + phone.Substring(1);
            }

            length = phone.Length;
            if (phone.Length % 2 > 0)
            {
                phone += "F";
            }

            var result = "";
            for (var i = 0; i < phone.Length; i += 2)
            {
                result += phone[i + 1];
                result += phone[i];
            }

            return result;
        }

        /// <summary>
        /// Returns a one-element list; the whole message is packed as a single PDU body and never
        /// split into parts.
        /// </summary>
        private List<string> GetPackedTextMessage()
        {
            var textMessage = richSMSData.Text;
            var list = new List<string>();

            var packedText = ConvertTo7bit(textMessage);
            list.Add(packedText);

            return list;
        }

        /// <summary>
        /// Returns the user-data length (the septet count as hex) followed by the packed bytes in
        /// lowercase hex. Example "hi": 0x68 fills result[0]. 0x69 shifted left by 7 adds 0x80,
        /// making 0xE8, and its remaining bits 0x69 &gt;&gt; 1 = 0x34 go to result[1]. Count 2
        /// gives packedLength 2 and the string "02e834".
        /// </summary>
        private static string ConvertTo7bit(string text)
        {
            // UTF-8 bytes are packed as septets, so only ASCII characters map one to one. Each
            // byte of a multi-byte character counts as its own septet, and its top bit is not
            // masked: it lands on the next septet's lowest bit, or is cut off at bit offset 1.
            var textInBytes = Encoding.UTF8.GetBytes(text);
            
            // 350 bytes hold 400 septets, since 400 * 7 / 8 = 350. A 401st byte indexes
            // result[350] and throws IndexOutOfRangeException.
            var result = new byte[350];

            var count = 0;
            foreach (var b in textInBytes)
            {
                // Septet n starts at bit 7n, which is byte 7n / 8 at bit offset 7n % 8. Offsets of
                // 2 or more spill the top 8 - offset bits into the next byte. This step is the
                // first to touch that byte, hence the plain assignment.
                var bytePos = count * 7 / 8;
                result[bytePos] |= (byte)(b << (7 * count % 8));

                if ((7 * count % 8) >= 2)
                {
                    bytePos++;
                    result[bytePos] = (byte)(b >> (8 - (7 * count % 8)));
                }

                count++;
            }

            // Rounds 7 * count bits up to whole bytes. 2 septets are 14 bits, giving 2 bytes; 8
            // septets are 56 bits, exactly 7 bytes. count.ToString("x2") gives two digits up to
            // 255 and more beyond that.
            var packedLength = count * 7 / 8 + ((7 * count % 8 > 0) ? 1 : 0);
            var hex = count.ToString("x2");
            for (var i = 0; i < packedLength; i++)
            {
                hex += result[i].ToString("x2");
            }

            return hex;
        }

        /// <summary>
        /// Builds one SMS-SUBMIT PDU per body as laid out in GSM 03.40. "00" leaves the SMSC to the
        /// modem default, "01" is the first octet with no validity period, and "00" is the message
        /// reference. Then come the digit count, type "91" (international number), the swapped
        /// digits, protocol id "00", data coding "00" (default 7-bit alphabet) and the
        /// length-prefixed text. Example: "2143F5", length 5 and body "02e834" give
        /// "00010005912143F5000002e834".
        /// </summary>
        private static List<string> PrepareSmsBody(string phone, int phoneLength, IEnumerable<string> listBody)
        {
            var pduList = new List<string>();
            
            foreach (var body in listBody)
            {
                var pdu = "000100";
                pdu += phoneLength.ToString("x2");
                pdu += "91";
                pdu += phone;
                pdu += "0000";
                pdu += body;
                pduList.Add(pdu);
            }

            return pduList;
        }

        /// <summary>
        /// Holds ModbusProvider.LockThis, the same lock CheckSMS takes, so the polling worker
        /// cannot use the port while the send dialog runs. The lock is released only after
        /// btDisconnect_Click returns.
        /// </summary>
        private void PerformSend(List<string> listSms)
        {
            lock (ModbusProvider.LockThis)
            {
                var statusForm = new ModemStatusForm(
                    modemPhone.Text,
                    cbPorts.Text,
                    cbBaudrate.Text,
                    _is2G.Checked,
                    ModemActions.SendSms,
                    listSms);

                statusForm.ShowDialog(this);

                btDisconnect_Click(null, null);
            }
        }

        /// <summary>
        /// The counter shows the UTF-8 byte count, the same measure CheckSendButton compares with
        /// MaxLength. A Cyrillic letter therefore counts as two.
        /// </summary>
        private void richSMSData_TextChanged(object sender, EventArgs e)
        {
            CheckSendButton();

            CheckTemplateButton();

            lSymbolCount.Text = Encoding.UTF8.GetBytes(richSMSData.Text).Length.ToString();
        }

        /// <summary>
        /// An existing name is overwritten only after confirmation; a new name is added to the
        /// archive and the list. Selecting it at the end fires cbTemplate_SelectedIndexChanged,
        /// which reloads the same body.
        /// </summary>
        private void btSaveAsTemplate_Click(object sender, EventArgs e)
        {
            var templateName = cbTemplate.Text;

            if (string.IsNullOrEmpty(templateName) || string.IsNullOrEmpty(richSMSData.Text))
            {
                return;
            }

            if (Common.ArchiveOfTemplates.ContainsKey(templateName))
            {
                if (MessageBox.Show(
                        "Вы хотите перезаписать шаблон: \"" + templateName + "\"?",
                        "Сообщение",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Common.ArchiveOfTemplates[templateName] = richSMSData.Text;
                }
                else
                {
                    return;
                }
            }
            else
            {
                Common.ArchiveOfTemplates.Add(templateName, richSMSData.Text);
                cbTemplate.Items.Add(templateName);
            }

            cbTemplate.SelectedItem = templateName;
        }

        /// <summary>
        /// Polls for incoming SMS on a worker thread. The loop checks for cancellation every 50 ms
        /// and calls CheckSMS at most once per 2000 ms, only while isSMSTabSelected is set. The
        /// stopwatch restarts after each 2-second slot even when the tab is not selected. Errors in
        /// one poll are swallowed so polling continues.
        /// </summary>
        private void checkSMSWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var sw = new Stopwatch();
                sw.Start();
                while (true)
                {
                    if (checkSMSWorker.CancellationPending)
                    {
                        break;
                    }

                    try
                    {
                        if (sw.ElapsedMilliseconds >= 2000)
                        {
                            if (isSMSTabSelected)
                            {
                                CheckSMS();
                            }

                            sw.Reset(); sw.Start();
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    Thread.Sleep(50);
                }
            }
            catch
            {
                // ignored
            }
            finally
            {   
                // Signals resetEvent on every exit path. _btFirmware_Click waits on this event
                // after cancelling a worker.
                resetEvent.Set();
            }
        }

        /// <summary>
        /// Called from the polling thread. When the combo needs marshalling, the method calls
        /// itself through Invoke so the read happens on the UI thread. A failed Invoke yields "",
        /// and the int.Parse in CheckSMS then throws; CheckSMS swallows that exception.
        /// </summary>
        private string GetPortText()
        {
            string port;
            if (cbPorts.InvokeRequired)
            {
                try
                {
                    port = (string)Invoke(new GetStringParameterDelegate(GetPortText));
                }
                catch (Exception)
                {
                    port = "";
                }
            }
            else
            {
                return cbPorts.Text;
            }

            return port;
        }

        /// <summary>
        /// Uses the same marshalling as GetPortText. The InvokeRequired test is made on cbPorts.
        /// </summary>
        private string GetBaudrateText()
        {
            string baudrate;
            if (cbPorts.InvokeRequired)
            {
                try
                {
                    baudrate = (string)Invoke(new GetStringParameterDelegate(GetBaudrateText));
                }
                catch (Exception)
                {
                    baudrate = "";
                }
            }
            else
            {
                return cbBaudrate.Text;
            }

            return baudrate;
        }

        /// <summary>
        /// Runs one poll of the modem's message storage. Port and baud rate are fetched before the
        /// lock is taken, so the lock is never held while waiting on Invoke. Any failure, including
        /// an unparsable baud rate, ends the poll silently.
        /// </summary>
        private void CheckSMS()
        {
            try
            {
                var hasSmsList = false;
                string[] lines = null;

                var port = GetPortText();
                var baudrate = GetBaudrateText();

                lock (ModbusProvider.LockThis)
                {
                    try
                    {
                        // Without a CSD session, any open port is closed and reopened with the
                        // current settings. With one, the port that is already open is reused and
                        // not closed here.
                        if (Modbus.IsOpen && !_isConnectedToCSD)
                        {
                            Modbus.Disconnect();
                        }
                        if (!Modbus.IsOpen)
                        {
                            Modbus.Connect(port, int.Parse(baudrate));
                        }

                        string strResponse = "";

                        // Each command runs only if the previous response check returned true; a
                        // false stops the chain with hasSmsList still false. AT+CMGF=0 selects PDU
                        // mode as defined in 3GPP 27.005, so the listed lines are PDU hex for
                        // SmsBody.Decode.
                        Modbus.GSMCommandEcho(ref strResponse, false);
                        if (Modbus.GSMGetCommandResponse(ref strResponse, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                        {
                            #region Настройка модема и получение списка сообщений
                            strResponse = "";
                            Modbus.GSMSendATCMGF(0);
                            if (Modbus.GSMGetCommandResponse(ref strResponse, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                            {
                                strResponse = "";
                                Modbus.GSMSendATCSMS(0);
                                if (Modbus.GSMGetCommandResponse(ref strResponse, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                                {
                                    strResponse = "";
                                    Modbus.GSMSendATCNMI();
                                    if (Modbus.GSMGetCommandResponse(ref strResponse, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                                    {
                                        strResponse = "";
                                        Modbus.GSMGetListOfSMS();
                                        if (Modbus.GSMGetCommandResponse(ref strResponse, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr))
                                        {
                                            // Removing "OK" and splitting on CRLF, with empty
                                            // entries dropped, should leave header and PDU lines
                                            // in pairs. An odd or zero line count skips
                                            // processing. For example, two stored messages give
                                            // four lines.
                                            strResponse = strResponse.Replace("OK", "");
                                            lines = strResponse.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                                            hasSmsList = lines.Length != 0 && lines.Length%2 == 0;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    finally
                    {
                        // The port is closed before messages are handled, unless a CSD session
                        // owns it. ShowArrivedSms reopens it for deletion while the lock is still
                        // held.
                        if (Modbus.IsOpen && !_isConnectedToCSD)
                        {
                            Modbus.Disconnect();
                        }
                    }

                    if (hasSmsList)
                    {
                        ShowArrivedSms(lines, port, baudrate);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decodes list pairs into SmsBody objects keyed by storage index. It then deletes every
        /// collected index from the modem and prepends the readable messages to richArrivedSMS.
        /// </summary>
        private void ShowArrivedSms(string[] list, string port, string baudrate)
        {
            try
            {
                var sortedSmsDictionary = new SortedDictionary<int, SmsBody>();

                // Headers look like "+CMGL: 3,...", and group 1 captures the index. Pairs whose
                // header does not match are skipped and never deleted.
                var indexRegex = new Regex("^\\+CMGL: ([0-9]+),");

                for (var i = 0; i < list.Length; i += 2)
                {
                    var header = list[i];
                    var pdu = list[i + 1];
                    if (string.IsNullOrEmpty(header) || string.IsNullOrEmpty(pdu))
                    {
                        continue;
                    }

                    var match = indexRegex.Match(header);
                    int storageIndex;

                    if (match.Success && int.TryParse(match.Groups[1].ToString(), out storageIndex))
                    {
                        var smsBody = SmsBody.Decode(pdu);
                        // A repeated index makes Add throw. The outer catch then drops the whole
                        // batch without deleting or showing anything.
                        sortedSmsDictionary.Add(storageIndex, smsBody);
                    }
                }

                if (sortedSmsDictionary.Count > 0)
                {
                    try
                    {
                        if (Modbus.IsOpen && !_isConnectedToCSD)
                        {
                            Modbus.Disconnect();
                        }
                        if (!Modbus.IsOpen)
                        {
                            Modbus.Connect(port, int.Parse(baudrate));
                        }

                        // Each collected index is deleted with AT+CMGD whatever its decode result,
                        // and the reply is not checked. Entries that decoded to null are removed
                        // afterwards, so only readable messages are shown.
                        var keysForRemove = new List<int>();
                        foreach (var key in sortedSmsDictionary.Keys)
                        {
                            var reply = "";
                            Modbus.GSMSendATCMGD((byte)key);
                            Modbus.GSMGetCommandResponse(ref reply, GsmTimeout.COMMAND, ModbusGsm.GsmMsgOkerr);
                            if (sortedSmsDictionary[key] == null)
                            {
                                keysForRemove.Add(key);
                            }
                        }

                        // Removal happens after the loop because a SortedDictionary cannot be
                        // changed while its keys are being enumerated.
                        foreach (var key in keysForRemove)
                        {
                            sortedSmsDictionary.Remove(key);
                        }
                    }
                    finally
                    {
                        if (Modbus.IsOpen && !_isConnectedToCSD)
                        {
                            Modbus.Disconnect();
                        }
                    }
                }

                // Keys ascend and each entry is prepended, so the highest index ends up on top:
                // indices 1 and 2 show message 2 above message 1. BeginInvoke queues each update
                // on the UI thread because this code runs on the polling worker.
                foreach (var pair in sortedSmsDictionary)
                {
                    var sms = pair.Value;
                    var entry = string.Format(
                        "Время     : {0}\nАбонент   : {1}\nCообщение :\n-------------------------------------------\n{2}\n-------------------------------------------\n\n",
                        sms.TimeOfArrived,sms.Phone,sms.Message);

                    BeginInvoke(new MethodInvoker(() =>
                    {
                        richArrivedSMS.Text = entry + richArrivedSMS.Text;
                    }));
                }
            }
            catch (Exception)
            {
            }
        }

        private void onClearArrivedSMS_Click(object sender, EventArgs e)
        {
            richArrivedSMS.Clear();
        }

        #endregion
    }
}
