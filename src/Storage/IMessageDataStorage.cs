using System;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary>
    /// Object to keep the storage concept of a message data object anonymous.
    /// </summary>
    /// <remarks>
    /// Since message data can be constructed in during lifetime the @see{IMessageData} object
    /// reference can change. Therefore, we use a pointer implementation to access the underlying
    /// message data.
    /// </remarks>
    public interface IMessageDataStorage
    {
        /// <summary>
        /// Gets this messages data unique Guid.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets this messages (non-virtual) message data.
        /// </summary>
        IMessageDataInternal Data { get; }
        
        /// <summary>
        /// Gets the parent of this message data.
        /// </summary>
        IProxyMessageInfo Parent { get; }

        /// <summary>
        /// Gets whether the current message data shall create a message data stub.
        /// The need for this exists if an user sets message info attributes after adding
        /// the message info to parents. In this case, the underlying message data shall not
        /// be accesses during this setting, but if the user asks for it the message data needs
        /// to be created.
        /// </summary>
        bool CreateStub { get; }

        /// <summary>
        /// Gets whether the parent hierarchy shall be copied or created a a virtual parent.
        /// </summary>
        bool IsVirtual { get; }        

        /// <summary>
        /// Gets whether the parent hierachy shall be copied or the message data shall be appended at
        /// the parents sibling.
        /// </summary>
        /// <remarks>
        /// This is the case, for the <code>CreationOptions.FirstIsTop</code>
        /// case. In this situation, the first added message becomes parents, whereas all later ones
        /// are attached to the parents sibling.
        /// </remarks>
        bool AsSibling { get; }
    }

    /// <summary>
    /// Message interface for internal methods only.
    /// </summary>
    public interface IMessageInternal
    {
        /// <summary>
        /// Sets the parent hierarchy of this message.
        /// </summary>
        void SetParent(IMessage parent);
    }

    /// <summary>
    /// Carries the info of a sub message created beneath an existing one.
    /// </summary>
    public interface INewSubMessageInfo
    {
        IMessageInfo MessageInfo { get; }
    }


    /// <summary>
    /// The fixed, remotable part of a message: id, code, time stamp and a reference weight, without
    /// the text.
    /// </summary>
    public interface IProxyMessageInfo
    {
        Guid Id { get; }
        MessageInfoCode MessageCode { get; }
        DateTime TimeStamp { get; }
        /// <summary>
        /// Weight used for reference counting across the proxy boundary.
        /// </summary>
        Int32 RefWeight { get;}
    }

    /// <summary>
    /// In-process variant that also hands out the live message object, which only applies when
    /// caller and storage share a process.
    /// </summary>
    public interface IProxyMessageInfoInProc : IProxyMessageInfo
    {
        IMessage Message { get; }
    }
}
