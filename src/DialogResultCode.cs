using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents the result code of a message dialog.
	/// </summary>
	[ComVisible(true), Guid("A49F6B41-8FE6-4ed0-90EF-40BE7B0FE825")]
	public enum DialogResultCode {
		/// <summary>
		/// No result available.
		/// </summary>
		None = 0,
		/// <summary>
		/// OK has been pressed.
		/// </summary>
		OK,
		/// <summary>
		/// Cancel has been pressed.
		/// </summary>
		Cancel,
		/// <summary>
		/// Abort has been pressed.
		/// </summary>
		Abort,
		/// <summary>
		/// Retry has been pressed.
		/// </summary>
		Retry,
		/// <summary>
		/// Ignore has been pressed.
		/// </summary>
		Ignore,
		/// <summary>
		/// Yes has been pressed.
		/// </summary>
		Yes,
		/// <summary>
		/// No has been pressed.
		/// </summary>
		No,
		/// <summary>
		/// window has been closed.
		/// </summary>
		Close = 100
	}
}
