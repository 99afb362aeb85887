using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZalviRa.Tests
{
    /// <summary>
    /// RS-485 mode: the serial port is the device itself (no dialing; the port is re-opened for
    /// each action), and the adjuster (service) window with its single-register writes.
    /// </summary>
    public class Rs485JobTests
    {
        private const string Baud = "38400";

        /// <summary>
        /// Runs one action the way the form does in RS-485 mode. Message boxes the worker shows are
        /// answered and their captions and texts collected; a window still open after 20 s is
        /// closed, so a stuck action fails instead of hanging the run.
        /// </summary>
        private static ModemStatusForm Run(string port, ModemActions action, List<string> boxes = null)
        {
            var status = new ModemStatusForm("", port, Baud, false, action, new AdjusterSettings(true, false));
            DateTime start = DateTime.Now;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    boxes?.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                    box.BeginInvoke(new Action(box.Close));
                }
                if ((DateTime.Now - start).TotalSeconds > 20)
                    status.Close();
            };
            timer.Start();
            status.ShowDialog();
            timer.Dispose();
            return status;
        }

        private static void Click(ModemSettingsForm form, string handler) => StartTests.Call(form, handler);

        [Fact]
        public void AdjusterWindowReadsAtTheChosenBaudRateAndWritesServiceValues() => Ui.Run(() =>
        {
            using (var boxes = new Boxes())
            using (var standIn = new StandIn())
            {
                string dir = Environment.CurrentDirectory;
                Environment.CurrentDirectory = standIn.Dir;
                Common.ArchiveOfPhones.Clear();
                Common.ArchiveOfTemplates.Clear();
                var form = new ModemSettingsForm(true);
                try
                {
                    form.Show();
                    StartTests.Get<ComboBox>(form, "cbSelectMode").SelectedIndex = 1;
                    var ports = StartTests.Get<ComboBox>(form, "cbPorts485");
                    ports.SelectedIndex = ports.Items.Add(standIn.Rs485);
                    StartTests.Get<ComboBox>(form, "cbBaudrate").SelectedItem = Baud;
                    var id = StartTests.Get<TextBox>(form, "tbModemID");
                    var ubat = StartTests.Get<TextBox>(form, "tbUbat");
                    var uext = StartTests.Get<TextBox>(form, "tbUext");
                    var apply = StartTests.Get<Button>(form, "btApply");

                    Click(form, "btUpdate_Click");
                    Assert.Equal(standIn.Rs485, ModemSettingsForm.Modbus.Port.PortName);
                    Assert.Equal(38400, ModemSettingsForm.Modbus.Port.BaudRate);
                    Assert.Equal(new[] { "1234", "12.5", "24" }, new[] { id.Text, ubat.Text, uext.Text });
                    Assert.False(apply.Enabled);

                    id.Text = "4321";
                    ubat.Text = "13.2";
                    uext.Text = "23.75";
                    var temp = StartTests.Get<ComboBox>(form, "cbInternalTemp");
                    temp.SelectedItem = "25 °C";
                    Assert.True(apply.Enabled);
                    Click(form, "btApply_Click");
                    Assert.Empty(boxes.Texts);
                    Assert.Equal(new[] { "4321", "13.2", "23.75", "25 °C" }, new[] { id.Text, ubat.Text, uext.Text, temp.Text });
                    Assert.Contains("fc 06 00-1C-10-E1", standIn.Log);
                    Assert.Contains("fc 06 00-00-00-19", standIn.Log);
                    // What the device holds now, read afresh.
                    var held = new ModemSettings(Run(standIn.Rs485, ModemActions.GetModemSettings).Data);
                    Assert.Equal(new object[] { "4321", "13.2", "23.75", 25 }, new object[] { held.IdNum, held.Ubat, held.Uext, held.InternalTemp });

                    id.Text = "0";
                    Assert.Equal("Введите корректное значение! (1..65535)", StartTests.Get<ErrorProvider>(form, "errorProvider").GetError(id));
                    Assert.False(apply.Enabled);

                    // A refused firmware file: the session's hang-up re-opens the RS-485 line, not
                    // the GSM terminal's port chosen on the CSD page.
                    var csdPorts = StartTests.Get<ComboBox>(form, "cbPorts");
                    csdPorts.SelectedIndex = csdPorts.Items.Add(standIn.Gsm);
                    string file = Path.Combine(standIn.Dir, "fw.bxx");
                    File.WriteAllBytes(file, new byte[] { 0x02, 0x01, 0, 0 });
                    StartTests.Get<TextBox>(form, "_tbFirmware").Text = file;
                    Click(form, "_btFirmware_Click");
                    Assert.True(boxes.Saw("Версия прошивки несовместима с модемом!"));
                    Assert.Equal(standIn.Rs485, ModemSettingsForm.Modbus.Port.PortName);
                }
                finally
                {
                    form.Close();
                    Environment.CurrentDirectory = dir;
                }
            }
        });

        [Fact]
        public void EventLogAndArchiveAreReadAsTheFirstAction() => Ui.Run(() =>
        {
            using (var standIn = new StandIn())
            {
                // Nothing has opened the port yet, as right after the program starts.
                ModemSettingsForm.Modbus.Disconnect();
                var log = Run(standIn.Rs485, ModemActions.GetEventLog);
                var archive = Run(standIn.Rs485, ModemActions.GetArchiveEventLog);
                Assert.True(log.Successfully);
                Assert.True(archive.Successfully);
                // A 256-byte header, the input and holding blocks (34 bytes), then 20 files of 256
                // two-byte records numbered file * 256 + record.
                Assert.Equal(290 + 20 * 256 * 2, log.Data.Length);
                Assert.Equal(Enumerable.Range(0, 20 * 256), Enumerable.Range(0, 20 * 256).Select(i => log.Data[290 + 2 * i] << 8 | log.Data[291 + 2 * i]));
                Assert.Equal(log.Data, archive.Data);
            }
        });

        [Fact]
        public void ReadFailsWhenNothingAnswersOrThePortIsMissing() => Ui.Run(() =>
        {
            using (var standIn = new StandIn())
            {
                var boxes = new List<string>();
                // The GSM terminal's line: no Modbus device answers there.
                var silent = Run(standIn.Gsm, ModemActions.GetModemSettings, boxes);
                var missing = Run(Path.Combine(standIn.Dir, "none"), ModemActions.GetModemSettings, boxes);
                // The hang-up after a read (here: re-opening the port) leaves the read failed.
                Assert.False(silent.Successfully);
                Assert.False(missing.Successfully);
                Assert.Null(silent.Data);
                Assert.Null(missing.Data);
                Assert.Equal(2, boxes.Count);
                Assert.Equal("Информация о ошибке: Сбой при передаче данных!", boxes[0]);
                Assert.StartsWith("Информация о ошибке: ", boxes[1]);
            }
        });
    }
}
