using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace torneTec.Common.MessageHandler.Storage {
	/// <summary>
	/// Referenced message data
	/// </summary>
	[Serializable, DebuggerDisplay("Id={Id}; TimeStamp={TimeStamp}; RefWeight={RefWeight}")]
	public sealed class ProxyMessageInfo : IProxyMessageInfo, IEquatable<ProxyMessageInfo> {
		private readonly Guid id;
		private readonly MessageInfoCode code;
		private Int32 refWeight;
		private readonly DateTime timeStamp;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProxyMessageInfo"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="code">The message code.</param>
		/// <param name="timeStamp">The time stamp.</param>
		/// <see cref="MessageInfoCode"/>
		internal ProxyMessageInfo(Guid id, MessageInfoCode code, DateTime timeStamp)
			: this(id, code, timeStamp, /*refWeight*/ MessageServiceConfiguration.MessageRefWeight) {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ProxyMessageInfo"/> class.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="code">The message code.</param>
		/// <param name="timeStamp">The time stamp.</param>
		/// <param name="refWeight">The ref weight.</param>
		internal ProxyMessageInfo(Guid id, MessageInfoCode code, DateTime timeStamp, Int32 refWeight)  {
			// The three-argument constructor passes MessageServiceConfiguration.MessageRefWeight
			// as the weight.
			this.id = id;
			this.code = code;
			this.timeStamp = timeStamp;
			this.refWeight = refWeight;
		}

		/// <summary>
		/// Gets the id of the referenced message.
		/// </summary>
		/// <value>The id.</value>
		public Guid Id {
			get { return id; }
		}

		/// <summary>
		/// Gets the code.
		/// </summary>
		/// <value>The code.</value>
		/// <seealso cref="MessageInfoCode"/>
		public MessageInfoCode MessageCode {
			get { return code; }
		}

		/// <summary>
		/// Gets the ref weight.
		/// </summary>
		/// <value>The ref weight.</value>
		public Int32 RefWeight {
			get { return refWeight; }
		}

		/// <summary>
		/// Gets the time stamp.
		/// </summary>
		/// <value>The time stamp.</value>
		public DateTime TimeStamp {
			get { return timeStamp; }
		}

		/// <summary>
		/// Returns a <see cref="System.String" /> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String" /> that represents this instance.
		/// </returns>
		public override String ToString() {
			// Invariant culture keeps the timestamp format identical across process locales.
			return String.Format(CultureInfo.InvariantCulture,
			                     "Id={0}|TimeStamp={1}|Code=[{2}]|RefWeight={3}",
			                     id, timeStamp, code, refWeight);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns>
		/// 	<see langword="true"/> if the specified <see cref="System.Object"/> is equal to this instance;
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public override Boolean Equals(Object obj) {
			// Exact type match: another IProxyMessageInfo implementation with the same id is not
			// equal.
			if (obj == null || GetType() != obj.GetType()) {
				return false;
			}
			return Equals((ProxyMessageInfo) obj);
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// 	<see langword="true"/> if the current object is equal to the other parameter; otherwise, <see langword="false"/>.
		/// </returns>
		public Boolean Equals(ProxyMessageInfo other) {
			if (Object.ReferenceEquals(other, null)) {
				return false;
			}
			// Only the id is compared. Code, timestamp and weight are ignored, so two snapshots of
			// the same message are equal and hash alike.
			return id == other.Id;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
		/// </returns>
		public override Int32 GetHashCode() {
			return id.GetHashCode();
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="a">First value to compare.</param>
		/// <param name="b">Second value to compare.</param>
		/// <returns>The result of the operator.</returns>
		public static Boolean operator ==(ProxyMessageInfo a, ProxyMessageInfo b) {
			// The reference check comes first so that two nulls, or the same instance, compare
			// equal before the null tests run.
			if (Object.ReferenceEquals(a, b)) {
				return true;
			}
			if (Object.ReferenceEquals(a, null) || Object.ReferenceEquals(b, null)) {
				return false;
			}
			return a.Equals(b);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="a">First value to compare.</param>
		/// <param name="b">Second value to compare.</param>
		/// <returns>The result of the operator.</returns>
		public static Boolean operator !=(ProxyMessageInfo a, ProxyMessageInfo b) {
			// Defined through == so both operators can never disagree.
			return !(a == b);
		}
	}
}
