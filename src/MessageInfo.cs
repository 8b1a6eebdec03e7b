/*
 * Holds a serializable snapshot of one message: id, parent reference, data info, text and
 * language. Equality and hashing use the id alone. The constructor that takes an IMessage stores
 * both text variants already substituted. The other constructor stores only the given text, which
 * GetMessageText runs through parameter substitution on every call. After deserialization, the
 * static converters rebuild the non-serialized live message and parent.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using torneTec.Common.MessageHandler.Storage;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler {
	[Serializable, DebuggerDisplay("Id={Id}; Proxy={proxy}; Parent={parent}")]
	public sealed class MessageInfo : IMessageInfo, IEquatable<MessageInfo> {
		/// <summary>
		/// These hooks must be assigned before deserializing. If they are not, Message and Parent
		/// stay null afterwards.
		/// </summary>
		[NonSerialized, CLSCompliant(false)]
		public static Converter<IMessageInfo, IMessage> _ProxyCreatorMessageInfo;
		[NonSerialized, CLSCompliant(false)]
		public static Converter<IProxyMessageInfo, IMessage> _ProxyCreatorProxyInfo;

		public MessageInfo(Guid id, IProxyMessageInfo parent, IMessageDataInfo messageData, String text, CultureInfo language) {
			this.id = id;
			this.parent = parent;
			this.messageData = messageData;
			this.text = text;
			this.language = language;
		}

		public MessageInfo(IMessage message, IProxyMessageInfo parent, CultureInfo language) {
			id = message.Id;
			this.parent = parent;
			messageData = MessageDTOAssembler.CreateMessageDataInfo(message);
			// The texts are stored already substituted, with and without link parameters preserved;
			// GetMessageText returns them as they are.
			text = message.GetMessageText(language, true);
			textWithoutLinks = message.GetMessageText(language, false);
			this.language = language;
			proxy = message;
		}

		public Guid Id {
			get { return this.id; }
		}

		public IMessageDataInfo MessageDataInfo {
			get { return this.messageData; }
		}

		/// <summary>
		/// parentProxy is set only in OnDeserialized, so this returns null for an instance that was
		/// constructed directly.
		/// </summary>
		public IMessage Parent {
			get { return this.parentProxy; }
		}

		public String GetMessageText(Boolean preserveLinkParameter) {
			// textWithoutLinks is set only by the IMessage constructor. A null here means the
			// texts still contain placeholders.
			if (textWithoutLinks != null) {
				return preserveLinkParameter ? text : textWithoutLinks;
			}
			return MessageHelper.ReplaceParameterPlaceholder(text, messageData.Parameter, language, preserveLinkParameter);
		}

		public IMessage Message {
			get { return proxy; }
		}

		public CultureInfo Language {
			get { return language; }
		}

		/// <summary>
		/// A message code version of 0 marks the message as virtual.
		/// </summary>
		public Boolean IsVirtual {
			get { return messageData.MessageCode.Version == 0; }
		}

		public override String ToString() {
			return String.Format(CultureInfo.InvariantCulture,
			                     "Id={0}|Message={1}|Parent={2}|Language={3}|Text={4}|Data={5}",
			                     id, proxy, parent, language, text, messageData);
		}

		public override Boolean Equals(Object obj) {
			// The exact type check keeps a subclass or a foreign IMessageInfo from matching, even
			// if it has the same id.
			if (Object.ReferenceEquals(obj, null) || GetType() != obj.GetType()) {
				return false;
			}
			return Equals((MessageInfo) obj);
		}

		public Boolean Equals(MessageInfo other) {
			if (Object.ReferenceEquals(other, null)) {
				return false;
			}
			return id == other.id;
		}

		public override Int32 GetHashCode() {
			return id.GetHashCode();
		}

		public static Boolean operator ==(MessageInfo a, MessageInfo b) {
			// Two null operands compare equal, and a null left operand differs from any instance.
			if (Object.ReferenceEquals(null, a)) {
				return Object.ReferenceEquals(null, b);
			}
			return a.Equals(b);
		}

		public static Boolean operator !=(MessageInfo a, MessageInfo b) {
			if (Object.ReferenceEquals(null, a)) {
				return !Object.ReferenceEquals(null, b);
			}
			return !a.Equals(b);
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context) {
			if (_ProxyCreatorMessageInfo != null && proxy == null) {
				proxy = _ProxyCreatorMessageInfo(this);
			}
			// A null parent leaves parentProxy null.
			if (_ProxyCreatorProxyInfo != null && parent != null) {
				parentProxy = _ProxyCreatorProxyInfo(parent);
			}
		}

		private readonly Guid id;
		private IMessageDataInfo messageData;
		private readonly String text;
		private readonly String textWithoutLinks;
		private IProxyMessageInfo parent;
		[NonSerialized]
		private IMessage parentProxy;
		[NonSerialized]
		private IMessage proxy;
		private readonly CultureInfo language;
	}
}
