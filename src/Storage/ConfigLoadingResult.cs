namespace torneTec.Common.MessageHandler.Storage {
    /// <summary>
    /// Returns <see cref="ConfigLoader"/> results
    /// </summary>
    public sealed class ConfigLoadingResult
    {
        /// <summary>
        /// Gets or sets the name of the config file.
        /// </summary>
        /// <value>The name of the config file.</value>
        public string ConfigFile
        {
            get { return configFile; }
            set { configFile = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether configuration file was found (and loaded).
        /// </summary>
        /// <value><c>true</c> if [loaded]; otherwise, <c>false</c>.</value>
        public bool Loaded
        {
            get { return loaded; }
            set { loaded = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether values specified were usable.
        /// </summary>
        /// <value><c>true</c> if [all set]; otherwise, <c>false</c>.</value>
        public bool AllSet
        {
            get { return allSet; }
            set { allSet = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigLoadingResult"/> class.
        /// </summary>
        /// <param name="configFile">The config file.</param>
        public ConfigLoadingResult(string configFile)
        {
            // Loaded and AllSet start false and are raised by ConfigLoader only as loading
            // succeeds.
            this.configFile = configFile;
        }

        private string configFile;
        private bool loaded;
        private bool allSet;
    }
}
