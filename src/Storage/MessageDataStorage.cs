namespace torneTec.Common.MessageHandler.Storage
{
	using System;
	using System.Diagnostics;
	using System.Globalization;

	/// <summary>
	/// Holds a specified <see cref="IMessageDataInternal"/>.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("Id={Id}; TimeStamp={Data.TimeStamp}; ProcessId={Data.ProcessId}; Create={CreateStub}; Sibling={AsSibling}")]
	public sealed class MessageDataStorage : IMessageDataStorage, IEquatable<MessageDataStorage>
	{
		/// <summary>
		/// Holds the reference to the Guid id.
		/// </summary>
		private readonly Guid id;

		/// <summary>
		/// Holds the reference to the <see cref="IMessageDataInternal"/> data.
		/// </summary>
		private IMessageDataInternal data;

		/// <summary>
		/// Holds the reference to the parent <see cref="IProxyMessageInfo"/>.
		/// </summary>
		private IProxyMessageInfo parent;

		/// <summary>
		/// Holds an indicator if the given message was a sibling.
		/// </summary>
		private readonly bool sibling;

		/// <summary>
		/// Indicates that no messages should be added to the <see cref="IStubMessageStorage"/> and the <see cref="IPersistentMessageStorage"/>
		/// for the specified <see cref="IMessageData"/>.
		/// </summary>
		private readonly bool createStub;


		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageDataStorage"/> class.
		/// </summary>
		/// <param name="data">Any <see cref="IMessageData"/>.</param>
		/// <param name="parent">The parent <see cref="IProxyMessageInfo"/>.</param>
		/// <param name="createStub">Whether to create a stub or not.</param>
		/// <param name="sibling">Whether the message is a sibling (false for standalone messages).</param>
		internal MessageDataStorage(IMessageDataInternal data, IProxyMessageInfo parent, bool createStub, bool sibling)
		{
			if (data == null)
			{
				// A null data argument is rejected because Data, IsVirtual and ToString read it
				// without checks.
				throw new ArgumentException("data");
			}

			// Every storage gets a fresh id; equality and hashing depend on it alone, so two
			// storages with the same data are never equal.
			this.id = Guid.NewGuid();
			this.data = data;
			this.parent = parent;
			this.createStub = createStub;
			this.sibling = sibling;
		}

		#endregion

		#region Properties Implementation

		/// <summary>
		/// Gets unique id that identifies the messages.
		/// </summary>
		public Guid Id
		{
			get
			{
				return this.id;
			}
		}

		/// <summary>
		/// Gets the internal data.
		/// </summary>
		public IMessageDataInternal Data
		{
			get
			{
				return this.data;
			}
		}

		/// <summary>
		/// Gets the parent.
		/// </summary>
		public IProxyMessageInfo Parent
		{
			get
			{
				return this.parent;
			}
		}

		/// <summary>
		/// Gets whether to create a stub or not.
		/// </summary>
		public bool CreateStub
		{
			get
			{
				return this.createStub;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="IMessage"/> is virtual.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if virtual; otherwise, <c>false</c>.
		/// </value>
		public bool IsVirtual
		{
			get
			{
				// A message is treated as virtual exactly when its code carries version 0.
				return this.data.MessageCode.Version == 0;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the internal data is an sibling message or <code>false</code>
		/// in case of a standalone message.
		/// </summary>
		public bool AsSibling
		{
			get
			{
				return this.sibling;
			}
		}

		#endregion

		/// <summary>
		/// Returns the <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			return string.Format(
				CultureInfo.InvariantCulture,
				"Id={0}|Parent={1}|Data=[{2}]|CreateStub={3}|AsSibling={4}",
				this.id,
				this.parent,
				this.data,
				this.createStub,
				this.sibling);
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return this.Equals((MessageDataStorage)obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="MessageDataStorage"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="other">The <see cref="MessageDataStorage"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public bool Equals(MessageDataStorage other)
		{
			if (other == null)
			{
				return false;
			}

			// Only the id is compared; parent, data and flags play no part.
			return this.id == other.id;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return this.id.GetHashCode();
		}

		public static bool operator ==(MessageDataStorage a, MessageDataStorage b)
		{
			// If both are null, or both are same instance, return true.
			// The ReferenceEquals method is used to avoid call to the overloaded == operator.
			if (object.ReferenceEquals(a, b))
			{
				return true;
			}

			// If one is null, but not both, return false.
			// The ReferenceEquals method is used to avoid call to the overloaded == operator.
			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			// Return true if the fields match:
			return a.Equals(b);
		}

		public static bool operator !=(MessageDataStorage a, MessageDataStorage b)
		{
			return !(a == b);
		}
	}
}
