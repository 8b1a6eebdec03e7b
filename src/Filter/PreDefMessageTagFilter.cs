using System;
using System.Globalization;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler.Filter {
	/// <summary>
	/// A very general filter implementation which returns
	/// <see langword="true"/> if and only if the message
	/// tag of the filtered message is equal to the defined
	/// message tag.
	/// </summary>
	[Serializable]
	public sealed class PreDefMessageTagFilter : IFilterRule {
		/// <summary>
		/// Never null after construction, because every constructor stores a tag or throws.
		/// </summary>
		private IMessageDataTag dataTag;

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefMessageTagFilter"/> class.
		/// </summary>
		/// <param name="filterValue">Object to filter.</param>
		public PreDefMessageTagFilter(Object filterValue)
			: this(new MessageDataTag<Object>(filterValue)) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefMessageTagFilter"/> class.
		/// </summary>
		/// <param name="filterValue">Object to filter.</param>
		/// <param name="identifer">Specifies an identifier for <see cref="filterValue"/>.</param>
		public PreDefMessageTagFilter(Object filterValue, Guid identifer)
			: this(new MessageDataTag<Object>(filterValue, identifer)) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefMessageTagFilter"/> class.
		/// </summary>
		/// <param name="dataTag">Message tag to filter.</param>
		/// <exception cref="ArgumentNullException">
		///    <paramref name="dataTag"/> is a <see langword="null"/> reference
		/// </exception>
		public PreDefMessageTagFilter(IMessageDataTag dataTag) {
			if (dataTag == null) {
				throw new ArgumentNullException("dataTag");
			}
			this.dataTag = dataTag;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PreDefMessageTagFilter"/> class.
		/// </summary>
		/// <param name="filterValue"><see cref="MessageTagFilterValue"/> to filter.</param>
		/// <exception cref="ArgumentNullException">
		///    <paramref name="filterValue"/> is a <see langword="null"/> reference
		/// </exception>
		public PreDefMessageTagFilter(MessageTagFilterValue filterValue) {
			if (filterValue == null) {
				throw new ArgumentNullException("filterValue");
			}
			// The filter matches only when both the identifier and the value are equal. An unset
			// Identifier is Guid.Empty and matches only tags created without one.
			dataTag = new MessageDataTag<Object>(filterValue.Value, filterValue.Identifier);
		}

		/// <summary>
		/// Executes this filter.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="true"/> if and only if the message
		/// tag of the filtered message is equal to the defined message tag.
		/// </remarks>
		/// <param name="language">The current culture (not used in this implementation)</param>
		/// <param name="message">The IMessage instance which has to called back.</param>
		/// <returns><see langword="true"/> if the message should be called back,
		/// <see langword="false"/> if the filter operation failed and the callback
		/// should not be executed.</returns>
		public Boolean ExecuteFilter(CultureInfo language, IMessage message) {
			IMessageDataTag tag = message.Data.Tag;
			// Messages without a tag never match.
			if (tag == null) {
				return false;
			}
			// The filter's own tag decides equality. A MessageDataTag compares identifier and data
			// and accepts any IMessageDataTag implementation on the other side.
			return dataTag.Equals(tag);
		}
	}
}
