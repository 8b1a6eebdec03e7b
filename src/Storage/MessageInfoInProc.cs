namespace torneTec.Common.MessageHandler.Storage
{
    using System;
    using System.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Default message content that will be shared and passed to adapter layers
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Id={Id}; Parent={parent}")]
    internal sealed class MessageInfoInProc : IMessageInfo, IEquatable<MessageInfoInProc>
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInfoInProc"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="data">Message content</param>
        /// <param name="language">The language.</param>
        public MessageInfoInProc(IMessage message, IMessageDataInfo data, CultureInfo language)
        {
            this.message = message;
            this.data = data;
            this.language = language;
        }

        #endregion

        /// <summary>
        /// Returns the current message(text).
        /// </summary>
        /// <param name="preserveLinkParameter">Whether link parameters are preserved.</param>
        /// <returns>Current message-text in some language (return default message text if language is unknown)</returns>
        /// <remarks>Wrapper of IMessage.GetMessageText()</remarks>
        public string GetMessageText(bool preserveLinkParameter)
        {
            return this.message.GetMessageText(this.language, preserveLinkParameter);
        }

        #region IMessageInfo member

        /// <summary>
        /// Gets the Id of the message.
        /// </summary>
        /// <value>The Id.</value>
        public System.Guid Id
        {
            get { return message.Id; }
        }

        /// <summary>
        /// Gets the message data: shared, immutable content of the distributed <see cref="IMessage"/>.
        /// </summary>
        /// <value>The message data.</value>
        /// <remarks>We recommend to use a highly-performance ISerializable implementation for transport purposes 
        /// (i.e. only pass "packaged" information).</remarks>
        public IMessageDataInfo MessageDataInfo
        {
            get { return this.data; }
        }

        /// <summary>
        /// Gets the parent message. If message is the root one, null will be returned.
        /// </summary>
        /// <value>Parent message or null if message is the root node.</value>
        public IMessage Parent
        {
            get { return this.message.Parent; }
        }

        #region inproc - only members

        /// <summary>
        /// Gets the message element (should never be used outside of service container).
        /// </summary>
        /// <value>The message.</value>
        public IMessage Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Gets the language field.
        /// </summary>
        /// <value>The language.</value>
        public CultureInfo Language
        {
            get { return this.language; }
        }

        /// <value><c>true</c> if this instance is virtual; otherwise, <c>false</c>.</value>
        public bool IsVirtual
        {
            get { return this.message.IsVirtual; }
        }

        #endregion // inproc - only members

        #endregion // IMessageInfo member

        #region override Object methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Invariant culture keeps the Id formatting identical on every machine.
            return string.Format(CultureInfo.InvariantCulture, "Id={0}|Parent={1}|Language={2}|Data={3}", this.Id, this.Parent, this.language, this.data);
        } 

        #endregion // override Object methods

        #region Equals
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="MessageInfoInProc"/>.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The exact type is required, so a derived type never compares equal.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            return this.Equals((MessageInfoInProc)obj);
        }

        /// <summary>
        /// Determines whether the specified <see cref="IMessageInfo"/> is equal to the current <see cref="MessageInfoInProc"/>.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(MessageInfoInProc other)
        {
            // The cast to object avoids recursing into the overloaded == operator.
            if ((object)other == null)
            {
                return false;
            }
            // Two instances are equal when their messages have the same Id, whatever their
            // language or data.
            return this.message.Id == other.message.Id;
        }
        #endregion Equals

        #region GetHashCode
        /// <summary>
        /// Serves as a hash function for this type. Equal objects must return the same value.
        /// </summary>
        /// <returns>Hash code for the current <see cref="MessageInfoInProc"/>.</returns>
        public override int GetHashCode()
        {
            return this.message.Id.GetHashCode();
        }
        #endregion GetHashCode

        #region "operator =="
        /// <summary>
        /// Returns whether both objects are equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">Object to compare.</param>
        /// <returns>Returns flag witch indicates whether both objects are equal.</returns>
        public static bool operator ==(MessageInfoInProc left, MessageInfoInProc right)
        {
            // This also covers the case where both sides are null.
            if (ReferenceEquals(left, right))
                return true;
            // The casts to object keep this null test from calling the operator recursively.
            if (((object)left == null) || ((object)right == null))
                return false;
            return left.Equals(right);
        }
        #endregion "operator =="

        #region "operator !="
        /// <summary>
        /// Determines whether not both objects are equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">Object to compare.</param>
        /// <returns>Returns flag witch indicates whether not both objects are equal.</returns>
        public static bool operator !=(MessageInfoInProc left, MessageInfoInProc right)
        {
            return !(left == right);
        }
        #endregion "operator !="

        #region members

        private IMessage message;
        private IMessageDataInfo data;
        private CultureInfo language;
        #endregion
    }
}
