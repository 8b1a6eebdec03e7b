namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Filter;
    using torneTec.Common.MessageHandler.Storage;
    using Xunit;

    public class PreDefFilterTests
    {
        private static readonly Guid Job = Guid.NewGuid();

        private static bool Run(IFilterRule rule, IMessage message)
        {
            return rule.ExecuteFilter(new CultureInfo("en-US"), message);
        }

        [Fact]
        public void ProcessProductTextAndNonVirtualFilters()
        {
            var message = TestMessage.Create(Severity.Info, "Disk %1 full", null, "C:");
            var virtualMessage = new TestMessage(MessageDataFactory.CreateVirtual(), string.Empty);
            int processId = Process.GetCurrentProcess().Id;

            Assert.True(Run(new PreDefProcessIdFilter(processId), message));
            Assert.False(Run(new PreDefProcessIdFilter(processId + 1), message));
            Assert.True(Run(new PreDefProductNameFilter("Product"), message));
            Assert.False(Run(new PreDefProductNameFilter("product"), message));
            Assert.True(Run(new PreDefMessageTextFilter("Disk C: full"), message));
            Assert.False(Run(new PreDefMessageTextFilter("Disk %1 full"), message));
            Assert.True(Run(new PreDefNonVirtualFilter(), message));
            Assert.False(Run(new PreDefNonVirtualFilter(), virtualMessage));
        }

        [Theory]
        [InlineData(MessageCreateMode.Verbose, Severity.Trace, true)]
        [InlineData(MessageCreateMode.ErrorWarningMessage, Severity.Question, true)]
        [InlineData(MessageCreateMode.ErrorWarningMessage, Severity.Trace, false)]
        [InlineData(MessageCreateMode.ErrorWarning, Severity.Warning, true)]
        [InlineData(MessageCreateMode.ErrorWarning, Severity.Info, false)]
        [InlineData(MessageCreateMode.Error, Severity.SystemError, true)]
        [InlineData(MessageCreateMode.Error, Severity.Warning, false)]
        [InlineData(MessageCreateMode.None, Severity.Error, false)]
        public void ByCreateModeFilterPassesSeveritiesOfItsMode(MessageCreateMode mode, Severity severity, bool expected)
        {
            Assert.Equal(expected, Run(new PreDefByCreateModeFilter(mode), TestMessage.Create(severity, "text", null)));
        }

        [Fact]
        public void MessageTagFilterMatchesIdentifierAndValue()
        {
            var message = TestMessage.Create(Severity.Info, "text", new MessageDataTag<int>(5, Job));
            var untagged = TestMessage.Create(Severity.Info, "text", null);

            Assert.True(Run(new PreDefMessageTagFilter(new MessageTagFilterValue { Identifier = Job, Value = 5 }), message));
            Assert.False(Run(new PreDefMessageTagFilter(new MessageTagFilterValue { Identifier = Job, Value = 6 }), message));
            Assert.False(Run(new PreDefMessageTagFilter(5), message));
            Assert.True(Run(new PreDefMessageTagFilter(5, Job), message));
            Assert.False(Run(new PreDefMessageTagFilter(5, Job), untagged));
        }

        [Fact]
        public void ParentFilterChecksDirectParentOrTheWholeChain()
        {
            var root = TestMessage.Create(Severity.Info, "root", null);
            var parent = TestMessage.Create(Severity.Info, "parent", null);
            var child = TestMessage.Create(Severity.Info, "child", null);
            parent.Parent = root;
            child.Parent = parent;

            Assert.True(Run(new PreDefParentFilter(parent.Id, false), child));
            Assert.False(Run(new PreDefParentFilter(root.Id, false), child));
            Assert.True(Run(new PreDefParentFilter(root.Id, true), child));
            Assert.False(Run(new PreDefParentFilter(child.Id, true), child));
            Assert.False(Run(new PreDefParentFilter(root.Id, true), root));
        }
    }
}
