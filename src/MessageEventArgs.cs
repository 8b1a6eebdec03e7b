namespace torneTec.Common.MessageHandler
{
	using System;

	/// <summary>
	/// Event arguments containing the <see cref="IMessage"/> object
	/// </summary>
	[Serializable]
    public class MessageEventArgs : EventArgs
    {
		/// <summary>
		/// The referenced IMessage
		/// </summary>
		private IMessage message;

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageEventArgs"/> class.
		/// </summary>
		/// <param name="message">The message</param>
		public MessageEventArgs(IMessage message)
        {
			this.message = message;
        }

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		public IMessage Message
        {
	        get
	        {
		        return this.message;
	        }
        }
	}
}
