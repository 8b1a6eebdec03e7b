using System;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// <para>Specifies a factory interface for <see cref="T:IMessage"/> instances.
	/// This class is used internally to properly create messages at various access levels.
	/// <see cref="T:IMessageData"/> and <see cref="T:IMessageInfo"/>, for example, are
	/// not created by using this Factory.</para>
	/// </summary>
	/// <remarks>This interface is used internally but is available to customers as factory
	/// if any custom Data interface provides enough information to create messages not
	/// availalbe within the internal framework. Data and Messages will be serialized 
	/// using the .NET serialization framework hence the designer of any custom messages
	/// has to provide appropriate serialization attributes to its massage data.
	/// For more information please refer to the .NET documentation on serialization.</remarks>
	/// <seealso cref="T:IMessage"/>
	/// <seealso cref="T:IMessageInfo"/>
	/// <seealso cref="T:IMessageData"/>
	public interface IMessageFactory {
		/// <summary>
		/// Creates a new message.
		/// </summary>
		/// <param name="id">Id of the message as known by message service.</param>
		/// <param name="messageData">Data for the message.</param>
		/// <param name="parent">Message instance of the parent.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateMessage(Guid id, Storage.IMessageDataInternal messageData,
		                       IMessage parent);
		/// <summary>
		/// Creates a new message.
		/// </summary>
		/// <param name="id">Id of the message as known by message service.</param>
		/// <param name="messageData">Data for the message.</param>
		/// <param name="parent">Message instance of the parent.</param>
		/// <param name="stackId">The stack id.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateMessage(Guid id, Storage.IMessageDataInternal messageData,
		                       IMessage parent, Int32 stackId);
		/// <summary>
		/// Creates a new virtual message.
		/// </summary>
		/// <returns>A message instance.</returns>
		IMessage CreateVirtualMessage();
		/// <summary>
		/// Creates a new virtual message.
		/// </summary>
		/// <param name="id">Id of the message as known by message service.</param>
		/// <param name="timeStamp">The message time stamp.</param>
		/// <param name="processId">The process id notifying this message.</param>
		/// <param name="threadId">The thread id notifying this message.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateVirtualMessage(Guid id, DateTime timeStamp,
		                              Int32 processId, Int32 threadId);
		/// <summary>
		/// Creates a new virtual message.
		/// </summary>
		/// <param name="id">Id of the message as known by message service.</param>
		/// <param name="timeStamp">The message time stamp.</param>
		/// <param name="processId">The process id notifying this message.</param>
		/// <param name="threadId">The thread id notifying this message.</param>
		/// <param name="stackId">The stack id.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateVirtualMessage(Guid id, DateTime timeStamp,
		                              Int32 processId, Int32 threadId, Int32 stackId);

		/// <summary>
		/// Creates a new message.
		/// </summary>
		/// <param name="data">Data for the message.</param>
		/// <param name="parent">Message instance of the parent.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateMessage(Storage.IMessageDataStorage data, IMessage parent);
		/// <summary>
		/// Creates a new virtual message.
		/// </summary>
		/// <param name="data">Data for the message.</param>
		/// <returns>A message instance.</returns>
		IMessage CreateVirtualMessage(Storage.IMessageDataStorage data);
	}
}
