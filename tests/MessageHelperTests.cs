namespace torneTec.Common.MessageHandler.Tests
{
    using System.Globalization;
    using Xunit;

    public class MessageHelperTests
    {
        private const string NotEnoughParameter = "There are not enough parameter items available for message text replacement.";

        [Theory]
        [InlineData("en-US", "1234.5 of x")]
        [InlineData("de-DE", "1234,5 of x")]
        public void PlaceholdersAreFilledPerCulture(string culture, string expected)
        {
            var parameters = new IParameterListItem[] { new ParameterListItem(1234.5), new ParameterListItem("x") };

            Assert.Equal(expected, MessageHelper.ReplaceParameterPlaceholder("%1 of %2", parameters, new CultureInfo(culture), false));
        }

        [Theory]
        [InlineData(true, "see ¡2:Manual¡")]
        [InlineData(false, "see Manual")]
        public void LinkParameterIsKeptOnlyWhenPreserved(bool preserve, string expected)
        {
            var parameters = new IParameterListItem[] { new ParameterListItem(1), new ParameterListItem("Manual", "help://manual") };

            Assert.Equal(expected, MessageHelper.ReplaceParameterPlaceholder("see %2", parameters, CultureInfo.InvariantCulture, preserve));
        }

        [Fact]
        public void PlaceholderPastTheParametersGivesNotEnoughParameterText()
        {
            var parameters = new IParameterListItem[] { new ParameterListItem(1) };

            Assert.Equal(NotEnoughParameter, MessageHelper.ReplaceParameterPlaceholder("%1 and %2", parameters, CultureInfo.InvariantCulture, false));
        }

        [Theory]
        [InlineData("no placeholder", "no placeholder")]
        [InlineData("value %1", NotEnoughParameter)]
        public void NullParameterListCountsAsEmpty(string text, string expected)
        {
            Assert.Equal(expected, MessageHelper.ReplaceParameterPlaceholder(text, null, null, false));
        }
    }
}
