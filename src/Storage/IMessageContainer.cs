using System;
using System.Collections.Generic;
using torneTec.Common.MessageHandler.Queries;

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary> Message container to organize a set of messages. </summary>
    /// <remarks> 
    /// The container shall have a art of tree node functionality. So it owns a set of messages
    /// as well as a set of message containers. For passing messages via NetremoteProxyService
    /// it also provides a tag id so that the other side can resolve the message which are added to
    /// an already transmitted message container (in order to transmit just incrementel changes).
    /// </remarks>
    public interface IMessageContainer
    {
        /// <summary>
        /// Gets an object that allows an access to internals.
        /// </summary>
        Object SyncRoot { get; }

        /// <summary>
        /// Adds a new message to the container.
        /// </summary>
        /// <param name="message"></param>
        void Add(IMessage message);

        /// <summary>
        /// Adds a range of new messages to the container.
        /// </summary>
        /// <param name="messages"></param>
        void Add(IEnumerable<IMessage> messages);

        /// <summary>
        /// Gets a message within the current container hierarchy.
        /// </summary>
        /// <param name="id">Id of the message to get.</param>
        /// <returns>The message with the specified id.</returns>
        IMessage GetMessage(Guid id);

        /// <summary>Gets a proxy for the specified message which can be transfered remotely.</summary>
        /// <remarks>The returned object comprises all information about the message which is constant and 
        /// that is not changed afterwards.  This includes the message info and the container it belongs to, 
        /// but it doesn't include the message text and debug information stored in the message data. 
        /// Use <code>GetMessageData</code> to get this information.</remarks>
        /// <param name="message">The message the query is based on.</param>
        /// <returns>A list of remote queryable messages.</returns>
        QueryMessage GetMessage(IProxyMessageInfo message);

        /// <summary>Gets a list of remote available queryable messages for a given list of message js.</summary>
        /// <remarks>
        /// This method simmplifies the access for a list of messages and maps the proxy query method to
        /// a list of incoming proxies. It guarantees the same order in the out list as the order in the incoming list.
        /// </remarks>
        /// <param name="messages">A list of messages the query is based on.</param>
        /// <returns>A list of remote queryable messages which have the same order as the incoming proxy list.</returns>
        ICollection<QueryMessage> GetMessages(IEnumerable<IProxyMessageInfo> messages);

        /// <summary> Removes a message from the container. </summary>
        /// <param name="id"> Id of the message. </param>
        /// <returns> <code>True</code>, if the message has been found and successfully removed, otherwise
        /// <code>false</code>.</returns>
        bool Remove(Guid id);

        /// <summary> Removes a list of messages addressed by their id. </summary>
        /// <param name="ids"> List of message ids to remove. </param>
        void Remove(IEnumerable<Guid> ids);

        /// <summary> Removes all messages from the container. </summary>
        void Clear();

        /// <summary>Gets the number of messages stored in the container.</summary>
        int Count { get; }

        /// <summary>
        /// Adds the message after a check and increments its reference count; the flag says whether
        /// the parent is counted too.
        /// </summary>
        void CheckedAddAndAddRef(IMessage message, bool addRefParent);

        /// <summary>
        /// Range form of CheckedAddAndAddRef; the flag applies to the parent of every message.
        /// </summary>
        void CheckedAddAndAddRef(IEnumerable<IMessage> messages, bool addRefParents);

    }
}
