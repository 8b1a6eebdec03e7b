using System;
using System.Globalization;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides a serialization delegate.
	/// </summary>
	public interface IMessageLogger {
		/// <summary>
		/// Logs the messages
		/// </summary>
		/// <param name="message">The message instance.</param>
		/// <param name="language">The language</param>
		void LogMessage(IMessage message, CultureInfo language);
		/// <summary>
		/// Logs the message text of the message.
		/// </summary>
		/// <param name="messageText">The message text.</param>
		void LogPlainMessage(String messageText);
		/// <summary>
		/// Writes product header.
		/// </summary>
		/// <param name="productname">The product name.</param>
		/// <param name="productDescription">The product description.</param>
		/// <param name="processId">The processId.</param>
		void WriteProductHeader(String productname, String productDescription, Int32 processId);
		/// <summary>
		/// Writes product terminator.
		/// </summary>
		/// <param name="productname">The product name.</param>
		/// <param name="productDescription">The product description.</param>
		/// <param name="processId">The processId.</param>
		void WriteProductTerminator(String productname, String productDescription, Int32 processId);
	}
}
