using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace ZalviRa
{
    /// <summary>
    /// Byte buffer of one outgoing package.
    /// </summary>
    public class SendDataPackage
    {
        private readonly byte[] _bytes;

        public SendDataPackage(int size)
        {
            _bytes = new byte[size];
        }

        public byte this[int index]
        {
            get { return _bytes[index]; }
            set { _bytes[index] = value; }
        }

        public int PackageSize
        {
            get { return _bytes.Length; }
        }

        public byte[] Bytes
        {
            get { return _bytes; }
        }
    }

    /// <summary>
    /// Modbus RTU master on a serial port. The GetBodyFunction* methods build the unit address plus
    /// PDU without CRC; the SendFunction* methods add the CRC-16 (low byte first) and write the
    /// frame. Replies are returned whole, CRC included.
    /// </summary>
    public abstract class ModbusProvider
    {
        /// <summary>
        /// Taken only by the forms around a whole exchange; the transport never locks it.
        /// </summary>
        public static readonly object LockThis = new object();

        /// <summary>
        /// Unit address of the modem in the custom commands.
        /// </summary>
        private const byte MODEM_ADDRESS = 0xFC;

        /// <summary>
        /// User-defined function code that carries the custom commands (1013, 1018, 1019, ...).
        /// </summary>
        private const byte CUSTOM_FUNCTION = 0x41;

        /// <summary>
        /// A reply ends when this many milliseconds pass with no new byte; CSD links are slow.
        /// </summary>
        private const int RESPONSE_SILENCE = 5000;

        protected const int POLL_INTERVAL = 20;

        protected List<byte> _buffer = new List<byte>();

        public SerialPort Port { get; protected set; }

        public virtual bool IsOpen
        {
            get { return Port != null && Port.IsOpen; }
        }

        /// <summary>
        /// Opens the port 8N1 without handshake and raises DTR; the port then stays open across
        /// operations, so a data call survives between them.
        /// </summary>
        public virtual void Connect(string portName, int baudRate)
        {
            Port = new SerialPort(portName, baudRate, Parity.None, 8, StopBits.One);
            Port.Handshake = Handshake.None;
            Port.DtrEnable = true;
            Port.Open();
        }

        public virtual void Disconnect()
        {
            if (Port != null)
            {
                Port.Close();
            }
        }

        /// <summary>
        /// Sends AT and returns true when the terminal answers OK, i.e. it is in command mode.
        /// </summary>
        public abstract bool GSMCheckAT(ref string response);

        /// <summary>
        /// Reads what the port holds now, at most count bytes; 0 when nothing is waiting.
        /// </summary>
        protected virtual int Read(byte[] bytes, int offset, int count)
        {
            int available = Port.BytesToRead;
            if (available == 0)
                return 0;
            return Port.Read(bytes, offset, Math.Min(available, count));
        }

        protected virtual void Write(byte[] bytes, int size)
        {
            // An abort request silently drops the frame; the following wait then ends at once.
            if (Program.AbortingOperation.WaitOne(0, false))
                return;

            // Bytes still unread belong to an earlier exchange and must not be taken for the reply.
            byte[] stale = new byte[256];
            while (Read(stale, 0, stale.Length) > 0)
            {
            }
            Port.Write(bytes, 0, size);
        }

        /// <summary>
        /// Appends the received bytes to _buffer. True only when exactly responseSize bytes came
        /// and their CRC is right.
        /// </summary>
        protected virtual bool GetResponse(int responseSize)
        {
            byte[] bytes = new byte[responseSize];
            int received = 0;
            Stopwatch sw = Stopwatch.StartNew();
            while (received < responseSize && sw.ElapsedMilliseconds < RESPONSE_SILENCE)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;

                int count = Read(bytes, received, responseSize - received);
                if (count > 0)
                {
                    received += count;
                    sw.Restart();
                }
                else
                    Thread.Sleep(POLL_INTERVAL);
            }
            for (int i = 0; i < received; i++) _buffer.Add(bytes[i]);
            if (received != responseSize)
                return false;

            int crc = GetCrc(bytes, responseSize - 2);
            return bytes[responseSize - 2] == (byte)(crc & 0xFF) && bytes[responseSize - 1] == (byte)(crc >> 8);
        }

        /// <summary>
        /// CRC-16/Modbus: polynomial 0xA001 reflected, initial value 0xFFFF.
        /// </summary>
        private static int GetCrc(byte[] bytes, int count)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 1) != 0)
                        crc = (crc >> 1) ^ 0xA001;
                    else
                        crc >>= 1;
                }
            }
            return crc;
        }

        private void WriteFrame(SendDataPackage body)
        {
            SendDataPackage frame = new SendDataPackage(body.PackageSize + 2);
            for (int i = 0; i < body.PackageSize; i++)
                frame[i] = body[i];
            int crc = GetCrc(body.Bytes, body.PackageSize);
            frame[body.PackageSize] = (byte)(crc & 0xFF);
            frame[body.PackageSize + 1] = (byte)(crc >> 8);
            Write(frame.Bytes, frame.PackageSize);
        }

        #region Package bodies (unit address + PDU, no CRC)

        protected SendDataPackage GetBodyFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity)
        {
            return Body(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity);
        }

        protected SendDataPackage GetBodyFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity,
            ICollection<byte> values)
        {
            return Body(new List<byte> { address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity,
                (byte)values.Count }.Concat(values));
        }

        protected SendDataPackage GetBodyFunction(
            byte address, byte function, byte byteCount,
            byte refType, byte hiFileId, byte lowFileId,
            byte hiRecordNum, byte lowRecordNum,
            byte hiRecordLen, byte lowRecordLen)
        {
            return Body(address, function, byteCount, refType, hiFileId, lowFileId,
                hiRecordNum, lowRecordNum, hiRecordLen, lowRecordLen);
        }

        protected SendDataPackage GetBodyFunction(
            byte address, byte function, byte byteCount,
            byte refType1, byte hiFileId1, byte lowFileId1,
            byte hiRecordNum1, byte lowRecordNum1,
            byte hiRecordLen1, byte lowRecordLen1,
            byte refType2, byte hiFileId2, byte lowFileId2,
            byte hiRecordNum2, byte lowRecordNum2,
            byte hiRecordLen2, byte lowRecordLen2)
        {
            return Body(address, function, byteCount,
                refType1, hiFileId1, lowFileId1, hiRecordNum1, lowRecordNum1, hiRecordLen1, lowRecordLen1,
                refType2, hiFileId2, lowFileId2, hiRecordNum2, lowRecordNum2, hiRecordLen2, lowRecordLen2);
        }

        /// <summary>
        /// Custom archive block read: [FC, 41, cmd(2), blockId(2), bits], all big-endian.
        /// </summary>
        protected SendDataPackage GetBodyFunction202X(int address, int blockId, byte bits)
        {
            return Body(MODEM_ADDRESS, CUSTOM_FUNCTION, (byte)(address >> 8), (byte)address,
                (byte)(blockId >> 8), (byte)blockId, bits);
        }

        /// <summary>
        /// Custom "pack chronology" command: [FC, 41, cmd(2), stationId, chronologyType].
        /// </summary>
        protected SendDataPackage GetBodyFunction1013(int address, byte stationId, byte chronologyType)
        {
            return Body(MODEM_ADDRESS, CUSTOM_FUNCTION, (byte)(address >> 8), (byte)address, stationId, chronologyType);
        }

        /// <summary>
        /// Custom firmware command: [FC, 41, cmd(2), type, cmdData(4), count(2), values...], all
        /// big-endian.
        /// </summary>
        protected SendDataPackage GetBodyFunction1019(int address, byte type, int cmdData, List<byte> values)
        {
            return Body(new List<byte> { MODEM_ADDRESS, CUSTOM_FUNCTION, (byte)(address >> 8), (byte)address, type,
                (byte)(cmdData >> 24), (byte)(cmdData >> 16), (byte)(cmdData >> 8), (byte)cmdData,
                (byte)(values.Count >> 8), (byte)values.Count }.Concat(values));
        }

        private static SendDataPackage Body(params byte[] bytes)
        {
            return Body((IEnumerable<byte>)bytes);
        }

        private static SendDataPackage Body(IEnumerable<byte> bytes)
        {
            List<byte> list = new List<byte>(bytes);
            SendDataPackage body = new SendDataPackage(list.Count);
            for (int i = 0; i < list.Count; i++)
                body[i] = list[i];
            return body;
        }

        #endregion

        #region Sending

        protected virtual void SendFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity)
        {
            WriteFrame(GetBodyFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity));
        }

        protected virtual void SendFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity,
            ICollection<byte> values)
        {
            WriteFrame(GetBodyFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity, values));
        }

        protected virtual void SendFunction14(
            byte address, byte function, byte byteCount,
            byte refType, byte hiFileId, byte lowFileId,
            byte hiRecordNum, byte lowRecordNum,
            byte hiRecordLen, byte lowRecordLen)
        {
            WriteFrame(GetBodyFunction(address, function, byteCount,
                refType, hiFileId, lowFileId, hiRecordNum, lowRecordNum, hiRecordLen, lowRecordLen));
        }

        protected virtual void SendFunction14(
            byte address, byte function, byte byteCount,
            byte refType1, byte hiFileId1, byte lowFileId1,
            byte hiRecordNum1, byte lowRecordNum1,
            byte hiRecordLen1, byte lowRecordLen1,
            byte refType2, byte hiFileId2, byte lowFileId2,
            byte hiRecordNum2, byte lowRecordNum2,
            byte hiRecordLen2, byte lowRecordLen2)
        {
            WriteFrame(GetBodyFunction(address, function, byteCount,
                refType1, hiFileId1, lowFileId1, hiRecordNum1, lowRecordNum1, hiRecordLen1, lowRecordLen1,
                refType2, hiFileId2, lowFileId2, hiRecordNum2, lowRecordNum2, hiRecordLen2, lowRecordLen2));
        }

        protected virtual void SendFunction202X(int address, int blockId, byte bits)
        {
            WriteFrame(GetBodyFunction202X(address, blockId, bits));
        }

        protected virtual void SendFunction1013(int address, byte stationId, byte chronologyType)
        {
            WriteFrame(GetBodyFunction1013(address, stationId, chronologyType));
        }

        protected virtual void SendFunction1019(int address, byte type, int cmdData, List<byte> values)
        {
            WriteFrame(GetBodyFunction1019(address, type, cmdData, values));
        }

        /// <summary>
        /// Function 43 (0x2B), MEI type 14, read device identification: code 1 (basic) from
        /// object 0.
        /// </summary>
        protected virtual void SendFunction2BPart1(byte address)
        {
            WriteFrame(GetBodyFunction2B(address, 1, 0));
        }

        /// <summary>
        /// Code 3 (individual object), object 128.
        /// </summary>
        protected virtual void SendFunction2BPart2(byte address)
        {
            WriteFrame(GetBodyFunction2B(address, 3, 128));
        }

        /// <summary>
        /// Code 3 (individual object), object 144.
        /// </summary>
        protected virtual void SendFunction2BPart3(byte address)
        {
            WriteFrame(GetBodyFunction2B(address, 3, 144));
        }

        private SendDataPackage GetBodyFunction2B(byte address, byte code, byte objectId)
        {
            return Body(address, 43, 14, code, objectId);
        }

        #endregion

        #region Requests

        // ModbusServer.GetResponse reads the names of its callers one and two frames up: the
        // methods below call GetResponse directly (GetFunction, GetFunction14,
        // GetFunction202XPackage) or through exactly one helper (the *Package methods), and none
        // of them may be inlined.

        /// <summary>
        /// Functions 3 and 4 (read registers) and 6 (write one register; the quantity bytes carry
        /// the value). Returns the whole reply or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity)
        {
            int responseSize = function == 6 ? 8 : 5 + 2 * (hiQuantity * 256 + lowQuantity);
            _buffer.Clear();
            SendFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity);
            if (!GetResponse(responseSize))
                return null;
            return _buffer;
        }

        /// <summary>
        /// Function 16 (write registers); the reply is the 8-byte echo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity,
            byte[] values)
        {
            _buffer.Clear();
            SendFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity, values);
            if (!GetResponse(8))
                return null;
            return _buffer;
        }

        /// <summary>
        /// Function 20 (read file record), one sub-request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction14(
            byte address, byte function, byte byteCount,
            byte refType, byte hiFileId, byte lowFileId,
            byte hiRecordNum, byte lowRecordNum,
            byte hiRecordLen, byte lowRecordLen)
        {
            _buffer.Clear();
            SendFunction14(address, function, byteCount,
                refType, hiFileId, lowFileId, hiRecordNum, lowRecordNum, hiRecordLen, lowRecordLen);
            if (!GetResponse(7 + 2 * (hiRecordLen * 256 + lowRecordLen)))
                return null;
            return _buffer;
        }

        /// <summary>
        /// Function 20 (read file record), two sub-requests.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction14(
            byte address, byte function, byte byteCount,
            byte refType1, byte hiFileId1, byte lowFileId1,
            byte hiRecordNum1, byte lowRecordNum1,
            byte hiRecordLen1, byte lowRecordLen1,
            byte refType2, byte hiFileId2, byte lowFileId2,
            byte hiRecordNum2, byte lowRecordNum2,
            byte hiRecordLen2, byte lowRecordLen2)
        {
            _buffer.Clear();
            SendFunction14(address, function, byteCount,
                refType1, hiFileId1, lowFileId1, hiRecordNum1, lowRecordNum1, hiRecordLen1, lowRecordLen1,
                refType2, hiFileId2, lowFileId2, hiRecordNum2, lowRecordNum2, hiRecordLen2, lowRecordLen2);
            int length = hiRecordLen1 * 256 + lowRecordLen1 + hiRecordLen2 * 256 + lowRecordLen2;
            if (!GetResponse(9 + 2 * length))
                return null;
            return _buffer;
        }

        /// <summary>
        /// Reads the chunkSize-byte chunks of archive block blockId whose bit is set in bits. The
        /// modem answers with one frame [FC, 41, cmd(2), bit, data, CRC] per chunk, in ascending
        /// bit order; only the data is returned, concatenated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction202XPackage(int address, int blockId, byte bits, int chunkSize)
        {
            List<byte> data = new List<byte>();
            _buffer.Clear();
            SendFunction202X(address, blockId, bits);
            for (int bit = 0; bit < 8; bit++)
            {
                if ((bits & (1 << bit)) == 0)
                    continue;

                _buffer.Clear();
                if (!GetResponse(chunkSize + 7))
                    return null;
                data.AddRange(_buffer.GetRange(5, chunkSize));
            }
            return data;
        }

        /// <summary>
        /// Function 6 (write one register).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunctionPackage(byte address, byte function, int register, int value)
        {
            return GetResponsePackage(
                () => SendFunction(address, function,
                    (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value),
                8);
        }

        /// <summary>
        /// Makes the modem pack its chronology into the archive; the reply is
        /// [FC, 41, cmd(2), stationId, chronologyType, status, CRC].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual List<byte> GetFunctionPackage1013(int address, byte stationId, byte chronologyType)
        {
            return GetResponsePackage(() => SendFunction1013(address, stationId, chronologyType), 9);
        }

        /// <summary>
        /// Firmware command: type 0 writes values at byte offset cmdData, 1 asks for the checksum
        /// (its high byte comes at [7], the low byte at [8]), 2 restarts the modem. The reply is
        /// [FC, 41, cmd(2), type, result(4), CRC].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunctionPackage1019(int address, byte type, int cmdData, List<byte> values)
        {
            return GetResponsePackage(() => SendFunction1019(address, type, cmdData, values), 11);
        }

        /// <summary>
        /// Device identification, basic stream: 8 header bytes, 36 data bytes, CRC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction2BPart1Package(byte address)
        {
            return GetResponsePackage(() => SendFunction2BPart1(address), 46);
        }

        /// <summary>
        /// Object 128: 8 header bytes, 48 data bytes, CRC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction2BPart2Package(byte address)
        {
            return GetResponsePackage(() => SendFunction2BPart2(address), 58);
        }

        /// <summary>
        /// Object 144: 8 header bytes, 8 data bytes, CRC.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<byte> GetFunction2BPart3Package(byte address)
        {
            return GetResponsePackage(() => SendFunction2BPart3(address), 18);
        }

        /// <summary>
        /// Up to 3 attempts of send and GetResponse; an abort stops retrying. Returns the reply or
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<byte> GetResponsePackage(Action send, int responseSize)
        {
            int numberAttempt = 3;
            while (numberAttempt-- > 0)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;

                _buffer.Clear();
                send();
                if (GetResponse(responseSize))
                    return _buffer;
            }
            return null;
        }

        #endregion
    }
}
