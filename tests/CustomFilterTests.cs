namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using torneTec.Common.MessageHandler.Filter;
    using Xunit;

    public class CustomFilterTests
    {
        private static readonly Guid Job = Guid.NewGuid();

        public static IEnumerable<object[]> Rows()
        {
            // The message: Warning, OkCancel, main module 5, sub module 2, code 7, product "Product", tag (5, Job), button OK.
            yield return new object[] { MessageFilterProperty.DefaultButton, DialogResultCode.OK, MessageFilterOperator.Equals, true };
            yield return new object[] { MessageFilterProperty.IsVirtual, false, MessageFilterOperator.NotEquals, false };
            yield return new object[] { MessageFilterProperty.ProductName, "Other", MessageFilterOperator.NotEquals, true };
            yield return new object[] { MessageFilterProperty.Severity, Severity.Error, MessageFilterOperator.SmallerThan, true };
            yield return new object[] { MessageFilterProperty.DialogInfo, DialogFormat.OkCancel, MessageFilterOperator.GreaterThan, false };
            yield return new object[] { MessageFilterProperty.MainModuleNumber, 4, MessageFilterOperator.GreaterThan, true };
            yield return new object[] { MessageFilterProperty.SubModuleNumber, 3, MessageFilterOperator.GreaterOrEqual, false };
            yield return new object[] { MessageFilterProperty.MessageCode, 7, MessageFilterOperator.SmallerOrEqual, true };
            yield return new object[] { MessageFilterProperty.MessageDataTag, new MessageDataTag<int>(6, Job), MessageFilterOperator.SmallerOrEqual, true };
        }

        [Theory]
        [MemberData(nameof(Rows))]
        public void FilterComparesOneProperty(MessageFilterProperty property, object value, MessageFilterOperator filterOperator, bool expected)
        {
            var message = TestMessage.Create(Severity.Warning, "text", new MessageDataTag<int>(5, Job));
            message.DefaultButton = DialogResultCode.OK;

            IFilterRule rule = CustomMessageFilterFactory.CreateCustomFilter(property, value, filterOperator);

            Assert.Equal(expected, rule.ExecuteFilter(CultureInfo.InvariantCulture, message));
        }

        [Fact]
        public void WithoutOperatorTheFilterTestsEquality()
        {
            var message = TestMessage.Create(Severity.Warning, "text", null);

            Assert.True(MultiFilterRule.CreateCustomFilter(MessageFilterProperty.Severity, Severity.Warning).ExecuteFilter(null, message));
            Assert.False(MultiFilterRule.CreateCustomFilter(MessageFilterProperty.Severity, Severity.Error).ExecuteFilter(null, message));
        }

        [Fact]
        public void UnsupportedPropertyThrows()
        {
            Assert.Throws<ArgumentException>(() => CustomMessageFilterFactory.CreateCustomFilter((MessageFilterProperty)99, 1));
        }

        [Fact]
        public void ValueOfWrongTypeThrowsInvalidCast()
        {
            Assert.Throws<InvalidCastException>(() => CustomMessageFilterFactory.CreateCustomFilter(MessageFilterProperty.MainModuleNumber, "5"));
        }
    }
}
