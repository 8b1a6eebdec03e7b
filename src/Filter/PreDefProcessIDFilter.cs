namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Predefined ProcessID filter rule
	/// </summary>
	[Serializable]
	public sealed class PreDefProcessIdFilter : IFilterRule
    {
		/// <summary>
		/// processID of the message
		/// </summary>
		private int filterProcessID;

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefProcessIdFilter"/> class.
		/// </summary>
		/// <param name="filterProcessID">The id of the process with generated the message.</param>
		public PreDefProcessIdFilter(int filterProcessID)
        {
			this.filterProcessID = filterProcessID;
        }

		/// <summary>
		/// Executes the filter on the given message.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
        {
			// Reads message.Data, so a null message or missing data throws instead of returning
			// false.
			return this.filterProcessID == message.Data.ProcessId;
        }
    }
}
