using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents a generic <see cref="IMessageDataTag"/> implementation
	/// which encapsulate message tags provided by clients.
	/// </summary>
	/// <typeparam name="T"><see cref="Type"/>
	/// of the encapsulated user data object.</typeparam>
	[Serializable]
	public sealed class MessageDataTag<T> : IMessageDataTag, IEquatable<MessageDataTag<T>> {
		/// <summary>
		/// Message tag data object.
		/// </summary>
		private T data;
		/// <summary>
		/// Identifier for message tag data object.
		/// </summary>
		private Guid identifier;

		/// <summary>
		/// Initializes a new instance of the &lt;T&gt; structure.
		/// </summary>
		/// <param name="data">A message tag data object.</param>
		public MessageDataTag(T data)
			: this(data, Guid.Empty) {
		}

		/// <summary>
		/// Initializes a new instance of the &lt;T&gt; structure.
		/// </summary>
		/// <param name="data">A message tag data object.</param>
		/// <param name="identifier">An identifier for the message tag data object.</param>
		public MessageDataTag(T data, Guid identifier) {
			// Data is stored as given; it is immutable only as far as T itself is.
			this.data = data;
			this.identifier = identifier;
		}

		/// <summary>
		/// Gets the message tag.
		/// </summary>
		/// <value>The message tag.</value>
		/// <remarks>The message tag is immutable.</remarks>
		public Object Data {
			get { return data; }
		}

		/// <summary>
		/// Gets the message tag identifier.
		/// </summary>
		/// <value>The identifier.</value>
		public Guid Identifier {
			get { return identifier; }
		}

		/// <summary>
		/// Gets the tag data.
		/// </summary>
		/// <value>The tag data.</value>
		public T TagData {
			get { return data; }
		}

		#region IComparable Members
		/// <summary>
		/// Compares this instance with a specified object and indicates
		/// whether this instance precedes, follows, or appears in the same
		/// position in the sort order as the specified object.
		/// </summary>
		/// <param name="obj">An object to compare to this instance.</param>
		/// <returns>A number indicating the sort order (less, equal, greater)</returns>
		public int CompareTo(object obj) {
			// Returns -1 for null, for a non-tag or for a different identifier, whichever side
			// calls. The order is therefore meaningful only among tags that share an identifier.
			IMessageDataTag tag = obj as IMessageDataTag;
			if (tag == null || identifier != tag.Identifier) {
				return -1;
			}
			// Comparer<Object>.Default needs data that implements IComparable, otherwise it throws
			// ArgumentException. Null sorts first.
			return Comparer<Object>.Default.Compare(data, tag.Data);
		}
		#endregion

		#region IEquatable<T> Members
		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<see langword="true"/> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <see langword="false"/>.
		/// </returns>
		public override Boolean Equals(Object obj) {
			// Any IMessageDataTag can be equal, not only MessageDataTag<T>. A tag of another T
			// with the same identifier and data compares equal.
			return InternalEquals(obj as IMessageDataTag);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// 	<see langword="true"/> if the current object is equal to the other parameter; otherwise, <see langword="false"/>.
		/// </returns>
		Boolean IEquatable<MessageDataTag<T>>.Equals(MessageDataTag<T> other) {
			return InternalEquals(other);
		}
		#endregion

		/// <summary>
		/// Determines whether this instance and a specified object, which must also be
		/// a <see cref="System.Object"/> object, have the same value.
		/// </summary>
		/// <param name="other">An <see cref="System.Object"/> object to compare to this instance.</param>
		/// <returns>
		/// 	<see langword="true"/> if <paramref name="other"/> is an <see cref="System.Object"/> object and its value is the same
		/// as this instance; otherwise, <see langword="false"/>.
		/// </returns>
		private Boolean InternalEquals(IMessageDataTag other) {
			if (Object.ReferenceEquals(other, null)) {
				return false;
			}
			// Object.Equals handles null on either side, so two tags with null data and the same
			// identifier are equal.
			return identifier == other.Identifier && Object.Equals(data, other.Data);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override int GetHashCode() {
			// Null data contributes 0. Equal identifier and data always give equal hashes here.
			int hash = (data != null ? data.GetHashCode() : 0);
			return hash ^ identifier.GetHashCode();
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override string ToString() {
			// Formats with the current culture, identifier first and data second.
			return String.Format("{0};{1}", identifier, data);
		}
	}
}
