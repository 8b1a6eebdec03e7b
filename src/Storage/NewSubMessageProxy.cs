using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary>
    /// This wrapper class is intended for new sub messages. It wraps the classes Message and MessageData.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("MessageInfo={msgInfo}")]
    public sealed class NewSubMessageProxy : IMessage, IMessageData, IMessageRefCount, IEquatable<NewSubMessageProxy>, INewSubMessageInfo
    {
        IMessageInfo msgInfo;

        /// <summary>
        /// Constructs a new MessageProxy object using the data of a message.
        /// </summary>
        /// <param name="message">The message to take the data from</param>
        public NewSubMessageProxy(IMessage message)
        {
            // The info is built for en-US, which is why GetMessageText(language, bool) only uses
            // the cached text for that culture.
            this.msgInfo = MessageDTOAssembler.CreateMessageInfo(message, new CultureInfo("en-US"));
        }

        #region public methods

        #region IMessage Members

        /// <summary>
        /// Occurs when a new sub message is added to the wrapped message.
        /// </summary>
        public event EventHandler<MessageEventArgs> NewSubMessage
        {
            // Subscriptions go to the wrapped message, so the proxy holds no handlers of its own
            // and serialization does not carry them.
            add { msgInfo.Message.NewSubMessage += value; }
            remove { msgInfo.Message.NewSubMessage -= value; }
        }

        /// <summary>
        /// Gets the help file of the wrapped message.
        /// </summary>
        /// <param name="language">The language of the help file.</param>
        /// <returns>The help file.</returns>
        public string GetHelpFile(CultureInfo language)
        {
            return msgInfo.Message.GetHelpFile( language );
        }

        /// <summary>
        /// Gets the message text of the wrapped message.
        /// </summary>
        /// <param name="language">The language of the message text.</param>
        /// <returns>The message text.</returns>
        public string GetMessageText(CultureInfo language)
        {
            return msgInfo.Message.GetMessageText( language );
        }

        /// <summary>
        /// Gets the message text of the wrapped message.
        /// </summary>
        /// <param name="language">The language of the message text.</param>
        /// <param name="preserveLinkParameter">Whether link parameters are kept in their link form.</param>
        /// <returns>The message text.</returns>
        public string GetMessageText(CultureInfo language, Boolean preserveLinkParameter)
        {
            if (language == null)
            {
                throw new ArgumentNullException("language");
            }

            // Only en-US uses the text built in the constructor; every other culture goes back to
            // the wrapped message.
            if(language.Name == "en-US")
            {
                return msgInfo.GetMessageText(preserveLinkParameter);
            }
            return msgInfo.Message.GetMessageText(language, preserveLinkParameter);
        }

        #endregion

        #region INewSubMessageInfo Members

        /// <summary>
        /// Adds a child message to the wrapped message.
        /// </summary>
        public void AddChildMessage(IMessage message)
        {
            msgInfo.Message.AddChildMessage(message);
        }

        /// <summary>
        /// Removes a child message from the wrapped message.
        /// </summary>
        public void RemoveChildMessage(IMessage message)
        {
            msgInfo.Message.RemoveChildMessage(message);
        }

        /// <summary>
        /// Gets or sets the parent of the wrapped message.
        /// </summary>
        public IMessage Parent
        {
            get { return msgInfo.Message.Parent; }
            set { msgInfo.Message.Parent = value; }
        }

        /// <summary>
        /// Gets the children of the wrapped message.
        /// </summary>
        public IList<IMessage> Children
        {
            get { return msgInfo.Message.Children; }
        }

        /// <summary>
        /// Getter to IMessageData
        /// </summary>
        public IMessageData Data
        {
            // The proxy acts as its own data object, so Data reads go through the snapshot below.
            get { return this; }
        }

        /// <summary>
        /// Gets the Id of the message.
        /// </summary>
        public Guid Id
        {
            get { return msgInfo.Id; }
        }

        /// <summary>
        /// Gets or sets the default button.
        /// </summary>
        public DialogResultCode DefaultButton
        {
            // The default button is read from the snapshot but written to the live message, so a
            // value set here is not read back.
            get { return msgInfo.MessageDataInfo.DefaultButton; }
            set { msgInfo.Message.DefaultButton = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the message is virtual.
        /// </summary>
        public bool IsVirtual
        {
            // Always false for new sub-message proxies.
            get { return false; }
        }

        /// <summary>
        /// Applies the reference weight.
        /// </summary>
        public void ApplyRefWeight()
        {
        }

        /// <summary>
        /// Applies the given reference weight.
        /// </summary>
        /// <param name="addRefWeight">The weight to add.</param>
        public void ApplyRefWeight(int addRefWeight)
        {
        }

        /// <summary>
        /// Gets the current reference count.
        /// </summary>
        public int CurrentRefCount
        {
            // Always reports the configured weight, so reference counting never sees this message
            // as released.
            get { return MessageServiceConfiguration.MessageRefWeight; }
        }

        /// <summary>
        /// Releases the given reference weight.
        /// </summary>
        /// <param name="refWeight">The weight to release.</param>
        /// <returns>The remaining reference weight.</returns>
        public int ReleaseRefWeight(int refWeight)
        {
            // Release always returns the full configured weight and removes nothing.
            return MessageServiceConfiguration.MessageRefWeight;
        }

        /// <summary>
        /// Gets the message parameters.
        /// </summary>
        public ICollection<IParameterListItem> Parameter
        {
            get { return msgInfo.MessageDataInfo.Parameter; }
        }

        /// <summary>
        /// Gets the message code.
        /// </summary>
        public MessageInfoCode MessageCode
        {
            get { return msgInfo.MessageDataInfo.MessageCode; }
        }

        /// <summary>
        /// Gets or sets whether the message is in the black list.
        /// </summary>
        public bool InBlackList
        {
            get { return msgInfo.MessageDataInfo.InBlackList; }
            // Same split as DefaultButton: setting goes to the live message, reading comes from
            // the snapshot.
            set { msgInfo.Message.Data.InBlackList = value; }
        }

        /// <summary>
        /// Gets the module name.
        /// </summary>
        public string ModuleName
        {
            get { return msgInfo.MessageDataInfo.ModuleName; }
        }

        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName
        {
            get { return msgInfo.MessageDataInfo.ProductName; }
        }

        /// <summary>
        /// Gets the thread id.
        /// </summary>
        public int ThreadId
        {
            get { return msgInfo.MessageDataInfo.ThreadId; }
        }

        /// <summary>
        /// Gets the time stamp.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return msgInfo.MessageDataInfo.TimeStamp; }
        }

        /// <summary>
        /// Gets the stack id.
        /// </summary>
        public int StackId
        {
            get { return msgInfo.MessageDataInfo.StackId; }
        }

        /// <summary>
        /// Gets or sets the task status.
        /// </summary>
        public TaskStatus TaskStatus
        {
            get { return msgInfo.MessageDataInfo.TaskStatus; }
            // The new status is written to the live message; whether the getter sees it depends on
            // whether the snapshot shares that data.
            set { msgInfo.Message.Data.TaskStatus = value; }
        }

        /// <summary>
        /// Gets the process id.
        /// </summary>
        public int ProcessId
        {
            get { return msgInfo.MessageDataInfo.ProcessId; }
        }

        /// <summary>
        /// Gets the message data tag.
        /// </summary>
        public IMessageDataTag Tag
        {
            get { return msgInfo.MessageDataInfo.Tag; }
        }

        /// <summary>
        /// Gets a Storage indepented wrapper of the messages data
        /// </summary>
        public IMessageInfo MessageInfo
        {
            get { return msgInfo; }
        }

        #endregion

        #endregion public methods

        #region object overrides

        /// <summary>
        /// Tests if both objects are equal
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>Returns true if both objects are of the same type and have the same Id, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if( obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((NewSubMessageProxy)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // Hash and equality both use Id, so they stay consistent.
            return Id.GetHashCode();
        }

        #endregion object overrides

        #region IEquatable<NewSubMessageProxy> Members

        /// <summary>
        /// Tests if this instance is equal to another NewSubMessageProxy instance.
        /// </summary>
        /// <param name="other">The other NewSubMessageProxy instance to compare with.</param>
        /// <returns>Returns true if this instance has the same Id as other, false otherwise</returns>
        public bool Equals(NewSubMessageProxy other)
        {
            if ((object)other == null)
            {
                return false;
            }
            return Id == other.Id;
        }

        #endregion IEquatable<NewSubMessageProxy> Members

        #region public operators

        /// <summary>
        /// Tests if both objects are equal. If both are null this methods returns true.
        /// </summary>
        /// <param name="a">The first object</param>
        /// <param name="b">The second object</param>
        /// <returns>Returns true if both objects are the same or if both are of the same type and have the same Id, false otherwise</returns>
        public static bool operator ==(NewSubMessageProxy a, NewSubMessageProxy b)
        {
            if ( ReferenceEquals( a, b ) )
            {
                return true;
            }

            // Cast to object so the null test does not call this operator again.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests if both objects are not equal. If both are null this methods returns false.
        /// </summary>
        /// <param name="a">The first object</param>
        /// <param name="b">The second object</param>
        /// <returns>Returns false if both objects are the same or if both are of the same type and have the same Id, true otherwise</returns>
        public static bool operator !=(NewSubMessageProxy a, NewSubMessageProxy b)
        {
            return !(a == b);
        }
        #endregion public operators
    }
}
