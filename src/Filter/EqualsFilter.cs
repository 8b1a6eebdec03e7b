namespace torneTec.Common.MessageHandler.Filter
{
    using System;
    using System.Globalization;

    #region Obsolete

    [Serializable]
    [Obsolete("Due to performance reasons it's not recommended to use this filter anymore. Use MultiFilterRule instead.")]
    public class EqualsFilter<T>: FilterRule, IFilterRule
        where T: IEquatable<T>
    {
        private T compareValue;

        public EqualsFilter(MessageType messageType, string propertyName, T compareValue)
            :base(messageType, propertyName)
        {
            this.compareValue = compareValue;
        }
        #region IFilterRule methods

        /// <summary>
        /// Executes the filter.
        /// </summary>
        /// <param name="language">The current language.</param>
        /// <param name="message">The message.</param>
        /// <returns>
        /// 	<c>true</c> if the filter allows the specified message; <c>false</c> otherwise.
        /// </returns>
        public bool ExecuteFilter(CultureInfo language, IMessage message)
        {
            // The property value is cast to T. For a value type T the stored value must be exactly
            // that type to unbox.
            T value = (T)GetPropertyValue(message);

            // The null check matters only for reference types; a value type is never null here.
            return value != null && value.Equals(this.compareValue);
        }
        #endregion
    }

    #endregion
}
