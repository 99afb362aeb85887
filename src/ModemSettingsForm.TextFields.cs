/*
 * Validates the settings form's text boxes as the user types, one TextChanged handler per field.
 * Each handler checks the text against one rule: an integer from 1 to 65535, a dotted four-octet
 * address, a phone number of at most 20 digits, a length-limited string, or a float within a fixed
 * range. A failure puts an errorProvider mark on the box, records it in _errorControls and returns
 * without touching _data, so _data keeps its last accepted value. A pass clears the mark, removes
 * the box from _errorControls, writes the value into _data and then calls
 * CheckForEnableApplyButton. Every path ends with EnableButtons, after _errorControls has been
 * updated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ZalviRa
{
    public sealed partial class ModemSettingsForm : Form
    {
        /// <summary>
        /// Integer field: empty text gets the "enter a value" mark, and text that is not an int or
        /// lies outside 1..65535 gets the range mark. Only a value that passes both checks reaches
        /// _data.SetGprsTmr. For example "0" and "65536" are rejected, while "1" and "65535" pass.
        /// </summary>
        private void tbGPRSPeriodAutoDial_TextChanged(object sender, EventArgs e)
        {
            // The as-cast makes the handler return quietly when the sender is not a TextBox,
            // instead of throwing on a bad cast.
            var tb = sender as TextBox;
            if (tb == null) return;
            var s = tb.Text;
            // Empty text is checked first so it gets its own message rather than the range
            // message.
            if (string.IsNullOrEmpty(s))
            {
                errorProvider.SetError(tb, "Введите значение!");
                // The Contains guard stops a box from being listed twice when several invalid
                // keystrokes arrive in a row. That way the single Remove on the success path is
                // enough to drop it.
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                // EnableButtons runs on the error path too, after the list has been updated, so it
                // always sees the current set of invalid boxes.
                EnableButtons();
                return;
            }
            int d;
            // int.TryParse with default styles accepts surrounding whitespace and a leading sign.
            // So " 80" parses as 80 and passes, while "-5" parses but fails the d < 1 test.
            if (!int.TryParse(s, out d) || d < 1 || d > 65535)
            {
                errorProvider.SetError(tb, "Введите корректное значение! (1..65535)");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }

            // An empty error string removes the mark that either failing branch may have set on an
            // earlier keystroke.
            errorProvider.SetError(tb, "");
            _errorControls.Remove(tb);
            // Parsing tb.Text again gives the same number as d, because the same string has
            // already parsed. The setter therefore only receives values in 1..65535.
            _data.SetGprsTmr(int.Parse(tb.Text));
            // _data is updated before CheckForEnableApplyButton runs. On the failing paths that
            // call is skipped entirely, and _data stays at its last accepted value.
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Same empty, parse and 1..65535 checks as the timer field, with the value stored through
        /// SetLanPort. A typed "8080" is stored as 8080, and "65536" leaves the previous port in
        /// _data.
        /// </summary>
        private void tbLanPort_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb == null) return;
            var s = tb.Text;
            if (string.IsNullOrEmpty(s))
            {
                errorProvider.SetError(tb, "Введите значение!");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }
            int d;
            if (!int.TryParse(s, out d) || d < 1 || d > 65535)
            {
                errorProvider.SetError(tb, "Введите корректное значение! (1..65535)");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }

            errorProvider.SetError(tb, "");
            _errorControls.Remove(tb);
            // Reaches this setter only with a value already known to be in range.
            _data.SetLanPort(int.Parse(tb.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Same integer checks again, for the port passed to SetLanPortController.
        /// </summary>
        private void tbLanPortController_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb == null) return;
            var s = tb.Text;
            if (string.IsNullOrEmpty(s))
            {
                errorProvider.SetError(tb, "Введите значение!");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }
            int d;
            if (!int.TryParse(s, out d) || d < 1 || d > 65535)
            {
                errorProvider.SetError(tb, "Введите корректное значение! (1..65535)");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }

            errorProvider.SetError(tb, "");
            _errorControls.Remove(tb);
            _data.SetLanPortController(int.Parse(tb.Text));
            CheckForEnableApplyButton();
            EnableButtons();
        }

        /// <summary>
        /// Validates a dotted mask in two stages: the regex fixes the shape, then each octet is
        /// range-checked before four bytes reach SetLanMask. Empty text fails at the first stage,
        /// so this field cannot be left blank.
        /// </summary>
        private void tbLanMask_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильную маску сети!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                // Once the regex has matched, the split yields four digit strings, so the indexing
                // and int.Parse calls below cannot fail on shape.
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильную маску сети!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                // The byte casts lose nothing because every octet is 0..255 at this point. Only
                // each octet's range is checked, so any four such values are stored as the mask.
                _data.SetLanMask((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        private void tbLanIpAddress_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный IP адрес!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный IP адрес!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetLanIp((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Address validation identical to tbLanIpAddress_TextChanged, for the controller address
        /// passed to SetLanIpController.
        /// </summary>
        private void tbLanIpAddressController_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный IP адрес!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный IP адрес!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetLanIpController((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Phone field: empty text is valid and is passed on as an empty string. Any other text
        /// must be 1 to 20 ASCII digits.
        /// </summary>
        private void tbPhoneAutoDialing_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                // This guard is what lets an empty field through, because the digit regex needs at
                // least one character.
                if(s.Length > 0)
                {
                    var rex = new Regex(@"^[0-9]+$");
                    // Both limits share one message. "+79001234567" fails on the plus sign, and a
                    // 21-digit string fails on length before the regex runs.
                    if (s.Length > 20 || !rex.IsMatch(s))
                    {
                        errorProvider.SetError(tb, "Длина номера не может быть больше 20 символов или номер введен с ошибками!");
                        if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                        EnableButtons();
                        return;
                    }
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                // The raw text is stored rather than a parsed number, so leading zeros such as
                // "0012" are kept. No numeric overflow is possible at 20 digits.
                _data.SetPhoneAutoDialing(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same phone rules as the auto-dial number: empty or up to 20 digits, stored through
        /// SetPhone1.
        /// </summary>
        private void tbPhone1_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > 0)
                {
                    var rex = new Regex(@"^[0-9]+$");
                    if (s.Length > 20 || !rex.IsMatch(s))
                    {
                        errorProvider.SetError(tb, "Длина номера не может быть больше 20 символов или номер введен с ошибками");
                        if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                        EnableButtons();
                        return;
                    }
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetPhone1(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same phone rules again, stored through SetPhone2.
        /// </summary>
        private void tbPhone2_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > 0)
                {
                    var rex = new Regex(@"^[0-9]+$");
                    if (s.Length > 20 || !rex.IsMatch(s))
                    {
                        errorProvider.SetError(tb, "Длина номера не может быть больше 20 символов или номер введен с ошибками");
                        if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                        EnableButtons();
                        return;
                    }
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetPhone2(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Length-only field: any characters, including spaces and letters, are accepted, and empty
        /// text is valid and stored as empty.
        /// </summary>
        private void tbGPRSLogin_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                // Length counts UTF-16 code units, so exactly 10 characters pass and an 11th
                // triggers the error.
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsLogin(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same 10-character rule as the login field, stored through SetGprsPassword.
        /// </summary>
        private void tbGPRSPassword_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsPassword(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same length-only rule with a limit of 20 characters. Empty text is stored as is.
        /// </summary>
        private void tbGPRSEntryPoint_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 20;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 20 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsEntryPoint(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// DNS address: same regex plus octet-range check as the LAN address fields, with its own
        /// message, before four bytes go to SetGprsDns. Like those fields it cannot be left empty.
        /// </summary>
        private void tbGPRSDNS_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsDns((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Second DNS address, validated the same way and stored through SetGprsDns2.
        /// </summary>
        private void tbGPRSDNS2_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsDns2((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Login for the second set of GPRS settings, with the same 10-character limit as
        /// tbGPRSLogin_TextChanged.
        /// </summary>
        private void tbGPRSLogin2_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsLogin2(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Password for the second set, with a 10-character limit, stored through SetGprsPassword2.
        /// </summary>
        private void tbGPRSPassword2_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsPassword2(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Entry point for the second set, with a 20-character limit, stored through
        /// SetGprsEntryPoint2.
        /// </summary>
        private void tbGPRSEntryPoint2_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 20;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 20 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsEntryPoint2(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// First DNS address for the SIM2 settings, validated like the other dotted fields and
        /// stored via SetGprsDns_SIM2.
        /// </summary>
        private void tbGPRSDNS_SIM2_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsDns_SIM2((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Second DNS address for the SIM2 settings, same dotted validation, stored via
        /// SetGprsDns2_SIM2.
        /// </summary>
        private void tbGPRSDNS2_SIM2_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                var rex = new Regex(@"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}$");
                if (!rex.IsMatch(s))
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                var ss = s.Split('.');
                var p1 = int.Parse(ss[0]);
                var p2 = int.Parse(ss[1]);
                var p3 = int.Parse(ss[2]);
                var p4 = int.Parse(ss[3]);
                if (p1 < 0 || p2 < 0 || p3 < 0 || p4 < 0 || p1 > 255 || p2 > 255 || p3 > 255 || p4 > 255)
                {
                    errorProvider.SetError(tb, "Введите правильный DNS!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetGprsDns2_SIM2((byte)p1, (byte)p2, (byte)p3, (byte)p4);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// FTP login with a 10-character limit. Empty text is accepted and stored.
        /// </summary>
        private void tbFTPLogin_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetFtpLogin(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// FTP password with the same 10-character limit, stored through SetFtpPassword.
        /// </summary>
        private void tbFTPPassword_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 10;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 10 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetFtpPassword(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// FTP site with a 20-character limit. Only length is checked, so the text is not tested as
        /// a host name or address.
        /// </summary>
        private void tbFTPSite_TextChanged(object sender, EventArgs e)
        {
            const int maxLength = 20;

            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (s.Length > maxLength)
                {
                    errorProvider.SetError(tb, "Длина не может быть больше 20 символов!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetFtpSite(tb.Text);
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Integer check identical to the port handlers, written inside a null test instead of an
        /// early return. The stored value is always 1..65535.
        /// </summary>
        private void tbPeriodCommandCheck_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (string.IsNullOrEmpty(s))
                {
                    errorProvider.SetError(tb, "Введите значение!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                int d;
                if (!int.TryParse(s, out d) || d < 1 || d > 65535)
                {
                    errorProvider.SetError(tb, "Введите корректное значение! (1..65535)");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                _data.SetPeriodCommandCheck(int.Parse(tb.Text));
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Float field: empty text, unparsable text, zero or negative values and anything above
        /// 655.35 are rejected. Valid text is stored in Uext.
        /// </summary>
        private void tbUext_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (string.IsNullOrEmpty(s))
                {
                    errorProvider.SetError(tb, "Введите значение!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                float d;
                // float.TryParse uses the current culture, so which decimal separator is accepted
                // depends on system settings. Zero fails the d <= 0 test, and 655.35 itself passes
                // the upper bound.
                if (!float.TryParse(s, out d) || d <= 0 || d > 655.35f)
                {
                    errorProvider.SetError(tb, "Введите корректное значение! (от 0,1 до 655,35)");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                // The text as typed is assigned to Uext, not the parsed float, so whatever
                // formatting passed the parse reaches _data unchanged.
                _data.Uext = tb.Text;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Same float rules as tbUext_TextChanged, with the accepted text assigned to Ubat.
        /// </summary>
        private void tbUbat_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb != null)
            {
                var s = tb.Text;
                if (string.IsNullOrEmpty(s))
                {
                    errorProvider.SetError(tb, "Введите значение!");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }
                float d;
                if (!float.TryParse(s, out d) || d <= 0 || d > 655.35f)
                {
                    errorProvider.SetError(tb, "Введите корректное значение! (от 0,1 до 655,35)");
                    if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                    EnableButtons();
                    return;
                }

                errorProvider.SetError(tb, "");
                _errorControls.Remove(tb);
                // As with Uext, the string is stored rather than d.
                _data.Ubat = tb.Text;
                CheckForEnableApplyButton();
                EnableButtons();
            }
        }

        /// <summary>
        /// Accepts a float from 5 to 35 inclusive. The slot of _data it writes is read from the
        /// box's Tag, so one method can serve several boxes.
        /// </summary>
        private void tbAnal_TextChanged(object sender, EventArgs e)
        {
            var tb = sender as TextBox;
            if (tb == null) return;
            var s = tb.Text;
            if (string.IsNullOrEmpty(s))
            {
                errorProvider.SetError(tb, "Введите значение!");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }
            float d;
            // Both bounds are inclusive: 5 and 35 pass, while 4.9 and 35.1 fail under a culture
            // that reads those strings as decimals.
            if (!float.TryParse(s, out d) || d < 5 || d > 35)
            {
                errorProvider.SetError(tb, "Введите корректное значение! (от 5,0 до 35,0)");
                if (!_errorControls.Contains(tb)) _errorControls.Add(tb);
                EnableButtons();
                return;
            }

            errorProvider.SetError(tb, "");
            _errorControls.Remove(tb);
            // The Tag is read only after validation has passed, so invalid text never reaches it.
            // A Tag of "3" sends the text to SetAnal(3, ...).
            var index = int.Parse(tb.Tag.ToString());
            // As with the other float fields, the raw text is passed on rather than the parsed
            // value d.
            _data.SetAnal(index, tb.Text);
            CheckForEnableApplyButton();
            EnableButtons();
        }
    }
}
