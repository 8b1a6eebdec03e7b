namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;
	using System.Text.RegularExpressions;
	using System.Threading;

	/// <summary>
	/// Class for regular expression filtering
	/// </summary>
	[global::System.Obsolete("Due to performance reasons it's not recommended to use this filter anymore. Use MultiFilterRule instead.")]
	[Serializable]
	public class RegExFilter : FilterRule, IFilterRule
	{
		/// <summary>
		/// Holds the regular expression
		/// </summary>
		private Regex expression;

		/// <summary>
		/// Initializes a new instance of the <see cref="RegExFilter"/> class.
		/// </summary>
		/// <param name="messageType">The whole object or just a specific property to match (ref. <see cref="MessageType"/>)</param>
		/// <param name="propertyName">If messageType is Property message. This is the name of this Property to match</param>
		/// <param name="pattern">The regular expression</param>
		public RegExFilter(MessageType messageType, string propertyName, string pattern)
			: base(messageType, propertyName)
		{
			// The pattern is compiled once here; an invalid pattern throws at construction rather
			// than during filtering.
			this.expression = new Regex(pattern);
		}

		/// <summary>
		/// Executes the filter on the given message.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
		{
			// change the culture as required for the message text
			CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
			// The thread culture is switched because value.ToString() below formats numbers and
			// dates with the current culture.
			Thread.CurrentThread.CurrentCulture = language;

			try
			{
				// get property value
				object value = this.GetPropertyValue(message);

				// returns true if the regular expression can be found
				if (value != null)
				{
					// Matching is on the string form, so a non-string property matches by its
					// culture-dependent text.
					return this.expression.IsMatch(value.ToString());
				}

				// A missing property or null value never matches.
				return false;
			}
			finally
			{
				// change culture back
				Thread.CurrentThread.CurrentCulture = oldCulture;
			}
		}
	}
}
