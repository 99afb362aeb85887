/*
 * Checks the main window's start-up in a throwaway folder that holds two empty .tlf phone books.
 * The file names must fill the three phone lists, and the settings file ZalviRa.bin must be
 * written, read back on the next start, and replaced when too short. xUnit builds a new instance
 * per test, so the folder and current directory are set up by the constructor and restored by
 * Dispose. Get and Call are shared with ServerJobTests for reflective access to fields and
 * handlers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share static lists (Common) and the working folder, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalviRa.Tests
{
    public class StartTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, so settings files never carry over between tests.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zalvira-" + Guid.NewGuid().ToString("N"));
        private readonly string _savedDir = Environment.CurrentDirectory;

        public StartTests()
        {
            Directory.CreateDirectory(_dir);
            // Empty files are enough, because the lists are filled from the file names without the
            // extension.
            File.WriteAllText(Path.Combine(_dir, "79001112233.tlf"), "");
            File.WriteAllText(Path.Combine(_dir, "79004445566.tlf"), "");
            // The form looks for its files in the current folder when it is not started as ZalviRa.exe.
            Environment.CurrentDirectory = _dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _savedDir;
            // The recursive delete also removes the ZalviRa.bin that the form wrote.
            Directory.Delete(_dir, true);
        }

        internal static T Get<T>(object form, string name)
        {
            // Matching public and non-public fields reaches designer controls and private state
            // such as _isConnectedToServer alike.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(form);
        }

        // Runs a form's event handler as the control would.
        internal static void Call(object form, string handler, EventArgs e = null)
        {
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, e ?? EventArgs.Empty });
        }

        // A new start of the program: the process-wide lists begin empty.
        internal static ModemSettingsForm Start()
        {
            // Cleared before the form is built, because the form loads saved templates into these
            // lists and leftovers would otherwise mask what the settings file restored.
            Common.ArchiveOfPhones.Clear();
            Common.ArchiveOfTemplates.Clear();
            var form = new ModemSettingsForm();
            form.Show();
            return form;
        }

        private string Bin => Path.Combine(_dir, "ZalviRa.bin");

        [Fact]
        public void StartListsPhoneBooksAndWritesSettingsFile() => Ui.Run(() =>
        {
            using (var form = Start())
            {
                foreach (var list in new[] { "modemPhone", "modemPhoneServer", "ownPhone" })
                {
                    var items = Get<ComboBox>(form, list).Items;
                    // Exactly two items in each list shows that nothing is added besides the two
                    // phone books.
                    Assert.Equal(2, items.Count);
                    Assert.Contains("79001112233", items.Cast<object>());
                    Assert.Contains("79004445566", items.Cast<object>());
                }
                Assert.True(File.Exists(Bin));
                form.Close();
            }
        });

        [Fact]
        public void SettingsFileIsReadBackByTheNextStart() => Ui.Run(() =>
        {
            string port;
            using (var form = Start())
            {
                Get<ComboBox>(form, "cbSelectMode").SelectedIndex = 2;
                Get<ComboBox>(form, "modemPhoneServer").SelectedItem = "79004445566";
                Get<CheckBox>(form, "cbDisconnect").Checked = true;
                Common.ArchiveOfTemplates.Add("Опрос", "STATUS?");
                // The port text is captured from the first window rather than hard-coded, then
                // expected back in cbPorts after the restart.
                port = Get<ComboBox>(form, "cbPortsServer").Text;
                form.Close();
            }
            using (var form = Start())
            {
                Assert.Equal(2, Get<ComboBox>(form, "cbSelectMode").SelectedIndex);
                Assert.Equal("79004445566", Get<ComboBox>(form, "modemPhoneServer").Text);
                Assert.True(Get<CheckBox>(form, "cbDisconnect").Checked);
                Assert.Equal("STATUS?", Common.ArchiveOfTemplates["Опрос"]);
                Assert.Contains("Опрос", Get<ComboBox>(form, "cbTemplate").Items.Cast<object>());
                Assert.Equal(port, Get<ComboBox>(form, "cbPorts").Text);
                form.Close();
            }
        });

        [Fact]
        public void TruncatedSettingsFileIsReplaced() => Ui.Run(() =>
        {
            // A settings file cut short after three bytes; the window must fall back to mode index
            // 0 and write a fresh file longer than three bytes.
            File.WriteAllBytes(Bin, new byte[] { 5, (byte)'C', (byte)'O' });
            using (var form = Start())
            {
                Assert.Equal(0, Get<ComboBox>(form, "cbSelectMode").SelectedIndex);
                form.Close();
            }
            Assert.True(new FileInfo(Bin).Length > 3);
        });
    }
}
