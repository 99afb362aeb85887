using Xunit;

namespace ZalviRa.Tests
{
    public class CsdJobTests
    {
        private static ModemStatusForm Run(StandIn standIn, ModemActions action, string phone = StandIn.DevicePhone)
        {
            var status = new ModemStatusForm(phone, standIn.Gsm, "9600", false, action, new AdjusterSettings(false, false));
            status.ShowDialog();
            return status;
        }

        [Fact]
        public void DialThenReadSettings()
        {
            using (var standIn = new StandIn())
            {
                Assert.True(Run(standIn, ModemActions.Connect).Successfully);
                var read = Run(standIn, ModemActions.GetModemSettings);
                Assert.True(read.Successfully);
                var settings = new ModemSettings(read.Data);
                Assert.Equal(510, settings.VPoInt);
            }
        }
    }
}
