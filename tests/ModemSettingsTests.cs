/*
 * Tests ModemSettings, which holds the device's 696-byte register block, decodes it through
 * getters and writes it back through setters. Block builds a block from register values. Changes
 * clones the bytes, runs a setter and lists every byte that differs, so each test sees exactly
 * which bytes a setter touched. InCulture switches the thread culture for the scaled-number test.
 * The tests cover decoding, byte-exact writes, culture-dependent round trips, bit groups that
 * share a byte, a connection type list that depends on the version, and equality and cloning.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace ZalviRa.Tests
{
    public class ModemSettingsTests
    {
        // A block as GetModemSettings delivers it, with register r set big-endian at Data[2r].
        private static ModemSettings Block(params (int reg, int value)[] regs)
        {
            // 696 bytes hold 348 registers; any register not given stays zero.
            var data = new byte[696];
            foreach (var (reg, value) in regs)
            {
                // High byte first: (26, 404) puts 0x01 at Data[52] and 0x94 at Data[53].
                data[2 * reg] = (byte)(value >> 8);
                data[2 * reg + 1] = (byte)value;
            }
            return new ModemSettings(data);
        }

        // The bytes a setter changed, as "index=XX" pairs.
        private static string Changes(ModemSettings m, Action<ModemSettings> set)
        {
            var before = (byte[])m.Data.Clone();
            set(m);
            // Indexes are listed in ascending order as two hex digits; an empty result means no
            // byte changed, including when the setter writes the value already there.
            return string.Join(" ", Enumerable.Range(0, 696).Where(i => m.Data[i] != before[i]).Select(i => $"{i}={m.Data[i]:X2}"));
        }

        private static void InCulture(string name, Action body)
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                body();
            }
            finally
            {
                // Restored in finally so a failing assertion cannot leave the culture changed for
                // later tests.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void RegistersTheCallersFixDecodeAsTheyReadThem()
        {
            // 0xFFF6 reads as -10 and 0x8000 as -32768, so both registers are signed. Version 404
            // is shown as V4.04.
            var m = Block((0, 0xFFF6), (26, 404), (28, 1234), (11, 0x0102), (181, 2), (9, 0x8000));
            m.Data[36] = 3;                                   // SendIn1Actions code
            // Slots are 20 bytes apart from offset 596, so slot 1 starts at 616; slot 0 stays zero
            // and reads as null.
            Encoding.ASCII.GetBytes("+79001234567").CopyTo(m.Data, 596 + 20);   // whitelist slot 1

            Assert.Equal(-10, m.InternalTemp);
            Assert.Equal("-10 °C", m.GetInternalTemp()[0]);
            Assert.Equal("V4.04", m.VPo);
            Assert.Equal("1234", m.IdNum);
            Assert.Equal(-32768, m.Balance);
            Assert.Equal(new[] { "Вход №1(5В) разомкнут", "Вход №2(5В) замкнут" }, m.DigIn);
            Assert.Equal(new[] { "выключен", "включен" }, new[] { m.GetReleOut1()[0], m.GetReleOut2()[0] });
            Assert.Equal("Cжатую хронологию", m.GetSendIn1Actions());
            Assert.Null(m.GetWhitelist(0));
            Assert.Equal("+79001234567", m.GetWhitelist(1));

            // Data[52] is already 0x01, so a low byte of 244 makes register 26 read 0x01F4 = 500.
            m.Data[53] = 500 - 256;                           // version 500 lists inputs 3-4 and the 24 V group
            Assert.Equal("Вход №1(24В) замкнут", m.DigIn[4]);
            Assert.Equal(8, m.DigIn.Length);
        }

        [Fact]
        public void NumberTextAndAddressSettersWriteTheirRegisters()
        {
            var m = Block();
            Assert.Equal("40=12 41=34", Changes(m, x => x.SetTimeCall(0x1234)));
            Assert.Equal("56=04 57=D2", Changes(m, x => x.IdNum = "1234"));
            // 115200 = 0x01C200 over bytes 49 to 51; byte 51 is zero already, so only two changes
            // show.
            Assert.Equal("49=01 50=C2", Changes(m, x => x.USpeed = "115200"));
            // 12345678 = 0xBC614E, stored high byte first.
            Assert.Equal("261=BC 262=61 263=4E", Changes(m, x => x.SetPUKSIM1(12345678)));
            Assert.Equal("166=08 167=08 168=04 169=04", Changes(m, x => x.SetGprsDns(8, 8, 4, 4)));
            Assert.Equal("8.8.4.4", m.GetGprsDns());
            Assert.Equal("66=31 67=32 68=33", Changes(m, x => x.SetPhone1("123")));
            // A shorter number zeroes the old tail. Byte 66 keeps '1' (0x31), so it is not listed.
            Assert.Equal("67=00 68=00", Changes(m, x => x.SetPhone1("1")));
            Assert.Equal("1", m.GetPhone1());
            Assert.Equal("616=2B 617=37", Changes(m, x => x.SetWhitelist("+7", 1)));
            // Slot 5 writes nothing.
            Assert.Equal("", Changes(m, x => x.SetWhitelist("+7", 5)));
            Assert.Equal("616=00 617=00", Changes(m, x => x.SetWhitelist("", 1)));
            Assert.Null(m.GetWhitelist(1));
        }

        [Fact]
        public void ScaledNumbersUseTheCurrentCultureAndRoundTrip()
        {
            // ru-RU uses a comma as the decimal separator, which the setters and getters have to
            // respect.
            InCulture("ru-RU", () =>
            {
                var m = Block();
                // "12,34" is stored as 1234 = 0x04D2, i.e. scaled by 100.
                Assert.Equal("62=04 63=D2", Changes(m, x => x.Ubat = "12,34"));
                Assert.Equal("12,34", m.Ubat);
                // "12,5" is stored as 125 = 0x7D in a single byte, scaled by 10.
                Assert.Equal("277=7D", Changes(m, x => x.SetAnal(1, "12,5")));
                // "65,535" is scaled by 1000 to 0xFFFF, the largest two-byte value.
                Assert.Equal("288=FF 289=FF", Changes(m, x => x.SetKKAnal(3, "65,535")));
                Assert.Equal("0=FF 1=F6", Changes(m, x => x.SetInternalTemp(-10)));
                // Writing back each value as read must leave every byte unchanged, so the
                // conversion is exact both ways.
                Assert.Equal("", Changes(m, x =>
                {
                    x.Ubat = x.Ubat;
                    x.SetAnal(1, x.GetAnal(1));
                    x.SetKKAnal(3, x.GetKKAnal(3));
                    x.SetInternalTemp(int.Parse(x.GetInternalTemp()[0].Replace(" °C", "")));
                }));
            });
        }

        [Fact]
        public void FlagsCombosAndEdgeGroupsChangeOnlyTheirBits()
        {
            var m = Block();
            Assert.Equal("25=01", Changes(m, x => x.SetCbDoOut1(true)));
            // TCall 1 adds 0x40 to byte 25 and keeps bit 0 set by the line before.
            Assert.Equal("25=41", Changes(m, x => x.SetTCall(1)));
            Assert.Equal("26=04", Changes(m, x => x.SetUseAutoSims(true)));
            Assert.Equal("363=02", Changes(m, x => x.SetReleOut2(true)));
            Assert.Equal("", Changes(m, x => x.SetRbDo101(false)));
            // 0x41 becomes 0x43, so RbDo110 is bit 0x02. The RbDo101 call before it changed
            // nothing.
            Assert.Equal("25=43", Changes(m, x => x.SetRbDo110(true)));
            Assert.True(m.GetRbDo110() && !m.GetRbDo101());
            Assert.Equal("25=42", Changes(m, x => x.SetCbDoOut1(false)));
            Assert.Equal("33=02", Changes(m, x => x.SetCbDo2Actions(2)));
            Assert.Equal("Уставки и хронологию", m.GetCbDo2Actions());
            // A value of -1 writes nothing.
            Assert.Equal("", Changes(m, x => x.SetCbDo2Actions(-1)));
        }

        [Fact]
        public void FourButtonGroupFollowsTheOrderWinFormsRaisesEvents()
        {
            var m = Block();
            // Moving from "No" to "Stop": the unchecked No fires first, then the checked Stop.
            m.SetRbP2110No();
            Assert.Equal("28=08", Changes(m, x => x.SetRbP2110Stop(true)));
            Assert.Equal("28=04", Changes(m, x => x.SetRbP2110Yes(true)));
            // An unchecked button's event must not disturb the option another button chose.
            Assert.Equal("", Changes(m, x => x.SetRbP2110Stop(false)));
            Assert.Equal(new[] { false, true, false, false }, new[] { m.GetRbP2110No(), m.GetRbP2110Yes(), m.GetRbP2110Stop(), m.GetRbP2110Start() });
            Assert.Equal("28=00", Changes(m, x => x.SetRbP2110No()));
            // Byte 28 back at zero reads as No for both the 2110 and 1101 groups.
            Assert.True(m.GetRbP2110No() && m.GetRbP1101No());
        }

        [Fact]
        public void ConnectionTypeMapsTheVersionsListIndexToOneCode()
        {
            var m = Block((26, 404));
            // At version 404, list index 3 is stored as code 7.
            Assert.Equal("203=07", Changes(m, x => x.SetConnType(3)));
            Assert.Equal("Постоянное подключение/Сервер/протокол «Torrevo»", m.GetConnType());

            // Data[52] is still 0x01, so 144 gives 0x0190 = 400.
            m.Data[53] = 400 - 256;                           // 400: no FTP item, "Клиент «Torrevo»" is index 1
            m.SetConnType(1);
            Assert.Equal(2, m.GetConnTypeInt());
            Assert.Equal("Постоянное подключение/Клиент/протокол «Torrevo»", m.GetConnType());

            // 318 = 0x013E, and 62 is its low byte.
            m.Data[53] = 318 - 256;                           // 318: FTP at 1, MODBUS client at 3
            m.SetConnType(1);
            Assert.Equal("FTP подключение", m.GetConnType());

            m.Data[203] = 254;                                // the demo item sits after the list
            // Index 4 lies past the list, so byte 203 keeps 254.
            Assert.Equal("", Changes(m, x => x.SetConnType(4)));
            Assert.Equal("Время работы демоверсии окончено!", m.GetConnType());
        }

        [Fact]
        public void EqualityAndCloneDriveTheApplyButton()
        {
            Assert.False(new ModemSettings().IsInit);
            var read = Block((26, 510), (33, 0x3839));
            var edited = (ModemSettings)read.Clone();
            Assert.True(edited.IsInit);
            Assert.True(read == edited);
            Assert.False(read != edited);

            edited.SetPhone1("1");
            Assert.True(read != edited);
            Assert.Equal("89", read.GetPhone1());

            edited.SetPhone1("89");
            // Equal bytes give equality through ==, Equals and the same hash code.
            Assert.True(read == edited && read.Equals(edited) && read.GetHashCode() == edited.GetHashCode());
            Assert.True(read != null && (ModemSettings)null == null);
        }
    }
}
