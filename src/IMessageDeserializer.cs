using System;
using System.Collections.Generic;
namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides capabilities to deserialize messages.
	/// </summary>
	public interface IMessageDeserializer {
		/// <summary>
		/// Deserializes all messages found at the default path.
		/// </summary>
		/// <returns>All deserialized messages.</returns>
		IEnumerable<IMessage> DeserializeAllMessages();
		/// <summary>
		/// Deserializes all root messages found at the default path.
		/// </summary>
		/// <returns>All deserialized root messages.</returns>
		IEnumerable<IMessage> DeserializeAllRootMessages();
		/// <summary>
		/// Deserializes all messages found at the given path.
		/// </summary>
		/// <param name="path">The path which contains serialization files.</param>
		/// <returns>All deserialized messages.</returns>
		IEnumerable<IMessage> DeserializeAllMessages(String path);
		/// <summary>
		/// Deserializes all root messages found at the given path.
		/// </summary>
		/// <param name="path">The path which contains serialization files.</param>
		/// <returns>All deserialized root messages.</returns>
		IEnumerable<IMessage> DeserializeAllRootMessages(String path);
		/// <summary>
		/// Deserializes a message using its root message and serialization keys from
		/// the default path.
		/// </summary>
		/// <param name="rootMessage">The root message.</param>
		/// <returns>The deserialized message.</returns>
		IEnumerable<IMessage> DeserializeMessage(IMessage rootMessage);
		/// <summary>
		/// Deserializes a message using its root message and serialization keys from
		/// the given path.
		/// </summary>
		/// <param name="rootMessage">The root message.</param>
		/// <param name="path">The path which contains serialization files.</param>
		/// <returns>The deserialized message.</returns>
		IEnumerable<IMessage> DeserializeMessage(IMessage rootMessage, String path);
	}
}
