using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler.Filter {
	/// <summary>
	/// Encapsulates a the filter value to be used with a <see cref="PreDefMessageTagFilter"/>.
	/// </summary>
	[Serializable]
	[Guid("1FB4E345-FB2C-48ef-885C-745AD87475E7")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class MessageTagFilterValue {
		/// <summary>
		/// Identifier for <see cref="Value"/>.
		/// </summary>
		private Guid identifier;
		/// <summary>
		/// Value to be filtered.
		/// </summary>
		private Object filterValue;
		/// <summary>
		/// Gets or sets identifier of <see cref="Value"/>.
		/// </summary>
		/// <value>The identifier.</value>
		/// <remarks>The default setting is <see cref="Guid.Empty" />.</remarks>
		public Guid Identifier {
			// This must equal the message tag's identifier exactly for PreDefMessageTagFilter to
			// match.
			get { return identifier; }
			set { identifier = value; }
		}
		/// <summary>
		/// Gets or sets the value to filter.
		/// </summary>
		/// <value>The filter value.</value>
		/// <remarks>There is no default value for this property.</remarks>
		public Object Value {
			// Null is allowed and matches tags whose data is null with the same identifier.
			get { return filterValue; }
			set { filterValue = value; }
		}
	}
}
