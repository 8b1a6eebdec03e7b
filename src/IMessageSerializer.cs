using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides capabilities to serialize messages.
	/// </summary>
	public interface IMessageSerializer : IMessageDeserializer {
		/// <summary>
		/// Serializes the message using the default path.
		/// </summary>
		/// <param name="message">The message.</param>
		void SerializeMessage(IMessage message);
		/// <summary>
		/// Serializes the message using the given path.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="path">The path which will contain serialization files.</param>
		void SerializeMessage(IMessage message, String path);
		/// <summary>
		/// Serializes the messages using the given path.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <param name="path">The path which will contain serialization files.</param>
		void SerializeMessages(IEnumerable<IMessage> messages, String path);
	}
}
