/*
 * These tests drive the CSD-mode jobs against a StandIn whose GSM terminal is the modem port,
 * checking each outcome through form controls and fields, message-box texts and the StandIn log.
 * Run opens a ModemStatusForm modally for one ModemActions job, while Start builds the main window
 * and the tests call its private handlers by name through StartTests. Each test owns a Boxes and a
 * StandIn for its whole body, and the using blocks dispose them after the forms close. Several
 * tests depend on a call staying up between handlers, so their steps must stay in order.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZalviRa.Tests
{
    /// <summary>
    /// The CSD-mode jobs against the stand-in's GSM terminal: through ModemStatusForm, or through
    /// the main window's handlers with its message boxes answered by <see cref="Boxes"/>.
    /// </summary>
    public class CsdJobTests
    {
        /// <summary>
        /// ShowDialog blocks until the status form closes, so the job has finished or failed by the
        /// time the form is returned and Successfully or Data is read. The port is the StandIn's
        /// Gsm terminal and "9600" is passed as the third constructor argument.
        /// </summary>
        private static ModemStatusForm Run(StandIn standIn, ModemActions action, string phone = StandIn.DevicePhone, bool is2G = false)
        {
            var status = new ModemStatusForm(phone, standIn.Gsm, "9600", is2G, action, new AdjusterSettings(false, false));
            status.ShowDialog();
            return status;
        }

        /// <summary>
        /// Forwards to StartTests.Get, which reads a private member of the form by name. The tests
        /// use it for both controls and fields such as _isConnectedToCSD.
        /// </summary>
        private static T Get<T>(object form, string name) => StartTests.Get<T>(form, name);

        /// <summary>
        /// Forwards to StartTests.Call, which runs a named private handler. When no arguments are
        /// given, e is passed as null.
        /// </summary>
        private static void Call(object form, string handler, EventArgs e = null) => StartTests.Call(form, handler, e);

        /// <summary>The main window in CSD mode, its folder the stand-in's, the GSM terminal chosen as its port.</summary>
        private static ModemSettingsForm Start(StandIn standIn, bool keepCall = false)
        {
            // The working directory is set before the form is built, so that files the form reads
            // and writes, such as ZalviRa.bin checked later, land in the StandIn folder.
            Environment.CurrentDirectory = standIn.Dir;
            var form = StartTests.Start();
            var ports = Get<ComboBox>(form, "cbPorts");
            // The Gsm terminal is added by hand so it can be selected, whatever the port list held
            // when the form was built.
            ports.Items.Add(standIn.Gsm);
            ports.SelectedItem = standIn.Gsm;
            Get<ComboBox>(form, "modemPhone").Text = StandIn.DevicePhone;
            // keepCall ticks cbDisconnect. The later tests show that a ticked box keeps the call
            // up after a job and shows btDisconnect.
            Get<CheckBox>(form, "cbDisconnect").Checked = keepCall;
            return form;
        }

        /// <summary>
        /// A wrong number must fail with a message box. With is2G set, the connect succeeds and the
        /// operator query AT+COPS? reaches the terminal.
        /// </summary>
        [Fact]
        public void DialWith2GAsksOperatorAndWrongNumberFails() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            {
                Assert.False(Run(standIn, ModemActions.Connect, "+79009999999").Successfully);
                Assert.True(boxes.Saw("Невозможно дозвониться до модема!"));
                Assert.True(Run(standIn, ModemActions.Connect, is2G: true).Successfully);
                Assert.Contains("AT+COPS?", standIn.Log);
            }
        });

        /// <summary>
        /// With the call kept, a settings read leaves the line up with no ATH sent and
        /// inactionWorker running. Only btDisconnect then sends ATH and clears _isConnectedToCSD.
        /// </summary>
        [Fact]
        public void ReadSettingsKeepsCallUpThenHangUp() => Ui.Run(() =>
        {
            using (new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn, keepCall: true))
            {
                Call(form, "btUpdate_Click");
                // "1234", "5" and "60" are the values the StandIn device answers with when its
                // settings are read.
                Assert.Equal("1234", Get<TextBox>(form, "tbModemID").Text);
                Assert.Equal("5", Get<TextBox>(form, "tbControlledStationID").Text);
                Assert.Equal("60", Get<TextBox>(form, "tbAutoDial").Text);
                Assert.True(Get<bool>(form, "_isConnectedToCSD"));
                Assert.True(Get<BackgroundWorker>(form, "inactionWorker").IsBusy);
                Assert.DoesNotContain("ATH", standIn.Log);

                Call(form, "btDisconnect_Click");
                Assert.False(Get<bool>(form, "_isConnectedToCSD"));
                Assert.Contains("ATH", standIn.Log);
                form.Close();
            }
        });

        /// <summary>What the device holds now: a fresh read on the call that is up.</summary>
        private static ModemSettings Held(StandIn standIn) => new ModemSettings(Run(standIn, ModemActions.GetModemSettingsWithoutDisconnect).Data);

        /// <summary>
        /// Checks the period box's range check and then a save. For example, "0" sets the 1..65535
        /// error and disables btApply, and "77" enables it again and is written to the device.
        /// </summary>
        [Fact]
        public void EditAndSaveSettingsThenReadBack() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn, keepCall: true))
            {
                Call(form, "btUpdate_Click");
                var period = Get<TextBox>(form, "tbAutoDial");
                period.Text = "0";
                // The error is present right after Text is set, with no change of focus, so the
                // form checks the value when the text changes.
                Assert.Equal("Введите корректное значение! (1..65535)", Get<ErrorProvider>(form, "errorProvider").GetError(period));
                Assert.False(Get<Button>(form, "btApply").Enabled);
                period.Text = "77";
                Assert.True(Get<Button>(form, "btApply").Enabled);

                // seen is taken before the apply so the box texts can be compared with those
                // present after it.
                var seen = boxes.Texts;
                Call(form, "btApply_Click");
                Assert.Equal(seen, boxes.Texts);
                Assert.Equal("77", period.Text);
                // Position 41 of the read-back data must hold the 77 that was applied.
                Assert.Equal(77, Held(standIn).Data[41]);
                form.Close();
            }
        });

        /// <summary>
        /// Starts from the device's one number, 79002220002. Adding 001 makes two, the repeated 001
        /// is refused with the duplicate box, and 002 to 004 bring the list to five. Then 005 is
        /// refused at the five-number limit, and removing index 0 drops the device's number, which
        /// leaves the four expected numbers.
        /// </summary>
        [Fact]
        public void WhitelistEditsAreSavedAndReadBack() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn, keepCall: true))
            {
                Call(form, "btUpdate_Click");
                var list = Get<ListBox>(form, "lbWhitelist");
                Assert.Equal(new object[] { "79002220002" }, list.Items.Cast<object>());
                var edit = Get<TextBox>(form, "tbWhitelistEdit");
                foreach (var number in new[] { "+79000000001", "+79000000001", "+79000000002", "+79000000003", "+79000000004", "+79000000005" })
                {
                    edit.Text = number;
                    Call(form, "btAddWhitelist_Click");
                }
                Assert.True(boxes.Saw("Данный номер уже содержится в списке!"));
                Assert.True(boxes.Saw("Невозможно добавить больше 5 номеров!"));
                list.SelectedIndex = 0;
                Call(form, "btRemoveWhitelist_Click");

                var seen = boxes.Texts;
                Call(form, "btApply_Click");
                Assert.Equal(seen, boxes.Texts);
                var expected = new[] { "+79000000001", "+79000000002", "+79000000003", "+79000000004" };
                Assert.Equal(expected, list.Items.Cast<object>());
                var read = Held(standIn);
                // After the apply, device slots 0 to 3 must hold the four numbers in list order,
                // and slot 4 must read back as null.
                Assert.Equal(expected, Enumerable.Range(0, 4).Select(read.GetWhitelist));
                Assert.Null(read.GetWhitelist(4));
                form.Close();
            }
        });

        [Fact]
        public void ResetShowsTerminalBanner() => Ui.Run(() =>
        {
            using (var standIn = new StandIn())
            {
                // This overload takes no AdjusterSettings. Reset needs no Boxes here because the
                // assertions read only the status form and the log.
                var status = new ModemStatusForm(StandIn.DevicePhone, standIn.Gsm, "9600", false, ModemActions.Reset);
                status.ShowDialog();
                Assert.True(status.Successfully);
                // The terminal's SYSSTART banner must appear in the status form's action list
                // after the reset.
                Assert.Contains("SYSSTART", Get<TextBoxBase>(status, "listOfActions").Text);
                Assert.Contains("gsm: restart", standIn.Log);
            }
        });

        /// <summary>
        /// Checks the compatibility code first, then a full upload, then a declined resume that is
        /// cancelled partway, then a resumed transfer.
        /// </summary>
        [Fact]
        public void FirmwareUploadsChecksAndRestartsButRefusesOtherCompatCode() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn))
            {
                // Bytes 0 and 1 are 0x02, 0x01, read low byte first as 0x0102. That does not match
                // 0x0201, so the upload is refused before any "fc 41" reaches the log.
                var image = new byte[1000];
                image[0] = 0x02;
                image[1] = 0x01;
                string file = Path.Combine(standIn.Dir, "fw.bxx");
                File.WriteAllBytes(file, image);
                Get<TextBox>(form, "_tbFirmware").Text = file;
                Call(form, "_btFirmware_Click");
                Assert.True(boxes.Saw("Версия прошивки несовместима с модемом!"));
                Assert.DoesNotContain("fc 41", standIn.Log);

                // The stand-in's compatibility code is 0x0201; bytes 250/251 hold the CRC of bytes 256...
                image[0] = 0x01;
                // Swapped to 0x01, 0x02, the bytes now give 0x0201 read low byte first. The body
                // bytes are (byte)(i*7), so byte 256 is 0x00 (1792 mod 256) and byte 257 is 0x07.
                image[1] = 0x02;
                for (int i = 256; i < image.Length; i++)
                    image[i] = (byte)(i * 7);
                // A reflected CRC-16 with initial value 0xFFFF and polynomial 0xA001, run over
                // bytes 256 to 999 one bit at a time.
                int crc = 0xFFFF;
                for (int i = 256; i < image.Length; i++)
                {
                    crc ^= image[i];
                    for (int k = 0; k < 8; k++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
                }
                // The CRC is stored low byte first at 250 and high byte at 251.
                image[250] = (byte)crc;
                image[251] = (byte)(crc >> 8);
                File.WriteAllBytes(file, image);
                Call(form, "_btFirmware_Click");
                Assert.Contains("modem: restart with a 1000-byte image", standIn.Log);
                // A completed upload leaves SavedFirmwareStep at 3.
                Assert.Equal(3, ModemSettingsForm.SavedFirmwareStep);

                // An earlier attempt stopped at the checksum step: its resume is declined, and the
                // new transfer is cancelled after its first chunk. The next attempt resumes the
                // transfer where it stopped.
                ModemSettingsForm.SavedFirmwareStep = 1;
                // Boxes answers no only to the resume question, so the step-1 resume is declined
                // and a new transfer starts. Every other box is answered yes.
                boxes.Yes = text => !text.StartsWith("Вы хотите продолжить прошивку?");
                var cancel = new System.Threading.Thread(() =>
                {
                    // SavedAddress turns nonzero once the first chunk has been recorded. That is
                    // the point at which the cancel thread acts.
                    while (ModemSettingsForm.SavedAddress == 0)
                        System.Threading.Thread.Sleep(1);
                    Form status = Application.OpenForms.Cast<Form>().First(f => f is ModemStatusForm);
                    // The status form belongs to the UI thread, so Close is posted with
                    // BeginInvoke instead of being called from this thread.
                    status.BeginInvoke((Action)status.Close);
                });
                cancel.Start();
                Call(form, "_btFirmware_Click");
                // The cancelled transfer must have stopped strictly inside the 1000-byte image.
                Assert.InRange(ModemSettingsForm.SavedAddress, 1, image.Length - 1);
                // With every box answered yes, the next attempt takes the resume offer. The log
                // must then show a second completed restart.
                boxes.Yes = text => true;
                Call(form, "_btFirmware_Click");
                Assert.Equal(2, standIn.Log.Split('\n').Count(l => l.EndsWith("modem: restart with a 1000-byte image")));
                form.Close();
            }
        });

        /// <summary>
        /// Reads the event log into log.elr and the archive into archive.elr. With cbDisconnect
        /// clear the call is hung up after the read, and with it ticked it is kept.
        /// </summary>
        [Fact]
        public void EventLogAndArchiveAreSavedAsElrAndHungUpUnlessKept() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn))
            {
                var save = Get<SaveFileDialog>(form, "_saveFileDialog");
                var files = new[] { "log.elr", "archive.elr" }.Select(f => Path.Combine(standIn.Dir, f)).ToArray();
                // The one question text is answered no for the first file and yes for the second.
                // The byte comparison later shows both answers yield the same file.
                boxes.Yes = text => !(text == "Считать сжатую хронологию?" && save.FileName == files[0]);
                // "Не отключаться" clear: the call ends after the read.
                save.FileName = files[0];
                Call(form, "bt2B_Click");
                // Counts only log lines ending in "gsm: ATH", so that the count taken before and
                // after the second read can be compared.
                Func<int> hangUps = () => standIn.Log.Split('\n').Count(l => l.EndsWith("gsm: ATH"));
                Assert.Equal(1, hangUps());
                Assert.False(Get<bool>(form, "_isConnectedToCSD"));

                // Ticked: the call stays up and "Отключиться" shows.
                Get<CheckBox>(form, "cbDisconnect").Checked = true;
                save.FileName = files[1];
                Call(form, "bt2B_Click");
                Assert.Equal(1, hangUps());
                Assert.True(Get<Button>(form, "btDisconnect").Visible);
                form.Close();

                byte[] log = File.ReadAllBytes(files[0]);
                Assert.Equal(log, File.ReadAllBytes(files[1]));
                // Header 256, input block 6 and holding block 11 registers, then 20 files of 256
                // records, record r of file f holding f*256 + r.
                const int records = 256 + 12 + 22;
                Assert.Equal(records + 20 * 512, log.Length);
                Assert.Equal((byte)'S', log[0x36]);
                // These are the first four bytes of the input block, right after the 256-byte
                // header.
                Assert.Equal(new byte[] { 0x20, 0x00, 0x20, 0x01 }, log.Skip(256).Take(4));
                // Each record is two bytes, high byte first. For example, i = 257 (file 1, record
                // 1) sits at bytes 804 and 805 and reads 0x01, 0x01.
                for (int i = 0; i < 20 * 256; i++)
                    Assert.Equal(i, log[records + 2 * i] << 8 | log[records + 2 * i + 1]);
            }
        });

        /// <summary>
        /// Sends to the device's own number so that the message comes back and shows up under
        /// arrived SMS.
        /// </summary>
        [Fact]
        public void SmsFromTemplateIsSentAndShownOnArrival() => Ui.Run(() =>
        {
            using (new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn))
            {
                Get<ComboBox>(form, "modemPhone").Text = StandIn.OwnPhone;
                // 140 characters of 3 UTF-8 bytes each are more septets than one SMS holds.
                Get<RichTextBox>(form, "richSMSData").Text = new string('€', 140);
                // The 140 three-byte characters exceed one SMS, so btSend is disabled before the
                // template is chosen.
                Assert.False(Get<Button>(form, "btSend").Enabled);
                Common.ArchiveOfTemplates.Add("Опрос", "STATUS?");
                var template = Get<ComboBox>(form, "cbTemplate");
                template.Items.Add("Опрос");
                template.SelectedItem = "Опрос";
                // The template text "STATUS?" is what goes out with AT+CMGS=, as the arrived text
                // checked below shows.
                Call(form, "btSend_Click");
                Assert.Contains("AT+CMGS=", standIn.Log);

                // Tab 7 shows arrived SMS. The loop pumps messages for up to 8000 ms until the
                // reply appears.
                Get<TabControl>(form, "tabControl").SelectedIndex = 7;
                var arrived = Get<RichTextBox>(form, "richArrivedSMS");
                var wait = System.Diagnostics.Stopwatch.StartNew();
                while (!arrived.Text.Contains("STATUS?") && wait.ElapsedMilliseconds < 8000)
                    Application.DoEvents();
                // The arrived text must name +79002220002 as the sender and carry the template
                // body.
                Assert.Contains("Абонент   : +79002220002", arrived.Text);
                Assert.Contains("STATUS?", arrived.Text);

                Call(form, "onClearArrivedSMS_Click");
                Assert.Equal("", arrived.Text);
                form.Close();
            }
        });

        /// <summary>
        /// A second save under the name "T1" asks before overwriting, and the yes answer replaces
        /// "first" with "second". Ctrl+Delete on the combo then drops the template from both the
        /// archive and the list.
        /// </summary>
        [Fact]
        public void TemplatesSaveOverwriteAndDelete() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            using (var form = Start(standIn))
            {
                var template = Get<ComboBox>(form, "cbTemplate");
                var text = Get<RichTextBox>(form, "richSMSData");
                template.Text = "T1";
                text.Text = "first";
                Call(form, "btSaveAsTemplate_Click");
                text.Text = "second";
                Call(form, "btSaveAsTemplate_Click");
                Assert.True(boxes.Saw("Вы хотите перезаписать шаблон: \"T1\"?"));
                Assert.Equal("second", Common.ArchiveOfTemplates["T1"]);

                Call(form, "cbTemplate_KeyDown", new KeyEventArgs(Keys.Control | Keys.Delete));
                Assert.False(Common.ArchiveOfTemplates.ContainsKey("T1"));
                Assert.DoesNotContain("T1", template.Items.Cast<object>());
                form.Close();
            }
        });

        /// <summary>
        /// Closing the form with the call up sends ATH and writes ZalviRa.bin into the StandIn
        /// folder. The phone saved there is offered by the next form until Ctrl+Delete removes it.
        /// </summary>
        [Fact]
        public void CloseHangsUpAndKeepsPhoneArchiveUntilDeleted() => Ui.Run(() =>
        {
            using (new Boxes())
            using (var standIn = new StandIn())
            {
                using (var form = Start(standIn, keepCall: true))
                {
                    Call(form, "btUpdate_Click");
                    form.Close();
                }
                Assert.Contains("ATH", standIn.Log);
                Assert.True(File.Exists(Path.Combine(standIn.Dir, "ZalviRa.bin")));

                // Built without Start, this form still uses the StandIn folder, because the
                // working directory set earlier has not changed.
                using (var form = StartTests.Start())
                {
                    var phone = Get<ComboBox>(form, "modemPhone");
                    Assert.Contains(StandIn.DevicePhone, phone.Items.Cast<object>());
                    phone.SelectedItem = StandIn.DevicePhone;
                    Call(form, "modemPhone_KeyDown", new KeyEventArgs(Keys.Control | Keys.Delete));
                    form.Close();
                }
                // A third form confirms that the deletion was persisted, not just removed from the
                // previous combo.
                using (var form = StartTests.Start())
                {
                    Assert.DoesNotContain(StandIn.DevicePhone, Get<ComboBox>(form, "modemPhone").Items.Cast<object>());
                    form.Close();
                }
            }
        });
    }
}
