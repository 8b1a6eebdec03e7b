namespace torneTec.Common.MessageHandler.Storage {
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// This class is used to load configuration settings from the Application configuration
    /// </summary>
    public sealed class ConfigLoader
    {
        #region ConfigSectionWrapper Classes
        /// <summary>
        /// Abstract base class for wrapping common ConfigurationSection access methods.
        /// </summary>
        internal abstract class ConfigSectionWrapperBase
        {
            /// <summary>
            /// The wrapped section as handed in; a subclass casts it to the concrete section type
            /// it reads from.
            /// </summary>
            protected ConfigurationSection configSect;

            protected ConfigSectionWrapperBase(ConfigurationSection configSect)
            {
                this.configSect = configSect;
            }

            /// <summary>
            /// Reads the value stored in <paramref name="key"/> from the associated config section.
            /// The loader assumes that the stored value is always a string.
            /// If no key was found the method should return null.
            /// </summary>
            /// <param name="key"></param>
            /// <returns></returns>
            public abstract object GetValue(string key);
        }

        /// <summary>
        /// Provides access to a AppSettingsSection
        /// </summary>
        internal class AppConfigSectionWrapper : ConfigSectionWrapperBase
        {
            AppSettingsSection appSection;
            
            public AppConfigSectionWrapper(ConfigurationSection configSect)
                : base(configSect)
            {
                // GetValue reads through this field, so the wrapper is only usable with an
                // AppSettingsSection.
                appSection = configSect as AppSettingsSection;
            }

            public override object GetValue(string key)
            {
                // The Settings indexer gives null for an unknown key, and that null is returned so
                // the loader treats the key as missing.
                KeyValueConfigurationElement elem = appSection.Settings[key];
                string val = null;
                if (elem != null)
                {
                    val = elem.Value;
                }
                return val;
            }
        }

        #endregion // ConfigSectionWrapper Classes

        #region ConfigElement Classes
        private abstract class ConfigElementBase
        {
            protected MemberInfo memberInfo;
            protected ConfigLoader loader;
            protected ConfigElementAttribute configAttr;

            protected ConfigElementBase(ConfigLoader loader, MemberInfo mi, ConfigElementAttribute configAttr)
            {
                this.loader = loader;
                this.memberInfo = mi;
                this.configAttr = configAttr;
            }

            /// <summary>
            /// Set value to destination. If value does not exist DefaultValue will be set if available.
            /// If desired value could not be parsed to destined value-type the <value>SetValue(...)</value>
            /// will return false, otherwise true
            /// </summary>
            /// <param name="destination"></param>
            /// <returns></returns>
            public bool SetValue(object destination)
            {
                // A missing or unparsable value applies the attribute default and reports false,
                // so Fill can tell that not every member was read from the file.
                object val;
                if (!this.GetValueFromConfig(ValueType, out val))
                {
                    this.SetDefaultValue(destination);
                    return false;
                }

                SetElementValue(destination, val);
                return true;
            }

            public void SetDefaultValue(object destination)
            {
                object val;
                // The default is kept as an object and turned into text and parsed with the loader
                // culture. For example, DefaultValue = 4 on an int member becomes "4". If that
                // parse fails, the member keeps its current value.
                if (this.configAttr.HasDefaultValue)
                {
                    if (ParseValue(ValueType, Convert.ToString(configAttr.DefaultValue, loader.Language), out val))
                    {
                        SetElementValue(destination, val);
                    }
                }
            }

            protected abstract void SetElementValue(object destination, object value);

            public abstract Type ValueType { get; }

            /// <summary>
            /// Returns the key that will be used to determine the value from AppSettings
            /// </summary>
            public string ConfigKey
            {
                get
                {
                    // An explicit Name on the attribute replaces the member name as the lookup
                    // key.
                    if (this.configAttr.HasName)
                    {
                        return this.configAttr.Name;
                    }
                    else
                    {
                        return this.memberInfo.Name;
                    }
                }
            }

            /// <summary>
            /// Get's the config value as target ValueType. The returned value is supplied in <value>value</value>.
            /// If the value could not be parsed as destination ValueType the method will return false.
            /// </summary>
            /// <param name="type"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            private bool GetValueFromConfig(Type type, out object value)
            {
                // Whatever the reader returns that is not a string is turned into null by the
                // as-cast and handled like a missing key.
                string strVal = loader.ConfigReader(ConfigKey) as string;
                if (strVal == null)
                {
                    value = null;
                    return false;
                }
                return ParseValue(type, strVal, out value);
            }

            /// <summary>
            /// Parses the string <paramref name="strVal"/> and returns it interpreted as <paramref name="type"/>.
            /// If target destination value type is an enumeration, the string is taken to resolve to a member
            /// (case-insensitive).
            /// </summary>
            /// <param name="type"></param>
            /// <param name="strVal"></param>
            /// <param name="value"></param>
            /// <returns></returns>
            private bool ParseValue(Type type, string strVal, out object value)
            {
                // Only the types below are supported. Any other member type, or a null string,
                // ends at the false return at the bottom.
                if (strVal != null)
                {
                    // If target type is string we take the string as value
                    if (type == typeof(string))
                    {
                        value = strVal;
                        return true;
                    }
                    // if target type is bool we parse string to bool
                    else if (type == typeof(bool))
                    {
                        bool boolVal;
                        if (bool.TryParse(strVal, out boolVal))
                        {
                            value = boolVal;
                            return true;
                        }
                    }
                    else if (type == typeof(int))
                    {
                        int intVal;
                        // NumberStyles.Integer allows only a sign and surrounding white space, so
                        // "1,000" is rejected in every culture.
                        if (int.TryParse(strVal, NumberStyles.Integer, loader.Language, out intVal))
                        {
                            value = intVal;
                            return true;
                        }
                    }
                    else if (type == typeof(uint))
                    {
                        uint uintVal;
                        if (uint.TryParse(strVal, NumberStyles.Integer, loader.Language, out uintVal))
                        {
                            value = uintVal;
                            return true;
                        }
                    }
                    else if (type == typeof(TimeSpan))
                    {
                        TimeSpan ts;
                        // TimeSpan is parsed without the loader culture. For example, "00:05:00"
                        // gives five minutes.
                        if (TimeSpan.TryParse(strVal, out ts))
                        {
                            value = ts;
                            return true;
                        }
                    }
                    else if (type == typeof(double))
                    {
                        double dval;
                        // NumberStyles.Float takes the decimal separator from the loader culture:
                        // "1.5" parses under en-US, while de-DE expects "1,5". Thousands
                        // separators are not allowed.
                        if (double.TryParse(strVal, NumberStyles.Float, loader.language, out dval))
                        {
                            value = dval;
                            return true;
                        }
                    }
                    else if (type == typeof(DateTime))
                    {
                        DateTime dt;
                        if (DateTime.TryParse(strVal, loader.Language, DateTimeStyles.None, out dt))
                        {
                            value = dt;
                            return true;
                        }
                    }
                    else if (type == typeof(long))
                    {
                        long val;
                        if (long.TryParse(strVal, NumberStyles.Integer, loader.language, out val))
                        {
                            value = val;
                            return true;
                        }
                    }
                    else if (type == typeof(Version))
                    {
                        // The Version constructor throws on a malformed string. The empty catch
                        // turns that into a parse failure.
                        try
                        {
                            value = new Version(strVal);
                            return true;
                        }
                        catch
                        {
                        }
                    }
                    else if (type.IsEnum)
                    {
                        // Enum.Parse throws on a name that is no member; the catch turns that into
                        // a parse failure.
                        try
                        {
                            value = Enum.Parse(type, strVal, true);
                            return true;
                        }
                        catch (ArgumentException)
                        {
                        }
                    }
                }
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Wraps a FieldInfo to provide functionality used by ConfigLoader.
        /// </summary>
        private class ConfigFieldElement : ConfigElementBase
        {
            FieldInfo field;

            public ConfigFieldElement(ConfigLoader loader, FieldInfo field, ConfigElementAttribute configAttr)
                : base(loader, field, configAttr)
            {
                this.field = field;
            }

            protected override void SetElementValue(object destination, object value)
            {
                this.field.SetValue(destination, value);
            }

            public override Type ValueType
            {
                get { return this.field.FieldType; }
            }
        }

        /// <summary>
        /// Wraps a PropertyInfo to provide functionality used by ConfigLoader.
        /// </summary>
        private class ConfigPropertyElement : ConfigElementBase
        {
            PropertyInfo property;

            public ConfigPropertyElement(ConfigLoader loader, PropertyInfo property, ConfigElementAttribute configAttr)
                : base(loader, property, configAttr)
            {
                this.property = property;
            }

            protected override void SetElementValue(object destination, object value)
            {
                this.property.SetValue(destination, value, null);
            }

            public override Type ValueType
            {
                get { return this.property.PropertyType; }
            }
        }

        #endregion // ConfigElement Classes

        internal delegate object ConfigValueReader(string keyName);

        private CultureInfo language;
        /// <summary>
        /// Wrapped access to ConfigurationSection. ConfigLoader uses this delegate to invoke 
        /// the appropriate Get(key) method of ConfigurationSection
        /// </summary>
        private ConfigValueReader configReader;
        private List<ConfigElementBase> configElements = new List<ConfigElementBase>();

        #region Construction

        private ConfigLoader(Type destType, ConfigValueReader configReader, CultureInfo language)
        {
            // A null culture falls back to the current culture, so number and date parsing then
            // depend on the machine settings.
            this.configReader = configReader;
            this.language = language;
            if (this.language == null)
            {
                this.language = CultureInfo.CurrentCulture;
            }

            // Create ConfigElements
            foreach (FieldInfo fi in destType.GetFields())
            {
                // skip non-public, static, readonly and constant fields
                if (!fi.IsPublic || fi.IsStatic || fi.IsInitOnly || fi.IsLiteral)
                {
                    continue;
                }
                // Only members with exactly one ConfigElementAttribute take part. Any other public
                // member is left as it is.
                ConfigElementAttribute configAttr = GetAttribute(fi);
                if (configAttr != null)
                {
                    this.configElements.Add(new ConfigFieldElement(this, fi, configAttr));
                }
            }

            // Create ConfigElements
            foreach (PropertyInfo pi in destType.GetProperties())
            {
                // skip unsettable properties
                if (!pi.CanWrite)
                {
                    continue;
                }
                // Only properties with a setter get here, because SetElementValue writes through
                // PropertyInfo.SetValue.
                ConfigElementAttribute configAttr = GetAttribute(pi);
                if (configAttr != null)
                {
                    this.configElements.Add(new ConfigPropertyElement(this, pi, configAttr));
                }
            }
        }

        #endregion // Construction

        #region Static methods

        /// <summary>
        /// Load AppSettings section of application (.config) configuration file
        /// into destination object 
        /// –Overload & Language support–
        /// </summary>
        /// <param name="destination"></param>
        /// <returns></returns>
        public static ConfigLoadingResult LoadAppConfig(Object destination, CultureInfo language)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            ConfigLoader loader = null;
            ConfigLoadingResult result = new ConfigLoadingResult(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            try
            {
                // If reading AppSettings throws before the loader exists, no defaults are applied.
                // The destination keeps its initializers, and AllSet is still reported true.
                loader = new ConfigLoader(destination.GetType(), ConfigurationManager.AppSettings.Get, language);
                result.Loaded = true;
                result.AllSet = loader.Fill(destination);
            }
            catch (ConfigurationErrorsException)
            {
                if (loader != null)
                {
                    loader.SetDefaultValues(destination);
                }
                result.AllSet = true;
            }
            catch
            {
            }
            // Any exception other than ConfigurationErrorsException is swallowed. The result then
            // carries whatever flags were set before the failure.
            return result;
        }

        public static ConfigLoadingResult LoadMappedAppConfig(Object destination, string configPath, CultureInfo language)
        {
            if (destination == null)
            {
                throw new ArgumentNullException("destination");
            }
            if (configPath == null)
            {
                throw new ArgumentNullException("configPath");
            }
            ConfigLoader loader = null;
            ConfigLoadingResult result = new ConfigLoadingResult(configPath);
            try
            {
                ExeConfigurationFileMap cfgFileMap = new ExeConfigurationFileMap();
                cfgFileMap.ExeConfigFilename = configPath;
                Configuration config = ConfigurationManager.OpenMappedExeConfiguration(cfgFileMap, ConfigurationUserLevel.None);
                // Loaded is set only after the mapped file was opened without an exception.
                result.Loaded = true;
                loader = new ConfigLoader(destination.GetType(), new AppConfigSectionWrapper(config.AppSettings).GetValue, language);
                result.AllSet = loader.Fill(destination);
            }
            catch (ConfigurationErrorsException)
            {
                if (loader != null)
                {
                    loader.SetDefaultValues(destination);
                }
                result.AllSet = true;
            }
            catch
            {
            }
            return result;
        }

        private static ConfigElementAttribute GetAttribute(MemberInfo mi)
        {
            object[] attrs = mi.GetCustomAttributes(typeof(ConfigElementAttribute), false);
            // The attribute does not allow multiple instances, so a member carries at most one.
            if (attrs.Length == 1)
            {
                return (ConfigElementAttribute)attrs[0];
            }

            return null;
        }

        #endregion // Static methods

        #region Non-Static methods

        private bool Fill(object destination)
        {
            // A destination type with no marked members reports AllSet as false.
            if (this.configElements.Count == 0)
            {
                // Nothing to configure
                return false;
            }
            // This stays true only if every element was read and parsed. The loop never stops
            // early, so each member still gets its value or its default.
            bool allSet = true;
            foreach (ConfigElementBase confElement in this.configElements)
            {
                if (!confElement.SetValue(destination))
                {
                    allSet = false;
                }
            }
            return allSet;
        }

        private void SetDefaultValues(Object destination)
        {
            // Applies only attribute defaults. Members without a DefaultValue keep their current
            // value.
            foreach (ConfigElementBase confElement in this.configElements)
            {
                confElement.SetDefaultValue(destination);
            }
        }

        #endregion // Non-Static methods

        #region Properties
        internal ConfigValueReader ConfigReader { get { return this.configReader; } }

        internal CultureInfo Language { get { return this.language; } }
        #endregion // Properties
    }
}
