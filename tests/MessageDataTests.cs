namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Storage;
    using Xunit;

    public class MessageDataTests
    {
        private static readonly MessageInfoCode Code = new MessageInfoCode(DllSelection.CommonDll, Severity.Info, DialogFormat.OK, 7, 5, 2);

        [Fact]
        public void CreateWithTagHoldsDataOfThisProcess()
        {
            var parameters = new IParameterListItem[] { new ParameterListItem("a"), new ParameterListItem(2) };
            var tag = new MessageDataTag<string>("job", Guid.NewGuid());

            IMessageDataStorage storage = MessageDataFactory.Create(Code, parameters, "Module", "Product", null, true, false, tag);

            Assert.NotEqual(Guid.Empty, storage.Id);
            Assert.False(storage.IsVirtual);
            Assert.True(storage.CreateStub);
            Assert.Same(tag, storage.Data.Tag);
            Assert.Equal(Code, storage.Data.MessageCode);
            Assert.Equal("Product", storage.Data.ProductName);
            Assert.Equal(Process.GetCurrentProcess().Id, storage.Data.ProcessId);
            Assert.Equal(TaskStatus.New, storage.Data.TaskStatus);
            Assert.Contains("Parameter=[[P1:Value=a|LinkInfo=][P2:Value=2|LinkInfo=]]", storage.ToString());
        }

        [Fact]
        public void AutomationCreateKeepsTheCallersThreadStackAndProcess()
        {
            var time = new DateTime(2026, 12, 14, 10, 0, 0);

            IMessageDataStorage storage = MessageDataFactory.Create(Code, null, "Module", "Product", 3, time, 2, 4242, null, false, false);

            Assert.Equal(3, storage.Data.ThreadId);
            Assert.Equal(time, storage.Data.TimeStamp);
            Assert.Equal(2, storage.Data.StackId);
            Assert.Equal(4242, storage.Data.ProcessId);
        }

        [Theory]
        [InlineData(0, null, null, null, false)]
        [InlineData("a", "a", "b", "b", false)]
        [InlineData("a", "l", "a", "l", true)]
        public void ParameterItemsAreEqualByValueAndLinkInfo(object value, string linkInfo, object otherValue, string otherLinkInfo, bool equal)
        {
            Assert.Equal(equal, new ParameterListItem(value, linkInfo) == new ParameterListItem(otherValue, otherLinkInfo));
        }

        [Fact]
        public void CreateRawKeepsTextAndLanguage()
        {
            var language = new CultureInfo("de-DE");

            IRawMessageDataStorage raw = MessageDataFactory.CreateRaw("plain text", language, "Product");

            Assert.Equal("plain text", raw.Text);
            Assert.Same(language, raw.Language);
            Assert.Equal(Guid.Empty, raw.Id);
            Assert.False(raw.IsVirtual);
            Assert.Empty(raw.Data.Parameter);
            Assert.Equal("Product", raw.Data.ProductName);
        }

        [Fact]
        public void CreateVirtualIsVirtualWithVersionZero()
        {
            IMessageDataStorage storage = MessageDataFactory.CreateVirtual();

            Assert.True(storage.IsVirtual);
            Assert.Equal(0, storage.Data.MessageCode.Version);
            Assert.Null(storage.Parent);
        }
    }
}
