using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace torneTec.Common.MessageHandler
{    
    /// <summary>
    /// Represents a unique Message.
    /// </summary>
    [Serializable]
    [Guid("BE6FF24B-B5E9-4ecf-A023-47A46CE1AB6B")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public sealed class UniqueMessageId : IEquatable<UniqueMessageId>
    {
        #region private Data
        private readonly int subModuleNumber;
        private readonly int mainModuleNumber;        
        private readonly int messageCode;        
        #endregion private Data

        #region constructors

        /// <summary>
        /// Creates an instance of the MessageId class.
        /// </summary>
        /// <param name="code">Message Code.</param>
        [CLSCompliant(false)]
        public UniqueMessageId(ulong code)
        {
            // The upper 32 bits hold the module numbers, the lower 32 bits the message code.
            uint head = (uint) (code >> 32) ;
            // The low half is cast to int, so codes at or above 0x80000000 become negative.
            this.messageCode = (int)(code & uint.MaxValue);
            // Bits 32-39 give the main module (0-255) and bits 40-50 the sub module (0-2047); bits
            // 51-63 are dropped. Example: 0x0000_0305_0000_0010 gives code 16, main 5, sub 3.
            this.mainModuleNumber = (int)(head & 0xFF);
            this.subModuleNumber = (int) ((head >> 8) & 0x7FF);
        }

        /// <summary>
        /// Creates an instance of the MessageId class.
        /// </summary>
        /// <param name="messageCode">Code for message. This Code must be unique for every Module.</param>
        /// <param name="mainModuleNumber">Module Number.</param>
        /// <param name="subModuleNumber">This number is used unitialized internal.</param>
        public UniqueMessageId(int messageCode, int mainModuleNumber, int subModuleNumber)
        {
            // No range check is done here, so values may not fit the 8-bit and 11-bit fields of
            // the ulong form.
            this.messageCode          = messageCode;
            this.mainModuleNumber     = mainModuleNumber;
            this.subModuleNumber      = subModuleNumber;
        }

        #endregion constructors

        #region public Properties

        /// <summary>
        /// Gets the code for message.
        /// </summary>
        public int MessageCode
        {
            get { return this.messageCode; }
        }

        /// <summary>
        /// Gets the unique information of the MainModnumber-SubModnumber pair.
        /// </summary>
        public int MainModuleNumber
        {
            get { return this.mainModuleNumber; }
        }

        /// <summary>
        /// Gets the SubModnumber.
        /// </summary>
        public int SubModuleNumber
        {
            get { return this.subModuleNumber; }
        }

        #endregion public Properties

        /// <summary>
        /// Returns a string representation of the current object.
        /// </summary>
        /// <returns>A string representation of the current object.</returns>
        public override string ToString()
        {
            return String.Format(CultureInfo.InvariantCulture,
                                    "MessageCode=0x{0:X}|MainModuleNumber=0x{1:X}|SubModuleNumer=0x{2:X}",
                                    this.messageCode, this.mainModuleNumber, this.subModuleNumber);
        }

        /// <summary>
        /// Tests if both objects are equal
        /// </summary>
        /// <param name="obj">The object to compare with</param>
        /// <returns>Returns true if both objects are of the same type and have the same value for all properties, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }
            return Equals((UniqueMessageId)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // XOR can collide, for example (1,2,3) and (3,2,1) give the same hash; equality still
            // compares all three fields.
            return messageCode ^ mainModuleNumber ^ subModuleNumber;
        }

        #region IEquatable<MessageId> Members

        /// <summary>
        /// Tests if this instance is equal to another MessageId instance.
        /// </summary>
        /// <param name="other">The other MessageId instance to compare with.</param>
        /// <returns>Returns true if this instance has the same values for all proeprties, false otherwise</returns>
        public bool Equals(UniqueMessageId other)
        {
            if (other == null)
            {
                return false;
            }
            return this.messageCode == other.messageCode && this.mainModuleNumber == other.mainModuleNumber && this.subModuleNumber == other.subModuleNumber;
        }

        #endregion

        #region operators overrides

        /// <summary>
        /// Tests if both objects are equal. If both are null this methods returns true.
        /// </summary>
        /// <param name="a">The first object</param>
        /// <param name="b">The second object</param>
        /// <returns>Returns true if both objects are the same or if both are of the same type and have the same values for all properties, false otherwise</returns>
        public static bool operator ==(UniqueMessageId a, UniqueMessageId b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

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
        /// <returns>Returns false if both objects are the same or if both are of the same type and have the same values for all properties, true otherwise</returns>
        public static bool operator !=(UniqueMessageId a, UniqueMessageId b)
        {
            return !(a == b);
        }

        #endregion operators overrides
    }
}
