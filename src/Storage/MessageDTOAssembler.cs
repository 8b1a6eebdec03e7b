namespace torneTec.Common.MessageHandler.Storage {
    using System;
    using System.Collections.Generic;
    using torneTec.Common.MessageHandler;

    public static class MessageDTOAssembler {

        #region methods

        /// <summary>
        /// Creates IMessageData  object witch holds information about message's content.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>Instance of IMessageData</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use".
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static IMessageDataInfo CreateMessageDataInfo( IMessage message ) {
            // A null message yields null instead of throwing.
            if( message != null ) {
                return new MessageDataInfo( message );
            }
            return null;
        }

        /// <summary>
        /// Creates IMessageData  object witch holds information about message's content.
        /// </summary>
        /// <param name="messages">Instance of IMessage</param>
        /// <returns>Instance of IMessageData</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use".
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static ICollection<IMessageDataInfo> CreateMessageDataInfo( IEnumerable<IMessage> messages ) {
            IList<IMessageDataInfo> messagesCopies = new List<IMessageDataInfo>();
            // A null entry produces a null result at the same position, so the output count always
            // matches the input.
            foreach( IMessage message in messages ) {
                messagesCopies.Add( CreateMessageDataInfo( message ) );
            }
            return messagesCopies;
        }

        /// <summary>
        /// Creates IMessageInfo object witch holds information about message's content.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="language">The language.</param>
        /// <returns>Instance of IMessageInfo</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use". 
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static IMessageInfo CreateMessageInfo( IMessage message, System.Globalization.CultureInfo language ) {
            // Defaults to the proxy implementation with the ref weight applied.
            return CreateMessageInfo(message, language, false, true);
        }

        /// <summary>
        /// Creates IMessageInfo object witch holds information about message's content.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="language">The language.</param>
        /// <param name="inProc">Selects implementation for in-process use (Default = false).</param>
        /// <param name="addRef">Selects whether to add weight when instantiating.</param>
        /// <returns>Instance of IMessageInfo</returns>
        /// <remarks>Hint: Returns either an implementation for proxy
        /// (which shouldn't be used in-process due to performance reasons) or in-process (<see cref="MessageInfoInProc"/>).
        /// </remarks>
        public static IMessageInfo CreateMessageInfo(IMessage message, System.Globalization.CultureInfo language, bool inProc, bool addRef) {
            if( message != null ) {
                if(!inProc) {
                    // The weight is applied to the message and its parent before the proxy info
                    // for the parent is created. For example, with the default weight of 4 each is
                    // reduced by 4 per proxy created.
                    if (addRef)
                    {
                        // performance: IMessageRefCount is guaranteed to implement IMessage - skipping type-check
                        (message as IMessageRefCount).ApplyRefWeight(MessageServiceConfiguration.MessageRefWeight);
                        if(message.Parent != null)
                        {
                            (message.Parent as IMessageRefCount).ApplyRefWeight(MessageServiceConfiguration.MessageRefWeight);
                        }
                    }
                    return new MessageInfo( message, ProxyMessageInfoFactory.Create( message.Parent ), language );
                }
                // The in-process variant never applies a ref weight, whatever addRef says.
                return new MessageInfoInProc( message, CreateMessageDataInfo( message ), language );
            }
            return null;
        }

        /// <summary>
        /// Creates IMessageInfo object witch holds information about message's content.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>Instance of IMessageInfo</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use". 
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static IMessageInfo CreateMessageInfo( KeyValuePair<IMessage, System.Globalization.CultureInfo> message ) {
            return CreateMessageInfo( message.Key, message.Value );
        }

        /// <summary>
        /// Creates IMessageInfo object witch holds information about message's content.
        /// </summary>
        /// <param name="messages">Instance of IMessage</param>
        /// <param name="language">The language.</param>
        /// <returns>Instance of IMessageInfo</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use". 
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static ICollection<IMessageInfo> CreateMessageInfo( IEnumerable<IMessage> messages, System.Globalization.CultureInfo language ) {
            // HINT: Pass in TRUE to parameter "inProc" if internal components (by the means of the service app) are querying
            //       information by calling an appropriate MessageStream method.
            return CreateMessageInfo(messages, language, false);
        }

        /// <summary>
        /// Creates IMessageInfo object witch holds information about message's content.
        /// </summary>
        /// <param name="messages">Instance of IMessage</param>
        /// <param name="language">The language.</param>
        /// <param name="inProc">Selects implementation for in-process use.</param>
        /// <returns>Instance of IMessageInfo</returns>
        /// <remarks>Hint: This method was designed for helping the proxy to overcome
        /// <value>NotSupportedException</value> "Methode is not intented for client use". 
        /// Information can be requested at an <see cref="IMessageStream"/>.
        /// </remarks>
        public static ICollection<IMessageInfo> CreateMessageInfo(IEnumerable<IMessage> messages, System.Globalization.CultureInfo language, bool inProc) {
            IList<IMessageInfo> messagesCopies = new List<IMessageInfo>();
            foreach (IMessage message in messages) {
                // Weight is added exactly when a proxy implementation is produced, and never for
                // in-process copies.
                messagesCopies.Add(CreateMessageInfo(message, language, inProc, !inProc));
            }
            return messagesCopies;
        }

        /// <summary>
        /// Creates IMessageDataInfo  object witch holds information about the specified message.
        /// </summary>
        /// <param name="msgInfo">The message info.</param>
        /// <returns>Instance of IMessageData</returns>
        public static IMessageDataInfo CreateDefaultMessageDataInfo( IProxyMessageInfo msgInfo ) {
            // A null proxy info yields null instead of a placeholder.
            if( msgInfo != null ) {
                return new MessageDataInfoFailed( msgInfo );
            }
            return null;
        }

        #endregion // methods
    }
}
