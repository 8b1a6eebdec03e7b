namespace torneTec.Common.MessageHandler
{
    using System.Globalization;
    using System.Reflection;
    using torneTec.Common.MessageHandler.Storage;

    /// <summary>
    /// Class for holding the configuration settings for the message service as well as
    /// some root path settings.
    /// </summary>
    public static class MessageServiceConfiguration
    {
        #region Methods

        /// <summary>
        /// Create us an SettingsHolder instance and load all settings using the ConfigLoader class
        /// </summary>
        /// <returns></returns>
        private static SettingsHolder Load()
        {
            // Loading happens once, when the static field below is initialized on first use of
            // this class.
            return new SettingsHolder();
        }

        #endregion // Methods

        #region Public members

        /// <summary>
        /// Name of the port for service remoting purposes.
        /// </summary>
        public const string PortName = "torneTecMessageHandler";
        /// <summary>
        /// Name of the message service remoting application
        /// </summary>
        public const string MessageServiceName = "MessageService";

        /// <summary>
        /// Name of the serializer service remoting appliaction
        /// </summary>
        public const string SerializerName = "Serializer";

        /// <summary>
        /// Name of the message filter service remoting application
        /// </summary>
        public const string MessageFilterName = "MessageFilter";

        /// <summary>
        /// Name of the sponsor and recovery service remoting application
        /// </summary>
        public const string MessageSponsorName = "MessageSponsor";

        /// <summary>
        /// Name of the message handler used in endpoints.
        /// </summary>
        public const string MessageHandler = "MessageHandler";

        /// <summary>
        /// The nine placeholders are filled by the caller in order; {7:X} prints its argument as
        /// hexadecimal.
        /// </summary>
        public const string LogFormat = "{0} {1}:\t{2}\t{3}\t{4},{5}:{6} (0x{7:X},{8})";

        #region Properties

        /// <summary>
        /// Gets the default message ref weight.
        /// </summary>
        /// <value>The default message ref weight.</value>
        public static int MessageRefWeight
        {
            // This is 4 unless the config file supplies another parsable integer under the key
            // DefaultMessageRefWeight.
            get { return settings.DefaultMessageRefWeight; }
        }

        #endregion // Properties

        #endregion // Public members

        #region private classes

        /// <summary>
        /// Helper class for loading application configuration settings by using <see cref="ConfigLoader"/>.
        /// </summary>
        /// <remarks>The configuration in message service looks like:
        /// 	<![CDATA[
        ///  <appSettings>
        ///    <!-- the message weight use to clone a message.
        ///    When object owner create a stub, the original number will be reduced by this number.-->
        ///    <add key="DefaultMessageRefWeight" value="4" />
        ///    </appSettings>
        /// ]]>
        /// </remarks>
        private class SettingsHolder
        {
            #region constructor

            /// <summary>
            /// Initializes a new instance of the <see cref="SettingsHolder"/> class.
            /// </summary>
            public SettingsHolder()
            {
                // The file is the assembly path plus ".config", for example "Lib.dll" reads
                // "Lib.dll.config". Fixed en-US parsing keeps values independent of the machine
                // culture.
                this.LoadingResult = ConfigLoader.LoadMappedAppConfig(this, Assembly.GetExecutingAssembly().Location + ".config", new CultureInfo("en-US"));
            }

            #endregion // constructor

            #region members

            /// <summary>
            /// Indicates whether config file were found and values were present
            /// </summary>
            public ConfigLoadingResult LoadingResult;
            /// <summary>
            /// Default weight of a new stub.
            /// </summary>
            [ConfigElement]
            public int DefaultMessageRefWeight = 4;

            #endregion // members

            #region Methodss

            #region ToString
            public override string ToString()
            {
                return string.Format("ConfigurationSettings: DefaultMessageRefWeight={0}", DefaultMessageRefWeight);
            }

            #endregion // ToString

            #endregion // Methodss
        }

        #endregion // private classes

        #region private members

        /// <summary>
        /// A static initializer runs once per application domain. Later changes to the file are not
        /// picked up.
        /// </summary>
        private static SettingsHolder settings = Load();

        #endregion private members

    }
}
