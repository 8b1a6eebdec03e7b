using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides a COM-compliant interface to
	/// <see cref="ComMessageDataTag"/>.
	/// </summary>
	[ComVisible(true), Guid("E752F141-6D7A-48db-9208-DEDD13D8B384"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IComMessageDataTag {
		/// <summary>
		/// Sets the message data tag.
		/// </summary>
		/// <param name="data">The tag data.</param>
		/// <param name="identifier">The identifier for <paramref name="data"/>.</param>
		[DispId(1)]
		void SetTag(Object data, Guid identifier);
		/// <summary>
		/// Gets the message tag.
		/// </summary>
		/// <value>The message tag.</value>
		/// <remarks>The message tag is immutable.</remarks>
		[DispId(2)]
		Object Data { get; }

		/// <summary>
		/// Gets the message tag identifier.
		/// </summary>
		/// <value>The identifier.</value>
		[DispId(3)]
		Guid Identifier { get; }
	}
}
