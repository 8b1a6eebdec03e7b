using System;
using System.Globalization;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler.Filter {
	/// <summary>
	/// A very general filter implementation which returns
	/// <see langword="true"/> if and only if the message text
	/// of the filtered message is equal to the defined text.
	/// </summary>
	[Serializable]
	public sealed class PreDefMessageTextFilter : IFilterRule {
		private String msgText;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="PreDefMessageTextFilter"/> class.
		/// </summary>
		/// <param name="messageText">The message text to filter."</param>
		public PreDefMessageTextFilter(String messageText) {
			// A null messageText is not rejected here; ExecuteFilter then throws on every call.
			msgText = messageText;
		}

		/// <summary>
		/// Executes this filter.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="true"/> if and only if the message text
		/// of the filtered message is equal to the defined text.
		/// </remarks>
		/// <param name="language">The current culture (not used in this implementation)</param>
		/// <param name="message">The IMessage instance which has to called back.</param>
		/// <returns><see langword="true"/> if the message should be called back,
		/// <see langword="false"/> if the filter operation failed and the callback
		/// should not be executed.</returns>
		public Boolean ExecuteFilter(CultureInfo language, IMessage message) {
			// Ordinal, case-sensitive comparison against the text rendered in the caller's
			// language, so the same message can match in one culture and not in another.
			return msgText.Equals(message.GetMessageText(language));
		}
	}
}
