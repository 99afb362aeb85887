/*
 * Checks the form's input fields (SIM PIN and PUK codes, USSD keys, server address and port,
 * whitelist numbers) and reads the device event log in one of three modes picked in cbSelectMode:
 * a dialled call (the CSD page), the RS page (the adjuster flag) or a server link. Each text check
 * does one of two things. On bad input it marks the control with errorProvider and adds it to
 * _errorControls. On good input it clears the mark, removes the control, stores the value in _data
 * where there is one, and calls CheckForEnableApplyButton and then EnableButtons. Two background
 * workers send a fixed request every 20 or 30 seconds and post a disconnect to the UI thread when
 * the reply is missing or not 7 elements long. Before the UI thread uses the link, it stops a
 * worker with CancelAsync and waits on the shared resetEvent while pumping messages. bt2B_Click
 * restarts the workers once the log read is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
#region


using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Text.RegularExpressions;
#endregion

namespace ZalviRa
{
    public sealed partial class ModemSettingsForm : Form
    {
        #region Methods

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is true only while the tab at index 7 is selected; any other index clears
            // it, so the flag follows the tab order set in the designer.
            isSMSTabSelected = tabControl.SelectedIndex == 7;
        }

        private void tbLatinKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the two contiguous Cyrillic ranges а..я and А..Я are suppressed by setting
            // Handled; every other character, including Latin letters, digits and control keys,
            // reaches the text box unchanged.
            if ((e.KeyChar >= 'а' && e.KeyChar <= 'я') || (e.KeyChar >= 'А' && e.KeyChar <= 'Я'))
            {
                e.Handled = true;
            }
        }

        private void tbUSSDKeyPress(object sender, KeyPressEventArgs e)
        {
            // The whitelist is the digits 0 to 9, the star, the hash and character code 8
            // (backspace, so the user can still erase). For example, typing "*100#" passes every
            // key, while a letter or a space is swallowed.
            if (e.KeyChar == '*' || e.KeyChar == '#' || (e.KeyChar >= '0' && e.KeyChar <= '9' || e.KeyChar == 8))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Runs on every edit, so the error mark and _errorControls always reflect the current
        /// text. EnableButtons is called on every path, so buttons react at once to a field turning
        /// bad.
        /// </summary>
        private void tbPUKSIM1_TextChanged(object sender, EventArgs e)
        {
            var tbPUKSIM1 = sender as TextBox;
            if (tbPUKSIM1 == null) return;
            string str = tbPUKSIM1.Text;
            // An empty field is an error of its own with its own message. The method returns
            // before parsing, so _data keeps the last valid PUK.
            if (string.IsNullOrEmpty(str))
            {
                errorProvider.SetError(tbPUKSIM1, "Введите значение!");
                // The Contains check keeps each control in _errorControls at most once, however
                // many bad edits in a row arrive.
                if (!_errorControls.Contains(tbPUKSIM1))
                    _errorControls.Add(tbPUKSIM1);
                EnableButtons();
                return;
            }
            int result;
            // int.TryParse also fails on text too large for an int, so that case reaches the same
            // message. A valid PUK is 0 to 99999999: "12345678" is accepted and "123456789" is
            // rejected.
            if (!int.TryParse(str, out result) || result < 0 || result > 99999999)
            {
                errorProvider.SetError(tbPUKSIM1, "Введите корректное значение! (0..99999999)");
                if (!_errorControls.Contains(tbPUKSIM1))
                    _errorControls.Add(tbPUKSIM1);
                EnableButtons();
                return;
            }

            errorProvider.SetError(tbPUKSIM1, "");
            // Remove is harmless when the control was never in the list. The error state is
            // cleared before CheckForEnableApplyButton and EnableButtons, so both run after
            // _errorControls is up to date.
            _errorControls.Remove(tbPUKSIM1);
            // The stored value is the parsed number, not the text, so "00001234" is stored as
            // 1234.
            _data.SetPUKSIM1(int.Parse(tbPUKSIM1.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Same steps as the PUK handler, but the range is 0..9999. "1234" is stored as 1234 and
        /// "12345" is rejected.
        /// </summary>
        private void tbPINSIM1_TextChanged(object sender, EventArgs e)
        {
            var tbPINSIM1 = sender as TextBox;
            if (tbPINSIM1 == null) return;

            string str = tbPINSIM1.Text;
            if (string.IsNullOrEmpty(str))
            {
                errorProvider.SetError(tbPINSIM1, "Введите значение!");
                if (!_errorControls.Contains(tbPINSIM1))
                    _errorControls.Add(tbPINSIM1);
                EnableButtons();
                return;
            }
            int result;
            // A PIN above 9999 or below 0 leaves _data unchanged and the field marked until it is
            // corrected.
            if (!int.TryParse(str, out result) || result < 0 || result > 9999)
            {
                errorProvider.SetError(tbPINSIM1, "Введите корректное значение! (0..9999)");
                if (!_errorControls.Contains(tbPINSIM1))
                    _errorControls.Add(tbPINSIM1);
                EnableButtons();
                return;
            }
            errorProvider.SetError(tbPINSIM1, "");
            _errorControls.Remove(tbPINSIM1);
            _data.SetPINSIM1(int.Parse(tbPINSIM1.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Same steps as the SIM 1 PUK handler, writing to the SIM 2 slot of _data.
        /// </summary>
        private void tbPUKSIM2_TextChanged(object sender, EventArgs e)
        {
            var tbPUKSIM2 = sender as TextBox;
            if (tbPUKSIM2 == null) return;

            string str = tbPUKSIM2.Text;
            if (string.IsNullOrEmpty(str))
            {
                errorProvider.SetError(tbPUKSIM2, "Введите значение!");
                if (!_errorControls.Contains(tbPUKSIM2))
                    _errorControls.Add(tbPUKSIM2);
                EnableButtons();
                return;
            }
            int result;
            if (!int.TryParse(str, out result) || result < 0 || result > 99999999)
            {
                errorProvider.SetError(tbPUKSIM2, "Введите корректное значение! (0..99999999)");
                if (!_errorControls.Contains(tbPUKSIM2))
                    _errorControls.Add(tbPUKSIM2);
                EnableButtons();
                return;
            }

            errorProvider.SetError(tbPUKSIM2, "");
            _errorControls.Remove(tbPUKSIM2);
            _data.SetPUKSIM2(int.Parse(tbPUKSIM2.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Same steps as the SIM 1 PIN handler, writing to the SIM 2 slot of _data.
        /// </summary>
        private void tbPINSIM2_TextChanged(object sender, EventArgs e)
        {
            var tbPINSIM2 = sender as TextBox;
            if (tbPINSIM2 == null) return;

            string str = tbPINSIM2.Text;
            if (string.IsNullOrEmpty(str))
            {
                errorProvider.SetError(tbPINSIM2, "Введите значение!");
                if (!_errorControls.Contains(tbPINSIM2))
                    _errorControls.Add(tbPINSIM2);
                EnableButtons();
                return;
            }
            int result;
            if (!int.TryParse(str, out result) || result < 0 || result > 9999)
            {
                errorProvider.SetError(tbPINSIM2, "Введите корректное значение! (0..9999)");
                if (!_errorControls.Contains(tbPINSIM2))
                    _errorControls.Add(tbPINSIM2);
                EnableButtons();
                return;
            }
            errorProvider.SetError(tbPINSIM2, "");
            _errorControls.Remove(tbPINSIM2);
            _data.SetPINSIM2(int.Parse(tbPINSIM2.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }




        /// <summary>
        /// Метод сохраняет признак работы в роуминге для симки 1.
        /// </summary>
        private void cbRoamingSIM1_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state goes straight into _data. There is no validation, so no error
            // mark or EnableButtons call is needed here.
            _data.SetRoamingSIM1(cbRoamingSIM1.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Метод сохраняет признак работы в роуминге для симки 2.
        /// </summary>
        private void cbRoamingSIM2_CheckedChanged(object sender, EventArgs e)
        {
            // Same as SIM 1: writes the checkbox state and then re-checks whether Apply can be
            // enabled.
            _data.SetRoamingSIM2(cbRoamingSIM2.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Метод отвечает обработчиком задачи удержания антивисания.
        /// </summary>
        private void inactionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The stopwatch measures time since the last poll. It is restarted after each good
            // reply, so polls are 20 seconds apart.
            var sw = new Stopwatch();
            sw.Start();

            MethodInvoker disconnectDelegate = null;
            try
            {
                while (true)
                {
                    // Checked every 50 ms, so a cancel request or a disconnect ends the worker
                    // within about one sleep period without showing any message.
                    if (inactionWorker.CancellationPending || !_isConnectedToCSD)
                    {
                        return;
                    }
                    // At 20000 ms with 50 ms sleeps, the loop runs about 400 times between polls.
                    // Only the poll itself touches the link.
                    if (sw.ElapsedMilliseconds >= 20000)
                    {
                        // A reply counts as alive only when it is non-null and has exactly 7
                        // elements. Any other reply leaves the loop and is treated as a lost link.
                        var buffer = ModemSettingsForm.Modbus.GetFunction(252, 3, 0, 28, 0, 1);
                        if (buffer == null || buffer.Count != 7)
                        {
                            sw.Reset();
                            break;
                        }
                        sw.Reset();
                        sw.Start();
                    }
                    Thread.Sleep(50);
                }
                // The flag is checked again because a disconnect done elsewhere after the failed
                // poll makes the warning and the automatic disconnect unnecessary.
                if (_isConnectedToCSD)
                {
                    MessageBox.Show("Связь с БСК потеряна. Повторите подключение.", "Информация об ошибке",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    if (disconnectDelegate == null)
                        disconnectDelegate = () => { btDisconnect_Click(null, null); };
                    // btDisconnect_Click opens a modal form and changes controls, so it is posted
                    // to the UI thread with BeginInvoke instead of being called from this worker
                    // thread.
                    BeginInvoke(disconnectDelegate);
                }
            }
            catch {}
            finally
            {
                // Set on every exit (cancel, lost link or exception) so the UI-thread loops
                // waiting on resetEvent after CancelAsync can go on.
                resetEvent.Set();
            }
        }

        /// <summary>
        /// Метод отвечает обработчиком для кнопки "Сброс модема".
        /// </summary>
        private void btDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The Disconnect action runs inside a modal status form. Its Successfully flag
                // decides whether the session counts as closed.
                var modemStatus = new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text, _is2G.Checked,
                                                      ModemActions.Disconnect,
                                                      new AdjusterSettings(_isAdjuster, _isShowAll));
                modemStatus.ShowDialog(this);
                if (!modemStatus.Successfully)
                    throw new Exception("Ошибка в процессе отключения сессии!");
                // State changes only after a confirmed disconnect; on failure the flag stays true
                // and the button stays visible. Clearing the flag also makes inactionWorker end on
                // its next loop.
                _isConnectedToCSD = false;
                btDisconnect.Visible = false;
                // The mode selector is unlocked only when no call is active, so the mode cannot
                // change under an open session.
                cbSelectMode.Enabled = !_isConnectedToCSD;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ownPhone_TextChanged(object sender, EventArgs e)
        {
            // The sender is passed through as a Control; ValidatePhoneNumber decides what is valid
            // for this field.
            ValidatePhoneNumber(sender as Control);
        }

        /// <summary>
        /// Метод отвечает за проверку вводимого значения IP сервера.
        /// </summary>
        private void tbServerIP_TextChanged(object sender, EventArgs e)
        {
            var tbIPAddress = sender as TextBox;
            if (tbIPAddress != null)
            {
                string str = tbIPAddress.Text;
                // Only length is checked: any text of 1 to 20 characters is accepted, and the
                // value is not written to _data here.
                if (str.Length > 20 || str.Length == 0)
                {
                    errorProvider.SetError(tbIPAddress, "Длина не может быть нулевой или больше 20 символов!");
                    if (!_errorControls.Contains(tbIPAddress))
                        _errorControls.Add(tbIPAddress);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tbIPAddress, "");
                _errorControls.Remove(tbIPAddress);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Метод отвечает за проверку вводимого значения порта сервера.
        /// </summary>
        private void tbServerPort_TextChanged(object sender, EventArgs e)
        {
            var tbServerPort = sender as TextBox;
            if (tbServerPort != null)
            {
                string str = tbServerPort.Text;
                // Empty text gets its own message before parsing, as in the SIM code handlers.
                if (string.IsNullOrEmpty(str))
                {
                    errorProvider.SetError(tbServerPort, "Введите значение!");
                    if (!_errorControls.Contains(tbServerPort))
                        _errorControls.Add(tbServerPort);
                    EnableButtons();
                    return;
                }
                int result;
                // Accepts 1..65535; "0", "65536" and non-numeric text all show the same range
                // message.
                if (!int.TryParse(str, out result) || result < 1 || result > 65535)
                {
                    errorProvider.SetError(tbServerPort, "Введите корректное значение! (1..65535)");
                    if (!_errorControls.Contains(tbServerPort))
                        _errorControls.Add(tbServerPort);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tbServerPort, "");
                _errorControls.Remove(tbServerPort);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Метод отвечает за реализацию удаления номера из списка вызова
        /// </summary>
        private void modemPhoneServer_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl+Delete triggers removal. A plain Delete, or Delete with other keys, is
            // left to the combo box as normal editing.
            if (e.KeyCode != Keys.Delete || !e.Control) return;
            string phone = modemPhoneServer.Text;
            // Only numbers already in the shared archive can be removed; typed text that is not in
            // the archive is ignored.
            if (!Common.ArchiveOfPhones.Contains(phone))
                return;
            // The default button is the second one (No), so pressing Enter by mistake does not
            // delete the number.
            if (
                MessageBox.Show(
                    "Вы хотите удалить номер \"" + phone + "\" из списка?",
                    "Сообщение",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                    ) == DialogResult.Yes)
            {
                // The number is removed from both the shared archive and this combo's list, then
                // the field is re-validated because its text may now be invalid.
                Common.ArchiveOfPhones.Remove(phone);
                modemPhoneServer.Items.Remove(phone);
                ValidatePhoneNumber(sender as Control);
            }
            else
                e.Handled = true;

        }

        /// <summary>
        /// Метод отвечает за голосовой вызов БСК.
        /// </summary>
        private void btDialBSK_Click(object sender, EventArgs e)
        {
            // The loop keeps offering the call after each failed attempt. It ends only on a
            // successful connect or when the user answers anything other than Yes.
            ModemStatusForm modemStatus;
            do
            {
                if (
                    MessageBox.Show(
                        "Хотите совершить голосовой вызов?",
                        "Состояние модема...",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question
                        ) != DialogResult.Yes) return;

                // Always uses the server port combo and both phone fields, with true passed where
                // the other constructors take the 2G checkbox value.
                modemStatus = new ModemStatusForm(
                        cbPortsServer.Text,
                        modemPhoneServer.Text,
                        ownPhone.Text,
                        cbBaudrate.Text,
                        true,
                        ModemActions.Connect
                        );
                modemStatus.ShowDialog(this);
            } while (!modemStatus.Successfully);
        }

        /// <summary>
        /// Метод отвечает за реализацию удаления номера из списка речевых вызовов
        /// </summary>
        private void ownPhone_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Ctrl+Delete removal as for the server modem number, applied to the own-phone
            // combo.
            if (e.KeyCode != Keys.Delete || !e.Control) return;
            string phone = ownPhone.Text;
            if (!Common.ArchiveOfPhones.Contains(phone)) return;
            if (
                MessageBox.Show(
                    "Вы хотите удалить номер \"" + phone + "\" из списка?",
                    "Сообщение",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                    ) == DialogResult.Yes)
            {
                Common.ArchiveOfPhones.Remove(phone);
                ownPhone.Items.Remove(phone);
                ValidatePhoneNumber(sender as Control);
            }
            else
                e.Handled = true;
        }

        /// <summary>
        /// Метод отвечает обработчиком задачи удержания антивисания.
        /// </summary>
        private void stayConnectionWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Same keep-alive loop as inactionWorker, but polls every 30 seconds through server.
            // Only a cancel request ends it quietly, because the loop does not check the server
            // connection flag.
            var sw = new Stopwatch();
            sw.Start();

            try
            {
                while (true)
                {
                    if (stayConnectionWorker.CancellationPending)
                    {
                        return;
                    }
                    if (sw.ElapsedMilliseconds >= 30000)
                    {
                        // A null reply or a reply whose length is not 7 breaks out to the
                        // lost-link warning below.
                        var buffer = server.GetFunction(252, 3, 0, 28, 0, 1);
                        if (buffer == null || buffer.Count != 7)
                        {
                            sw.Reset();
                            break;
                        }
                        sw.Reset();
                        sw.Start();
                    }
                    Thread.Sleep(50);
                }
                MessageBox.Show("Связь с БСК потеряна. Повторите подключение.", "Информация об ошибке",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The server disconnect runs only if the connection is still flagged open, so a
                // user-initiated disconnect is not repeated. It is posted to the UI thread, where it
                // waits for this worker to end.
                if (_isConnectedToServer)
                    BeginInvoke(new MethodInvoker(() => btDisconnectServer_Click(null, null)));
            }
            finally
            {
                // Runs even when the poll throws. With no catch here, an exception ends the
                // worker, and BackgroundWorker reports it through RunWorkerCompleted.
                resetEvent.Set();
            }
        }

        /// <summary>
        /// Метод отвечает за проверку вводимого значения номера в белом списке.
        /// </summary>
        private void tbWhitelistEdit_TextChanged(object sender, EventArgs e)
        {
            var tbWhitelistEdit = sender as TextBox;
            if (tbWhitelistEdit != null)
            {
                // Valid numbers are a plus sign followed only by digits, 20 characters at most.
                // For example "+79001234567" passes, while "89001234567" (no plus) and "+7 900"
                // (space) fail.
                string str = tbWhitelistEdit.Text;
                // An empty field is allowed and clears the error, but leaves the add button off.
                if (str.Length > 0)
                {
                    var regex = new Regex("^\\+[0-9]+$");
                    if (str.Length > 20 || !regex.IsMatch(str))
                    {
                        errorProvider.SetError(tbWhitelistEdit, "Длина номера не может быть больше 20 символов или номер введен с ошибками!");
                        if (!_errorControls.Contains(tbWhitelistEdit))
                            _errorControls.Add(tbWhitelistEdit);
                        // The add button is switched off here directly, since an invalid number
                        // must never be added even if EnableButtons would allow other buttons.
                        btAddWhitelist.Enabled = false;
                        EnableButtons();
                        return;
                    }
                }
                errorProvider.SetError(tbWhitelistEdit, "");
                _errorControls.Remove(tbWhitelistEdit);
                // Add is enabled only for non-empty valid text.
                btAddWhitelist.Enabled = str.Length > 0;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Метод отвечает обработчиком для кнопки добавления номера в белый список.
        /// </summary>
        private void btAddWhitelist_Click(object sender, EventArgs e)
        {
            // The list holds at most five numbers. The check uses the list box count, which is
            // kept in step with the _data slots by the add and remove handlers.
            if (this.lbWhitelist.Items.Count < 5)
            {
                // Duplicates are found by exact string match against the list box items, so
                // "+7900" and "+7 900" are different entries.
                if (this.lbWhitelist.Items.Contains(tbWhitelistEdit.Text))
                {
                    MessageBox.Show("Данный номер уже содержится в списке!", "Сообщение", MessageBoxButtons.OK);
                    return;
                }
                // The new number takes the next free slot. With 3 numbers listed, it is stored at
                // index 3 in _data and appended as the fourth list item.
                int whitelistIndex = this.lbWhitelist.Items.Count;
                _data.SetWhitelist(tbWhitelistEdit.Text, whitelistIndex);
                this.lbWhitelist.Items.Add(tbWhitelistEdit.Text);
            }
            else
            {
                MessageBox.Show("Невозможно добавить больше 5 номеров!", "Сообщение", MessageBoxButtons.OK);
            }
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Метод отвечает обработчиком для кнопки удаления номера из белого списка.
        /// </summary>
        private void btRemoveWhitelist_Click(object sender, EventArgs e)
        {
            // Nothing is removed without a selection; the user is asked to pick a number instead.
            if (this.lbWhitelist.SelectedIndex != -1)
            {
                this.lbWhitelist.Items.RemoveAt(this.lbWhitelist.SelectedIndex);
                // After the removal, all remaining numbers are written again from slot 0 so that
                // _data stays packed with no gaps. With 4 numbers and the second one removed, the
                // other three go to slots 0..2.
                for (int index = 0; index < this.lbWhitelist.Items.Count; index++)
                {
                    _data.SetWhitelist(this.lbWhitelist.Items[index].ToString(), index);
                }
                // The slots after the last number, up to index 5, are set to the empty string so
                // that no removed number is left behind in _data.
                for (int index = this.lbWhitelist.Items.Count; index < 6; index++)
                {
                    _data.SetWhitelist("", index);
                }
            }
            else
            {
                MessageBox.Show("Выберите номер!", "Сообщение", MessageBoxButtons.OK);
            }
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Метод отвечает за разрыв соединения с сервером.
        /// </summary>
        private void btDisconnectServer_Click(object sender, EventArgs e)
        {
            // The link is closed and the flag cleared first, so the keep-alive worker and later
            // checks see the server as disconnected.
            server.Disconnect();
            _isConnectedToServer = false;
            // Control updates are posted to the UI thread when the handler is called off it.
            if (btDisconnectServer.InvokeRequired)
            {
                // When called from a worker thread, the button changes are posted to the UI
                // thread. When called on the UI thread, for example from the worker's posted call
                // or from ConnectToServer, they run at once.
                BeginInvoke(new MethodInvoker(() =>
                {
                    btDisconnectServer.Enabled = false;
                    btDialBSK.Enabled = true;
                    btCheckFirmware.Enabled = false;
                }));
            }
            else
            {
                btCheckFirmware.Enabled = false;
                btDisconnectServer.Enabled = false;
                btDialBSK.Enabled = true;
            }


            // The keep-alive worker is stopped and waited for here. Application.DoEvents keeps the
            // form responsive, and lets other posted calls run, while resetEvent is polled every
            // 50 ms.
            if (stayConnectionWorker.IsBusy)
            {
                stayConnectionWorker.CancelAsync();
                while (!resetEvent.WaitOne(50))
                {
                    Application.DoEvents();
                }
            }
            // The mode selector is unlocked again because the server flag was cleared above.
            cbSelectMode.Enabled = !_isConnectedToServer;
        }

        private void ConnectToServer()
        {
            // Holding ModbusProvider.LockThis keeps the connect form's link work from running
            // alongside other code that takes the same lock, such as bt2B_Click.
            lock (ModbusProvider.LockThis)
            {
                var status = new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text,
                                                 cbBaudrate.Text,
                                                 true,
                                                 ModemActions.GetConnectionWithModem);
                status.ShowDialog(this);

                if (!status.Successfully)
                {
                    // On failure the full disconnect path runs so that the port, the flag and the
                    // buttons end up in the disconnected state. The caller then sees
                    // _isConnectedToServer false.
                    btDisconnectServer_Click(null, null);
                    return;
                }
                // Once connected, Disconnect and firmware check are enabled and the voice call
                // button is disabled. The flag is set last, after the controls.
                btDisconnectServer.Enabled = true;
                btCheckFirmware.Enabled = true;
                btDialBSK.Enabled = false;
                _isConnectedToServer = true;
            }
        }

        private void cbSelectMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first tab is rebuilt on each change. Index 0 shows the CSD page, 1 the RS page
            // and any other index the Server page; the Firmware page is always second.
            tabControlPanel.TabPages.Clear();
            tabControlPanel.TabPages.Insert(0,
                    cbSelectMode.SelectedIndex == 0 ? CSD : cbSelectMode.SelectedIndex == 1 ? RS : Server);
            tabControlPanel.TabPages.Insert(1, Firmware);
            _isAdjuster = (cbSelectMode.SelectedIndex == 1);
            _isServer = (cbSelectMode.SelectedIndex == 2);
            // In RS (adjuster) mode the read buttons are always enabled. Server mode needs both
            // the modem number and own number, and CSD mode needs the modem number.
            if (_isAdjuster)
            {
                btUpdate.Enabled = bt2B.Enabled = true;
            }
            else if (_isServer)
            {
                btUpdate.Enabled = bt2B.Enabled = (modemPhoneServer.Text != "" && ownPhone.Text != "");
            }
            else
            {
                btUpdate.Enabled = bt2B.Enabled = (modemPhone.Text != "");
            }
            // The SMS page is disabled in adjuster mode and enabled in the other two.
            tabPageSMS.Enabled = !_isAdjuster;
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Reads the event log in the current mode. It first connects if needed and stops the
        /// keep-alive worker so it does not poll during the read. The finally block restarts the
        /// workers, may hang up and sets whether the mode can be changed.
        /// </summary>
        private void bt2B_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isServer)
                {
                    // Connects on demand. If the connect fails, the method returns, but the
                    // finally block still runs and reconciles the server state.
                    if (!_isConnectedToServer)
                    {
                        ConnectToServer();
                        if (!_isConnectedToServer)
                            return;

                    }
                    if (stayConnectionWorker.IsBusy)
                    {
                        stayConnectionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50))
                        {
                            Application.DoEvents();
                        }
                    }
                }
                else
                {
                    // In CSD and RS modes, the call keep-alive worker is stopped and waited for
                    // before the link is used.
                    if (inactionWorker.IsBusy)
                    {
                        inactionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50))
                        {
                            Application.DoEvents();
                        }
                    }

                    // If a call is open to a different number than the one now entered, that call
                    // is hung up first so the read goes to the new number. A failed hang-up is
                    // shown, and the read still goes ahead.
                    if (_isConnectedToCSD && modemPhone.Text != _connectedPhone && !_isServer)
                    {
                        try
                        {
                            var modemStatus = new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text,
                                                                  _is2G.Checked,
                                                                  ModemActions.Disconnect,
                                                                  new AdjusterSettings(_isAdjuster, _isShowAll));
                            modemStatus.ShowDialog(this);

                            if (!modemStatus.Successfully)
                                throw new Exception("Ошибка в процессе отключения сессии!");

                            _isConnectedToCSD = false;
                            btDisconnect.Visible = false;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Информация о ошибке", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                    }
                }
                lock (ModbusProvider.LockThis)
                {
                    // A new call is dialled only in CSD mode with no open call. Server and
                    // adjuster modes skip TryDial, and a failed dial ends the method through the
                    // finally block.
                    if (!(_isConnectedToCSD || _isServer || _isAdjuster) && !TryDial())
                        return;

                    Cursor = Cursors.WaitCursor;
                    if (!_isAdjuster && !_isServer)
                    {
                        // The call is open for the read; the checkbox decides whether it stays
                        // open after it: if it is clear the finally block hangs up.
                        _isConnectedToCSD = true;

                    }
                    btDisconnect.Visible = _isConnectedToCSD;
                    _connectedPhone = modemPhone.Text;
                    // Yes selects the compressed archive read (GetArchiveEventLog) and No the
                    // plain read (GetEventLog). Both branches then follow the same save steps.
                    if (
                        MessageBox.Show(
                            "Считать сжатую хронологию?",
                            "Чтение хронологии...",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question
                            ) == DialogResult.Yes)
                    {
                        ModemStatusForm modemStatus;
                        // The port depends on the mode: the server port combo in server mode,
                        // cbPorts485 in adjuster mode, cbPorts for a dialled call.
                        modemStatus = _isServer ? new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text, cbBaudrate.Text, true, ModemActions.GetArchiveEventLog) :
                                  _isAdjuster ? new ModemStatusForm(modemPhone.Text, cbPorts485.Text, cbBaudrate.Text, _is2G.Checked, ModemActions.GetArchiveEventLog, new AdjusterSettings(_isAdjuster, _isShowAll)) :
                                  new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text, _is2G.Checked, ModemActions.GetArchiveEventLog, new AdjusterSettings(_isAdjuster, _isShowAll));
                        modemStatus.ShowDialog(this);
                        // A failed read or null data throws. The catch below shows the message
                        // and, outside server mode, checks whether the link still answers.
                        if (modemStatus.Successfully && modemStatus.Data != null)
                        {
                            // Error marks and _errorControls are cleared after a successful read,
                            // whether or not the user then saves the file.
                            errorProvider.Clear();
                            _errorControls.Clear();
                            if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                            {
                                Stream stream;
                                if ((stream = _saveFileDialog.OpenFile()) != null)
                                {
                                    // The log bytes are written unchanged to the file chosen by
                                    // the user; cancelling the dialog skips saving but keeps the
                                    // session state.
                                    stream.Write(modemStatus.Data, 0, modemStatus.Data.Length);
                                }
                                stream.Close();
                            }
                            // In server mode the method returns here. The return leaves the lock
                            // and the try, and the finally block still restarts the keep-alive
                            // worker.
                            if (_isServer) return;
                            if (!_isAdjuster)
                            {
                                _isConnectedToCSD = true;
                            }
                            btDisconnect.Visible = _isConnectedToCSD;
                            _connectedPhone = modemPhone.Text;
                        }
                        else
                            throw new Exception("Журнал событий не получен! Попробуйте снова.");
                    }

                    else
                    {
                        ModemStatusForm modemStatus;
                        // Same port choice by mode as the archive branch, using the GetEventLog
                        // action instead.
                        modemStatus = _isServer ? new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text, cbBaudrate.Text, true, ModemActions.GetEventLog) :
                                  _isAdjuster ? new ModemStatusForm(modemPhone.Text, cbPorts485.Text, cbBaudrate.Text, _is2G.Checked, ModemActions.GetEventLog, new AdjusterSettings(_isAdjuster, _isShowAll)) :
                                  new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text, _is2G.Checked, ModemActions.GetEventLog, new AdjusterSettings(_isAdjuster, _isShowAll));
                        modemStatus.ShowDialog(this);
                        // Same success check and save steps as the archive branch.
                        if (modemStatus.Successfully && modemStatus.Data != null)
                        {
                            errorProvider.Clear();
                            _errorControls.Clear();
                            if (_saveFileDialog.ShowDialog(this) == DialogResult.OK)
                            {
                                Stream stream;
                                if ((stream = _saveFileDialog.OpenFile()) != null)
                                {
                                    stream.Write(modemStatus.Data, 0, modemStatus.Data.Length);
                                }
                                stream.Close();
                            }
                            if (_isServer) return;
                            if (!_isAdjuster)
                            {
                                _isConnectedToCSD = true;
                            }
                            btDisconnect.Visible = _isConnectedToCSD;
                            _connectedPhone = modemPhone.Text;
                        }
                        else
                            throw new Exception("Журнал событий не получен! Попробуйте снова.");
                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (_isServer == false)
                {
                    // A fresh, unsignalled ManualResetEvent is assigned to
                    // Program.AbortingOperation before the probe below, replacing whatever event
                    // it held.
                    Program.AbortingOperation = new ManualResetEvent(false);
                    // Sends the same request as the keep-alive. Only when it returns null, or a
                    // reply whose length is not 7, is the session treated as dead and hung up.
                    var buffer = Modbus.GetFunction(252, 3, 0, 28, 0, 1);
                    if (buffer == null || buffer.Count != 7)
                    {
                        try
                        {
                            // The port matches the mode: cbPorts485 for the adjuster, cbPorts for
                            // a dialled call. A failed hang-up is shown but not thrown again.
                            var modemStatus = new ModemStatusForm(modemPhone.Text, _isAdjuster ? cbPorts485.Text : cbPorts.Text, cbBaudrate.Text,
                                                     _is2G.Checked,
                                                     ModemActions.Disconnect,
                                                     new AdjusterSettings(_isAdjuster, _isShowAll));
                            modemStatus.ShowDialog(this);
                            if (!modemStatus.Successfully)
                                throw new Exception("Ошибка в процессе отключения сессии!");
                            _isConnectedToCSD = false;
                            btDisconnect.Visible = false;
                        }
                        catch (Exception ex1)
                        {
                            MessageBox.Show(ex1.Message, "Информация о ошибке", MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            finally
            {
                Cursor = Cursors.Arrow;
                // In server mode a closed server port forces the disconnect path so the buttons and flags match
                // the real link state.
                if (_isServer && server.IsOpen == false)
                {
                    btDisconnectServer_Click(null, null);
                }
                // The server keep-alive is restarted only while the server link is still flagged
                // open and the worker is not already running.
                if (_isServer && _isConnectedToServer && !stayConnectionWorker.IsBusy)
                {
                    stayConnectionWorker.RunWorkerAsync();
                }
                // inactionWorker is restarted for any open call. If the hang-up below then clears
                // _isConnectedToCSD, the worker sees the cleared flag within 50 ms and ends.
                if (_isConnectedToCSD && !_isServer)
                {
                    inactionWorker.RunWorkerAsync();
                }
                // When cbDisconnect is clear, the call is hung up after the read. When it is
                // checked, the call stays open and the keep-alive just started holds it.
                if (_isConnectedToCSD && !cbDisconnect.Checked && !_isServer)
                {
                    try
                    {
                        var modemStatus = new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text,
                                                              _is2G.Checked,
                                                              ModemActions.Disconnect,
                                                              new AdjusterSettings(_isAdjuster, _isShowAll));
                        modemStatus.ShowDialog(this);
                        if (!modemStatus.Successfully)
                            throw new Exception("Ошибка в процессе отключения сессии!");
                        _isConnectedToCSD = false;
                        btDisconnect.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                // The mode can be changed only when neither a call nor a server link is open,
                // which is the state left after the steps above.
                cbSelectMode.Enabled = !_isConnectedToCSD && !_isConnectedToServer;
            }
        }

        private void cbAutoUpdate_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box reopens Modbus on the RS-485 port at the selected baud rate and
            // starts adjusterWorker. int.Parse throws if the baud rate text is not a number.
            if (cbAutoUpdate.Checked)
            {
                if (Modbus.IsOpen)
                    Modbus.Disconnect();
                Modbus.Connect(cbPorts485.Text, int.Parse(cbBaudrate.Text));
                adjusterWorker.RunWorkerAsync();
                // Manual Update, Apply and read buttons are hidden while automatic updates run, so
                // they cannot use the link at the same time.
                btUpdate.Visible = btApply.Visible = bt2B.Visible = false;
            }
            else
            {
                // Unchecking stops adjusterWorker and waits on resetEvent, pumping messages, in
                // the same way as the other workers. Then the port is closed and the manual
                // buttons are shown again.
                if (adjusterWorker.IsBusy)
                {
                    adjusterWorker.CancelAsync();
                    while (!resetEvent.WaitOne(50))
                    {
                        Application.DoEvents();
                    }
                }
                if (Modbus.IsOpen)
                    Modbus.Disconnect();
                btUpdate.Visible = btApply.Visible = bt2B.Visible = true;
            }
        }
        #endregion
    }
}
