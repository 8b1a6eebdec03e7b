namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Reflection;

	/// <summary>
	/// ID's the message type
	/// </summary>
	[global::System.Obsolete("Due to performance reasons it's not recommended to use this filter anymore. Use MultiFilterRule instead.")]
	[Serializable]
	public abstract class FilterRule
	{
		/// <summary>
		/// The messageType which should be matched
		/// </summary>
		private MessageType messageType;

		/// <summary>
		/// The property which should be accessed
		/// </summary>
		private PropertyInfo property;

		/// <summary>
		/// Creates a new <see cref="FilterRule"/> instance.
		/// </summary>
		/// <param name="messageType">The whole object or just a specific property to match (ref. <see cref="MessageType"/>).</param>
		/// <param name="propertyName">If <paramref name="messageType"/> is Property message. This is the name of this property to access and match.</param>
		protected FilterRule(MessageType messageType, string propertyName)
		{
			this.messageType = messageType;

			// Any other message type leaves the property unset, and GetPropertyValue then returns
			// null.
			switch (messageType)
			{
				case MessageType.Message:
					// GetProperty returns null for an unknown or null-free missing name, which
					// also makes the filter read null.
					this.property = typeof(IMessage).GetProperty(propertyName);
					break;
				case MessageType.MessageCode:
					this.property = typeof(MessageInfoCode).GetProperty(propertyName);
					break;
				case MessageType.MessageData:
					this.property = typeof(IMessageData).GetProperty(propertyName);
					break;
			}
		}

		/// <summary>
		/// Gets property value from message.
		/// </summary>
		/// <param name="message">The message to get the properties from.</param>
		/// <returns>Depeding on the provided <see cref="MessageType"/> returns the corrsponding property value.</returns>
		public object GetPropertyValue(IMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			object value = null;
			switch (this.messageType)
			{
				case MessageType.Message:
					value = message;
					break;
				case MessageType.MessageCode:
					// Reads through message.Data, so a message without data fails here rather than
					// returning null.
					value = message.Data.MessageCode;
					break;
				case MessageType.MessageData:
					value = message.Data;
					break;
			}

			// get property of type ...
			if (this.property != null)
			{
				// The property was resolved against the type chosen by messageType, so value must
				// be of that same kind.
				return this.property.GetValue(value, null);
			}

			return null;
		}
	}
}
