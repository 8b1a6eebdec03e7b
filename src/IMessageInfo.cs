using System;
using System.Globalization;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides access to parent messages over discrete boundaries.
	/// </summary>
	public interface IMessageInfo {
		/// <summary>
		/// Gets the internaly assigned globally unique identifer of this message.
		/// </summary>
		/// <value>The global identifer of this message.</value>
		Guid Id { get; }
		/// <summary>
		/// Gets the message data.
		/// </summary>
		/// <value>The message data.</value>
		IMessageDataInfo MessageDataInfo { get; }
		/// <summary>
		/// Gets the parent message.
		/// </summary>
		/// <value>The parent message.</value>
		IMessage Parent { get; }
		/// <summary>
		/// Requests the message text for the current <see cref="T:CultureInfo"/>.
		/// </summary>
		/// <param name="preserveLinkParameter">Preserve substitution text with
		/// link parameters in message text.</param>
		/// <returns>Text of this message; otherwise the message
		/// code is returned with no parameters or paramter placeholders.</returns>
		/// <remarks>This method will try to obtain a language specific version of the message
		/// first. If <see cref="T:CultureInfo"/> is <see langword="null"/or the <see cref="T:CultureInfo"/> was
		/// updated after obtaining this message instance,
		/// parameter placeholders will be replaced by the appropriate
		/// <see cref="ParameterListItem"/>s stored in the <see cref="IMessage"/> structure.
		/// <para>If <paramref name="preserveLinkParameter"/> is set to <see langword="true"/ all
		/// substitution types are reflected in the message text. When set to <see langword="false"/>
		/// parameter types of type <see cref="P:ParameterType.Link"/> are overwritten with
		/// the actual message text the link parameter points to.</para></remarks>
		String GetMessageText(Boolean preserveLinkParameter);
		/// <summary>
		/// Gets the message instance.
		/// </summary>
		/// <value>The message.</value>
		IMessage Message { get; }
		/// <summary>
		/// Gets the language.
		/// </summary>
		/// <value>The language.</value>
		CultureInfo Language { get; }
		/// <summary>
		/// Gets a value indicating whether this instance is virtual.
		/// </summary>
		/// <value><see langword="true"/> if this instance is virtual; otherwise, <see langword="false"/>.</value>
		Boolean IsVirtual { get; }
	}
}
