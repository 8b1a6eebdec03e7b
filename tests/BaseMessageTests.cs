namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Linq;
    using Xunit;

    public class BaseMessageTests
    {
        private sealed class DiskFullMessage : BaseMessage
        {
            public DiskFullMessage(params IParameterListItem[] parameters)
                : base(Severity.Error, DialogFormat.RetryCancel, 5, 2, 42, "Storage", parameters)
            {
            }
        }

        [Fact]
        public void DerivedMessageKeepsIdentityAndParameterOrder()
        {
            var message = new DiskFullMessage(new ParameterListItem("C:"), new ParameterListItem(12));

            Assert.Equal(new object[] { "C:", 12 }, message.Parameters.Select(p => p.Value));
            Assert.Equal(Severity.Error, message.Severity);
            Assert.Equal(DialogFormat.RetryCancel, message.DialogFormat);
            Assert.Equal(5, message.MainModuleNumber);
            Assert.Equal(2, message.SubModuleNumber);
            Assert.Equal(42, message.MessageCode);
            Assert.Equal("Storage", message.ModuleName);
        }

        [Fact]
        public void AddParameterWithLinkInfoAddsLinkItem()
        {
            var message = new DiskFullMessage();

            message.AddParameter("Manual", "help://manual");

            var item = Assert.Single(message.Parameters);
            Assert.Equal(ParameterType.Link, item.ParameterType);
            Assert.Equal("Manual", item.Value);
            Assert.Equal("help://manual", item.LinkInfo);
        }

        [Fact]
        public void AddParameterNullThrows()
        {
            Assert.Throws<ArgumentNullException>(() => new DiskFullMessage().AddParameter(null));
        }
    }
}
