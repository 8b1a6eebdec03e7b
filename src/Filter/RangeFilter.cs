using System;
using System.Globalization;

namespace torneTec.Common.MessageHandler.Filter
{
    /// <summary>
    /// A RangeFilter is used to determine if a value, identified by an object of class MessageType, lies in a given numerical range.
    /// </summary>
    /// <typeparam name="T">The type of the value for which the range should be evaluated</typeparam>
    [Serializable]
    [Obsolete("Due to performance reasons it's not recommended to use this filter anymore. " +
              "Use MultiFilterRule instead.")]
    public class RangeFilter<T> : FilterRule, IFilterRule where T:IComparable<T>
    {
        private T minValue;
        private T maxValue;
        private bool minValueIncluded;
        private bool maxValueIncluded;

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeFilter{T}"/> class.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="minValue">The minimum value.</param>
        /// <param name="maxValue">The maximum value.</param>
        /// <param name="minValueIncluded">if set to <c>true</c> the minValue belongs to the range.</param>
        /// <param name="maxValueIncluded">if set to <c>true</c> the maxValue belongs to the range.</param>
        public RangeFilter(MessageType messageType, string propertyName, T minValue, T maxValue, bool minValueIncluded, bool maxValueIncluded) 
            : base(messageType, propertyName)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.minValueIncluded = minValueIncluded;
            this.maxValueIncluded = maxValueIncluded;
        }

        /// <summary>
        /// The lower bound of the range is included, while the upper bound is not.
        /// </summary>
        public RangeFilter(MessageType messageType, string propertyName, T minValue, T maxValue)
            : base(messageType, propertyName)
        {
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.minValueIncluded = true;
            this.maxValueIncluded = false;
        }

        /// <summary>
        /// Checks whether the property value of the message lies within the range.
        /// </summary>
        /// <param name="language">The language setting of the current user</param>
        /// <param name="message">The message to check</param>
        /// <returns>True, if the value lies within the range.</returns>
        public bool ExecuteFilter(CultureInfo language, IMessage message)
        {
            //determine the current value
            T currentValue = (T)GetPropertyValue(message);
            // For value types this is always true, so only a reference-type value can be rejected
            // as null.
            if (currentValue != null)
            {
                //check if the current value is within the range
                bool inMinRange;
                // A null bound leaves that side of the range open.
                if (this.minValue != null)
                {
                    if (minValueIncluded)
                    {
                        // With the two-bound constructor the range is [min, max): min 10 and max
                        // 20 accept 10 and 19 but not 20.
                        inMinRange = currentValue.CompareTo(this.minValue) >= 0;
                    }
                    else
                    {
                        inMinRange = currentValue.CompareTo(this.minValue) > 0;
                    }
                }
                else
                {
                    inMinRange = true;
                }

                bool inMaxRange;
                if (this.maxValue != null)
                {
                    if (this.maxValueIncluded)
                    {
                        inMaxRange = currentValue.CompareTo(this.maxValue) <= 0;
                    }
                    else
                    {
                        inMaxRange = currentValue.CompareTo(this.maxValue) < 0;
                    }
                }
            else
                {
                    inMaxRange = true;

                }

                return inMinRange && inMaxRange;
                
            }

            // A missing value never passes, even when both bounds are open.
            return false;
        }
    }    
}
