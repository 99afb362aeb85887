/*
 * Talks to a device over a TCP socket, wrapping each request body from the base class in a
 * six-byte header and polling the socket for replies. Connect must run before any other member,
 * since each of them uses the socket it creates. Send methods build a package and hand it to
 * Write; reply readers poll Available every 150 ms, append what arrives to the inherited _buffer,
 * and stop early once Program.AbortingOperation is set. Plain ASCII command strings and a 40-byte
 * phone-number block are also sent, without the header.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace ZalviRa
{
    public sealed class ModbusServer : ModbusGsm
    {
        Socket _socket;

        public ModbusServer() :base()
        {
        }

        public override void Connect(string address, int port)
        {
            // A literal IP address is used directly. Text that IPAddress.Parse rejects with
            // FormatException is treated as a host name, resolved through DNS, and the first
            // address returned is used. Connection errors are not caught and reach the caller.
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(address), port);
                _socket = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                _socket.Connect(ep);
            }
            catch (FormatException)
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(address);
                IPEndPoint ep = new IPEndPoint(hostEntry.AddressList[0], port);
                _socket = new Socket(ep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                _socket.Connect(ep);
            }
        }

        public override bool IsOpen
        {
            get
            {
                // Socket.Connected reflects the last send or receive, so this can stay true after
                // the peer has gone until an operation fails.
                return _socket.Connected;
            }
        }

        private void CloseSocket()
        {
            // Shutting down the send side first lets the peer see the end of the stream before
            // Close. A failed shutdown, as on a broken link, is ignored, and Close still runs.
            try
            {
                _socket.Shutdown(SocketShutdown.Send);
            }
            catch
            {
            }
            finally
            {
                _socket.Close();
            }
        }

        public override void Disconnect()
        {
            try
            {
                // A failed send is ignored, so the socket is closed either way.
                _socket.Send(Encoding.ASCII.GetBytes("STOPWORK"));
            }
            catch { }
            finally
            {
                CloseSocket();
            }
        }

        /// <summary>
        /// Fire-and-forget: no reply is awaited and send errors are swallowed, so the caller never
        /// learns whether the command went out.
        /// </summary>
        public void FirmwareByServer()
        {
            try
            {
                _socket.Send(Encoding.ASCII.GetBytes("FRMWRBYSRVR"));
            }
            catch { }
        }

        /// <summary>
        /// Same pattern as FirmwareByServer, with its own command text.
        /// </summary>
        public void StopFirmwareByServer()
        {
            try
            {
                _socket.Send(Encoding.ASCII.GetBytes("STPFRMWRBYSRVR"));
            }
            catch { }
        }

        /// <summary>
        /// Returns true only if the first chunk read within 5000 ms contains LATEST. A timeout, an
        /// abort, a send error or any other reply all give false. The whole 256-byte array is
        /// decoded, so zero bytes after a short reply become NUL characters and don't affect
        /// Contains.
        /// </summary>
        public bool CheckFirmware()
        {
            Byte[] bytes = new Byte[256];
            Stopwatch sw = new Stopwatch();
            try
            {
                 _socket.Send(Encoding.ASCII.GetBytes("CHCKFRMWR"));
                sw.Start();
                while (sw.ElapsedMilliseconds < 5000)
                {
                    if (Program.AbortingOperation.WaitOne(0, false))
                        break;

                    while (_socket.Available > 0)
                    {
                        _socket.Receive(bytes);
                        try
                        {
                            return (Encoding.ASCII.GetString(bytes).Contains("LATEST"));
                        }
                        catch 
                        {
                            return false;
                        }
                    }
                    Thread.Sleep(150);
                }
            }
            catch { }
            return false;
        }


        /// <summary>
        /// Returns the live _buffer, not a copy, so the next read clears it. Null means fewer than
        /// count bytes arrived in time.
        /// </summary>
        public List<byte> GetResponseFirmware(int count)
        {
            _buffer.Clear();

            if (!GetResponse(count))
                return null;

            return _buffer;
        }


        /// <summary>
        /// Collects the reply's chunks until responseSize bytes have come, taking no more than that,
        /// and copies them into _buffer; succeeds when all of them came.
        /// </summary>
        protected override bool GetResponse(int responseSize)
        {
            int bytesReceived = 0;
            // This is an idle timeout in milliseconds. The stopwatch restarts after every batch,
            // so a reply that keeps trickling in can take well over 20 s in total.
            int timeout = 20000;
            Stopwatch sw = new Stopwatch();
            sw.Reset();
            sw.Start();
            // responseSize, including any +4 below, must not exceed 1060, or Receive rejects the
            // offset and size.
            byte[] bytes = new Byte[1060];

            // Frame 2 is the caller of this method's caller, and a name containing GetEventLog or
            // GetFunction2B makes the read wait for 4 more bytes. Because this matches method
            // names, renaming those methods, or inlining that changes the stack, changes the byte
            // count.
            if (new StackFrame(2).GetMethod().ToString().Contains("GetEventLog") ||
                new StackFrame(2).GetMethod().ToString().Contains("GetFunction2B"))
                responseSize += 4;

            // A direct caller named with GetFunction202XPackage gets 3000 ms of idle time instead
            // of 20000.
            if (new StackFrame(1).GetMethod().ToString().Contains("GetFunction202XPackage"))
                timeout = 3000;

            while (sw.ElapsedMilliseconds < timeout)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;
                
                // Each Receive asks only for the bytes still missing, so extra data stays queued.
                // Example: responseSize 8 arriving as 5 then 3 reads 5 at offset 0, then 3 at
                // offset 5.
                if (_socket.Available > 0)
                {
                    while(_socket.Available > 0)
                    {
                        bytesReceived += _socket.Receive(bytes, bytesReceived, responseSize - bytesReceived, SocketFlags.None);
                        if (bytesReceived == responseSize)
                            break;
                     }
                    sw.Reset();
                    sw.Start();
                }
                else
                    Thread.Sleep(150);
                if (bytesReceived == responseSize)
                    break;
            }
            sw.Stop();
            // Partial data is appended even when false is returned. _buffer is appended to, never
            // cleared here, so callers clear it first.
            for (int i = 0; i < bytesReceived; i++) _buffer.Add(bytes[i]);
            return (bytesReceived == responseSize);
        }

        protected override bool GSMGetResponseAfterWait()
        {
            int bytesReceived = 0;
            Stopwatch sw = new Stopwatch();
            sw.Start();
            byte[] bytes = new Byte[256];
            // With no expected length, this listens until COMMAND_WAIT (5000 ms) passes with no
            // new data, because the stopwatch restarts after each batch. It also ends on abort.
            while (sw.ElapsedMilliseconds < (int)GsmTimeout.COMMAND_WAIT)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;
                if (_socket.Available > 0)
                {
                    while (_socket.Available > 0)
                    {
                        bytesReceived = _socket.Receive(bytes);
                    }
                    sw.Reset();
                    sw.Start();
                }
                else
                    Thread.Sleep(150);
            }
            sw.Stop();
            for (int i = 0; i < bytesReceived; i++) _buffer.Add(bytes[i]);

            // It returns true even if nothing came, so only _buffer shows the outcome.
            return true;
        }


        protected override void Write(byte[] bytes, int size)
        {
            // Once an abort is signalled, nothing is sent and no error is raised; the reply read
            // that follows ends on the same abort check.
            if (Program.AbortingOperation.WaitOne(0, false))
                return;

            _socket.Send(bytes, size, SocketFlags.None);
        }

        protected override void SendFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity)
        {
            // The header is transaction id 1, protocol id 0, then the count of bytes that follow.
            // Here that count is fixed at 6 and the package at 12, so only a 6-byte body fills
            // positions 6 to 11.
            SendDataPackage package = new SendDataPackage(12);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = 0;
            package[5] = 6;
            SendDataPackage body = GetBodyFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        protected override void SendFunction(
            byte address, byte function,
            byte hiStartAdr, byte lowStartAdr,
            byte hiQuantity, byte lowQuantity,
            ICollection<byte> values)
        {
            SendDataPackage body = GetBodyFunction(address, function, hiStartAdr, lowStartAdr, hiQuantity, lowQuantity, values);
            // The same header is used, with the length taken from the body. A 300-byte body gives
            // package[4] = 1 and package[5] = 44, since 300 = 1 * 256 + 44. The overloads below
            // frame their bodies the same way.
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        protected override void SendFunction14(
            byte address, byte function, byte byteCount,
            byte refType, byte hiFileId, byte lowFileId,
            byte hiRecordNum, byte lowRecordNum,
            byte hiRecordLen, byte lowRecordLen)
        {
            SendDataPackage body = GetBodyFunction(address, function, byteCount,
                refType, hiFileId, lowFileId, hiRecordNum, lowRecordNum, hiRecordLen, lowRecordLen);
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        protected override void SendFunction14(
            byte address, byte function, byte byteCount,
            byte refType1, byte hiFileId1, byte lowFileId1,
            byte hiRecordNum1, byte lowRecordNum1,
            byte hiRecordLen1, byte lowRecordLen1,
            byte refType2, byte hiFileId2, byte lowFileId2,
            byte hiRecordNum2, byte lowRecordNum2,
            byte hiRecordLen2, byte lowRecordLen2)
        {
            SendDataPackage body = GetBodyFunction(address, function, byteCount,
                refType1, hiFileId1, lowFileId1, hiRecordNum1, lowRecordNum1, hiRecordLen1, lowRecordLen1,
                refType2, hiFileId2, lowFileId2, hiRecordNum2, lowRecordNum2, hiRecordLen2, lowRecordLen2);
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        protected override void SendFunction202X(int address, int blockId, byte bits)
        {
            SendDataPackage body = GetBodyFunction202X(address, blockId, bits);
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        public AnswerByServer SendNumbersAndStayConnection(string ownNumber, string modemNumber)
        {
            Byte[] bytes = new Byte[256];
            // This builds a fixed 40-byte block: ownNumber goes in bytes 0 to 19 and modemNumber
            // in 20 to 39, and unused bytes stay zero. A longer ownNumber runs into the modem
            // field. Beyond 40 bytes, or a modemNumber over 20, throws before the try, so the
            // exception reaches the caller.
            Byte[] numbersFill = new Byte[40];

            Byte[] numbers = Encoding.ASCII.GetBytes(ownNumber);
            for (int i = 0; i < numbers.Length; i++)
                numbersFill[i] = numbers[i];
            numbers = Encoding.ASCII.GetBytes(modemNumber);
            for (int i = 0; i < numbers.Length; i++)
                numbersFill[20 + i] = numbers[i];

            Stopwatch sw = new Stopwatch();
            try
            {
                _socket.Send(numbersFill);
                sw.Start();

                // Waits up to MODEM_RING_RESPONSE (60 seconds) for the server to dial and report.
                while (sw.ElapsedMilliseconds < (int)GsmTimeout.MODEM_RING_RESPONSE)
                {
                    if (Program.AbortingOperation.WaitOne(0, false))
                        break;
                    while (_socket.Available > 0)
                    {
                        int bytesReceived = _socket.Receive(bytes);
                        try
                        {
                            // Only the bytesReceived characters are parsed, matched
                            // case-insensitively against AnswerByServer names, so busy gives BUSY.
                            // Enum.Parse also takes numeric text, so 0 gives CONNECTED. Unknown
                            // text or a read error gives NOANSWER.
                            return (AnswerByServer)
                                Enum.Parse(typeof(AnswerByServer),
                                Encoding.ASCII.GetString(bytes).Substring(0, bytesReceived), true);
                        }
                        catch
                        {
                            return AnswerByServer.NOANSWER;
                        }
                    }
                    Thread.Sleep(150);
                }
            }
            catch { }
            return AnswerByServer.NOANSWER;
        }

        /// <summary>
        /// Makes up to three tries, each clearing _buffer and resending, and accepts the first
        /// reply that reaches 8 bytes. An abort stops retrying and, like three failures, yields
        /// null; success returns the shared _buffer itself.
        /// </summary>
        public override List<byte> GetFunctionPackage1013(int address, byte stationId, byte chronologyType)
        {
            bool goodPackage = false;
            int numberAttempt = 3;

            while (numberAttempt-- > 0)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;

                _buffer.Clear();

                SendFunction1013(address, stationId, chronologyType);
                if (GetResponse(8))
                {
                    goodPackage = true;
                    break;
                }
            }

            if (!goodPackage)
                return null;

            return _buffer;
        }

        protected override void SendFunction1019(int address, byte type, int cmdData, List<byte> values)
        {
            SendDataPackage body = GetBodyFunction1019(address, type, cmdData, values);
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }

        /// <summary>
        /// The package is 11 bytes: header length 5 counts the address and the four bytes after it,
        /// at positions 6 to 10.
        /// </summary>
        protected override void SendFunction2BPart1(byte address)
        {
            SendDataPackage package = new SendDataPackage(11);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = 0;
            package[5] = 5;
            package[6] = address;
            package[7] = 43;
            package[8] = 14;
            package[9] = 1;
            package[10] = 0;
            Write(package.Bytes, package.PackageSize);
        }

        /// <summary>
        /// Differs from Part1 only in the last two bytes, 3 and 128.
        /// </summary>
        protected override void SendFunction2BPart2(byte address)
        {
            SendDataPackage package = new SendDataPackage(11);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = 0;
            package[5] = 5;
            package[6] = address;
            package[7] = 43;
            package[8] = 14;
            package[9] = 3;
            package[10] = 128;
            Write(package.Bytes, package.PackageSize);
        }

        /// <summary>
        /// Same as Part2 except for the final byte, 144.
        /// </summary>
        protected override void SendFunction2BPart3(byte address)
        {
            SendDataPackage package = new SendDataPackage(11);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = 0;
            package[5] = 5;
            package[6] = address;
            package[7] = 43;
            package[8] = 14;
            package[9] = 3;
            package[10] = 144;
            Write(package.Bytes, package.PackageSize);
        }

        protected override void SendFunction1013(int address, byte stationId, byte chronologyType)
        {
            SendDataPackage body = GetBodyFunction1013(address, stationId, chronologyType);
            SendDataPackage package = new SendDataPackage(6 + body.PackageSize);
            package[0] = 0;
            package[1] = 1;
            package[2] = 0;
            package[3] = 0;
            package[4] = (byte)((body.PackageSize >> 8) & 0xFF);
            package[5] = (byte)(body.PackageSize & 0xFF);
            for (int i = 0; i < body.PackageSize; i++)
                package[i + 6] = body[i];
            Write(package.Bytes, package.PackageSize);
        }
    }
}
