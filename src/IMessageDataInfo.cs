using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides additional information about a fully processed message.
	/// </summary>
	public interface IMessageDataInfo {
		/// <summary>
		/// Gets parameter lists.
		/// </summary>
		/// <value>The parameter list.</value>
		ICollection<IParameterListItem> Parameter { get; }
		/// <summary>
		/// Gets the message code.
		/// </summary>
		/// <value>The message code.</value>
		MessageInfoCode MessageCode { get; }
		/// <summary>
		/// Gets or sets a value indicating whether this instance is black listed.
		/// </summary>
		/// <value>
		/// 	<see langword="true"/> if this instance is black listed; otherwise, <see langword="false"/>.
		/// </value>
		///<remarks>In case the value is <see langword="true"/> the message will not be
		/// pushed to any clients. If you want to completly avoid notification, filter using
		/// the notification filter <see cref="DisposableMessageDataStorage.TraceLevel"/> with the value
		/// <see cref="Diagnostics.TraceLevel.Off"/>.</remarks>
		Boolean InBlackList { get; set; }
		/// <summary>
		/// Gets the name of the module.
		/// </summary>
		/// <value>The name of the module.</value>
		///<remarks>This property is the name of the assembly where the message was
		///instantiated.</remarks>
		String ModuleName { get; }
		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>The name of the product.</value>
		///<remarks>Customer are encouraged to provide an unnique name of the
		///product which instantiated this message.</remarks>
		String ProductName { get; }
		/// <summary>
		/// Gets the id of the nofifing thread.
		/// </summary>
		/// <value>The global id of the nofifing thread.</value>
		///<remarks>This threadId will be created internally to avod double threads
		///which occur locally sometimes.</remarks>
		Int32 ThreadId { get; }
		/// <summary>
		/// Gets the time stamp.
		/// </summary>
		/// <value>The time stamp.</value>
		DateTime TimeStamp { get; }
		/// <summary>
		/// Gets the id of the call stack.
		/// </summary>
		/// <value>The id of the call stack.</value>
		Int32 StackId { get; }
		/// <summary>
		/// Gets or sets the task status of an associated running task of the message.
		/// </summary>
		/// <value>The id of the running task.</value>
		TaskStatus TaskStatus { get; set; }
		/// <summary>
		/// Gets the id of the process notifing this message.
		/// </summary>
		/// <value>The id of the process.</value>
		Int32 ProcessId { get; }
		/// <summary>
		/// Gets or sets the message tag.
		/// </summary>
		/// <value>The message tag.</value>
		IMessageDataTag Tag { get; }
		/// <summary>
		/// Gets or sets the default button.
		/// </summary>
		/// <value>The default button.</value>
		/// <remarks>The default button will be used in case the version attribute of the
		/// message code is set to logging only. Please refer to <see cref="MessageInfoCode"/>
		/// for more information.</remarks>
		DialogResultCode DefaultButton { get; set; }
	}
}
