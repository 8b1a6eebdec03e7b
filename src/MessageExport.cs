using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using torneTec.Common.MessageHandler;
using System.Runtime.CompilerServices;
using IVoidFilterMessageCallback = System.Action<System.Collections.Generic.IEnumerable<torneTec.Common.MessageHandler.IMessageInfo>>;
using torneTec.Common.MessageHandler.Filter;
using System.Globalization;

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    /// These values are exposed to COM clients by position, so inserting or reordering members
    /// changes the numbers existing callers send.
    /// </summary>
    [ComVisible(true)]
    [Guid("9A72B2FC-E92E-4fb4-A60A-F36DCE49AEF9")]
    public enum PredefinedBrowserFilterRule
    {
        QueryProcessID,
        QueryProductName,
        QueryByCreateMode,
        QueryNonVirtual,
        QueryMessageText,
        QueryMessageDataTag
    }

    /// <summary>
    /// COM-visible enum; appending a new view keeps the existing numeric values stable.
    /// </summary>
    [ComVisible(true)]
    [Guid("9E08835E-34EA-4d42-9413-D25F45ECE829")]
    public enum MessageControlView
    {
        ListView,
        TreeView
    }

    /// <summary>
    /// Defines the status of a task.
    /// </summary>
    [ComVisible(true)]
    [Guid("7C6B1C0F-A53B-4e05-964C-2AE2839430A9")]
    public enum TaskStatus
    {
        /// <summary>
        /// This task was not started yet.
        /// </summary>
        New = 3,

        /// <summary>
        /// This task is waiting for; i.e., for the termination of other tasks it depends on.
        /// </summary>
        Waiting = 4,

        /// <summary>
        /// The task is currently executed.
        /// </summary>
        InProgress = 2,

        /// <summary>
        /// The task has been cancelled.
        /// </summary>
        Canceled = 0,

        /// <summary>
        /// The task has been finished successfully.
        /// </summary>
        Done = 1
    }

    /// <summary>
    /// Implicit values run 0 to 4 in declaration order, so reordering members changes what COM
    /// clients and stored values mean.
    /// </summary>
    [ComVisible(true)]
    [Guid("5C965D4E-6533-40cb-BB1A-E32BF2ECF944")]
    public enum MessageCreateMode
    {
        Verbose, 
        ErrorWarningMessage, 
        ErrorWarning,
        Error,
        None
    }


    /// <summary>
    /// Members take implicit values 0 to 6 in declaration order; code comparing severities
    /// numerically depends on this order, so new members belong at the end.
    /// </summary>
    [ComVisible(true)]
    [Guid("7842C90F-8D57-4f57-AC5C-AD2451F2F949")]
    public enum Severity
    {
        /// <summary>
        /// Trace information that does not have any meaning to the user.
        /// However, trace information can be useful for analyzing run time
        /// errors if there is an error. Trace messages are always silently 
        /// logged in a monitoring log.
        /// </summary>
        Trace,

        /// <summary>
        /// Specifies some information an end user might be interested in.
        /// </summary>
        Info,

        /// <summary>
        /// Specifies a warning that might be important for an end user.
        /// TestDesk shows a message box in this case.
        /// </summary>
        Warning,

        /// <summary>
        /// Specifies an error that is of interest for an end user. 
        /// TestDesk shows a message box in this case.
        /// </summary>
        Error,

        /// <summary>
        /// In general, may have the same meaning like Warning.
        /// But, the SevereError indicates that the completion of the TESTDESK 
        /// desk test sequences may become impossible due to this error. 
        /// TestDesk shows a message box in this case. 
        /// </summary>
        SevereError,

        /// <summary>
        /// In general, may have the same meaning like Error.
        /// But, a SystemError is severe and the end user should not continue to work on the system
        /// because it might not be stable anymore. 
        /// TestDesk shows a message box in this case. 
        /// </summary>
        SystemError,

        /// <summary>
        /// The Question Severity is similar to the Error Severity but indicates a question to the 
        /// the user. TestDesk shows and logs the message box like with an Error Severity but can 
        /// handle the answers of the question in the message box. 
        /// </summary>
        Question,
   
    }

    /// <summary>
    /// Serializable so delegates of this type can travel with serialized objects.
    /// </summary>
    [Serializable]
    public delegate void VoidFunctor<T1,T2>(T1 p1, T2 p2);

    [Serializable]
    public delegate void VoidFunctor<T1,T2,T3>(T1 p1, T2 p2, T3 p3);

    /// <summary>
    /// A parameter added to the message-string embedded in the dialog message-string.
    /// </summary>
    [ComVisible(true)]
    [Guid("6DD036AD-A04E-4ef3-BBD8-385BA0FABD20")]
    public enum ParameterType
    {
        /// <summary>
        /// Parameter is 0 and Link is 1; COM clients pass these numbers.
        /// </summary>
        Parameter,
        Link
    }


    /// <summary>
    /// Dual interface, so clients may bind early through the vtable or late through the DispIds;
    /// the DispIds must stay fixed once published.
    /// </summary>
    [ComVisible(true)]
    [Guid("A27B3D9C-28BF-4d44-9D35-8C9BC4A44758")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IParameterListItem
    {
        [DispId(2)]
        ParameterType ParameterType
        {
            get;
        }

        [DispId(3)]
        Object Value
        {
            get;
            set;
        }

        /// <summary>
        /// DispId 1 is declared after 2 and 3; late-bound callers use the id, not the declaration
        /// order.
        /// </summary>
        [DispId(1)]
        String LinkInfo
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Parent for all possible services (listeners).
    /// </summary>
    [ComVisible(true)]
    [Guid("A779CC5F-ACAD-4d03-A613-492B5C142CB8")]
    public interface IServiceEventArgs
    {
        [DispId(1)]
        String ProductName { get; }

        [DispId(2)]
        Int32 ProcessId { get; }
    }

    /// <summary>
    /// Filters form a tree under RootFilterId; each registration returns the id that later
    /// unregister calls take.
    /// </summary>
    public interface INewMessageFilterRegistrar
    {
        /// <summary>
        /// Registers under the root filter and returns the new filter id.
        /// </summary>
        Int32 Register(IFilterRule filterRule, IVoidFilterMessageCallback callback);
        /// <summary>
        /// Registers as a child of an existing filter id, so the parent must already be registered.
        /// </summary>
        Int32 Register(Int32 parentFilterId, IFilterRule filterRule, IVoidFilterMessageCallback callback);

        /// <summary>
        /// Kept for existing callers; the filter id alone identifies the filter, so the parent id
        /// is redundant.
        /// </summary>
        [Obsolete("Use UnregisterFilter(int filterId) instead.")]
        void UnregisterFilter(Int32 parentFilterId, Int32 filterId);

        void UnregisterFilter(Int32 filterId);

        /// <summary>
        /// Removes one callback from a filter; the filter itself stays registered.
        /// </summary>
        void UnregisterCallback(Int32 filterId, IVoidFilterMessageCallback callback);

        /// <summary>
        /// Parent id to use when a filter should sit at the top of the tree.
        /// </summary>
        Int32 RootFilterId { get; }
    }
}

namespace torneTec.Common.MessageHandler.Filter
{
    public interface IFilterRule
    {
        /// <summary>
        /// Returns true when the message passes; the culture lets rules compare localized text.
        /// </summary>
        bool ExecuteFilter(CultureInfo language, IMessage message);
    }

    public enum MessageType
    {
        Message, 
        MessageData,
        MessageCode
    }

    [ComVisible(true)]
    [Guid("13423BF7-4B8B-41e2-BB69-71522036E6C5")]
    public enum MessageFilterProperty
    {
        MainModuleNumber,
        SubModuleNumber,
        Severity, 
        ModuleName,
        IsVirtual,
        DefaultButton,
        ProductName,
        TimeStamp,
        TaskStatus,
        ProcessId,
        DialogInfo,
        MessageCode,
        MessageDataTag
    }

    [ComVisible(true)]
    [Guid("822DB2AB-14EC-483e-847E-CE592B22056D")]
    public enum MessageFilterOperator
    {
        Equals, 
        NotEquals, 
        SmallerThan, 
        GreaterThan, 
        SmallerOrEqual, 
        GreaterOrEqual
    }

    /// <summary>
    /// Combines two rule results, as used by the MultiFilterRuleOperator values.
    /// </summary>
    public delegate bool BinaryExpression(bool first, bool second);

    /// <summary>
    /// COM-visible and positional: And=0, Or=1, Nand=2, Nor=3.
    /// </summary>
    [ComVisible(true)]
    [Guid("4976D831-E14B-4252-A7FA-6393AFFDFCB2")]
    public enum MultiFilterRuleOperator
    {
        And,
        Or, 
        Nand,
        Nor
    }

    /// <summary>
    /// Single-operand counterpart of BinaryExpression for rule results.
    /// </summary>
    public delegate bool UnaryExpression(bool input);

    public interface IMessageFilter
    {
        IList<IMessage> FilterMessages(IFilterRule filterRule, IList<IMessage> messages);
    }
}
