/*
 * Stands in as IMessageDataInfo for a message whose real data is unavailable. Only MessageCode and
 * TimeStamp are read from the wrapped IProxyMessageInfo. Every other member returns a fixed
 * fallback, and setters ignore what they are given.
 * MessageDTOAssembler.CreateDefaultMessageDataInfo builds it only for a non-null info.
 */
namespace torneTec.Common.MessageHandler.Storage {
    using System;
    using System.Collections.Generic;
    using System.Security.Permissions;

    internal sealed class MessageDataInfoFailed : IMessageDataInfo {
        /// <summary>
        /// Shared text returned by both ModuleName and ProductName.
        /// </summary>
        public static readonly string NotAvailable = "Not available";

        private IProxyMessageInfo msgInfo;

        public MessageDataInfoFailed( IProxyMessageInfo msgInfo ) {
            this.msgInfo = msgInfo;
        }

        #region IMessageDataInfo member

        public DialogResultCode DefaultButton {
            get { return DialogResultCode.None; }
            // Assignments are dropped, so the getter keeps returning None.
            set { }
        }

        public bool InBlackList {
            get { return false; }
            set { }
        }

        public MessageInfoCode MessageCode {
            get { return msgInfo.MessageCode; }
        }

        public string ModuleName {
            get { return NotAvailable; }
        }

        public ICollection<IParameterListItem> Parameter {
            // A new empty list is built on each call, so changes a caller makes to it do not show
            // up on later reads.
            get { return new List<IParameterListItem>( 0 ); }
        }

        public int ProcessId {
            get { return -1; }
        }

        public string ProductName {
            get { return NotAvailable; }
        }

        public int StackId {
            get { return -1; }
        }

        public TaskStatus TaskStatus {
            get { return torneTec.Common.MessageHandler.TaskStatus.Canceled; }
            set { }
        }

        public int ThreadId {
            get { return -1; }
        }

        public DateTime TimeStamp {
            get { return msgInfo.TimeStamp; }
        }

        public IMessageDataTag Tag
        {
            get { return null; }
        }

        #endregion
    }
}
