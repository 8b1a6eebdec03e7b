using System;
using System.Globalization;

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary>
    /// Common interface for @see{IMessage} and @see{IMessageData}.
    /// </summary>
    /// <remarks>
    /// This interface has the purpose to define one access point for objects which can
    /// be represented in a different way. It can be understood as a interface equivalence
    /// constraint without inheriting both interfaces.
    /// </remarks>
    /// <seealso cref="IMessage"/> and <seealso cref="IMessageData"/>
    /// 
    public interface IMessageConverter
    {
        /// <summary>
        /// Explicitly converts an IMessage or IMessageData instance to another type.
        /// The culture used for this conversion is the culture associated with a message.
        /// </summary>
        /// <typeparam name="T">Target type of message conversion.</typeparam>
        /// <returns>The converted target object.</returns>
        T Convert<T>(IMessage message) where T : class;

        /// <summary>
        /// Explicitly converts an IMessage or IMessageData instance to another type.
        /// The culture used for this conversion is the requested culture; if nothing is available
        /// for this culture, the culture associated with the message is used.
        /// </summary>
        /// <typeparam name="T">Target type of message conversion.</typeparam>
        /// <returns>The converted target object.</returns>
        T Convert<T>(IMessage message, CultureInfo language) where T : class;
    }
}
