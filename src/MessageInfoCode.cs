namespace torneTec.Common.MessageHandler
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Storage for various information about the message. This info is <b>not</b> unique!!!
	/// </summary>
	[Guid("4703A8E7-0AF8-4c30-AA07-3C2017ADD569")]
	[ComVisible(true)]
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public sealed class MessageInfoCode : IEquatable<MessageInfoCode>
	{
		/// <summary>
		/// The constant representing the default version number.
		/// </summary>
		public const int DefaultVersion = 1;

		// 32 bit => head - from Severity to version, Not the actual Message ID!!!
		private readonly uint head;
		private readonly UniqueMessageId uniqueMessageId;

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageInfoCode"/> class.
		/// </summary>
		/// <param name="code">The message code</param>
		[CLSCompliant(false)]
		public MessageInfoCode(ulong code)
		{
			// The upper 32 bits become the head; the lower 32 bits are handed to UniqueMessageId.
			this.head = (uint)(code >> 32);
			this.uniqueMessageId = new UniqueMessageId(code);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageInfoCode"/> class.
		/// </summary>
		/// <param name="dllSelection">Indicates if the module dll is used to find the message.</param>
		/// <param name="severity">The severity.</param>
		/// <param name="dialogInfo">The dialog info.</param>
		/// <param name="version">The message version.</param>
		/// <param name="messageCode">The message id in the message catalog.</param>
		/// <param name="mainModuleNumber">The module.</param>
		/// <param name="subModuleNumber">The sub module.</param>
		public MessageInfoCode(DllSelection dllSelection, Severity severity, DialogFormat dialogInfo, int version, int messageCode, int mainModuleNumber, int subModuleNumber)
		{
			// Head layout: bits 28-31 version, 24-27 severity, 20-23 dialog format, bit 19 dll
			// selection, 8-18 sub module, 0-7 main module. For example version 1, severity 2 gives
			// 0x12000000 before the other fields.
			this.head = ((uint)version << 28)
						| ((uint)severity << 24)
						| ((uint)dialogInfo << 20)
						| ((uint)dllSelection << 19)
						| (uint)((subModuleNumber & 2047) << 8)
						| (uint)(mainModuleNumber & 255);

			// The same module numbers are stored both in the head and in UniqueMessageId.
			this.uniqueMessageId = new UniqueMessageId(messageCode, mainModuleNumber, subModuleNumber);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageInfoCode"/> class.
		/// </summary>
		/// <param name="dllSelection">Indicates if the module dll is used to find the message.</param>
		/// <param name="severity">The severity.</param>
		/// <param name="dialogInfo">The dialog info.</param>
		/// <param name="messageCode">The message id in the message catalog.</param>
		/// <param name="mainModuleNumber">The module.</param>
		/// <param name="subModuleNumber">The sub module.</param>
		public MessageInfoCode(DllSelection dllSelection, Severity severity, DialogFormat dialogInfo, int messageCode, int mainModuleNumber, int subModuleNumber)
			: this(dllSelection, severity, dialogInfo, DefaultVersion, messageCode, mainModuleNumber, subModuleNumber)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageInfoCode"/> class.
		/// </summary>
		/// <param name="codeAsText">The message code as text</param>
		public MessageInfoCode(string codeAsText)
		{
			if (codeAsText != null)
			{
				// The first two characters are skipped, matching the "0x" prefix written by
				// ToString; a string shorter than two characters throws.
				string codeString = codeAsText.Substring(2, codeAsText.Length - 2);

				// Parsed as hex with the invariant culture, so the text round-trips with ToString
				// regardless of the thread culture.
				var code = ulong.Parse(codeString, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
				this.head = (uint)(code >> 32);
				this.uniqueMessageId = new UniqueMessageId(code);
			}
			else
			{
				throw new ArgumentNullException("codeAsText");
			}
		}

		/// <summary>
		/// Gets the full code of the message.
		/// </summary>
		[CLSCompliant(false)]
		public ulong Code
		{
			get
			{
				// Only the message code from UniqueMessageId fills the low 32 bits, so Code
				// round-trips when that id was built from the same ulong.
				return ((ulong)this.head << 32) | (uint)this.uniqueMessageId.MessageCode;
			}
		}

		/// <summary>
		/// Gets the specification about the dialog info. <seealso cref="DialogFormat"/>
		/// </summary>
		public DialogFormat DialogInfo
		{
			get
			{
				// Each getter masks to the width used when packing; 15u keeps four bits.
				return (DialogFormat)((this.head >> 20) & 15u);
			}
		}

		/// <summary>
		/// Gets which dll to select. <seealso cref="DllSelection"/>
		/// </summary>
		public DllSelection DllSelection
		{
			get
			{
				return (DllSelection)((this.head >> 19) & 1u);
			}
		}

		/// <summary>
		/// Gets the specification about the severity. <seealso cref="Severity"/>
		/// </summary>
		public Severity Severity
		{
			get
			{
				return (Severity)((this.head >> 24) & 15u);
			}
		}

		/// <summary>
		/// Gets the version number.
		/// </summary>
		public int Version
		{
			get
			{
				return (int)((this.head >> 28) & 15u);
			}
		}

		/// <summary>
		/// Gets the reference to <see cref="UniqueMessageId"/>.
		/// </summary>
		public UniqueMessageId UniqueMessageId
		{
			get
			{
				return this.uniqueMessageId;
			}
		}

		/// <summary>Returns the text of the message represented by this MessageInfoCode.</summary>
		/// <returns>
		/// A <see cref="T:System.String"/> containing a description of the current MessageInfoCode object.
		/// </returns>
		public override string ToString()
		{
			// Hex without padding, e.g. 0x1200050A; the string constructor parses this form back.
			return string.Format(CultureInfo.InvariantCulture, "0x{0:X}", this.Code);
		}

		/// <summary>Determines whether the specified Object is equal to the current Object.</summary>
		/// <returns>
		/// true if the specified Object is equal to the current Object; otherwise, false.
		/// </returns>
		/// <param name="obj">The Object to compare with the current Object. </param>
		/// <exception cref="T:System.NullReferenceException">The <paramref name="obj"/> parameter is null.</exception>
		/// <filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return this.Equals((MessageInfoCode)obj);
		}

		/// <summary>Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.</summary>
		/// <returns>A hash code for the current Object.</returns>
		/// <filterpriority>2</filterpriority>
		public override int GetHashCode()
		{
			// Built from the same values as Code, so equal codes always give equal hash codes.
			return (int)this.head ^ this.uniqueMessageId.MessageCode;
		}

		/// <summary>Determines whether the specified MessageInfoCode is equal to the current Object.</summary>
		/// <returns>true if the specified Object is equal to the current Object; otherwise, false.</returns>
		/// <param name="other">The MessageInfoCode to compare with the current Object.</param>
		public bool Equals(MessageInfoCode other)
		{
			if (other == null)
			{
				return false;
			}

			// Equality compares the full 64-bit code only.
			return this.Code == other.Code;
		}

		public static bool operator ==(MessageInfoCode a, MessageInfoCode b)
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

			return a.Equals(b);
		}

		public static bool operator !=(MessageInfoCode a, MessageInfoCode b)
		{
			return !(a == b);
		}
	}
}
