using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides a COM-compliant structure to represent a pair of a message tag
	/// container and an identifier.
	/// </summary>
	/// <remarks>This structure is provided to overcome COM-compliance issues
	/// with the <see cref="T"/> struct.</remarks>
	[Serializable, ComVisible(true), Guid("BA3C78FE-464E-4cd0-B417-A31E2176F180"),
	ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IComMessageDataTag))]
	public sealed class ComMessageDataTag : IComMessageDataTag, IMessageDataTag {
		/// <summary>
		/// Provides <see cref="IMessageDataTag"/> storage.
		/// </summary>
		private IMessageDataTag tag;

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="ComMessageDataTag"/> class.
		/// </summary>
		public ComMessageDataTag() {
		}

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="ComMessageDataTag"/> class encapsulating the
		/// provided <see cref="tag"/>.
		/// </summary>
		/// <param name="tag">A <see cref="IMessageDataTag"/>
		/// instance.</param>
		public ComMessageDataTag(IMessageDataTag tag) {
			// Tag may be null. Data and Identifier then return null and Guid.Empty, and CompareTo
			// returns -1, or 0 against another wrapper without a tag.
			this.tag = tag;
		}

		#region IComMessageDataTag Members
		/// <summary>
		/// Sets message data tag.
		/// </summary>
		/// <param name="data">The message tag data.</param>
		/// <param name="identifier">The identifier for <paramref name="data"/>.</param>
		public void SetTag(Object data, Guid identifier) {
			// Replaces any wrapped tag with a new MessageDataTag<Object>. This is the only way COM
			// clients set a tag.
			tag = new MessageDataTag<Object>(data, identifier);
		}
		/// <summary>
		/// Gets the message tag.
		/// </summary>
		/// <value>The message tag.</value>
		/// <remarks>The message tag is immutable.</remarks>
		public Object Data {
			// Routed through the explicit implementation so that the null handling lives in one
			// place.
			get { return ((IMessageDataTag)this).Data; }
		}

		/// <summary>
		/// Gets the message tag identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public Guid Identifier {
			get { return ((IMessageDataTag)this).Identifier; }
		}
		#endregion

		#region IMessageTag Members
		/// <summary>
		/// Gets the tag data.
		/// </summary>
		/// <value>The tag data.</value>
		Object IMessageDataTag.Data {
			get {
				if (tag != null) {
					return tag.Data;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the tag identifier.
		/// </summary>
		/// <value>The identifier.</value>
		Guid IMessageDataTag.Identifier {
			get {
				if (tag != null) {
					return tag.Identifier;
				}
				return Guid.Empty;
			}
		}
		/// <summary>
		/// Compares this instance with a specified object and indicates
		/// whether this instance precedes, follows, or appears in the same
		/// position in the sort order as the specified object.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>A number indicating the sort order (less, equal, greater)</returns>
		int IComparable.CompareTo(object obj) {
			// An unset tag sorts before everything but another unset wrapper, itself included.
			// Otherwise the wrapped tag's comparison rules apply.
			if (tag == null) {
				ComMessageDataTag other = obj as ComMessageDataTag;
				return other != null && other.tag == null ? 0 : -1;
			}
			return tag.CompareTo(obj);
		}
		#endregion
	}
}
