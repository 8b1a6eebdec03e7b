using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Defines whether messages should be displayed in
	/// in a message box or not.
	/// </summary>
	[ComVisible(true), Guid("22148C99-6CC2-4e4c-A004-59CBDA35CDFF")]
	public enum DisplayMode {
		/// <summary>
		/// All messages are displayed in a message box.
		/// </summary>
		All,
		/// <summary>
		/// None of the messages are displayed in a message box.
		/// </summary>
		None
	}
}
