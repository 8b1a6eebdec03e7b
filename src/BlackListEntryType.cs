using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents the blacklist entry type.
	/// </summary>
	[Guid("AD006D77-8054-4745-AC9E-0C5D170DE5B9")]
	[ComVisible(true)]
	public enum BlackListEntryType {
		/// <summary>
		/// The entry is stored for ever.
		/// </summary>
		Permanent,
		/// <summary>
		/// The entry is stored for the session.
		/// </summary>
		Session,
		/// <summary>
		/// The entry is stored until midnight.
		/// </summary>
		Today,
		/// <summary>
		/// The entry is stored for the number of seconds
		/// given in the TimeSpan parameter.
		/// </summary>
		Time
	}
}
