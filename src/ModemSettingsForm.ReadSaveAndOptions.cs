using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZalviRa
{
    /// <summary>
    /// Основная форма Менеджера Модема
    /// </summary>
    public sealed partial class ModemSettingsForm : Form
    {
        /// <summary>
        /// Обработчик события "Получить настройки" со стороны клиента
        /// </summary>
        /// <param name="sender">Объект, инициализировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void btUpdate_Click(object sender, EventArgs e)
        {
            bool settingsReceived = false;

            try
            {
                if (_isServer)
                {
                    if (!Common.ArchiveOfPhones.Contains(modemPhoneServer.Text))
                    {
                        Common.ArchiveOfPhones.Add(modemPhoneServer.Text);
                        modemPhoneServer.Items.Add(modemPhoneServer.Text);
                    }
                    if (!Common.ArchiveOfPhones.Contains(ownPhone.Text))
                    {
                        Common.ArchiveOfPhones.Add(ownPhone.Text);
                        ownPhone.Items.Add(ownPhone.Text);
                    }
                    if (!_isConnectedToServer)
                    {
                        ConnectToServer();
                        if (!_isConnectedToServer) return;
                    }
                    if (stayConnectionWorker.IsBusy)
                    {
                        stayConnectionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50)) Application.DoEvents();
                    }

                }
                else
                {
                    if (inactionWorker.IsBusy)
                    {
                        inactionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50)) Application.DoEvents();
                    }
                    if (_isConnectedToCSD && (modemPhone.Text != _connectedPhone) && !_isServer)
                    {
                        try
                        {
                            ModemStatusForm modemStatusForm = new ModemStatusForm(modemPhone.Text, cbPorts.Text,
                                cbBaudrate.Text, _is2G.Checked,
                                ModemActions.Disconnect, new AdjusterSettings(_isAdjuster, _isShowAll));
                            modemStatusForm.ShowDialog(this);
                            if (!modemStatusForm.Successfully)
                                throw new Exception(@"Ошибка в процессе отключения сессии!");
                            _isConnectedToCSD = false;
                            btDisconnect.Visible = false;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, @"Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    if (!Common.ArchiveOfPhones.Contains(modemPhone.Text))
                    {
                        Common.ArchiveOfPhones.Add(modemPhone.Text);
                        modemPhone.Items.Add(modemPhone.Text);
                    }
                }

                lock (ModbusProvider.LockThis)
                {
                    if (!_isConnectedToCSD && !_isServer && !_isAdjuster)
                        if (!TryDial())
                            return;

                    Cursor = Cursors.WaitCursor;
                    ModemStatusForm modemStatus = _isServer ?
                        new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text, cbBaudrate.Text, true,
                            ModemActions.GetModemSettings) :
                        _isAdjuster ?
                        new ModemStatusForm(modemPhone.Text, cbPorts485.Text, cbBaudrate.Text, _is2G.Checked, ModemActions.GetModemSettings,
                            new AdjusterSettings(_isAdjuster, _isShowAll)) :
                        cbDisconnect.Checked ?
                        new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text, _is2G.Checked,
                            ModemActions.GetModemSettingsWithoutDisconnect,
                            new AdjusterSettings(_isAdjuster, _isShowAll)) :
                        new ModemStatusForm(modemPhone.Text, cbPorts.Text, cbBaudrate.Text, _is2G.Checked,
                            ModemActions.GetModemSettings,
                            new AdjusterSettings(_isAdjuster, _isShowAll));
                    modemStatus.ShowDialog(this);

                    if (modemStatus.Successfully && modemStatus.Data != null)
                    {
                        errorProvider.Clear();
                        _errorControls.Clear();

                        ModemData = new ModemSettings(modemStatus.Data);
                        _data = (ModemSettings)ModemData.Clone();
                        settingsReceived = true;

                        if (_isServer) return;
                        if (!_isAdjuster)
                            _isConnectedToCSD = cbDisconnect.Checked;
                        btDisconnect.Visible = _isConnectedToCSD;
                        _connectedPhone = modemPhone.Text;
                    }
                    else
                        throw new Exception(@"Параметры модема не получены! Попробуйте снова.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!cbDisconnect.Checked && !_isServer)
                    try
                    {
                        ModemStatusForm modemStatusForm = new ModemStatusForm(modemPhone.Text, _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                            cbBaudrate.Text, _is2G.Checked,
                            ModemActions.Disconnect, new AdjusterSettings(_isAdjuster, _isShowAll));
                        modemStatusForm.ShowDialog(this);
                        if (!modemStatusForm.Successfully)
                            throw new Exception(@"Ошибка в процессе отключения сессии!");
                        _isConnectedToCSD = false;
                        btDisconnect.Visible = false;
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show(ex2.Message, @"Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (settingsReceived) UpdatePanelElements(true);
                if (_isServer && _isConnectedToServer && !stayConnectionWorker.IsBusy)
                    stayConnectionWorker.RunWorkerAsync();
                if (_isConnectedToCSD && !_isServer && !inactionWorker.IsBusy)
                    inactionWorker.RunWorkerAsync();
                if (_isConnectedToCSD || _isConnectedToServer)
                    cbSelectMode.Enabled = false;
                else
                    cbSelectMode.Enabled = true;
            }
        }
        /// <summary>
        /// Обработчик нажатия кнопки "Сохранить в модеме" со стороны клиента
        /// </summary>
        /// <param name="sender">Объект, инициализировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void btApply_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isServer)
                {
                    if (!Common.ArchiveOfPhones.Contains(modemPhoneServer.Text))
                    {
                        Common.ArchiveOfPhones.Add(modemPhoneServer.Text);
                        modemPhoneServer.Items.Add(modemPhoneServer.Text);
                    }
                    if (!Common.ArchiveOfPhones.Contains(ownPhone.Text))
                    {
                        Common.ArchiveOfPhones.Add(ownPhone.Text);
                        ownPhone.Items.Add(ownPhone.Text);
                    }
                    if (!_isConnectedToServer)
                    {
                        ConnectToServer();
                        if (!_isConnectedToServer) return;
                    }
                    if (stayConnectionWorker.IsBusy)
                    {
                        stayConnectionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50)) Application.DoEvents();
                    }

                }
                else
                {
                    if (inactionWorker.IsBusy)
                    {
                        inactionWorker.CancelAsync();
                        while (!resetEvent.WaitOne(50)) Application.DoEvents();
                    }
                    if (!Common.ArchiveOfPhones.Contains(modemPhone.Text))
                    {
                        Common.ArchiveOfPhones.Add(modemPhone.Text);
                        modemPhone.Items.Add(modemPhone.Text);
                    }
                }

                lock (ModbusProvider.LockThis)
                {
                    if (!_isConnectedToCSD && !_isServer && !_isAdjuster)
                        if (!TryDial())
                            return;

                    Cursor = Cursors.WaitCursor;
                    ModemStatusForm modemStatusForm = _isServer ?
                        new ModemStatusForm(cbPortsServer.Text, modemPhoneServer.Text, ownPhone.Text, cbBaudrate.Text, true,
                        ModemActions.SaveModemSettings, _data.Data) :
                        new ModemStatusForm(modemPhone.Text, _isAdjuster ? cbPorts485.Text : cbPorts.Text,
                        cbBaudrate.Text, _is2G.Checked,
                        ModemActions.SaveModemSettings, _data.Data,
                        new AdjusterSettings(_isAdjuster, _isShowAll,
                            ModemData.InternalTemp != _data.InternalTemp,
                            ModemData.IdNum != _data.IdNum,
                            ModemData.Ubat != _data.Ubat,
                            ModemData.Uext != _data.Uext));
                    modemStatusForm.ShowDialog(this);
                    if (modemStatusForm.Successfully)
                    {
                        if (_isShowAll)
                            _data.SetInternalTemp(ModemData.InternalTemp);
                        ModemData = (ModemSettings)_data.Clone();
                        UpdatePanelElements();
                        _skipNextDial = true;
                        btUpdate_Click(null, null);
                        _skipNextDial = false;
                    }
                    else
                        throw new Exception(@"Параметры модема не сохранены! Попробуйте снова.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, @"Информация о ошибке", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                Cursor = Cursors.Arrow;
                if (_isConnectedToCSD || _isConnectedToServer)
                    cbSelectMode.Enabled = false;
                else
                    cbSelectMode.Enabled = true;
            }
        }

        private static IEnumerable<string> GetNamesOfPorts()
        {
            try
            {
                List<string> portNames = new List<string>(System.IO.Ports.SerialPort.GetPortNames());
                Regex regex = new Regex("^(.*)(COM[0-9]+)(.*)$");
                for (int i = 0; i < portNames.Count; i++)
                    if (regex.IsMatch(portNames[i]))
                    {
                        Match match = regex.Match(portNames[i]);
                        portNames[i] = match.Groups[2].Value;
                    }
                // COM names sort by number; other names (e.g. /dev/ttyS1) by their text.
                if (portNames.Count > 0) portNames.Sort((s1, s2) =>
                    {
                        int s1Int, s2Int;
                        if (!s1.StartsWith("COM") || !s2.StartsWith("COM") ||
                            !int.TryParse(s1.Remove(0, 3), out s1Int) || !int.TryParse(s2.Remove(0, 3), out s2Int))
                            return string.CompareOrdinal(s1, s2);
                        return s1Int.CompareTo(s2Int);
                    });
                return portNames.ToArray();
            }
            catch
            {
                return new string[] { };
            }
        }

        /// <summary>
        /// Обработчик изменения текста в tbBalanceNumber, отвечающем за номер абонента при приеме баланса
        /// Проверяет на правильность введеного значения
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void tbBalanceNumber_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (String.IsNullOrEmpty(param))
            {
                errorProvider.SetError(tb, @"Введите значение!");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
            }
            else
            {
                ushort res;
                if (!ushort.TryParse(param, out res))
                {
                    errorProvider.SetError(tb, @"Введите корректное значение! (0 .. 65535)");
                    if (!_errorControls.Contains(tb))
                        _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.BalanceNumber = res;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }
        /// <summary>
        /// Обработчик изменения текста в tbBalanceNumberText, отвечающем за номер абонента при приеме баланса
        /// Проверяет на правильность введеного значения
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void tbBalanceNumberText_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (param.Length > 20)
            {
                errorProvider.SetError(tb, @"Длина номера не может быть больше 20 символов");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
                return;
            }
            else
            {
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.SetBalanceNumberText(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }
        private void tbBalanceNumber2_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (String.IsNullOrEmpty(param))
            {
                errorProvider.SetError(tb, @"Введите значение!");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
            }
            else
            {
                ushort res;
                if (!ushort.TryParse(param, out res))
                {
                    errorProvider.SetError(tb, @"Введите корректное значение! (0 .. 65535)");
                    if (!_errorControls.Contains(tb))
                        _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.BalanceNumber2 = res;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }
        private void tbBalanceNumberText2_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (param.Length > 20)
            {
                errorProvider.SetError(tb, @"Длина номера не может быть больше 20 символов");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
                return;
            }
            else
            {
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.SetBalanceNumberText2(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }
        /// <summary>
        /// Обработчик события "Выпадение списка" ComboBox с Последовательными портами
        /// </summary>
        /// <param name="sender">Объект, инициализировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbPorts_DropDown(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            cb.Items.Clear();
            foreach (string name in GetNamesOfPorts())
            {
                if (!cb.Items.Contains(name))
                    cb.Items.Add(name);
            }
            if (cb.Items.Count > 0)
                cb.SelectedIndex = 0;
        }
        /// <summary>
        /// Обработчик изменения текста в номере Модема
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void modemPhone_TextChanged(object sender, EventArgs e)
        {
            ValidatePhoneNumber(sender as Control);
        }
        /// <summary>
        /// Метод проверки номера
        /// </summary>
        /// <param name="tb">Поле с проверяемым номером</param>
        private void ValidatePhoneNumber(Control tb)
        {
            if (null == tb)
                return;
            if (string.IsNullOrEmpty(tb.Text))
            {
                if (!_isAdjuster)
                    btUpdate.Enabled = false;
                return;
            }
            string param = tb.Text;
            Regex rePhone = new Regex(@"^\+?[0-9]+$");
            if (param.Length == 0 || param.Length > 20 || !rePhone.IsMatch(param))
            {
                errorProvider.SetError(tb, @"Неправильный номер!");
                btUpdate.Enabled = false;
                bt2B.Enabled = false;
                _btFirmware.Enabled = false;
                btDialBSK.Enabled = false;
                return;
            }
            btDialBSK.Enabled = true;
            btUpdate.Enabled = true;
            bt2B.Enabled = true;
            _btFirmware.Enabled = !String.IsNullOrEmpty(_tbFirmware.Text);
            // Значение корректно
            errorProvider.SetError(tb, @"");
            CheckSendButton();
        }
        /// <summary>
        /// Обработчик изменения текста в Идентификаторе опрашиваемой станции
        /// </summary>
        /// <param name="sender">Объект, инициализирующий событие</param>
        /// <param name="e">Параметры события</param>
        private void tbControlledStationID_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (String.IsNullOrEmpty(param))
            {
                errorProvider.SetError(tb, @"Введите значение!");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
            }
            else
            {
                int res;
                if (!int.TryParse(param, out res) || res < 1 || res >= 252)
                {
                    errorProvider.SetError(tb, @"Введите корректное значение! (1..251)");
                    if (!_errorControls.Contains(tb))
                        _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.SetAdrLook(int.Parse(tb.Text));
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }
        /// <summary>
        /// Обработчик нажатия кнопки закрытия формы
        /// </summary>
        private void ModemSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ModemData = _data;
            Enabled = false;
            try
            {
                WriteConfigFile();

                if (inactionWorker.IsBusy)
                {
                    inactionWorker.CancelAsync();
                    while (!resetEvent.WaitOne(50)) Application.DoEvents();
                    ModemStatusForm modemStatusForm = new ModemStatusForm(modemPhone.Text, cbPorts.Text,
                                cbBaudrate.Text, _is2G.Checked,
                                ModemActions.Disconnect, new AdjusterSettings(_isAdjuster, _isShowAll));
                    modemStatusForm.ShowDialog(this);
                }

                if (checkSMSWorker.IsBusy)
                {
                    checkSMSWorker.CancelAsync();
                    while (!resetEvent.WaitOne(50)) Application.DoEvents();
                }

                if (stayConnectionWorker.IsBusy)
                {
                    stayConnectionWorker.CancelAsync();
                    while (!resetEvent.WaitOne(50)) Application.DoEvents();
                }

                server.Disconnect();
            }
            catch { }
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "Неисправность цепей ДО Выход № 2"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDOOut2_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbDoOut2(cbDOOut2.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "Неисправность цепей ДО Выход № 1"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDOOut1_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbDoOut1(cbDOOut1.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "В состоянии «Выключено» события нет"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDO_Off_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbDoOff(cbDO_Off.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "Использовать симкарту 2"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbUseSim2_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetUseSim2(cbUseSim2.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "Использовать автоматически симкарту1 или симкарту 2"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbUseAutoSims_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetUseAutoSims(cbUseAutoSims.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "В состоянии «Включено» событие есть"
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDO_On_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbDoOn(cbDO_On.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - ("01") - РД № 1«Выход из строя внешних цепей при отсутствии сетевого напряжения»
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbDO1_01_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbDo101(rbDO1_01.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - ("10") - РД № 1«Выход из строя внешних цепей при отсутствии сетевого напряжения»
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbDO1_10_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbDo110(rbDO1_10.Checked);
            CheckForEnableApplyButton();
        }

        private void rbDO2_01_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbDo201(rbDO2_01.Checked);
            CheckForEnableApplyButton();
        }

        private void rbDO2_10_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbDo210(rbDO2_10.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение элемента выпадающего списка действия выхода №1
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDO1_actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetCbDo1Actions(cbDO1_actions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение элемента выпадающего списка действия выхода №2
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbDO2_actions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetCbDo2Actions(cbDO2_actions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик изменения текста в поле времени вызова
        /// Проверяет на правильность введеного значения
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void tbAutoDial_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb == null)
                return;
            string param = tb.Text;
            if (String.IsNullOrEmpty(param))
            {
                errorProvider.SetError(tb, @"Введите значение!");
                if (!_errorControls.Contains(tb))
                    _errorControls.Add(tb);
                EnableButtons();
            }
            else
            {
                int res;
                if (!int.TryParse(param, out res) || res < 1 || res > 65535)
                {
                    errorProvider.SetError(tb, @"Введите корректное значение! (1..65535)");
                    if (!_errorControls.Contains(tb))
                        _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                // Значение корректно
                errorProvider.SetError(tb, @"");
                _errorControls.Remove(tb);
                _data.SetTimeCall(int.Parse(tb.Text));
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Обработчик события - Изменение элемента выпадающего списка действий по таймеру
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbTimerActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            _data.SetHCall(cbTimerActions.SelectedIndex);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "При «ВКЛЮЧЕНИИ» в SMS сообщении должны быть..."
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbPhone1ON_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbPhone1ON(cbPhone1ON.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "При «ВЫКЛЮЧЕНИИ» в SMS сообщении должны быть..."
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbPhone1OFF_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbPhone1OFF(cbPhone1OFF.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_01_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1101No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_01_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1101Yes(rbP1_1_01_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_01_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1101Stop(rbP1_1_01_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_01_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1101Start(rbP1_1_01_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_10_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1110No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_10_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1110Yes(rbP1_1_10_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_10_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1110Stop(rbP1_1_10_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_1_10_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1110Start(rbP1_1_10_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_01_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1201No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_01_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1201Yes(rbP1_2_01_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_01_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1201Stop(rbP1_2_01_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2»
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_01_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1201Start(rbP1_2_01_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_10_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1210No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_10_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1210Yes(rbP1_2_10_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_10_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1210Stop(rbP1_2_10_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2»
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP1_2_10_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP1210Start(rbP1_2_10_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "При «ВКЛЮЧЕНИИ» в SMS сообщении должны быть..." - группа № 2
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbPhone2ON_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbPhone2ON(cbPhone2ON.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "При «ВЫКЛЮЧЕНИИ» в SMS сообщении должны быть..." - группа № 2
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbPhone2OFF_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbPhone2OFF(cbPhone2OFF.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_01_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2101No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_01_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2101Yes(rbP2_1_01_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_01_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2101Stop(rbP2_1_01_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 1» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_01_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2101Start(rbP2_1_01_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_10_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2110No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_10_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2110Yes(rbP2_1_10_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_10_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2110Stop(rbP2_1_10_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 1» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_1_10_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2110Start(rbP2_1_10_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_01_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2201No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_01_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2201Yes(rbP2_2_01_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_01_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2201Stop(rbP2_2_01_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "01" - абонентская группа «Выход № 2» - группа № 2
        /// "01" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_01_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2201Start(rbP2_2_01_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Нет
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_10_no_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2210No();
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Да
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_10_yes_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2210Yes(rbP2_2_10_yes.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Стоп
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_10_stop_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2210Stop(rbP2_2_10_stop.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "10" - абонентская группа «Выход № 2» - группа № 2
        /// "10" - в ответном сообщении не должны содержаться...:
        /// Старт
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void rbP2_2_10_start_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbP2210Start(rbP2_2_10_start.Checked);
            CheckForEnableApplyButton();
        }

        /// <summary>
        /// Обработчик события - Изменение состояния флага "Неисправность цепей ДО Выход № 1" -> GPRS
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbGPRSOut1_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbGPRSOut1(cbGPRSOut1.Checked);
            CheckForEnableApplyButton();
        }
        /// <summary>
        /// Обработчик события - Изменение состояния флага "Неисправность цепей ДО Выход № 2" -> GPRS
        /// </summary>
        /// <param name="sender">Объект, генерировавший событие</param>
        /// <param name="e">Параметры события</param>
        private void cbGPRSOut2_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbGPRSOut2(cbGPRSOut2.Checked);
            CheckForEnableApplyButton();
        }

        private void rbGPRS1_01_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbGprs101(rbGPRS1_01.Checked);
            CheckForEnableApplyButton();
        }

        private void rbGPRS1_10_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbGprs110(rbGPRS1_10.Checked);
            CheckForEnableApplyButton();
        }

        private void rbGPRS2_01_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbGprs201(rbGPRS2_01.Checked);
            CheckForEnableApplyButton();
        }

        private void rbGPRS2_10_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetRbGprs210(rbGPRS2_10.Checked);
            CheckForEnableApplyButton();
        }


        private void cbGPRS_OFF_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbGprsOff(cbGPRS_OFF.Checked);
            CheckForEnableApplyButton();
        }

        private void cbGPRS_ON_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbGprsOn(cbGPRS_ON.Checked);
            CheckForEnableApplyButton();
        }

        private void cbGPRS_SentByTimer_CheckedChanged(object sender, EventArgs e)
        {
            _data.SetCbGprsSentByTimer(cbGPRS_SentByTimer.Checked);
            TimerRD_actions.Enabled = cbGPRS_SentByTimer.Checked;
            CheckForEnableApplyButton();
        }
    }
}
