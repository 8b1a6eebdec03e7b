/*
 * Extends message data with a way to assign its integer stack id.
 */
using System;

namespace torneTec.Common.MessageHandler.Storage
{
    public interface IMessageDataInternal : IMessageData
    {
        void SetStackId(Int32 stackId);
    }
}
