namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Globalization;
    using System.IO;
    using torneTec.Common.MessageHandler.Storage;
    using Xunit;

    public class ConfigLoaderTests
    {
        public class Settings
        {
            [ConfigElement]
            public int Count;

            [ConfigElement]
            public bool Enabled;

            [ConfigElement]
            public MessageCreateMode Mode;

            [ConfigElement]
            public TimeSpan Timeout { get; set; }

            [ConfigElement]
            public double Ratio;

            [ConfigElement(Name = "other.key")]
            public string Named;

            [ConfigElement(DefaultValue = 7)]
            public int Missing;

            public int NotMarked = 3;
        }

        private static string WriteConfig(string settings)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" + settings + "  </appSettings>\n</configuration>\n");
            return path;
        }

        [Fact]
        public void MappedConfigFillsMarkedMembersAndAppliesDefaults()
        {
            string path = WriteConfig(
                "<add key=\"Count\" value=\"12\" /><add key=\"Enabled\" value=\"true\" /><add key=\"Mode\" value=\"errorwarning\" />" +
                "<add key=\"Timeout\" value=\"00:05:00\" /><add key=\"Ratio\" value=\"1.5\" /><add key=\"other.key\" value=\"named\" />" +
                "<add key=\"NotMarked\" value=\"9\" />");
            var settings = new Settings();

            ConfigLoadingResult result = ConfigLoader.LoadMappedAppConfig(settings, path, new CultureInfo("en-US"));
            File.Delete(path);

            Assert.True(result.Loaded);
            Assert.False(result.AllSet);
            Assert.Equal(path, result.ConfigFile);
            Assert.Equal(12, settings.Count);
            Assert.True(settings.Enabled);
            Assert.Equal(MessageCreateMode.ErrorWarning, settings.Mode);
            Assert.Equal(TimeSpan.FromMinutes(5), settings.Timeout);
            Assert.Equal(1.5, settings.Ratio);
            Assert.Equal("named", settings.Named);
            Assert.Equal(7, settings.Missing);
            Assert.Equal(3, settings.NotMarked);
        }

        [Fact]
        public void AnUnknownEnumNameFailsAloneAndLaterMembersStillFill()
        {
            string path = WriteConfig("<add key=\"Mode\" value=\"nonsense\" /><add key=\"Ratio\" value=\"1.5\" />");
            var settings = new Settings();

            ConfigLoadingResult result = ConfigLoader.LoadMappedAppConfig(settings, path, new CultureInfo("en-US"));
            File.Delete(path);

            Assert.False(result.AllSet);
            Assert.Equal(1.5, settings.Ratio);
            Assert.Equal(7, settings.Missing);
        }

        public class CountOnly
        {
            [ConfigElement]
            public int Count;
        }

        [Theory]
        [InlineData("12", true, 12)]
        [InlineData("1,000", false, 0)]
        public void AllSetOnlyWhenEveryValueParses(string value, bool allSet, int expected)
        {
            string path = WriteConfig("<add key=\"Count\" value=\"" + value + "\" />");
            var settings = new CountOnly();

            ConfigLoadingResult result = ConfigLoader.LoadMappedAppConfig(settings, path, CultureInfo.InvariantCulture);
            File.Delete(path);

            Assert.Equal(allSet, result.AllSet);
            Assert.Equal(expected, settings.Count);
        }

        [Fact]
        public void AppConfigIsReadFromTheAppDomainsConfigFile()
        {
            var settings = new CountOnly();

            ConfigLoadingResult result = ConfigLoader.LoadAppConfig(settings, CultureInfo.InvariantCulture);

            Assert.True(result.Loaded);
            Assert.True(result.AllSet);
            Assert.Equal(21, settings.Count);
        }
    }
}
