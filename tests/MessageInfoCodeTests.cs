namespace torneTec.Common.MessageHandler.Tests
{
    using Xunit;

    public class MessageInfoCodeTests
    {
        [Fact]
        public void CodeFromPartsRoundTripsThroughText()
        {
            var code = new MessageInfoCode(DllSelection.ModuleDll, Severity.Warning, DialogFormat.YesNo, 3, 0x50A, 17, 300);

            var back = new MessageInfoCode(code.ToString());

            Assert.Equal(DllSelection.ModuleDll, back.DllSelection);
            Assert.Equal(Severity.Warning, back.Severity);
            Assert.Equal(DialogFormat.YesNo, back.DialogInfo);
            Assert.Equal(3, back.Version);
            Assert.Equal(new UniqueMessageId(0x50A, 17, 300), back.UniqueMessageId);
            Assert.Equal(code, back);
        }
    }
}
