using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalviRa.Tests
{
    /// <summary>
    /// Server mode: the program's classes against the relay stand-in on 127.0.0.1:5201 (modem-relay.example
    /// in the test namespace), the GSM terminal on a pty.
    /// </summary>
    public class ServerJobTests : IDisposable
    {
        private readonly string _savedDir = Environment.CurrentDirectory;

        // The main window keeps ZalviRa.bin in the current folder: each test starts from the stand-in's empty one.
        public void Dispose() => Environment.CurrentDirectory = _savedDir;

        private static ModemStatusForm Run(StandIn standIn, ModemActions action, string phone = StandIn.DevicePhone, string firmware = null)
        {
            var status = firmware == null
                ? new ModemStatusForm(standIn.Gsm, phone, StandIn.OwnPhone, "9600", true, action)
                : new ModemStatusForm(standIn.Gsm, phone, StandIn.OwnPhone, "9600", true, action, firmware);
            status.ShowDialog();
            return status;
        }

        /// <summary>
        /// Reads an instance field by name through StartTests.Get; a misspelt name gives a null
        /// FieldInfo and so a NullReferenceException, not a compile error.
        /// </summary>
        private static T Get<T>(object form, string name) => StartTests.Get<T>(form, name);

        /// <summary>
        /// Invokes a private event handler by name as its control would, with a null sender and
        /// empty event args.
        /// </summary>
        private static void Click(Form form, string handler) => StartTests.Call(form, handler);

        /// <summary>The main window in server mode with both numbers and the stand-in's terminal as the port.</summary>
        private static ModemSettingsForm ServerForm(StandIn standIn, string phone = StandIn.DevicePhone)
        {
            Environment.CurrentDirectory = standIn.Dir;
            var form = StartTests.Start();
            // Index 2 puts the window in server mode; StartTests checks that this index survives a
            // restart.
            Get<ComboBox>(form, "cbSelectMode").SelectedIndex = 2;
            // The pty path is added to each list before being selected, because setting
            // SelectedItem to a value not in Items leaves nothing selected.
            foreach (var name in new[] { "cbPortsServer", "cbPorts" })
            {
                var ports = Get<ComboBox>(form, name);
                ports.Items.Add(standIn.Gsm);
                ports.SelectedItem = standIn.Gsm;
            }
            // Setting Text rather than SelectedItem allows numbers that have no phone book file in
            // the folder.
            Get<ComboBox>(form, "modemPhoneServer").Text = phone;
            Get<ComboBox>(form, "ownPhone").Text = StandIn.OwnPhone;
            return form;
        }

        private static void Close(ModemSettingsForm form)
        {
            // Going through the window's own disconnect handler stops its stay-connection worker
            // and sends the relay its stop, as the disconnect test checks.
            if (Get<bool>(form, "_isConnectedToServer"))
                Click(form, "btDisconnectServer_Click");
            form.Close();
            form.Dispose();
        }

        /// <summary>
        /// The four server controls in a fixed order: disconnect, firmware check, voice call, mode
        /// list. Expected arrays are compared whole, so reordering this changes every one of them.
        /// </summary>
        private static bool[] ServerButtons(ModemSettingsForm form) => new[]
        {
            Get<Button>(form, "btDisconnectServer").Enabled, Get<Button>(form, "btCheckFirmware").Enabled,
            Get<Button>(form, "btDialBSK").Enabled, Get<ComboBox>(form, "cbSelectMode").Enabled,
        };

        /// <summary>
        /// In server mode, btUpdate_Click connects through the relay and reads the settings.
        /// Afterwards disconnect and firmware check are enabled, voice call and mode change are
        /// locked, and no message box appears.
        /// </summary>
        [Fact]
        public void ConnectThroughRelayReadsSettingsAndEnablesServerButtons() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online"))
            using (var boxes = new Boxes())
            {
                var form = ServerForm(standIn);
                Click(form, "btUpdate_Click");
                Assert.Empty(boxes.Texts);
                Assert.True(Get<bool>(form, "_isConnectedToServer"));
                Assert.Equal(new[] { true, true, false, false }, ServerButtons(form));
                Assert.Equal(510, Get<ModemSettings>(form, "ModemData").VPoInt);
                Close(form);
            }
        });

        /// <summary>
        /// Three refusals, in the same order as the expected texts at the end: an unknown number
        /// that times out, a device already taken by another client, and no relay answering at all.
        /// </summary>
        [Fact]
        public void ConnectRefusedForUnknownNumberBusyDeviceOrNoRelay() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            {
                using (var standIn = new StandIn(5201, "--online"))
                {
                    // The relay knows no device for this number, so the status window fails after
                    // its wait; the static server link must still be dropped before the next
                    // attempt.
                    Assert.False(Run(standIn, ModemActions.GetConnectionWithModem, "+79009999999").Successfully);
                    ModemSettingsForm.server.Disconnect();

                    // A second client claims the device first, so the window's own connect is
                    // refused as busy. other is disconnected only afterwards, so the claim holds
                    // during that attempt.
                    var other = new ModbusServer();
                    other.Connect("127.0.0.1", 5201);
                    Assert.Equal(AnswerByServer.CONNECTED, other.SendNumbersAndStayConnection("+79005556677", StandIn.DevicePhone));
                    Assert.False(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                    ModemSettingsForm.server.Disconnect();
                    other.Disconnect();
                }
                using (var standIn = new StandIn())
                    Assert.False(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                Assert.Equal(new[]
                {
                    "Соединение не установлено (запрашиваемый модем не подключился за установленное время).",
                    "Соединение не установлено (запрашиваемый модем уже работает с другим клиентом).",
                    "Не удалось установить соединение с сервером.",
                }, boxes.Texts);
            }
        });

        /// <summary>
        /// Without --online the device is not at the relay until called. The prompt is answered Yes
        /// by Boxes' default, the terminal must see a voice dial of the device number, and only
        /// then does the connect succeed.
        /// </summary>
        [Fact]
        public void VoiceCallBringsTheDeviceOnlineAtTheRelay() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201))
            using (var boxes = new Boxes())
            {
                var form = ServerForm(standIn);
                Click(form, "btDialBSK_Click");
                Assert.Equal(new[] { "Хотите совершить голосовой вызов?" }, boxes.Texts);
                Assert.Contains("gsm: ATD+79001110001;", standIn.Log);
                Assert.True(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                ModemSettingsForm.server.Disconnect();
                Close(form);
            }
        });

        [Fact]
        public void SettingsEditedAndSavedThroughRelay() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online"))
            using (var boxes = new Boxes())
            {
                var form = ServerForm(standIn);
                Click(form, "btUpdate_Click");
                // Editing a field must enable Apply before applying is tried.
                Get<TextBox>(form, "tbAutoDial").Text = "77";
                Assert.True(Get<Button>(form, "btApply").Enabled);
                Click(form, "btApply_Click");
                Assert.Empty(boxes.Texts);
                // What the device holds now, read afresh through the relay.
                Assert.Equal("77", new ModemSettings(Run(standIn, ModemActions.GetModemSettings).Data).GetTimeCall());
                Close(form);
            }
        });

        [Fact]
        public void EventLogAndArchiveThroughRelay() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online"))
            using (var boxes = new Boxes())
            {
                Assert.True(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                var log = Run(standIn, ModemActions.GetEventLog);
                Assert.True(log.Successfully);
                var archive = Run(standIn, ModemActions.GetArchiveEventLog);
                Assert.True(archive.Successfully);
                Assert.Equal(log.Data, archive.Data);
                Assert.Empty(boxes.Texts);
                ModemSettingsForm.server.Disconnect();
            }
        });

        [Fact]
        public void FirmwareThroughRelayInKilobyteChunks() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online"))
            using (var boxes = new Boxes())
            {
                // An image whose bytes 250..251 hold the CRC of bytes 256.. (low byte first).
                var image = new byte[3000];
                new Random(1).NextBytes(image);
                // GetCrc is private, so it is found by reflection and given the bytes after the
                // 256-byte header with their count, 3000 - 256 = 2744.
                var crc = (int)typeof(ModbusProvider).GetMethod("GetCrc", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { image.Skip(256).ToArray(), image.Length - 256 });
                image[250] = (byte)crc;
                image[251] = (byte)(crc >> 8);
                string file = Path.Combine(standIn.Dir, "firmware.bin");
                File.WriteAllBytes(file, image);

                // Firmware is sent over a session that is already connected. The checked log line
                // picks out the second 1024-byte chunk, which shows the image is split rather than
                // written whole.
                Assert.True(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                Assert.True(Run(standIn, ModemActions.Firmware, firmware: file).Successfully);
                Assert.Empty(boxes.Texts);
                string log = standIn.Log;
                // Command 2020 (07-E4), write at offset 1024 of 1024 bytes.
                Assert.Contains("fc 41 07-E4-00-00-00-04-00-04-00", log);
                Assert.Contains("modem: restart with a 3000-byte image", log);
                ModemSettingsForm.server.Disconnect();
            }
        });

        /// <summary>
        /// The update offer is declined first, so CheckFirmware fails and the relay receives the
        /// stop request. Then it is accepted, progress reaches 100%, and a third check finds the
        /// firmware current. The relay session is dropped between the two connects.
        /// </summary>
        [Fact]
        public void ServerUpdateDeclinedThenRunThenUpToDate() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online --flash-from 95"))
            using (var boxes = new Boxes { Yes = text => false })
            {
                Assert.True(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                Assert.False(Run(standIn, ModemActions.CheckFirmware).Successfully);
                Assert.Contains("relay: <- STPFRMWRBYSRVR", standIn.Log);
                ModemSettingsForm.server.Disconnect();

                boxes.Yes = text => true;
                Assert.True(Run(standIn, ModemActions.GetConnectionWithModem).Successfully);
                var update = Run(standIn, ModemActions.CheckFirmware);
                Assert.True(update.Successfully);
                // Progress is read from the status window's action list after it closed; the
                // checks expect both 96% and the final 100% as complete lines.
                string progress = Get<RichTextBox>(update, "listOfActions").Text;
                Assert.Contains("96%\n", progress);
                Assert.Contains("100%\n", progress);
                // The check after the update returns false even though the only box says the
                // firmware is current, so Successfully is false when there is nothing to update.
                Assert.False(Run(standIn, ModemActions.CheckFirmware).Successfully);
                Assert.Equal(new[]
                {
                    "Обнаружена новая версия прошивки. Обновить?",
                    "Обнаружена новая версия прошивки. Обновить?",
                    "Версия прошивки модема успешно обновлена.",
                    "Установлена актуальная версия прошивки.",
                }, boxes.Texts);
                ModemSettingsForm.server.Disconnect();
            }
        });

        [Fact]
        public void DisconnectReleasesTheDeviceAndResetsTheButtons() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201, "--online"))
            using (var boxes = new Boxes())
            {
                var form = ServerForm(standIn);
                Click(form, "btUpdate_Click");
                // The stay-connection worker must be running after connecting, so the disconnect
                // below is seen to stop it and reset the buttons.
                Assert.True(Get<BackgroundWorker>(form, "stayConnectionWorker").IsBusy);
                Click(form, "btDisconnectServer_Click");
                Assert.Equal(new[] { false, false, true, true }, ServerButtons(form));
                System.Threading.Thread.Sleep(300);
                Assert.Contains("relay: <- STOPWORK", standIn.Log);
                var other = new ModbusServer();
                other.Connect("127.0.0.1", 5201);
                // Another client can now claim the device, which proves it was released at the
                // relay.
                Assert.Equal(AnswerByServer.CONNECTED, other.SendNumbersAndStayConnection("+79005556677", StandIn.DevicePhone));
                other.Disconnect();
                Assert.Empty(boxes.Texts);
                Close(form);
            }
        });

        [Fact]
        public void SmsInServerModeGoesToTheServerNumber() => Ui.Run(() =>
        {
            using (var standIn = new StandIn(5201))
            using (var boxes = new Boxes())
            {
                // The server-side number and the modemPhone number differ, so the arrived list
                // shows which one the SMS was really sent to.
                var form = ServerForm(standIn, "+79003334455");
                Get<ComboBox>(form, "modemPhone").Text = "+79007778899";
                Get<RichTextBox>(form, "richSMSData").Text = "Hello";
                Assert.True(Get<Button>(form, "btSend").Enabled);
                Click(form, "btSend_Click");
                Assert.Empty(boxes.Texts);
                // The terminal lists the sent SMS back, from the number it went to.
                form.GetType().GetMethod("CheckSMS", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Application.DoEvents();
                string arrived = Get<RichTextBox>(form, "richArrivedSMS").Text;
                // Matching the digits only accepts the number whether or not the listing keeps the
                // plus sign.
                Assert.Contains("79003334455", arrived);
                Assert.Contains("Hello", arrived);
                Close(form);
            }
        });
    }
}
