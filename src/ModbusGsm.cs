using System;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ZalviRa
{
    /// <summary>
    /// AT commands for the local GSM terminal on the same serial port as the Modbus link.
    /// Commands end with CR; the terminal answers in lines. The methods that send a command do
    /// not wait for its answer: the caller collects it with GSMGetCommandResponse. The methods
    /// with a ref string append what they send and what they receive to it.
    /// </summary>
    public class ModbusGsm : ModbusProvider
    {
        public static string ControllerVersion = "";

        /// <summary>
        /// Answers of an ordinary command; [0] is success.
        /// </summary>
        public static readonly string[] GsmMsgOkerr = { "OK", "ERROR" };

        /// <summary>
        /// Answers of a data (CSD) call; [0] is success.
        /// </summary>
        public static readonly string[] GsmMsgDial = { "CONNECT", "NO CARRIER", "BUSY", "NO ANSWER", "NO DIALTONE", "ERROR" };

        /// <summary>
        /// Answers of a voice call; [0] is success.
        /// </summary>
        public static readonly string[] GsmMsgVoiceDial = { "OK", "NO CARRIER", "BUSY", "NO ANSWER", "NO DIALTONE", "ERROR" };

        /// <summary>
        /// What the terminal prints when it has restarted.
        /// </summary>
        public static readonly string[] GsmMsgReset = { "SYSSTART" };

        private static readonly string[] GsmMsgPrompt = { ">", "ERROR" };

        public override bool GSMCheckAT(ref string response)
        {
            SendCommand(ref response, "AT");
            return GSMGetCommandResponse(ref response, GsmTimeout.MODEM_AT, GsmMsgOkerr);
        }

        /// <summary>
        /// Reads until one of the terminators arrives as a line, the timeout passes or the
        /// operation is aborted. Appends the raw text to s; true only when terminators[0] came.
        /// </summary>
        public bool GSMGetCommandResponse(ref string s, GsmTimeout timeout, string[] terminators)
        {
            return GetAnswer(ref s, (int)timeout, terminators) == 0;
        }

        /// <summary>
        /// Waits for the "> " prompt that asks for the message after AT+CMGS.
        /// </summary>
        public bool GSMGetCommandResponseForSendSMS(ref string s, GsmTimeout timeout)
        {
            return GetAnswer(ref s, (int)timeout, GsmMsgPrompt) == 0;
        }

        /// <summary>
        /// Index of the first terminator seen, or -1. A complete line matches when it holds the
        /// terminator as a word ("CONNECT 9600", "^SYSSTART", "+CMS ERROR: 500"); the unfinished
        /// last line only when it is the terminator itself (the "> " prompt has no line end).
        /// </summary>
        private int GetAnswer(ref string s, int timeout, string[] terminators)
        {
            string text = "";
            byte[] bytes = new byte[256];
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < timeout)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;

                int count = Read(bytes, 0, bytes.Length);
                if (count == 0)
                {
                    Thread.Sleep(POLL_INTERVAL);
                    continue;
                }
                string part = Encoding.ASCII.GetString(bytes, 0, count);
                text += part;
                s += part;

                string[] lines = text.Split('\r', '\n');
                for (int l = 0; l < lines.Length; l++)
                {
                    for (int i = 0; i < terminators.Length; i++)
                    {
                        if (l < lines.Length - 1
                                ? Regex.IsMatch(lines[l], "(?<![A-Za-z])" + Regex.Escape(terminators[i]) + "(?![A-Za-z])")
                                : lines[l].Trim() == terminators[i])
                            return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects whatever arrives into _buffer until COMMAND_WAIT passes with no new data or
        /// the operation is aborted. Always true.
        /// </summary>
        protected virtual bool GSMGetResponseAfterWait()
        {
            byte[] bytes = new byte[256];
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < (int)GsmTimeout.COMMAND_WAIT)
            {
                if (Program.AbortingOperation.WaitOne(0, false))
                    break;

                int count = Read(bytes, 0, bytes.Length);
                if (count > 0)
                {
                    for (int i = 0; i < count; i++) _buffer.Add(bytes[i]);
                    sw.Restart();
                }
                else
                    Thread.Sleep(POLL_INTERVAL);
            }
            return true;
        }

        private void SendCommand(string command)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(command + "\r");
            Write(bytes, bytes.Length);
        }

        private void SendCommand(ref string s, string command)
        {
            SendCommand(command);
            s += command + "\r\n";
        }

        public void GSMCommandEcho(ref string s, bool echoOn)
        {
            SendCommand(ref s, echoOn ? "ATE1" : "ATE0");
        }

        /// <summary>
        /// Operator query.
        /// </summary>
        public void GSMCommandCops(ref string s)
        {
            SendCommand(ref s, "AT+COPS?");
        }

        /// <summary>
        /// A data call to the modem, or a voice call (trailing ';') when the link goes through the
        /// server: the voice call only makes the modem go online to the server.
        /// </summary>
        public void GSMCommandDialing(ref string s, string phone, bool isServer)
        {
            SendCommand(ref s, "ATD" + phone + (isServer ? ";" : ""));
        }

        /// <summary>
        /// Leaves data mode with the "+++" escape, framed by a second of silence, and waits for OK.
        /// The call stays up.
        /// </summary>
        public bool GSMCommandSwitchToCommandMode(ref string s)
        {
            if (Program.AbortingOperation.WaitOne(1000, false))
                return false;

            byte[] bytes = Encoding.ASCII.GetBytes("+++");
            Write(bytes, bytes.Length);
            s += "+++\r\n";
            return GSMGetCommandResponse(ref s, GsmTimeout.MODEM_SWITCH, GsmMsgOkerr);
        }

        /// <summary>
        /// Hangs up.
        /// </summary>
        public void GSMCommandDisconnect(ref string s)
        {
            SendCommand(ref s, "ATH");
        }

        /// <summary>
        /// Waits for the restart message after the caller has toggled DTR. Sends nothing.
        /// </summary>
        public void GSMCheckReset(ref string s)
        {
            GSMGetCommandResponse(ref s, GsmTimeout.TERMINAL_RESET, GsmMsgReset);
        }

        /// <summary>
        /// ESC: abandons the message input after AT+CMGS.
        /// </summary>
        public void GSMSendCancel()
        {
            Write(new byte[] { 0x1B }, 1);
        }

        /// <summary>
        /// Message format: 0 is PDU mode.
        /// </summary>
        public void GSMSendATCMGF(byte mode)
        {
            SendCommand("AT+CMGF=" + mode);
        }

        public void GSMSendATCSMS(byte service)
        {
            SendCommand("AT+CSMS=" + service);
        }

        /// <summary>
        /// No unsolicited new-message indications: they would break the pairing of the message
        /// list.
        /// </summary>
        public void GSMSendATCNMI()
        {
            SendCommand("AT+CNMI=0,0,0,0,0");
        }

        /// <summary>
        /// Starts sending a message of length TPDU octets; the terminal answers with "> ".
        /// </summary>
        public void GSMSendATCMGS(byte length)
        {
            SendCommand("AT+CMGS=" + length);
        }

        public void GSMSendATCMGD(byte index)
        {
            SendCommand("AT+CMGD=" + index);
        }

        /// <summary>
        /// Sends the PDU hex characters and Ctrl-Z, which ends the message.
        /// </summary>
        public void GSMSendSMSData(byte[] data)
        {
            byte[] bytes = new byte[data.Length + 1];
            Array.Copy(data, bytes, data.Length);
            bytes[data.Length] = 0x1A;
            Write(bytes, bytes.Length);
        }

        /// <summary>
        /// Lists all stored messages (PDU mode, status 4).
        /// </summary>
        public void GSMGetListOfSMS()
        {
            SendCommand("AT+CMGL=4");
        }
    }
}
