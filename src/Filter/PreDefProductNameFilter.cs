using System;
using System.Globalization;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler.Filter {
	/// <summary>
	/// A very general filter implementation which returns
	/// <see langword="true"/> if and only if the product name
	/// of the filtered message is equal to the defined product
	/// name.
	/// </summary>
	[Serializable]
	public sealed class PreDefProductNameFilter : IFilterRule {
		private String filterProductName;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="PreDefProductNameFilter"/> class.
		/// </summary>
		/// <param name="filterProductName">Product name to filter.</param>
		public PreDefProductNameFilter(String filterProductName) {
			// A null name is not rejected here; ExecuteFilter then throws.
			this.filterProductName = filterProductName;
		}

		/// <summary>
		/// Executes this filter.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="true"/> if and only if the product name
		/// of the filtered message is equal to the defined product name.
		/// </remarks>
		/// <param name="language">The current culture (not used in this implementation)</param>
		/// <param name="message">The IMessage instance which has to called back.</param>
		/// <returns><see langword="true"/> if the message should be called back,
		/// <see langword="false"/> if the filter operation failed and the callback
		/// should not be executed.</returns>
		public Boolean ExecuteFilter(CultureInfo language, IMessage message) {
			// Ordinal, case-sensitive comparison. A message with a null product name never
			// matches.
			return filterProductName.Equals(message.Data.ProductName);
		}
	}
}
