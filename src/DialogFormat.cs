using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents the dialog format.
	/// </summary>
	[Guid("CB067D78-DA8E-4a40-B286-F8C8751BEBCB")]
	[ComVisible(true)]
	public enum DialogFormat {
		/// <summary>
		/// Show close button.
		/// </summary>
		Close,
		/// <summary>
		/// Show OK button.
		/// </summary>
		OK,
		/// <summary>
		/// Show OK and Cancel Button.
		/// </summary>
		OkCancel,
		/// <summary>
		/// Show retry and cancel button.
		/// </summary>
		RetryCancel,
		/// <summary>
		/// Show retry, ignore and abort button.
		/// </summary>
		RetryIgnoreAbort,
		/// <summary>
		/// Show yes and no button.
		/// </summary>
		YesNo,
		/// <summary>
		/// Show yes, no and cancel button.
		/// </summary>
		YesNoCancel,
		/// <summary>
		/// Shows a log file.
		/// </summary>
		LogFile,
		/// <summary>
		/// Shows the message in txt format.
		/// </summary>
		LogView

	}
}
