/*
 * Adds raw message text and its culture to message data storage.
 */
using System;
using System.Globalization;

namespace torneTec.Common.MessageHandler.Storage
{
    public interface IRawMessageDataStorage : IMessageDataStorage
    {
        String Text { get; }
        CultureInfo Language { get; }
    }
}
