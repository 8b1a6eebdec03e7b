using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Provides access to additional information about a fully processed message.
	/// </summary>
	public interface IMessageData {
		/// <summary>
		/// Gets the parameter lists.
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
		Boolean InBlackList { get; set; }
		/// <summary>
		/// Gets the name of the module.
		/// </summary>
		/// <value>The name of the module.</value>
		String ModuleName { get; }
		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>The name of the product.</value>
		String ProductName { get; }
		/// <summary>
		/// Gets the id of the nofifing thread.
		/// </summary>
		/// <value>The id of the nofifing thread.</value>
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
		Int32 ProcessId { get; }
		/// <summary>
		/// Gets or sets the message tag.
		/// </summary>
		/// <value>The message tag.</value>
		IMessageDataTag Tag { get; }
	}
}
