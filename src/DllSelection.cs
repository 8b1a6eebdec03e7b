using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents the possible message DLLs.
	/// </summary>
	[Guid("70962F6C-8E2F-4785-ABD2-66B3E926C518")]
	[ComVisible(true)]
	public enum DllSelection {
		/// <summary>
		/// This is the default message dll.
		/// </summary>
		CommonDll,
		/// <summary>
		/// This message dll stores module specific messages.
		/// </summary>
		ModuleDll
	}
}
