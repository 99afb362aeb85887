using System.Collections.Generic;
using Xunit;

namespace ZalviRa.Tests
{
    public class DecodeTests
    {
        [Fact]
        public void SmsDeliverPdusAreDecoded()
        {
            // No SMSC, international originator of 11 digits (F-padded), "hellohello" in 7-bit.
            SmsBody a = SmsBody.Decode("00040B919761214365F70000213021514000210AE8329BFD4697D9EC37");
            Assert.Equal("+79161234567", a.Phone);
            Assert.Equal("12.03.2012 15:04:00", a.TimeOfArrived);
            Assert.Equal("hellohello", a.Message);

            // SMSC of 7 octets, originator of 10 digits, "Test".
            SmsBody b = SmsBody.Decode("07919730071111F1040A91214365870900001210123123050004D4F29C0E");
            Assert.Equal("+1234567890", b.Phone);
            Assert.Equal("21.01.2021 13:32:50", b.TimeOfArrived);
            Assert.Equal("Test", b.Message);

            Assert.Null(SmsBody.Decode("04zz"));
        }

        [Fact]
        public void ChronologyBufferIsUnpacked()
        {
            // 9-bit 322 = literal 'A' entering tagged mode, pure 8-bit 'B', flag 1 + code 257 ("AB"),
            // then the mapped code 258 ("BA"), padded with four zero bits.
            var packed = new BskDecompressChronologyBuffer(new List<byte> { 0xA1, 0x21, 0x40, 0x20, 0x20 });
            Assert.True(packed.Decode());
            Assert.Equal(new byte[] { 0x41, 0x42, 0x41, 0x42, 0x42, 0x41 }, packed.Target().ToArray());

            // Code 256 is the end marker, not data: decoding reports failure.
            Assert.False(new BskDecompressChronologyBuffer(new List<byte> { 0x80, 0x00 }).Decode());
        }
    }
}
