using System;
using System.Globalization;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler.Filter {
	/// <summary>
	/// A very general filter implementation which returns
	/// <see langword="true"/> if and only if the non-virtual
	/// flag of the MessageInfoCode is set.
	/// </summary>
	[Serializable]
	public sealed class PreDefNonVirtualFilter : IFilterRule {
		/// <summary>
		/// Executes this filter.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="true"/> if and only if the non-virtual
		/// flag of the MessageInfoCode is set.
		/// </remarks>
		/// <param name="language">The current culture (not used in this implementation)</param>
		/// <param name="message">The IMessage instance which has to called back.</param>
		/// <returns><see langword="true"/> if the message should be called back,
		/// <see langword="false"/> if the filter operation failed and the callback
		/// should not be executed.</returns>
		public Boolean ExecuteFilter(CultureInfo language, IMessage message) {
			// The language is ignored. A null message throws rather than returning false.
			return !message.IsVirtual;
		}
	}
}
