/*
 * Declares the form's nested work-mode enum and its static state: one shared modem and one shared
 * server object, a wait event, and Saved values that, being static, are shared by every instance
 * of the form.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ZalviRa
{
    public sealed partial class ModemSettingsForm : Form
    {
        #region Fields

        /// <summary>
        /// Four work modes; with no explicit values they follow declaration order, so CSD is 0 and
        /// Firmware is 3.
        /// </summary>
        private enum WayWork
        {
            CSD,
            RS485,
            Server,
            Firmware
        }

        /// <summary>
        /// Модем
        /// </summary>
        public static readonly ModbusGsm Modbus = new ModbusGsm();

        /// <summary>
        /// Сервер
        /// </summary>
        public static readonly ModbusServer server = new ModbusServer();


        /// <summary>
        /// Created unsignaled, so a WaitOne on it blocks until Set is called; it then stays
        /// signaled until Reset.
        /// </summary>
        private static ManualResetEvent resetEvent = new ManualResetEvent(false);

        private delegate string GetStringParameterDelegate();

        public static string SavedPhone = "";
        public static string SavedFirmware = "";
        public static int SavedPercentPrev = 0;

        public static int SavedAddress = 0;

        public static int SavedFirmwareStep = 0;
        public static int SavedEventLogFile = 0;
        /// <summary>
        /// Allocated once and static, so its contents remain across form instances until cleared.
        /// </summary>
        public static List<byte> SavedEventLog = new List<byte>();

        public static byte SavedRecordAddress = 0;


        public static int SavedQuantityRecord = 0;
        public static int SavedQuantityFiles = 0;
        public static int SavedPercent = 0;

        /// <summary>
        /// Starts at -1 rather than 0 like the other counters, so an unset size differs from a
        /// zero-length one.
        /// </summary>
        public static int SavedArchiveEventLogSize = -1;

        public static int SavedArchiveEventLogFullSize = 0;

        public static List<byte> SavedArchiveEventLog = new List<byte>();
        public static int SavedBlockId = 0;

        /// <summary>
        /// Журнал событий для чтения архива из буфера модема
        /// </summary>
        public static List<byte> SavedDearchiveEventLog = new List<byte>();
        #endregion
    }
}
