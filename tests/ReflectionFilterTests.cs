/*
 * Tests the filters that read one named property from a message, from its data or its code, and
 * test the value they find. Every test runs against the shared warning message built by
 * TestMessage.Create with no parameters. The equality and range filters are called with a null
 * language, and the regular expression filter is called with the invariant culture. MessageType
 * picks the object that holds the property: the data for ProcessId, ProductName and ModuleName,
 * the code for Version, and the message itself for IsVirtual.
 */
#pragma warning disable 618
namespace torneTec.Common.MessageHandler.Tests
{
    using System.Diagnostics;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Filter;
    using Xunit;

    public class ReflectionFilterTests
    {
        /// <summary>
        /// Every test reads this one message and none of them changes it, so all of them can share
        /// it.
        /// </summary>
        private static readonly IMessage Message = TestMessage.Create(Severity.Warning, "text", null);

        [Fact]
        public void EqualsFilterComparesAProperty()
        {
            // The data is expected to carry the id of the process that created it, and Create runs
            // in this same process.
            int processId = Process.GetCurrentProcess().Id;

            Assert.True(new EqualsFilter<int>(MessageType.MessageData, "ProcessId", processId).ExecuteFilter(null, Message));
            Assert.False(new EqualsFilter<int>(MessageType.MessageData, "ProcessId", processId + 1).ExecuteFilter(null, Message));
            Assert.True(new EqualsFilter<string>(MessageType.MessageData, "ProductName", "Product").ExecuteFilter(null, Message));
            // IsVirtual is read from the message itself, and Create builds it with false.
            Assert.True(new EqualsFilter<bool>(MessageType.Message, "IsVirtual", false).ExecuteFilter(null, Message));
        }

        /// <summary>
        /// With Version 1, [1,2] passes only when the lower bound is included, and [0,1] passes
        /// only when the upper bound is included.
        /// </summary>
        [Theory]
        [InlineData(1, 2, true, false, true)]
        [InlineData(1, 2, false, false, false)]
        [InlineData(0, 1, false, true, true)]
        [InlineData(0, 1, false, false, false)]
        public void RangeFilterIncludesOrExcludesItsBounds(int min, int max, bool minIncluded, bool maxIncluded, bool expected)
        {
            // The message's version is 1.
            var rule = new RangeFilter<int>(MessageType.MessageCode, "Version", min, max, minIncluded, maxIncluded);

            Assert.Equal(expected, rule.ExecuteFilter(null, Message));
        }

        [Fact]
        public void RangeFilterWithTwoBoundsIncludesOnlyTheLowerOne()
        {
            // The four-argument constructor keeps the lower bound and drops the upper one: 1 is in
            // [1,2) but not in [0,1).
            Assert.True(new RangeFilter<int>(MessageType.MessageCode, "Version", 1, 2).ExecuteFilter(null, Message));
            Assert.False(new RangeFilter<int>(MessageType.MessageCode, "Version", 0, 1).ExecuteFilter(null, Message));
        }

        [Fact]
        public void RegExFilterMatchesThePropertyText()
        {
            CultureInfo language = CultureInfo.InvariantCulture;

            Assert.True(new RegExFilter(MessageType.MessageData, "ModuleName", "^Mod").ExecuteFilter(language, Message));
            Assert.False(new RegExFilter(MessageType.MessageData, "ModuleName", "^Prod").ExecuteFilter(language, Message));
            // A property that does not exist makes the filter return false, even for a pattern
            // such as ".*" that matches any text.
            Assert.False(new RegExFilter(MessageType.MessageData, "NoSuchProperty", ".*").ExecuteFilter(language, Message));
        }
    }
}
