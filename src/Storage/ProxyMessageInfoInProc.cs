using System;

#pragma warning disable 1591

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary>
    /// The ProxyMessageInfo is storage independent and is part of the MessageInfo resource info.
    /// </summary>
    public sealed class ProxyMessageInfoInProc : IProxyMessageInfoInProc, IEquatable<ProxyMessageInfoInProc>
    {
        /// <summary>
        /// Every member reads through this message, so a null message makes Id, MessageCode,
        /// TimeStamp and GetHashCode throw.
        /// </summary>
        private IMessage message;

        /// <summary>
        /// Constructs a ProxyMessageInfoInProc object.
        /// </summary>
        public ProxyMessageInfoInProc(IMessage message)
        {
            this.message = message;
        }

        #region implementation IProxyMessageInfoInProc

        /// <summary>
        /// Gets the message object
        /// </summary>
        public IMessage Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Gets the Id of the message
        /// </summary>
        public Guid Id
        {
            get
            {
                return message.Id;
            }
        }

        /// <summary>
        /// Gets the MessageInfoCode of MessageInfo
        /// </summary>
        public MessageInfoCode MessageCode
        {
            get
            {
                return message.Data.MessageCode;
            }
        }

        /// <summary>
        /// Gets the current ref weight of instance
        /// </summary>
        public int RefWeight
        {
            get
            {
                // Always zero; this in-process proxy keeps no reference weight.
                return 0;
            }
        }

        /// <summary>
        /// Gets the logged time as TimeStamp of MessageInfo
        /// </summary>
        public DateTime TimeStamp
        {
            get
            {
                return message.Data.TimeStamp;
            }
        }
        #endregion implementation IProxyMessageInfoInProc

        #region object overrides

        /// <summary>
        /// Tests if both objects are equal
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>Returns true if both objects are of the same type and have the same Id, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Exact type comparison keeps the object overload symmetric for the sealed type.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((ProxyMessageInfoInProc)obj);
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

        #region IEquatable<MessageInfoProxy> Members

        /// <summary>
        /// Tests if both objects are equal
        /// </summary>
        /// <param name="other">The object to compare with</param>
        /// <returns>Returns true if this instance has the same id as other, false otherwise</returns>
        public bool Equals(ProxyMessageInfoInProc other)
        {
            if (other == null)
            {
                return false;
            }
            // Equality is decided by the message Id only, not by the message reference.
            return Id == other.Id;
        }

        #endregion IEquatable<MessageInfoProxy> Members

        #region operators overrides

        /// <summary>
        /// Tests if both objects are equal. If both are null this methods returns true.
        /// </summary>
        /// <param name="a">The first object</param>
        /// <param name="b">The second object</param>
        /// <returns>Returns true if both objects are the same or if both are of the same type and have the same Id, false otherwise</returns>
        public static bool operator ==(ProxyMessageInfoInProc a, ProxyMessageInfoInProc b)
        {
            // Also covers both operands being null, which compare equal.
            if (ReferenceEquals(a, b))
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
        public static bool operator !=(ProxyMessageInfoInProc a, ProxyMessageInfoInProc b)
        {
            return !(a == b);
        }

        #endregion operators overrides
    }

    #pragma warning restore 1591
}
