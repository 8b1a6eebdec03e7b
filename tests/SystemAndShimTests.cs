/*
 * Checks the text report on the machine and user, and checks that the delegate and event shims
 * pass their calls straight through to the target.
 */
namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Globalization;
    using Xunit;

    public class SystemAndShimTests
    {
        [Fact]
        public void SystemReportNamesProcessorCountAndUser()
        {
            string report = SystemInfo.ToString(CultureInfo.InvariantCulture);

            // Each report line is a label padded to twenty characters, then a tab, then the value.
            Assert.Contains("Processor count     \t" + Environment.ProcessorCount, report);
            // Contains rather than Equal, so SystemInfo.UserName may hold more than the bare user
            // name.
            Assert.Contains(Environment.UserName, SystemInfo.UserName);
            Assert.Contains("User Name           \t" + SystemInfo.UserName, report);
        }

        [Fact]
        public void DelegateShimForwardsToItsTarget()
        {
            int received = 0;

            DelegateShim.Create<int>(value => received = value)(5);

            Assert.Equal(5, received);
        }

        [Fact]
        public void EventShimForwardsToItsTarget()
        {
            object sender = null;
            var args = new ServiceEventArgs("Product", 42);
            ServiceEventArgs received = null;

            // The shim must hand on the same sender and argument instances, not copies.
            EventShim.Create<ServiceEventArgs>((s, e) => { sender = s; received = e; })(this, args);

            Assert.Same(this, sender);
            Assert.Same(args, received);
        }
    }
}
