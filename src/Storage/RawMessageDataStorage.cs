namespace torneTec.Common.MessageHandler.Storage
{
	using System;
	using System.Diagnostics;
	using System.Globalization;

	/// <summary>
	/// Holds a specified <see cref="IMessageDataInternal"/>.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("Id={Id}; TimeStamp={Data.TimeStamp}; ProcessId={Data.ProcessId}; Sibling={AsSibling}")]
	internal sealed class RawMessageDataStorage : IRawMessageDataStorage
	{
		/// <summary>
		/// Holds the reference to the message text.
		/// </summary>
		private readonly string text;

		/// <summary>
		/// Holds the reference to the <see cref="IMessageDataInternal"/> data.
		/// </summary>
		private IMessageDataInternal data;

		/// <summary>
		/// Holds the reference to the <see cref="CultureInfo"/>.
		/// </summary>
		private CultureInfo language;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RawMessageDataStorage"/> class.
		/// </summary>
		/// <param name="messageText">The message text.</param>
		/// <param name="data">Any <see cref="IMessageData"/>.</param>
		/// <param name="language">The desired language.</param>
		public RawMessageDataStorage(string messageText, IMessageDataInternal data, CultureInfo language)
		{
			if (data == null)
			{
				throw new ArgumentException("data");
			}

			this.text = messageText;
			this.data = data;
			this.language = language;
		}

		#endregion

		#region Properties Implementation

		/// <summary>
		/// Gets the message text.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
		}

		/// <summary>
		/// Gets unique id that identifies the messages.
		/// </summary>
		public Guid Id
		{
			get
			{
				// Raw storages have no identity of their own and all report the same empty id.
				return Guid.Empty;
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
				// Raw storage never has a parent, never creates a stub and is never virtual or a
				// sibling.
				return null;
			}
		}

		/// <summary>
		/// Gets whether to create a stub or not.
		/// </summary>
		public bool CreateStub
		{
			get
			{
				return false;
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
				return false;
			}
		}

		/// <summary>
		/// Gets the language.
		/// </summary>
		public CultureInfo Language
		{
			get
			{
				return this.language;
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
				return false;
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
				this.Id,
				this.Parent,
				this.data,
				this.CreateStub,
				this.AsSibling);
		}
	}
}
