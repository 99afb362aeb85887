/*
 * Tests the Modbus layer against a fake serial line and against a loopback TCP relay. FakeLine
 * subclasses ModbusGsm and replaces its port I/O, so written frames collect in Sent and replies
 * come from a queue filled in advance. The serial tests check RTU framing with CRC, refusal of
 * damaged replies, and how AT answers end. The TCP test checks that ModbusServer sends the same
 * requests behind a six-byte header, reassembles replies that arrive in pieces, and keeps only the
 * data of archive chunks.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ZalviRa.Tests
{
    public class ModbusTests
    {
        /// <summary>
        /// The serial side without a port: written frames are kept, replies are fed in.
        /// </summary>
        class FakeLine : ModbusGsm
        {
            /// <summary>
            /// Bytes from every Write call pile up here, so a test clears the list before the next
            /// exchange.
            /// </summary>
            public readonly List<byte> Sent = new List<byte>();
            readonly Queue<byte> _input = new Queue<byte>();

            public void Feed(params byte[] bytes)
            {
                foreach (byte b in bytes) _input.Enqueue(b);
            }

            public void Feed(string text)
            {
                Feed(Encoding.ASCII.GetBytes(text));
            }

            protected override void Write(byte[] bytes, int size)
            {
                Sent.AddRange(bytes.Take(size));
            }

            /// <summary>
            /// Returns only what is queued, up to count, and 0 once the queue is empty; an empty
            /// queue is what the caller sees as a silent line.
            /// </summary>
            protected override int Read(byte[] bytes, int offset, int count)
            {
                int n = 0;
                while (n < count && _input.Count > 0) bytes[offset + n++] = _input.Dequeue();
                return n;
            }
        }

        // Frames below were worked out from the Modbus rules: CRC-16 with polynomial 0xA001
        // (reflected), initial value 0xFFFF, low byte first.

        [Fact]
        public void ReadAndWriteGoOutAsRtuFramesAndReturnTheWholeReply()
        {
            var line = new FakeLine();
            byte[] reply = { 0xFC, 0x03, 0x02, 0x00, 0x05, 0x15, 0x93 };
            line.Feed(reply);
            // The reply is queued before the call, so it is already waiting when the request is
            // written. The register and count arguments come out as 00 1C and 00 01, followed by
            // CRC 50 21.
            Assert.Equal(reply, line.GetFunction(0xFC, 3, 0x00, 0x1C, 0, 1));
            Assert.Equal(new byte[] { 0xFC, 0x03, 0x00, 0x1C, 0x00, 0x01, 0x50, 0x21 }, line.Sent);

            line.Sent.Clear();
            reply = new byte[] { 0xFC, 0x10, 0x00, 0x65, 0x00, 0x01, 0x04, 0x3B };
            line.Feed(reply);
            // A function 16 write puts a byte count (02) in front of the register data 12 34.
            Assert.Equal(reply, line.GetFunction(0xFC, 16, 0x00, 0x65, 0, 1, new byte[] { 0x12, 0x34 }));
            Assert.Equal(new byte[] { 0xFC, 0x10, 0x00, 0x65, 0x00, 0x01, 0x02, 0x12, 0x34, 0xFE, 0x46 }, line.Sent);
        }

        [Fact]
        public void ReplyWithBadCrcOrWrongLengthIsRefused()
        {
            var line = new FakeLine();
            // Only the last CRC byte differs from the good reply (0x94 instead of 0x93).
            line.Feed(0xFC, 0x03, 0x02, 0x00, 0x05, 0x15, 0x94);
            Assert.Null(line.GetFunction(0xFC, 3, 0x00, 0x1C, 0, 1));

            // One byte short: the wait ends after the silence timeout.
            line.Feed(0xFC, 0x03, 0x02, 0x00, 0x05, 0x15);
            Assert.Null(line.GetFunction(0xFC, 3, 0x00, 0x1C, 0, 1));
        }

        [Fact]
        public void AtAnswersEndAtTheirTerminatorLine()
        {
            var line = new FakeLine();
            string s = "";
            line.GSMCommandDialing(ref s, "+79001234567", false);
            line.Feed("\r\nCONNECT 9600\r\n");
            // The CONNECT line is enough to end the wait with success.
            Assert.True(line.GSMGetCommandResponse(ref s, GsmTimeout.MODEM_DIALING, ModbusGsm.GsmMsgDial));
            Assert.Equal("ATD+79001234567\r", Encoding.ASCII.GetString(line.Sent.ToArray()));
            // The string collects the sent command followed by the modem's whole answer.
            Assert.Equal("ATD+79001234567\r\n\r\nCONNECT 9600\r\n", s);

            // A failure answer ends the wait at once, long before the 120 s dialing timeout.
            var sw = Stopwatch.StartNew();
            line.Feed("\r\nNO CARRIER\r\n");
            Assert.False(line.GSMGetCommandResponse(ref s, GsmTimeout.MODEM_DIALING, ModbusGsm.GsmMsgDial));
            Assert.True(sw.ElapsedMilliseconds < 2000);

            // The SMS prompt has no line end.
            line.Feed("\r\n> ");
            Assert.True(line.GSMGetCommandResponseForSendSMS(ref s, GsmTimeout.SEND));
        }

        /// <summary>
        /// Socket.Receive may return fewer bytes than asked for, so it loops until count bytes are
        /// in.
        /// </summary>
        static byte[] Receive(Socket socket, int count)
        {
            var bytes = new byte[count];
            int received = 0;
            while (received < count)
                received += socket.Receive(bytes, received, count - received, SocketFlags.None);
            return bytes;
        }

        [Fact]
        public async Task ServerFramesRequestsWithHeaderAndTakesReplies()
        {
            // Port 0 makes the system choose a free port, which is then read back for Connect.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var server = new ModbusServer();
            server.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            using (Socket relay = listener.AcceptSocket())
            {
                // A 10 s timeout makes a request that never arrives fail the test instead of
                // hanging it.
                relay.ReceiveTimeout = 10000;

                // GetFunction blocks until the reply arrives, so it runs on a worker while this
                // thread plays the relay.
                var call = Task.Run(() => server.GetFunction(0xFC, 3, 0x00, 0x1C, 0, 1));
                // Transaction id 0x0001, protocol 0 and length 6 come first, then the six request
                // bytes with no CRC.
                Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00, 0x06, 0xFC, 0x03, 0x00, 0x1C, 0x00, 0x01 },
                    Receive(relay, 12));
                byte[] reply = { 0xFC, 0x03, 0x02, 0x00, 0x05, 0x15, 0x93 };
                // The reply comes in two bursts, as on a slow link.
                relay.Send(reply.Take(3).ToArray());
                Thread.Sleep(400);
                relay.Send(reply.Skip(3).ToArray());
                Assert.Equal(reply, await call);

                // Requests to the controlled station get 4 more bytes over the relay: 46 + 4.
                call = Task.Run(() => server.GetFunction2BPart1Package(5));
                Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00, 0x05, 0x05, 0x2B, 0x0E, 0x01, 0x00 },
                    Receive(relay, 11));
                relay.Send(new byte[50]);
                Assert.Equal(50, (await call).Count);

                // Archive block 3, chunks 0 and 2: one frame per chunk, only the data comes back.
                call = Task.Run(() => server.GetFunction202XPackage(2023, 3, 0x05, 1024));
                // Year 2023 is sent as 07 E7. Mask 0x05 sets bits 0 and 2, so two chunks of 1024
                // bytes are expected.
                Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00, 0x07, 0xFC, 0x41, 0x07, 0xE7, 0x00, 0x03, 0x05 },
                    Receive(relay, 13));
                foreach (byte bit in new byte[] { 0, 2 })
                {
                    // 1031 = 5 head bytes + 1024 data bytes + 2 trailing bytes; byte 4 carries the
                    // chunk number, and the data is filled with 0xA0 plus that number so the two
                    // chunks can be told apart.
                    var frame = new byte[1031];
                    frame[4] = bit;
                    for (int i = 5; i < 1029; i++) frame[i] = (byte)(0xA0 + bit);
                    relay.Send(frame);
                    Thread.Sleep(400);
                }
                List<byte> data = await call;
                // 2048 is two 1024-byte chunks in bit order, with head and trailing bytes removed.
                Assert.Equal(2048, data.Count);
                Assert.True(data.Take(1024).All(b => b == 0xA0) && data.Skip(1024).All(b => b == 0xA2));
            }
            server.Disconnect();
            listener.Stop();
        }
    }
}
