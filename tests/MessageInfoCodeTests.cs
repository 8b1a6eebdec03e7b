namespace torneTec.Common.MessageHandler.Tests
{
    using System;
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

        [Fact]
        public void UlongCodeIsReadByItsBitLayout()
        {
            // version 2, Error, YesNo, module dll, sub module 0x123, main module 0x45, message 0x42
            var code = new MessageInfoCode(0x2359234500000042UL);

            Assert.Equal(2, code.Version);
            Assert.Equal(Severity.Error, code.Severity);
            Assert.Equal(DialogFormat.YesNo, code.DialogInfo);
            Assert.Equal(DllSelection.ModuleDll, code.DllSelection);
            Assert.Equal(new UniqueMessageId(0x42, 0x45, 0x123), code.UniqueMessageId);
            Assert.Equal(0x2359234500000042UL, code.Code);
            Assert.Equal(new MessageInfoCode(DllSelection.ModuleDll, Severity.Error, DialogFormat.YesNo, 2, 0x42, 0x45, 0x123), code);
        }

        [Fact]
        public void NullTextThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new MessageInfoCode((string)null));
        }
    }
}
