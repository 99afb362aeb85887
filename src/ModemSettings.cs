/*
 * Wraps the modem's 696-byte settings image and turns it into typed properties and get/set pairs
 * for the status and settings forms. Every accessor reads or writes Data in place through a few
 * helpers: 16-bit big-endian registers at Data[2r], 32-bit values as two registers with the high
 * word first, single bits, two-bit option groups, one-byte combo codes, zero-padded ASCII texts
 * and four-byte IP addresses. Setters only change the array and send nothing; writing the bytes
 * back to the modem is left to the caller. Lookup tables turn stored codes into display texts, and
 * VPoInt (register 26) decides which connection types and digital inputs are offered. Equality and
 * hash go by the bytes, so a clone compares equal to its source until either is edited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZalviRa
{
    /// <summary>
    /// The modem's settings block as ModemStatusForm.GetModemSettings reads it: 696 bytes, holding
    /// registers 0..297 (register r big-endian at Data[2r], Data[2r+1]) followed by the 50
    /// registers read at 0x3048 (Data[596..695], addressed below as registers 298..347).
    ///
    /// Register map. Read-only status (SaveModemSettings never writes these back; 0, 28, 31, 32 go
    /// out only as the adjuster's single-register writes):
    ///   0        InternalTemp, signed °C (the adjuster stores its chosen code here)
    ///   1..3     time of the last chronology read, one byte each: Data[2..7] = ss mm hh DD MM YY
    ///   4        AdrKeep            5   RamStat (shown as a number)
    ///   6        CallStat bits: 0 input 1, 1 input 2, 2 mains off, 3 mains on, 4 timer
    ///   7        Status bits: 0 flash error (IsFlashError), 1 SIM 1, 2 SIM 2, 3 no GSM network
    ///   8        status bits (0x10 archive packed, ModemStatusForm)      9   Balance, signed
    ///   26       VPoInt             27  GetCompatCode     28  IdNum
    ///   31, 32   Ubat, Uext, hundredths of a volt
    ///   102..103 archive size (ModemStatusForm)           192 SIM PIN/PUK error bits (the form)
    ///   193..200 IMEI, ASCII
    /// Settings (inside the ranges SaveModemSettings writes back):
    ///   10       AdrLook            11  digital inputs (DigIn; polled by the adjuster)
    ///   12       flag bits: 0 CbDoOut1, 1 RbDo1 edge (set = 1→0), 2 CbDoOut2, 3 RbDo2 edge,
    ///            4 CbDoOff, 5 CbDoOn, 6 TCall, 7 SwitchToModbus, 8 FilterMODBUS,
    ///            9 FilterMODBUS_LAN, 10 CbPhone1ON, 11 CbPhone1OFF, 12 CbPhone2ON, 13 CbPhone2OFF
    ///   13       flag bits: 0 CbGPRSOut1, 1 RbGprs1 edge (set = 1→0), 2 CbGprsOut2, 3 RbGprs2 edge,
    ///            4 CbGprsOff, 5 CbGprsOn, 6 CbGprsSentByTimer, 7 RoamingSIM1, 8 RoamingSIM2,
    ///            9 UseSim2, 10 UseAutoSims
    ///   14       SMS radio groups, 2 bits for group g = (phone-1)*4 + (input-1)*2 + (edge 1→0 ? 1 : 0):
    ///            0 No, 1 Yes, 2 Stop, 3 Start
    ///   15..19   combo item indexes, high/low byte: 15 StationType/Protocol_SU,
    ///            16 CbDo1Actions/CbDo2Actions, 17 HCall/TimerRdActions,
    ///            18 SendIn1Actions/SendIn2Actions, 19 LanType/ProtocolType
    ///   20 TimeCall, 21 GprsTmr, 22 PeriodCommandCheck, 23 PortConnect, 24..25 USpeed (32 bit)
    ///   33..42 Phone1, 43..52 Phone2, 53..62 PhoneAutoDialing, 63..67 GprsLogin,
    ///   68..72 GprsPassword, 73..82 GprsEntryPoint, 83..84 GprsDns, 85..86 GprsDns2,
    ///   87..91 FtpLogin, 92..96 FtpPassword, 97 PinCode, 98 BalanceNumber, 99 BalanceNumber2
    ///   101      connection type code (ConnTypes index; 254 = demo expired)
    ///   105 LanPort, 106 LanPortController, 114..123 FtpSite, 124..125 LanIp, 126..127 LanMask,
    ///   128..129 LanIpController, 130..131 PUKSIM1, 132..133 PUKSIM2 (32 bit), 134 PINSIM1,
    ///   135 PINSIM2, 137..140 Anal (tenths), 141..144 KKAnal (thousandths),
    ///   145..154 BalanceNumberText, 155..164 BalanceNumberText2, 165..174 SIM1Number,
    ///   175..179 GprsLogin2, 181 relays (bit 0 relay 1, bit 1 relay 2), 182..186 GprsPassword2,
    ///   187..188 GprsDns_SIM2, 189..190 GprsDns2_SIM2, 206..215 SIM2Number,
    ///   216..225 GprsEntryPoint2, 298..347 (0x3048 block) whitelist, 5 slots of 20 chars
    /// Texts are ASCII, zero-padded; IP addresses are 4 octets in text order; 32-bit numbers
    /// keep the high word first.
    /// </summary>
    public sealed class ModemSettings : ICloneable
    {
        /// <summary>
        /// Display texts for the combo codes at Data[32], [33], [35], [36] and [37]; Item turns a
        /// stored byte into the text at that index.
        /// </summary>
        private static readonly string[] Actions = { "Уставки и параметры", "Уставки и события", "Уставки и хронологию", "Cжатую хронологию" };
        /// <summary>
        /// Texts for the code at Data[34] (GetHCall); with three items, one fewer than Actions, a
        /// stored code 3 reads as null here.
        /// </summary>
        private static readonly string[] TimerActions = { "Считать уставки и параметры", "Считать уставки и события", "Считать уставки и хронологию" };
        /// <summary>
        /// Texts for the code at Data[38], the high byte of register 19.
        /// </summary>
        private static readonly string[] LanTypes = { "протокол «Torrevo»", "протокол прозрачный MODBUS", "протокол MODBUS OVER TCP", "LAN для связи с КСУ" };
        /// <summary>
        /// Indexed by the device code in register 101, not by the position in the form's list;
        /// ConnCodes gives which codes a firmware level offers and in what order.
        /// </summary>
        private static readonly string[] ConnTypes =
        {
            "GPRS не используется",
            "FTP подключение",
            "Постоянное подключение/Клиент/протокол «Torrevo»",
            "Постоянное подключение/Клиент/протокол прозрачный MODBUS",
            "Постоянное подключение/Клиент/протокол MODBUS OVER TCP",
            "Постоянное подключение/Сервер/протокол MODBUS OVER TCP",
            "Постоянное подключение/Клиент/протокол «Torrevo» (шифрование)",
            "Постоянное подключение/Сервер/протокол «Torrevo»",
            "Постоянное подключение/Сервер/протокол «Torrevo» (шифрование)",
            "Постоянное подключение/Сервер/протокол прозрачный MODBUS"
        };
        /// <summary>
        /// names[i] labels bit i of register 6 through Flags; bits 5 and above have no text and are
        /// dropped.
        /// </summary>
        private static readonly string[] CallReasons = { "Срабатывание входа №1", "Срабатывание входа №2", "Отключение сетевого питания", "Появление сетевого питания", "Таймер" };
        /// <summary>
        /// Labels for bits 0..3 of register 7, used the same way through Flags.
        /// </summary>
        private static readonly string[] StatusTexts = { "Ошибка flash-памяти", "Ошибка SIM карты 1", "Ошибка SIM карты 2", "Нет регистрации в сети GSM" };

        /// <summary>
        /// Accessors index this array directly, so it must hold at least 696 bytes or the ones past
        /// its end throw IndexOutOfRangeException. There is no setter, but the array itself is
        /// edited in place.
        /// </summary>
        public byte[] Data { get; }
        /// <summary>
        /// True only for an instance built from read bytes by the byte[] constructor or cloned from
        /// one; the default constructor leaves it false.
        /// </summary>
        public bool IsInit { get; private set; }

        public ModemSettings()
        {
            // A zero-filled image of the full size.
            Data = new byte[696];
        }

        public ModemSettings(byte[] data)
        {
            // Keeps the caller's array itself, not a copy, so later edits show through both
            // references.
            Data = data;
            IsInit = true;
        }

        /// <summary>
        /// Array.Clone gives a new byte array, so edits to the clone leave the source alone; IsInit
        /// is copied explicitly because the constructor would otherwise always set it true.
        /// </summary>
        public object Clone() => new ModemSettings((byte[])Data.Clone()) { IsInit = IsInit };

        /// <summary>
        /// Equal when both are the same object, or both non-null with identical bytes; IsInit plays
        /// no part, and null equals only null.
        /// </summary>
        public static bool operator ==(ModemSettings a, ModemSettings b) => ReferenceEquals(a, b) || !(a is null) && !(b is null) && a.Data.SequenceEqual(b.Data);
        public static bool operator !=(ModemSettings a, ModemSettings b) => !(a == b);
        public override bool Equals(object obj) => obj is ModemSettings other && this == other;
        /// <summary>
        /// Folds every byte in order: for Data {1, 2} it is (17*31 + 1)*31 + 2 = 16370. The hash
        /// changes whenever Data is edited, so an instance kept as a dictionary key must not be
        /// edited.
        /// </summary>
        public override int GetHashCode() => Data.Aggregate(17, (h, b) => h * 31 + b);

        #region Register helpers

        /// <summary>
        /// Big-endian: Data[52] = 0x01 and Data[53] = 0x95 give Reg(26) = 0x0195 = 405. The result
        /// is always 0..65535; signed fields cast it to short.
        /// </summary>
        private int Reg(int r) => Data[2 * r] << 8 | Data[2 * r + 1];

        private void SetReg(int r, int value)
        {
            Data[2 * r] = (byte)(value >> 8);
            Data[2 * r + 1] = (byte)value;
        }

        /// <summary>
        /// High word first: Reg(24) = 1 and Reg(25) = 0xC200 give 0x1C200 = 115200. A first
        /// register with its top bit set makes the result negative.
        /// </summary>
        private int Long(int r) => Reg(r) << 16 | Reg(r + 1);

        private void SetLong(int r, int value)
        {
            SetReg(r, value >> 16);
            SetReg(r + 1, value);
        }

        private bool Bit(int r, int bit) => (Reg(r) >> bit & 1) != 0;
        /// <summary>
        /// Rewrites the whole register with one bit changed; bits from 16 up fall off in SetReg, so
        /// bit has to be 0..15.
        /// </summary>
        private void SetBit(int r, int bit, bool on) => SetReg(r, on ? Reg(r) | 1 << bit : Reg(r) & ~(1 << bit));

        // Radio button of a 2-button edge group: only the newly checked button writes.
        private void SetEdge(int r, int bit, bool value, bool isChecked)
        {
            // A call with isChecked false writes nothing, so the order in which the two buttons of
            // a pair report their change does not matter.
            if (isChecked)
            {
                SetBit(r, bit, value);
            }
        }

        // 4-button SMS groups in register 14 (No, Yes, Stop, Start = 0..3).
        private int Option(int group) => Reg(14) >> 2 * group & 3;

        /// <summary>
        /// Clears the two bits of the group, then ORs in option, which must be 0..3 or it spills
        /// into the next group. Example: group 5, option 3 on a register of 0 gives 0x0C00.
        /// </summary>
        private void SetOption(int group, int option, bool isChecked = true)
        {
            if (isChecked)
            {
                SetReg(14, Reg(14) & ~(3 << 2 * group) | option << 2 * group);
            }
        }

        // Combo item index stored in one byte; -1 (no selection, e.g. while the list is rebuilt)
        // leaves the stored value alone.
        private void SetCode(int pos, int index)
        {
            // pos is a byte offset, not a register: Data[30] and Data[31] are the high and low
            // bytes of register 15. Indexes above 255 keep only their low byte.
            if (index >= 0)
            {
                Data[pos] = (byte)index;
            }
        }

        /// <summary>
        /// A code past the end of the list gives null instead of throwing; codes come from bytes,
        /// so they are never negative.
        /// </summary>
        private static string Item(string[] items, int code) => code < items.Length ? items[code] : null;

        /// <summary>
        /// length counts bytes, so a 20-byte field spans 10 registers (33..42 for Phone1). Reading
        /// stops at the first zero byte or at length, whichever comes first.
        /// </summary>
        private string Text(int r, int length)
        {
            int n = 0;
            while (n < length && Data[2 * r + n] != 0)
            {
                n++;
            }
            return Encoding.ASCII.GetString(Data, 2 * r, n);
        }

        private void SetText(int r, int length, string value)
        {
            // Clearing the whole field first leaves zeros after a shorter value, which Text relies
            // on to find the end.
            Array.Clear(Data, 2 * r, length);
            // Longer values are cut to length bytes, and characters outside ASCII come out as '?'.
            // A null value throws.
            Encoding.ASCII.GetBytes(value, 0, Math.Min(value.Length, length), Data, 2 * r);
        }

        private string Ip(int r) => string.Join(".", Data.Skip(2 * r).Take(4));

        private void SetIp(int r, byte a, byte b, byte c, byte d)
        {
            Data[2 * r] = a;
            Data[2 * r + 1] = b;
            Data[2 * r + 2] = c;
            Data[2 * r + 3] = d;
        }

        // Scaled numbers in the current culture, as the adjuster loop shows and writes them.
        private string Scaled(int r, float divisor) => (Reg(r) / divisor).ToString();
        /// <summary>
        /// float.Parse uses the current culture like Scaled, so the shown text parses back on the
        /// same machine. Convert.ToInt32 rounds instead of truncating, so a product such as
        /// 1233.9999 still stores 1234. Non-numeric text throws, and results outside 16 bits keep
        /// only their low 16 bits.
        /// </summary>
        private void SetScaled(int r, string text, float divisor) => SetReg(r, Convert.ToInt32(float.Parse(text) * divisor));

        /// <summary>
        /// Bit i selects names[i], in bit order: Reg(7) = 9 (bits 0 and 3) yields StatusTexts[0]
        /// and StatusTexts[3].
        /// </summary>
        private string[] Flags(int r, string[] names) => names.Where((name, bit) => Bit(r, bit)).ToArray();
        /// <summary>
        /// Item 0 is the present state of the bit in register 181; items 1 and 2 are the off and on
        /// choices.
        /// </summary>
        private string[] Relay(int bit) => new[] { Bit(181, bit) ? "включен" : "выключен", "выключить", "включить" };

        // Device codes (ConnTypes indexes) of the cbConnType items, in the form's order for VPoInt.
        private int[] ConnCodes()
        {
            // Thresholds compare against VPoInt, e.g. 405 for V4.05.
            int v = VPoInt;
            // With VPoInt 405, form index 3 means code 7. From 400 up code 1 is never offered;
            // below 318 only codes 0..2 are.
            return v >= 404 ? new[] { 0, 2, 6, 7, 8, 3, 9, 4, 5 }
                : v >= 401 ? new[] { 0, 2, 6, 3 }
                : v >= 400 ? new[] { 0, 2 }
                : new[] { 0, 1, 2, 3, 4, 5 }.Take(v >= 319 ? 6 : v >= 318 ? 4 : 3).ToArray();
        }

        #endregion

        #region Identification and status

        public int VPoInt => Reg(26);
        /// <summary>
        /// 405 gives "V4.05"; the minor part is padded to two digits, so 410 gives "V4.10".
        /// </summary>
        public string VPo => $"V{VPoInt / 100}.{VPoInt % 100:D2}";
        public int GetCompatCode() => Reg(27);
        /// <summary>
        /// 16 bytes from Data[386], registers 193..200, cut at the first zero byte.
        /// </summary>
        public string GetIMEI() => Text(193, 16);

        /// <summary>
        /// Each time byte is shown as the two-digit decimal of its raw value, e.g. 7 gives "07",
        /// with no other conversion.
        /// </summary>
        public string Seconds => Data[2].ToString("D2");
        public string Minutes => Data[3].ToString("D2");
        public string Hour => Data[4].ToString("D2");
        public string Day => Data[5].ToString("D2");
        public string Month => Data[6].ToString("D2");
        public string Year => Data[7].ToString("D2");
        public string AdrKeep => Reg(4).ToString();
        public string RamStat => Reg(5).ToString();
        public string[] CallStat => Flags(6, CallReasons);
        public string[] Status => Flags(7, StatusTexts);
        public bool IsFlashError => Bit(7, 0);
        /// <summary>
        /// Signed cast: a register of 0xFFF6 reads -10.
        /// </summary>
        public int Balance => (short)Reg(9);

        public string[] DigIn
        {
            get
            {
                // From VPoInt 500 register 11 carries eight inputs in bits 0..3 and 8..11; below
                // that only bits 0 and 1 are shown.
                int[] bits = VPoInt >= 500 ? new[] { 0, 1, 2, 3, 8, 9, 10, 11 } : new[] { 0, 1 };
                // The label number is b % 8 + 1 and the voltage is 5 for bits under 8, 24
                // otherwise, so bit 9 shows as input 2 at 24 V; a set bit shows as closed.
                return bits.Select(b => $"Вход №{b % 8 + 1}({(b < 8 ? 5 : 24)}В) " + (Bit(11, b) ? "замкнут" : "разомкнут")).ToArray();
            }
        }

        #endregion

        #region Adjuster values: temperature, id, supplies, analog inputs, relays

        /// <summary>
        /// Signed cast: a register of 0xFFFB reads -5.
        /// </summary>
        public int InternalTemp => (short)Reg(0);
        // Item 0 is the reading; item n > 0 is the temperature n-1 the adjuster can write (0..50 °C,
        // the upper end chosen here).
        public string[] GetInternalTemp() => new[] { InternalTemp + " °C" }.Concat(Enumerable.Range(0, 51).Select(t => t + " °C")).ToArray();
        /// <summary>
        /// Stores value as given, so the caller turns a list item n into n - 1 itself. SetReg keeps
        /// the low 16 bits, so a negative value reads back through the signed cast.
        /// </summary>
        public void SetInternalTemp(int value) => SetReg(0, value);

        /// <summary>
        /// int.Parse throws on text that is not a number; values beyond 16 bits keep only their low
        /// 16 bits.
        /// </summary>
        public string IdNum { get => Reg(28).ToString(); set => SetReg(28, int.Parse(value)); }
        /// <summary>
        /// A register of 1234 reads "12.34", or "12,34" in a culture with a decimal comma; Uext
        /// works the same on register 32.
        /// </summary>
        public string Ubat { get => Scaled(31, 100); set => SetScaled(31, value, 100); }
        public string Uext { get => Scaled(32, 100); set => SetScaled(32, value, 100); }

        /// <summary>
        /// index 0..3 maps to registers 137..140 in tenths: 253 reads 25.3.
        /// </summary>
        public string GetAnal(int index) => Scaled(137 + index, 10);
        public void SetAnal(int index, string text) => SetScaled(137 + index, text, 10);
        /// <summary>
        /// index 0..3 maps to registers 141..144 in thousandths: 1500 reads 1.5.
        /// </summary>
        public string GetKKAnal(int index) => Scaled(141 + index, 1000);
        public void SetKKAnal(int index, string text) => SetScaled(141 + index, text, 1000);

        public string[] GetReleOut1() => Relay(0);
        public void SetReleOut1(bool on) => SetBit(181, 0, on);
        public string[] GetReleOut2() => Relay(1);
        public void SetReleOut2(bool on) => SetBit(181, 1, on);

        #endregion

        #region Station link, inputs and timer

        public string GetAdrLook() => Reg(10).ToString();
        public void SetAdrLook(int address) => SetReg(10, address);
        /// <summary>
        /// 115200 is 0x0001C200: register 24 gets 1 and register 25 gets 0xC200. int.Parse throws
        /// on non-numeric text.
        /// </summary>
        public string USpeed { get => Long(24).ToString(); set => SetLong(24, int.Parse(value)); }
        /// <summary>
        /// Data[30] and Data[31] are the two bytes of register 15; station type and SU protocol
        /// come back as raw combo indexes, not texts.
        /// </summary>
        public int GetStationType() => Data[30];
        public void SetStationType(int index) => SetCode(30, index);
        public int GetProtocol_SU() => Data[31];
        public void SetProtocol_SU(int index) => SetCode(31, index);
        public bool GetSwitchToModbus() => Bit(12, 7);
        public void SetSwitchToModbus(bool on) => SetBit(12, 7, on);
        public bool GetFilterMODBUS() => Bit(12, 8);
        public void SetFilterMODBUS(bool on) => SetBit(12, 8, on);

        public bool GetCbDoOut1() => Bit(12, 0);
        public void SetCbDoOut1(bool on) => SetBit(12, 0, on);
        /// <summary>
        /// The edge pair shares bit 1 of register 12: GetRbDo101 is true while it is clear and
        /// GetRbDo110 while it is set, so exactly one of the two reads checked.
        /// </summary>
        public bool GetRbDo101() => !Bit(12, 1);
        public void SetRbDo101(bool isChecked) => SetEdge(12, 1, false, isChecked);
        public bool GetRbDo110() => Bit(12, 1);
        public void SetRbDo110(bool isChecked) => SetEdge(12, 1, true, isChecked);
        /// <summary>
        /// Data[32] and Data[33] are the high and low bytes of register 16.
        /// </summary>
        public string GetCbDo1Actions() => Item(Actions, Data[32]);
        public void SetCbDo1Actions(int index) => SetCode(32, index);
        public bool GetCbDoOut2() => Bit(12, 2);
        public void SetCbDoOut2(bool on) => SetBit(12, 2, on);
        /// <summary>
        /// The second pair works the same way on bit 3 of register 12.
        /// </summary>
        public bool GetRbDo201() => !Bit(12, 3);
        public void SetRbDo201(bool isChecked) => SetEdge(12, 3, false, isChecked);
        public bool GetRbDo210() => Bit(12, 3);
        public void SetRbDo210(bool isChecked) => SetEdge(12, 3, true, isChecked);
        public string GetCbDo2Actions() => Item(Actions, Data[33]);
        public void SetCbDo2Actions(int index) => SetCode(33, index);
        public bool GetCbDoOff() => Bit(12, 4);
        public void SetCbDoOff(bool on) => SetBit(12, 4, on);
        public bool GetCbDoOn() => Bit(12, 5);
        public void SetCbDoOn(bool on) => SetBit(12, 5, on);

        public bool GetTCall() => Bit(12, 6);
        /// <summary>
        /// Any nonzero value sets bit 6; only 0 clears it.
        /// </summary>
        public void SetTCall(int value) => SetBit(12, 6, value != 0);
        public string GetTimeCall() => Reg(20).ToString();
        public void SetTimeCall(int minutes) => SetReg(20, minutes);
        /// <summary>
        /// Data[34], the high byte of register 17, is read against TimerActions, while its low byte
        /// Data[35] (GetTimerRdActions) uses the four-item Actions.
        /// </summary>
        public string GetHCall() => Item(TimerActions, Data[34]);
        public void SetHCall(int index) => SetCode(34, index);

        #endregion

        #region SMS №1 / №2

        /// <summary>
        /// 20 bytes in registers 33..42; Phone2 follows directly at 43, so the fields never
        /// overlap.
        /// </summary>
        public string GetPhone1() => Text(33, 20);
        public void SetPhone1(string number) => SetText(33, 20, number);
        public bool GetCbPhone1ON() => Bit(12, 10);
        public void SetCbPhone1ON(bool on) => SetBit(12, 10, on);
        public bool GetCbPhone1OFF() => Bit(12, 11);
        public void SetCbPhone1OFF(bool on) => SetBit(12, 11, on);
        public string GetPhone2() => Text(43, 20);
        public void SetPhone2(string number) => SetText(43, 20, number);
        public bool GetCbPhone2ON() => Bit(12, 12);
        public void SetCbPhone2ON(bool on) => SetBit(12, 12, on);
        public bool GetCbPhone2OFF() => Bit(12, 13);
        public void SetCbPhone2OFF(bool on) => SetBit(12, 13, on);

        /// <summary>
        /// Groups 0..3 belong to phone 1 and 4..7 to phone 2. Each getter is true for one option
        /// value only, so of the four buttons in a group exactly one reads checked.
        /// </summary>
        public bool GetRbP1101No() => Option(0) == 0;
        /// <summary>
        /// The No setters pass no isChecked and therefore always write, unlike the Yes, Stop and
        /// Start setters.
        /// </summary>
        public void SetRbP1101No() => SetOption(0, 0);
        public bool GetRbP1101Yes() => Option(0) == 1;
        public void SetRbP1101Yes(bool isChecked) => SetOption(0, 1, isChecked);
        public bool GetRbP1101Stop() => Option(0) == 2;
        public void SetRbP1101Stop(bool isChecked) => SetOption(0, 2, isChecked);
        public bool GetRbP1101Start() => Option(0) == 3;
        public void SetRbP1101Start(bool isChecked) => SetOption(0, 3, isChecked);
        public bool GetRbP1110No() => Option(1) == 0;
        public void SetRbP1110No() => SetOption(1, 0);
        public bool GetRbP1110Yes() => Option(1) == 1;
        public void SetRbP1110Yes(bool isChecked) => SetOption(1, 1, isChecked);
        public bool GetRbP1110Stop() => Option(1) == 2;
        public void SetRbP1110Stop(bool isChecked) => SetOption(1, 2, isChecked);
        public bool GetRbP1110Start() => Option(1) == 3;
        public void SetRbP1110Start(bool isChecked) => SetOption(1, 3, isChecked);
        public bool GetRbP1201No() => Option(2) == 0;
        public void SetRbP1201No() => SetOption(2, 0);
        public bool GetRbP1201Yes() => Option(2) == 1;
        public void SetRbP1201Yes(bool isChecked) => SetOption(2, 1, isChecked);
        public bool GetRbP1201Stop() => Option(2) == 2;
        public void SetRbP1201Stop(bool isChecked) => SetOption(2, 2, isChecked);
        public bool GetRbP1201Start() => Option(2) == 3;
        public void SetRbP1201Start(bool isChecked) => SetOption(2, 3, isChecked);
        public bool GetRbP1210No() => Option(3) == 0;
        public void SetRbP1210No() => SetOption(3, 0);
        public bool GetRbP1210Yes() => Option(3) == 1;
        public void SetRbP1210Yes(bool isChecked) => SetOption(3, 1, isChecked);
        public bool GetRbP1210Stop() => Option(3) == 2;
        public void SetRbP1210Stop(bool isChecked) => SetOption(3, 2, isChecked);
        public bool GetRbP1210Start() => Option(3) == 3;
        public void SetRbP1210Start(bool isChecked) => SetOption(3, 3, isChecked);
        public bool GetRbP2101No() => Option(4) == 0;
        public void SetRbP2101No() => SetOption(4, 0);
        public bool GetRbP2101Yes() => Option(4) == 1;
        public void SetRbP2101Yes(bool isChecked) => SetOption(4, 1, isChecked);
        public bool GetRbP2101Stop() => Option(4) == 2;
        public void SetRbP2101Stop(bool isChecked) => SetOption(4, 2, isChecked);
        public bool GetRbP2101Start() => Option(4) == 3;
        public void SetRbP2101Start(bool isChecked) => SetOption(4, 3, isChecked);
        public bool GetRbP2110No() => Option(5) == 0;
        public void SetRbP2110No() => SetOption(5, 0);
        public bool GetRbP2110Yes() => Option(5) == 1;
        public void SetRbP2110Yes(bool isChecked) => SetOption(5, 1, isChecked);
        public bool GetRbP2110Stop() => Option(5) == 2;
        public void SetRbP2110Stop(bool isChecked) => SetOption(5, 2, isChecked);
        public bool GetRbP2110Start() => Option(5) == 3;
        public void SetRbP2110Start(bool isChecked) => SetOption(5, 3, isChecked);
        public bool GetRbP2201No() => Option(6) == 0;
        public void SetRbP2201No() => SetOption(6, 0);
        public bool GetRbP2201Yes() => Option(6) == 1;
        public void SetRbP2201Yes(bool isChecked) => SetOption(6, 1, isChecked);
        public bool GetRbP2201Stop() => Option(6) == 2;
        public void SetRbP2201Stop(bool isChecked) => SetOption(6, 2, isChecked);
        public bool GetRbP2201Start() => Option(6) == 3;
        public void SetRbP2201Start(bool isChecked) => SetOption(6, 3, isChecked);
        public bool GetRbP2210No() => Option(7) == 0;
        public void SetRbP2210No() => SetOption(7, 0);
        public bool GetRbP2210Yes() => Option(7) == 1;
        public void SetRbP2210Yes(bool isChecked) => SetOption(7, 1, isChecked);
        public bool GetRbP2210Stop() => Option(7) == 2;
        public void SetRbP2210Stop(bool isChecked) => SetOption(7, 2, isChecked);
        public bool GetRbP2210Start() => Option(7) == 3;
        public void SetRbP2210Start(bool isChecked) => SetOption(7, 3, isChecked);

        #endregion

        #region GPRS

        /// <summary>
        /// Data[39] is the low byte of register 19; Data[38], the high byte, holds the LAN type.
        /// </summary>
        public int GetProtocolType() => Data[39];
        public void SetProtocolType(int index) => SetCode(39, index);
        /// <summary>
        /// 10 bytes in registers 63..67; the password follows at 68, so the two fields sit back to
        /// back.
        /// </summary>
        public string GetGprsLogin() => Text(63, 10);
        public void SetGprsLogin(string value) => SetText(63, 10, value);
        public string GetGprsPassword() => Text(68, 10);
        public void SetGprsPassword(string value) => SetText(68, 10, value);
        public string GetGprsEntryPoint() => Text(73, 20);
        public void SetGprsEntryPoint(string value) => SetText(73, 20, value);
        /// <summary>
        /// Registers 83..84 hold the four octets; the second DNS follows at 85..86.
        /// </summary>
        public string GetGprsDns() => Ip(83);
        public void SetGprsDns(byte a, byte b, byte c, byte d) => SetIp(83, a, b, c, d);
        public string GetGprsDns2() => Ip(85);
        public void SetGprsDns2(byte a, byte b, byte c, byte d) => SetIp(85, a, b, c, d);
        public string GetGprsLogin2() => Text(175, 10);
        public void SetGprsLogin2(string value) => SetText(175, 10, value);
        public string GetGprsPassword2() => Text(182, 10);
        public void SetGprsPassword2(string value) => SetText(182, 10, value);
        public string GetGprsEntryPoint2() => Text(216, 20);
        public void SetGprsEntryPoint2(string value) => SetText(216, 20, value);
        public string GetGprsDns_SIM2() => Ip(187);
        public void SetGprsDns_SIM2(byte a, byte b, byte c, byte d) => SetIp(187, a, b, c, d);
        public string GetGprsDns2_SIM2() => Ip(189);
        public void SetGprsDns2_SIM2(byte a, byte b, byte c, byte d) => SetIp(189, a, b, c, d);
        public string GetFtpSite() => Text(114, 20);
        public void SetFtpSite(string value) => SetText(114, 20, value);
        public string GetPortConnect() => Reg(23).ToString();
        public void SetPortConnect(int port) => SetReg(23, port);

        public int GetConnTypeInt() => Reg(101);
        /// <summary>
        /// 254 is checked before Item because it lies past the ten ConnTypes and would read as
        /// null; any other unknown code does read as null.
        /// </summary>
        public string GetConnType() => GetConnTypeInt() == 254 ? "Время работы демоверсии окончено!" : Item(ConnTypes, GetConnTypeInt());

        // index is cbConnType.SelectedIndex in the list for this VPoInt; the demo item lies past it.
        public void SetConnType(int index)
        {
            // Codes are built from the VPoInt now in Data, so the same index can map to another
            // code on another firmware level.
            int[] codes = ConnCodes();
            // -1 or the demo item past the list writes nothing, so a stored 254 stays until a real
            // item is chosen.
            if (index >= 0 && index < codes.Length)
            {
                SetReg(101, codes[index]);
            }
        }

        /// <summary>
        /// Register 13 repeats the layout of register 12 for GPRS sends: the edge pairs use bits 1
        /// and 3, cleared for 0→1 and set for 1→0.
        /// </summary>
        public bool GetCbGPRSOut1() => Bit(13, 0);
        public void SetCbGPRSOut1(bool on) => SetBit(13, 0, on);
        public bool GetRbGprs101() => !Bit(13, 1);
        public void SetRbGprs101(bool isChecked) => SetEdge(13, 1, false, isChecked);
        public bool GetRbGprs110() => Bit(13, 1);
        public void SetRbGprs110(bool isChecked) => SetEdge(13, 1, true, isChecked);
        /// <summary>
        /// Data[36] and Data[37] are the high and low bytes of register 18.
        /// </summary>
        public string GetSendIn1Actions() => Item(Actions, Data[36]);
        public void SetSendIn1Actions(int index) => SetCode(36, index);
        public bool GetCbGPRSOut2() => Bit(13, 2);
        public void SetCbGPRSOut2(bool on) => SetBit(13, 2, on);
        public bool GetRbGprs201() => !Bit(13, 3);
        public void SetRbGprs201(bool isChecked) => SetEdge(13, 3, false, isChecked);
        public bool GetRbGprs210() => Bit(13, 3);
        public void SetRbGprs210(bool isChecked) => SetEdge(13, 3, true, isChecked);
        public string GetSendIn2Actions() => Item(Actions, Data[37]);
        public void SetSendIn2Actions(int index) => SetCode(37, index);
        public bool GetCbGprsOff() => Bit(13, 4);
        public void SetCbGprsOff(bool on) => SetBit(13, 4, on);
        public bool GetCbGprsOn() => Bit(13, 5);
        public void SetCbGprsOn(bool on) => SetBit(13, 5, on);
        public bool GetCbGprsSentByTimer() => Bit(13, 6);
        public void SetCbGprsSentByTimer(bool on) => SetBit(13, 6, on);
        public string GetGprsTmr() => Reg(21).ToString();
        public void SetGprsTmr(int hours) => SetReg(21, hours);
        public string GetTimerRdActions() => Item(Actions, Data[35]);
        public void SetTimerRdActions(int index) => SetCode(35, index);
        public string GetFtpLogin() => Text(87, 10);
        public void SetFtpLogin(string value) => SetText(87, 10, value);
        public string GetFtpPassword() => Text(92, 10);
        public void SetFtpPassword(string value) => SetText(92, 10, value);
        public string GetPeriodCommandCheck() => Reg(22).ToString();
        public void SetPeriodCommandCheck(int value) => SetReg(22, value);

        #endregion

        #region LAN

        public string GetLanIp() => Ip(124);
        public void SetLanIp(byte a, byte b, byte c, byte d) => SetIp(124, a, b, c, d);
        public string GetLanMask() => Ip(126);
        public void SetLanMask(byte a, byte b, byte c, byte d) => SetIp(126, a, b, c, d);
        public string GetLanPort() => Reg(105).ToString();
        public void SetLanPort(int port) => SetReg(105, port);
        public string GetLanType() => Item(LanTypes, Data[38]);
        public void SetLanType(int index) => SetCode(38, index);
        public bool GetFilterMODBUS_LAN() => Bit(12, 9);
        public void SetFilterMODBUS_LAN(bool on) => SetBit(12, 9, on);
        public string GetLanIpController() => Ip(128);
        public void SetLanIpController(byte a, byte b, byte c, byte d) => SetIp(128, a, b, c, d);
        public string GetLanPortController() => Reg(106).ToString();
        public void SetLanPortController(int port) => SetReg(106, port);

        #endregion

        #region GSM: auto-dial, SMS code, SIM cards, whitelist

        public string GetPhoneAutoDialing() => Text(53, 20);
        public void SetPhoneAutoDialing(string number) => SetText(53, 20, number);
        public string GetPinCode() => Reg(97).ToString();
        public void SetPinCode(int code) => SetReg(97, code);

        /// <summary>
        /// The unsigned cast keeps the full 0..65535 range.
        /// </summary>
        public ushort BalanceNumber { get => (ushort)Reg(98); set => SetReg(98, value); }
        public string GetBalanceNumberText() => Text(145, 20);
        public void SetBalanceNumberText(string value) => SetText(145, 20, value);
        /// <summary>
        /// 12345678 is 0x00BC614E: register 130 holds 0x00BC and 131 holds 0x614E. A register 130
        /// with its top bit set reads back negative.
        /// </summary>
        public string GetPUKSIM1() => Long(130).ToString();
        public void SetPUKSIM1(int puk) => SetLong(130, puk);
        /// <summary>
        /// A single 16-bit register, unlike the 32-bit PUK.
        /// </summary>
        public string GetPINSIM1() => Reg(134).ToString();
        public void SetPINSIM1(int pin) => SetReg(134, pin);
        public bool GetRoamingSIM1() => Bit(13, 7);
        public void SetRoamingSIM1(bool on) => SetBit(13, 7, on);
        public string GetSIM1Number() => Text(165, 20);
        public void SetSIM1Number(string number) => SetText(165, 20, number);

        public ushort BalanceNumber2 { get => (ushort)Reg(99); set => SetReg(99, value); }
        public string GetBalanceNumberText2() => Text(155, 20);
        public void SetBalanceNumberText2(string value) => SetText(155, 20, value);
        public string GetPUKSIM2() => Long(132).ToString();
        public void SetPUKSIM2(int puk) => SetLong(132, puk);
        public string GetPINSIM2() => Reg(135).ToString();
        public void SetPINSIM2(int pin) => SetReg(135, pin);
        public bool GetRoamingSIM2() => Bit(13, 8);
        public void SetRoamingSIM2(bool on) => SetBit(13, 8, on);
        public string GetSIM2Number() => Text(206, 20);
        public void SetSIM2Number(string number) => SetText(206, 20, number);

        /// <summary>
        /// Bits 9 and 10 of register 13 are separate, so the code lets both be set at once.
        /// </summary>
        public bool GetUseSim2() => Bit(13, 9);
        public void SetUseSim2(bool on) => SetBit(13, 9, on);
        public bool GetUseAutoSims() => Bit(13, 10);
        public void SetUseAutoSims(bool on) => SetBit(13, 10, on);

        // Slot i is 20 chars at register 298 + 10i (Data[596 + 20i]); an empty slot reads as null.
        public string GetWhitelist(int index) => Data[596 + 20 * index] == 0 ? null : Text(298 + 10 * index, 20);

        // The form clears slots up to index 5; there are only 5 slots, so index 5 is ignored.
        public void SetWhitelist(string number, int index)
        {
            // An empty string clears all 20 bytes, so GetWhitelist then returns null for that
            // slot.
            if (index < 5)
            {
                SetText(298 + 10 * index, 20, number);
            }
        }

        #endregion
    }
}
