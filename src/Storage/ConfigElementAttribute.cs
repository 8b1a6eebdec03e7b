namespace torneTec.Common.MessageHandler.Storage {
    using System;


    /// <summary>
    /// Use this Attribute to specify fields witch should be set by user configuration file.
    /// </summary>
    [AttributeUsageAttribute(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ConfigElementAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [has name].
        /// </summary>
        /// <value><c>true</c> if [has name]; otherwise, <c>false</c>.</value>
        public bool HasName
        {
            // Only null means "no name"; an empty string still counts as a name and is used as the
            // key.
            get { return name != null; }
        }

        /// <summary>
        /// Gets a value indicating whether [has default value].
        /// </summary>
        public bool HasDefaultValue
        {
            // A null default means none is set, so null itself can never serve as a default value.
            get { return defaultValue != null; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigElementAttribute"/> class.
        /// </summary>
        public ConfigElementAttribute()
        { }

        private string name;

        private object defaultValue;
    }
}
