/*
 * Holds one received SMS and decodes it from a hex PDU string, or writes and reads it as three
 * strings through BinaryWriter and BinaryReader. Decode walks the hex text field by field,
 * swapping digit pairs for the number and timestamp and unpacking 7-bit units for the body. Any
 * parse error yields null.
 */
using System;
using System.IO;

namespace ZalviRa
{
    public sealed class SmsBody
    {
        public string Phone;
        public string TimeOfArrived;
        public string Message;

        /// <summary>
        /// Serialize and Deserialize use the same field order, so they must change together.
        /// </summary>
        static public void Serialize(BinaryWriter file, SmsBody data)
        {
            file.Write(data.Message);
            file.Write(data.Phone);
            file.Write(data.TimeOfArrived);
        }

        static public SmsBody Deserialize(BinaryReader file)
        {
            SmsBody data = new SmsBody
            {
                Message = file.ReadString(),
                Phone = file.ReadString(),
                TimeOfArrived = file.ReadString()
            };
            return data;
        }

        public SmsBody()
        {
            Phone = "";
            TimeOfArrived = "";
            Message = "";
        }

        /// <summary>
        /// Swaps each character pair, so 214365 becomes 123456. The text must have even length, or
        /// text[i + 1] runs past the end.
        /// </summary>
        static private string SwapPairs(string text)
        {
            string swapped = "";
            for (int i = 0; i < text.Length; i += 2)
            {
                swapped += text[i + 1];
                swapped += text[i];
            }
            return swapped;
        }

        static private string GetPhone(string text)
        {
            return '+' + text.TrimEnd('F');
        }

        static private string GetTimeArrive(string text)
        {
            // The swapped digits are read as yymmddhhmmss and give dd.MM.20yy HH:mm:ss; the last
            // of the seven pairs is unused.
            string digits = SwapPairs(text);
            return (digits.Substring(4, 2) + '.' + digits.Substring(2, 2) + ".20" +
                digits.Substring(0, 2) + ' ' + digits.Substring(6, 2) + ':' +
                digits.Substring(8, 2) + ':' + digits.Substring(10, 2));
        }

        static private string DecodeBody(int messageLength, string body)
        {
            int bodyLength = body.Length;
            int octets = body.Length / 2;
            byte[] buffer;
            int i, m;
            // The extra bytes past the packed data give the carried bits room.
            int bufferLength = octets + octets / 8 + 15;

            buffer = new byte[bufferLength];
            for (i = 0; i < bufferLength; i++) buffer[i] = 0;
            i = 0;
            for (int j = 0; j < bodyLength; j += 2)
                buffer[i++] = Convert.ToByte(body.Substring(j, 2), 16);

            // сдвигаем все биты в упакованной строке
            for (i = 1; i < bufferLength; ++i)
                for (m = bufferLength - 1; m >= i; --m)
                {
                    buffer[m] <<= 1;

                    if ((buffer[m - 1] & 0x80) > 0)  /*if previous byte has bit 7 set */
                        buffer[m] |= 0x01;
                    else
                        buffer[m] &= 0xFE;
                }

            string result = "";
            for (int j = 0; j < messageLength; j++)
                result += Convert.ToChar(buffer[j] & 0x7F);
            return result;
        }

        static public SmsBody Decode(string body)
        {
            try
            {
                // Skips the SMSC field and the first PDU byte. A length byte of 07 gives 7 * 2 + 2
                // + 2 = 18 hex digits, landing on the sender length, which counts digits.
                int position = (Convert.ToInt32(body.Substring(0, 2), 16) * 2) + 2 + 2;
                int numberLength = Convert.ToInt32(body.Substring(position, 2), 16);
                position += 4;

                // При нечетном числе учитывать конечный байт будет не нужно
                numberLength += (numberLength % 2);
                string number = GetPhone(SwapPairs(body.Substring(position, numberLength)));
                // The PID follows the address. The +4 after it also skips the DCS byte, so data
                // coding is never checked and 7-bit is assumed.
                position += numberLength;

                int pid = Convert.ToInt32(body.Substring(position, 2), 16);
                if (pid != 0) // only PID 0 is read
                    return null;
                position += 4;

                // Таймштамп
                string timeOfArrived = GetTimeArrive(body.Substring(position, 14));
                position += 14;

                // The user data length counts characters, not bytes.
                int messageLength = Convert.ToInt32(body.Substring(position, 2), 16);
                position += 2;
                string message = DecodeBody(messageLength, body.Substring(position, body.Length - position));

                return new SmsBody { Phone = number, Message = message, TimeOfArrived = timeOfArrived };
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
