using System;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents a message data tag encapsulating user information and
	/// an unique identifier.
	/// </summary>
	public interface IMessageDataTag : IComparable {
		/// <summary>
		/// Gets the tag data.
		/// </summary>
		/// <value>The tag data.</value>
		Object Data { get; }
		/// <summary>
		/// Gets the tag identifier.
		/// </summary>
		/// <value>The unique tag identifier.</value>
		Guid Identifier { get; }
	}
}
