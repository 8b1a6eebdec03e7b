/*
 * Tests the transfer objects that carry a message's identity, data and text. CreateMessageInfo
 * with only a message and a culture applies the configured weight of 4 to the message and to its
 * parent. The in-process form applies no weight and keeps the parent object itself. MessageInfo
 * fills its own template from the data parameters. After binary serialization it gets its live
 * message and parent back through two static resolver hooks. Proxies and in-process infos that
 * share a message id count as one key. NewSubMessageProxy keeps an English text snapshot but reads
 * other cultures from the live message.
 */
namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Runtime.Serialization.Formatters.Binary;
    using torneTec.Common.MessageHandler.Storage;
    using Xunit;

    public class TransferObjectTests
    {
        /// <summary>
        /// Fixes number formatting, so that 1234.5 keeps its point in the expected texts.
        /// </summary>
        private static readonly CultureInfo English = new CultureInfo("en-US");

        [Fact]
        public void ProxyInfoAppliesTheWeightToMessageAndParent()
        {
            var parent = TestMessage.Create(Severity.Info, "parent", null);
            var message = TestMessage.Create(Severity.Warning, "Disk %1 full", null, "C:");
            message.Parent = parent;

            IMessageInfo info = MessageDTOAssembler.CreateMessageInfo(message, English);

            // Both counts equal MessageServiceConfiguration.MessageRefWeight, 4, added once to the
            // message and once to its parent.
            Assert.Equal(4, message.CurrentRefCount);
            Assert.Equal(4, parent.CurrentRefCount);
            Assert.Equal(message.Id, info.Id);
            Assert.Same(message, info.Message);
            // "Disk %1 full" with the parameter "C:" gives "Disk C: full".
            Assert.Equal("Disk C: full", info.GetMessageText(false));
            Assert.Equal(message.Data.MessageCode, info.MessageDataInfo.MessageCode);
        }

        [Fact]
        public void InProcessInfoAppliesNoWeight()
        {
            var parent = TestMessage.Create(Severity.Info, "parent", null);
            var message = TestMessage.Create(Severity.Warning, "text", null);
            message.Parent = parent;

            // Unlike the two-argument call, this form leaves both counts at 0 and holds the parent
            // object, not a proxy.
            IMessageInfo info = MessageDTOAssembler.CreateMessageInfo(message, English, true, true);

            Assert.Equal(0, message.CurrentRefCount);
            Assert.Equal(0, parent.CurrentRefCount);
            Assert.Same(parent, info.Parent);
            Assert.Equal("text", info.GetMessageText(false));
        }

        [Fact]
        public void MessageInfoFillsItsTextFromTheDataParameters()
        {
            var message = TestMessage.Create(Severity.Info, "unused", null, 1234.5, new ParameterListItem("Manual", "help://manual"));
            IMessageDataInfo data = MessageDTOAssembler.CreateMessageDataInfo(message);

            // The message's own template "unused" is ignored: this info builds its text from the
            // template given here and the data parameters.
            var info = new MessageInfo(message.Id, null, data, "%1 see %2", new CultureInfo("de-DE"));

            Assert.Equal("1234,5 see Manual", info.GetMessageText(false));
            // With de-DE, 1234.5 becomes "1234,5". A link parameter shows only its text, or with
            // true it is kept as its number and text between ¡ marks.
            Assert.Equal("1234,5 see ¡2:Manual¡", info.GetMessageText(true));
        }

        [Fact]
        public void MessageInfoFromALiveMessageSubstitutesOnce()
        {
            // The first parameter looks like a placeholder, so this test catches any second pass
            // over text that has already been filled.
            var message = TestMessage.Create(Severity.Info, "%1 see %2", null, "5%2", new ParameterListItem("Manual", "help://manual"));

            var info = new MessageInfo(message, null, English);

            Assert.Equal("5%2 see Manual", info.GetMessageText(false));
            Assert.Equal("5%2 see ¡2:Manual¡", info.GetMessageText(true));
        }

        [Fact]
        public void MessageInfoSurvivesSerializationThroughTheHostConverters()
        {
            var parent = TestMessage.Create(Severity.Info, "parent", null);
            var message = TestMessage.Create(Severity.Warning, "Disk %1 full", null, "C:");
            message.Parent = parent;
            var info = new MessageInfo(message, ProxyMessageInfoFactory.Create(parent), English);
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, info);
            stream.Position = 0;

            // These static hooks map the deserialized ids back to the live message and parent.
            // They are reset in finally because every test shares them.
            MessageInfo._ProxyCreatorMessageInfo = copy => copy.Id == message.Id ? message : null;
            MessageInfo._ProxyCreatorProxyInfo = proxy => proxy.Id == parent.Id ? parent : null;
            try
            {
                var copy = (MessageInfo)formatter.Deserialize(stream);

                Assert.Equal(info, copy);
                Assert.Same(message, copy.Message);
                Assert.Same(parent, copy.Parent);
                Assert.Equal("Disk C: full", copy.GetMessageText(false));
                Assert.Equal(Severity.Warning, copy.MessageDataInfo.MessageCode.Severity);
            }
            finally
            {
                MessageInfo._ProxyCreatorMessageInfo = null;
                MessageInfo._ProxyCreatorProxyInfo = null;
            }
        }

        [Fact]
        public void DefaultDataInfoIsNotAvailableWithTheProxysCodeAndTime()
        {
            var code = new MessageInfoCode(DllSelection.CommonDll, Severity.Error, DialogFormat.OK, 1, 2, 3);
            var time = new DateTime(2026, 12, 14, 10, 0, 0);

            // Only the proxy's code and time are known, so the module, product, process id and
            // parameters get fixed "not available" values.
            IMessageDataInfo data = MessageDTOAssembler.CreateDefaultMessageDataInfo(ProxyMessageInfoFactory.Create(Guid.NewGuid(), code, time));

            Assert.Equal("Not available", data.ModuleName);
            Assert.Equal("Not available", data.ProductName);
            Assert.Equal(-1, data.ProcessId);
            Assert.Equal(code, data.MessageCode);
            Assert.Equal(time, data.TimeStamp);
            Assert.Empty(data.Parameter);
        }

        [Fact]
        public void ProxyFactoryCarriesIdentityWithConfiguredWeight()
        {
            var message = TestMessage.Create(Severity.Info, "text", null);

            IProxyMessageInfo proxy = ProxyMessageInfoFactory.Create(message);
            IProxyMessageInfo inProc = ProxyMessageInfoFactory.Create(message, true);

            Assert.Equal(message.Id, proxy.Id);
            Assert.Equal(message.Data.MessageCode, proxy.MessageCode);
            Assert.Equal(message.Data.TimeStamp, proxy.TimeStamp);
            Assert.Equal(4, MessageServiceConfiguration.MessageRefWeight);
            Assert.Equal(4, proxy.RefWeight);
            Assert.Equal(0, inProc.RefWeight);
            // The in-process proxy holds the message itself and carries weight 0.
            Assert.Same(message, ((IProxyMessageInfoInProc)inProc).Message);
            // A null message gives a null proxy, not an exception.
            Assert.Null(ProxyMessageInfoFactory.Create((IMessage)null));
        }

        [Fact]
        public void InProcessInfosOfOneMessageIdAreOneKey()
        {
            var message = TestMessage.Create(Severity.Info, "text", null);
            var subMessage = new NewSubMessageProxy(message);

            var proxies = new HashSet<IProxyMessageInfo> { ProxyMessageInfoFactory.Create(message, true), ProxyMessageInfoFactory.Create(subMessage, true) };
            // One message seen directly and through NewSubMessageProxy has one id, so each set
            // keeps a single entry.
            var infos = new HashSet<IMessageInfo> { MessageDTOAssembler.CreateMessageInfo(message, English, true, false), MessageDTOAssembler.CreateMessageInfo(subMessage, English, true, false) };

            Assert.Single(proxies);
            Assert.Single(infos);
        }

        [Fact]
        public void NewSubMessageProxyReadsThroughAndKeepsTheEnglishSnapshot()
        {
            var parameter = new ParameterListItem(1234.5);
            var message = TestMessage.Create(Severity.Warning, "Value %1", new MessageDataTag<int>(5, Guid.Empty), parameter);

            var proxy = new NewSubMessageProxy(message);
            // The parameter changes after the proxy is built, which tells the snapshot apart from
            // the live text.
            parameter.Value = 99;

            Assert.Equal(message.Id, proxy.Id);
            Assert.Same(proxy, proxy.Data);
            Assert.Equal("Product", proxy.ProductName);
            Assert.Equal(message.Data.MessageCode, proxy.MessageCode);
            Assert.Equal(message.Data.Tag, proxy.Tag);
            // English comes from the text taken when the proxy was built, and any other culture is
            // filled from the live parameter, 99.
            Assert.Equal("Value 1234.5", proxy.GetMessageText(English, false));
            Assert.Equal("Value 99", proxy.GetMessageText(new CultureInfo("de-DE"), false));
        }
    }
}
