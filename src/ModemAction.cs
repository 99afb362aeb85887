/*
 * Shared enums for action permissions, modem action codes, timeouts and the server's answer to a
 * dial request. The GsmTimeout values compared in the socket code are milliseconds, checked
 * against Stopwatch.ElapsedMilliseconds. AnswerByServer names are what the server's text reply is
 * parsed against, so renaming a member changes which replies match.
 */
namespace ZalviRa
{
    public enum PermittedAction
    {
        DENIED_ALL = 0,
        PERMITTED_ONLY_DOWNLOAD,
        PERMITTED_ALL
    }

    public enum ModemActions
    {
        Connect = 0,
        Disconnect = 1,
        GetModemSettings = 2,
        SaveModemSettings = 3,
        Reset = 4,
        GetModemSettingsWithoutDisconnect = 5,
        Firmware = 6,
        GetLogs = 7,
        SendSms = 8,
        GetConnectionWithModem = 9,
        GetEventLog = 10,
        GetArchiveEventLog = 11,
        CheckFirmware = 12
    }

    public enum ModbusTimeout
    {
        DEFAULT = 70
    }

    public enum GsmTimeout
    {
        COMMAND = 6000,
        COMMAND_WAIT = 5000,
        SEND = 60000,
        MODEM_AT = 600,
        MODEM_ECHO = 600,
        MODEM_COPS = 10000,
        MODEM_DIALING = 120000,
        MODEM_RING_RESPONSE = 60*1000,
        MODEM_SWITCH = 3500,
        MODEM_DISCONNECT = 5000,
        TERMINAL_RESET = 20000
    }

    public enum AnswerByServer
    {
        CONNECTED = 0,
        NOTCONNECTED = 1,
        BUSY = 2,
        NOANSWER = 3
    }
}
