/*
 * Wraps a message's data as a separate data view. It keeps a reference to message.Data and reads
 * most properties through it on every access, so they follow later changes to that data object.
 * DefaultButton is the exception: it is read from the message once in the constructor and then
 * held in its own field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;

#pragma warning disable 1591

namespace torneTec.Common.MessageHandler.Storage
{
    /// <summary>
    /// Object model wrapper for a message.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("TimeStamp={TimeStamp}; ProcessId={ProcessId}; ThreadId={ThreadId}; MessageCode={MessageCode}")]
    internal sealed class MessageDataInfo : IMessageDataInfo
    {
        private IMessageData data;
        private DialogResultCode defaultButton;

        public MessageDataInfo(IMessage message)
        {
            this.data = message.Data;
            // Held here, so setting DefaultButton on this object does not change the message, and
            // later changes made on the message are not seen here.
            this.defaultButton = message.DefaultButton;
        }

        public DialogResultCode DefaultButton
        {
            get { return defaultButton; }
            set { this.defaultButton = value; }
        }

        public bool InBlackList
        {
            get { return this.data.InBlackList; }
            // Writes straight through to the wrapped data, as the TaskStatus setter also does, so
            // the change is seen by everything that shares that data object.
            set { this.data.InBlackList = value; }
        }

        public MessageInfoCode MessageCode
        {
            get { return this.data.MessageCode; }
        }

        public string ModuleName
        {
            get { return this.data.ModuleName; }
        }

        public ICollection<IParameterListItem> Parameter
        {
            get { return this.data.Parameter; }
        }

        public int ProcessId
        {
            get { return this.data.ProcessId; }
        }

        public string ProductName
        {
            get { return this.data.ProductName; }
        }

        public int StackId
        {
            get { return this.data.StackId; }
        }

        public TaskStatus TaskStatus
        {
            get 
            { 
                return this.data.TaskStatus;
            }
            set
            {
                this.data.TaskStatus = value;
            }
        }

        public int ThreadId
        {
            get { return this.data.ThreadId; }
        }
        public System.DateTime TimeStamp
        {
            get { return this.data.TimeStamp; }
        }

        public IMessageDataTag Tag
        {
            get { return this.data.Tag; }
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        public override string ToString()
        {
            string parameterCollection = string.Empty;
            int count = 1;
            // Builds one bracketed entry per parameter, numbered from 1; two parameters give
            // "[P1:a][P2:b]", with each parameter's own text representation.
            foreach (IParameterListItem parameter in this.data.Parameter)
            {
                parameterCollection += string.Format("[P{0}:{1}]", count++, parameter);
            }

            // Fields are separated by "|" and formatted with the invariant culture, which fixes
            // the layout of the time stamp and numbers; the parameter entries get one more pair of
            // brackets.
            return String.Format(CultureInfo.InvariantCulture, "TimeStamp={0}|Module={1}|Product={2}|ProcessId={3}|ThreadId={4}|StackId={5}|Code={6}|Status={7}|InBlacklist={8}||DefaultButton={9}|Parameter=[{10}]", 
                                                               TimeStamp, ModuleName, ProductName, ProcessId, ThreadId, StackId, MessageCode, TaskStatus, InBlackList,
                                                               DefaultButton, parameterCollection);
        }
    }

    #pragma warning restore 1591
}
