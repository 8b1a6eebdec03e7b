using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides information about a fully processed message.
	/// </summary>
	public interface IMessage {
		/// <summary>
		/// Requests the full help file name of this message instance.
		/// </summary>
		/// <param name="language">The language scope.</param>
		/// <returns>Full help file name if a help file is found; otherwise the message
		/// code is returned with no parameters or parameter placeholders.</returns>
		String GetHelpFile(CultureInfo language);
		/// <summary>
		/// Requests the message text for the current <see cref="T:CultureInfo"/>.
		/// </summary>
		/// <param name="language">The culture to request this message.</param>
		/// <returns>Text of this message; otherwise the message
		/// code is returned with no parameters or parameter placeholders.</returns>
		/// <remarks>This method will try to obtain a language specific version of the message
		/// first. If language is <see langword="null"/> or the same language of this message
		/// instance, parameter placeholders will be replaced by the appropriate <see cref="T:ParameterListItem"/>s
		/// stored in the <see cref="IMessage.Data"/> structure.</remarks>
		String GetMessageText(CultureInfo language);
		/// <summary>
		/// Requests the message text for the current <see cref="T:CultureInfo"/>.
		/// </summary>
		/// <param name="language">The culture to request this message.</param>
		/// <param name="preserveLinkParameter">Preserve substitution text with
		/// link parameters in message text.</param>
		/// <returns>Text of this message; otherwise the message
		/// code is returned with no parameters or parameter placeholders.</returns>
		/// <remarks>This method will try to obtain a language specific version of the message
		/// first. If language is <see langword="null"/> or the same language of this message
		/// instance, parameter placeholders will be replaced by the appropriate <see cref="T:ParameterListItem"/>s
		/// stored in the <see cref="IMessage.Data"/> structure.
		/// <para>If <paramref name="preserveLinkParameter"/> is set to <see langword="true"/ all
		/// substitution types are reflected in the message text. When set to <see langword="false"/>
		/// parameter types of type <see cref="P:ParameterType.Link"/> are overwritten with
		/// the actual message text the link parameter points to.</para></remarks>
		String GetMessageText(CultureInfo language, Boolean preserveLinkParameter);
		/// <summary>
		/// Attachs a child message.
		/// </summary>
		/// <param name="message">The child message.</param>
		void AddChildMessage(IMessage message);
		/// <summary>
		/// Detachs an attached child message.
		/// </summary>
		/// <param name="message">The child message.</param>
		void RemoveChildMessage(IMessage message);
		/// <summary>
		/// Gets or sets the parent message if any.
		/// </summary>
		/// <value>The parent message.</value>
		IMessage Parent { get; set; }
		/// <summary>
		/// Gets the children.
		/// </summary>
		/// <value>The children.</value>
		IList<IMessage> Children { get; }
		/// <summary>
		/// Gets the message data.
		/// </summary>
		/// <value>The data.</value>
		IMessageData Data { get; }
		/// <summary>
		/// Gets the internal assigned globally unique identifer of this message.
		/// </summary>
		/// <value>The internal assigned globally unique identifer of this message.</value>
		Guid Id { get; }
		/// <summary>
		/// Gets or sets the default value.
		/// </summary>
		/// <value>The default button.</value>
		DialogResultCode DefaultButton { get; set; }
		/// <summary>
		/// Gets a value indicating whether this instance is virtual.
		/// </summary>
		/// <value><see langword="true"/> if this instance is virtual; otherwise, <see langword="false"/>.</value>
		Boolean IsVirtual { get; }
		/// <summary>
		/// Occurs when a new sub message has been reported.
		/// </summary>
		/// <remarks><para>This event is for internal use only and therefore independent from
		/// the <see langword="event "/> keyword in different instances of this component. It should
		/// not be used by any client or custom component. When the message service deserializes an
		/// existing message this event will be called back any number of times indicating filtered
		/// messages which have been serialized.</para>
		/// <para>The event is obsolete and subscribed filter rules will not be synced, reported or
		/// sent back to this user after the initial login of the user associated with this
		/// <see cref="IMessage"/> instance. Use the Filter functionallity.</para></remarks>
		[Obsolete("It's recommended to use NewMessageFilter functionality because of performance issues.")]
		event EventHandler<MessageEventArgs> NewSubMessage;
	}
}
