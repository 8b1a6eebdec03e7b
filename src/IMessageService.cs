using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using torneTec.Common.MessageHandler.Queries;
using torneTec.Common.MessageHandler.Storage;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Represents a message dispatcher to notify clients of message events.
	/// </summary>
	public interface IMessageService : IDisposable {
		/// <summary>
		/// Occurs when a product has connected to the message service.
		/// </summary>
		event EventHandler<ServiceEventArgs> ProductConnected;
		/// <summary>
		/// Occurs when a product has disconnected from the message service.
		/// </summary>
		event EventHandler<ServiceEventArgs> ProductDisconnected;

		/// <summary>
		/// Adds the message logger.
		/// </summary>
		/// <param name="processId">The process id.</param>
		/// <param name="productName">Name of the product.</param>
		/// <param name="language">The language.</param>
		/// <param name="logFile">The log file.</param>
		/// <remarks>Can also be used to change the log behavior of an existing message
		/// logger. Message logging is specified for all message State is
		/// set to <see cref="P:StateAttribute.Logging"/>.</remarks>
		void AddMessageLogger(Int32 processId, String productName, CultureInfo language, FileInfo logFile);
		/// <summary>
		/// Adds the default message logger.
		/// </summary>
		/// <param name="processId">The process id.</param>
		/// <param name="productName">Name of the product.</param>
		/// <param name="language">The language.</param>
		void AddDefaultMessageLogger(Int32 processId, String productName, CultureInfo language);
		/// <summary>
		/// Establishes a client child association for the given messages.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="childMessage">The child message.</param>
		/// <exception cref="IMessageNotFoundException">If message or child is not found.</exception>
		ServiceQueryResult AddChildMessage(IProxyMessageInfo message, IProxyMessageInfo childMessage);
		/// <summary>
		/// Adds the resource path.
		/// </summary>
		/// <param name="resourcePath">The resource path.</param>
		void AddResourcePath(String resourcePath);
		/// <summary>
		/// Applies the reference weight of the given message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>The result of the reference count operation.</returns>
		ServiceQueryResult ApplyRefWeight(IProxyMessageInfo message);
		/// <summary>
		/// Releases the ref weight of existing messages
		/// </summary>
		/// <param name="messages">The messages.</param>
		void ReleaseMessages(IEnumerable<KeyValuePair<IProxyMessageInfo, Int32>> messages);
		/// <summary>
		/// Gets the child messages of the given message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>The requested child messages.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult GetChildMessages(IProxyMessageInfo message);
		/// <summary>
		/// Gets the full help file name of the given message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="language">The language.</param>
		/// <returns>Full help file name if a help file is found; otherwise the message
		/// code is returned with no parameters or parameter placeholders.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult GetHelpFile(IProxyMessageInfo message, CultureInfo language);
		/// <summary>
		/// Gets the internal used message data info information.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>The messages data information.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult GetMessageDataInfo(IProxyMessageInfo message);
		/// <summary>
		/// Gets the internal used message data info information for each message.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <returns>The requested message informations.</returns>
		ServiceQueryResult GetMessageDataInfos(IEnumerable<IProxyMessageInfo> messages);
		/// <summary>
		/// Gets the message info.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="language">The language.</param>
		/// <returns>The message if found; otherwise <see langword="null"/>.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult GetMessageInfo(IProxyMessageInfo message, CultureInfo language);
		/// <summary>
		/// Gets the message info for each message.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <param name="language">The language.</param>
		/// <returns>The requested message informations.</returns>
		ServiceQueryResult GetMessageInfos(IEnumerable<IProxyMessageInfo> messages,
		                                   CultureInfo language);
		/// <summary>
		/// Gets the message text for the given message and language.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="language">The language.</param>
		/// <param name="preserveLinkParameter">Preserve substitution text with
		/// link parameters in message text.</param>
		/// <returns>Text of this message; otherwise the message
		/// code is returned with no parameters or paramter placeholders.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		/// <remarks>This method will try to obtain a language specific version of the message
		/// first. If <paramref name="language"/> is <see langword="null"/> or the same language
		/// of the message instance parameter placeholders will be replaced by the appropriate
		/// <see cref="ParameterListItem"/>s stored in the <see cref="IMessage"/> structure.
		/// <para>If <paramref name="preserveLinkParameter"/> is set to <see langword="true"/ all
		/// substitution types are reflected in the message text. When set to <see langword="false"/>
		/// parameter types of type <see cref="P:ParameterType.Link"/> are overwritten with
		/// the actual message text the link parameter points to.</para></remarks>
		ServiceQueryResult GetMessageText(IProxyMessageInfo message, CultureInfo language, Boolean preserveLinkParameter);
		/// <summary>
		/// Gets the parent messages of the given message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <returns>The requested parent message.</returns>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult GetParentMessage(IProxyMessageInfo message);
		/// <summary>
		/// Registers a client at the server.
		/// </summary>
		/// <param name="processId">The process Id.</param>
		void RegisterClient(Int32 processId);
		/// <summary>
		/// Removes a child message from the given message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="childMessage">The child message to remove.</param>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult RemoveChildMessage(IProxyMessageInfo message, IProxyMessageInfo childMessage);
		/// <summary>
		/// Submits messages of given language or of all languages to
		/// each notification filter rule registered for the corresponding
		/// message language.
		/// </summary>
		/// <param name="messageData">The message data.</param>
		/// <param name="language">The language.</param>
		/// <param name="logging">Use message logging functionality.</param>
		/// <param name="serialize">Use serialization functionality.</param>
		/// <remarks>The values of <paramref name="logging"/> and <paramref name="serialize"/>
		/// will impact all messages. In fact message logging will be used for all messages
		/// in case <paramref name="logging"/> is set to <see langword="true"/> and message
		/// serialization will be used for all messages in case <paramref name="serialize"/>
		/// is set to <see langword="true"/>.</remarks>
		void SubmitMessages(IEnumerable<IMessageDataStorage> messageData,
		                    CultureInfo language, Boolean logging, Boolean serialize);
		/// <summary>
		/// Submits a message of given language or of all languages to
		/// each notification filter rule registered for the corresponding
		/// message language.
		/// </summary>
		/// <param name="messageData">The message data.</param>
		/// <param name="language">The language.</param>
		/// <param name="logging">Use message logging functionality.</param>
		/// <param name="serialize">Use serialization functionality.</param>
		/// <remarks>The values of <paramref name="logging"/> and <paramref name="serialize"/>
		/// will impact all messages. In fact message logging will be used for all messages
		/// in case <paramref name="logging"/> is set to <see langword="true"/> and message
		/// serialization will be used for all messages in case <paramref name="serialize"/>
		/// is set to <see langword="true"/>.</remarks>
		void SubmitMessage(IMessageDataStorage messageData,
		                   CultureInfo language, Boolean logging, Boolean serialize);
		/// <summary>
		/// Unregisters a client at the server.
		/// </summary>
		/// <param name="processId">The process Id.</param>
		void UnregisterClient(Int32 processId);
		/// <summary>
		/// Updates a message value and adds the message to the
		/// <see cref="IMessageService.SendMessage(IMessageData)"/>
		/// list.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="updateFunc">The update method to call back.</param>
		/// <param name="newValue">The new value to update.</param>
		/// <exception cref="IMessageNotFoundException">If message is not found.</exception>
		ServiceQueryResult UpdateMessageData(IProxyMessageInfo message,
		                                     VoidFunctor<IMessage, Object> updateFunc,
		                                     object newValue);
		/// <summary>
		/// Writes product header.
		/// </summary>
		/// <param name="productname">The product name.</param>
		/// <param name="productDescription">The product description.</param>
		/// <param name="processId">The processId.</param>
		void WriteProductHeader(String productname, String productDescription,
		                        Int32 processId);
		/// <summary>
		/// Writes product terminator.
		/// </summary>
		/// <param name="productname">The product name.</param>
		/// <param name="productDescription">The product description.</param>
		/// <param name="processId">The processId.</param>
		void WriteProductTerminator(String productname, String productDescription,
		                            Int32 processId);
		/// <summary>
		/// Indicates whether the service is alive.
		/// </summary>
		/// <returns><see langword="true"/> if the server is alive; otherwise
		/// <see langword="false"/>.</returns>
		Boolean IsAlive();
		/// <summary>
		/// Indicates that the current process still uses a service.
		/// </summary>
		/// <param name="processID">The ID of the calling process.</param>
		/// <remarks>On the server side this method call will prevent the lease which is
		/// bond to this service from expiring.</remarks>
		/// <seealso cref="System.Runtime.Remoting.Lifetime.ILease" />
		/// <seealso cref="System.Runtime.Remoting.Lifetime.ISponsor" />
		void KeepAlive(Int32 processID);
		/// <summary>
		/// Gets or sets a value indicating whether the message service supports
		/// debugging capabilities.
		/// </summary>
		/// <value><see langword="true"/> if the service supports debugging;
		/// otherwise <see langword="false"/>.</value>
		/// <remarks>Debugging is required when the services artifacts are not
		/// marshaled and client-server communication is provided within the
		/// same <see cref="AppDomain"/>.</remarks>
		Boolean IsDebugging { get; set; }
		/// <summary>
		/// Gets the message serializer.
		/// </summary>
		/// <value>The message serializer.</value>
		IMessageSerializer MessageSerializer { get; }
		/// <summary>
		/// Provides message capabilities in the same <see cref="AppDomain"/>.
		/// </summary>
		/// <param name="messageData">The message data.</param>
		/// <param name="language">The language.</param>
		/// <param name="logging">Use message logging functionality.</param>
		/// <param name="serialize">Use serialization functionality.</param>
		/// <returns>A message instance.</returns>
		IMessage InProcSubmitMessage(IMessageDataStorage messageData,
		                             CultureInfo language, Boolean logging,
		                             Boolean serialize);
		/// <summary>
		/// Sets the default button.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="defaultButton">The default button.</param>
		/// <returns>Query result.</returns>
		ServiceQueryResult SetDefaultButton(IProxyMessageInfo message,
		                                    DialogResultCode defaultButton);
		/// <summary>
		/// Sets the in blacklist-flag.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="inBlackList">if set to <see langword="true"/> [in black list].</param>
		/// <returns>Query result.</returns>
		ServiceQueryResult SetInBlackList(IProxyMessageInfo message, Boolean inBlackList);
		/// <summary>
		/// Sets the parent.
		/// </summary>
		/// <remarks>This method allows moving a child from one message to another.
		/// In this failure case the child message will stay in the original parent's
		/// child list – use <see cref="RemoveChildMessage"/> in order to remove the
		/// message. </remarks>
		/// <param name="message">The message.</param>
		/// <param name="parent">The parent message to set.</param>
		/// <exception cref="IMessageNotFoundException">If message or parent is not found.</exception>
		ServiceQueryResult SetParent(IProxyMessageInfo message, IProxyMessageInfo parent);
		/// <summary>
		/// Sets the task status.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="taskStatus">The task status.</param>
		/// <returns>Query result.</returns>
		ServiceQueryResult SetTaskStatus(IProxyMessageInfo message, TaskStatus taskStatus);
		/// <summary>
		/// Gets or sets the default log file.
		/// </summary>
		/// <value>The default log file.</value>
		String DefaultLogFile { get; set; }
		/// <summary>
		/// Clears the log file by deleting all information.
		/// </summary>
		/// <remarks>
		/// The service does not mark the status as dirty in case this function
		/// is called. This function just synchronizes the file write with internal
		/// writings to the file.
		/// </remarks>
		void ClearLogFile();
		/// <summary>
		/// Registers the new sub message events.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <param name="evtHandler">The evt handler.</param>
		/// <returns>Query results.</returns>
		/// <exception cref="NotSupportedException">If called but the underlying
		/// <see cref="IMessageService"/> is not <see cref="DisposableMessageService"/>.</exception>
		/// <seealso cref="IMessage.NewSubMessage"/>
		ServiceQueryResult RegisterNewSubMessageEvents(
			IEnumerable<IProxyMessageInfo> messages, EventHandler<MessageEventArgs> evtHandler);
		/// <summary>
		/// Unregisters the new sub message events.
		/// </summary>
		/// <param name="messages">The messages.</param>
		/// <param name="evtHandler">The evt handler.</param>
		/// <exception cref="NotSupportedException">If called but the underlying
		/// <see cref="IMessageService"/> is not <see cref="DisposableMessageService"/>.</exception>
		/// <seealso cref="IMessage.NewSubMessage"/>
		void UnregisterNewSubMessageEvents(
			IEnumerable<IProxyMessageInfo> messages, EventHandler<MessageEventArgs> evtHandler);
		/// <summary>
		/// Initializes the in proc mode.
		/// </summary>
		/// <param name="defaultLogFullPath">The default log full path.</param>
		void Initialize(String defaultLogFullPath);
		/// <summary>
		/// Initializes the in proc mode.
		/// </summary>
		/// <param name="defLogFileFullName">Full name of the def log file.</param>
		/// <param name="defaultResourceDirs">The default resource dirs.</param>
		void InitializeInProc(String defLogFileFullName, IEnumerable<String> defaultResourceDirs);

		/// <summary>
		/// Gets the new message filter registrar.
		/// </summary>
		/// <value>The new message filter registrar.</value>
		INewMessageFilterRegistrar NewMessageFilterRegistrar { get; }
	}
}
