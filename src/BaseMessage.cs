using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    /// Abstract base class for Messages.
    /// </summary>
    public abstract class BaseMessage
    {
        /// <summary>
        /// Module numbers and the message code start at -1 in every constructor that does not take
        /// them, so -1 marks a message that has not been given an identity.
        /// </summary>
        private string moduleName;
        private int mainModuleNumber;
        private int subModuleNumber;
        private int messageCode;
        private Severity severity;
        private List<IParameterListItem> parameters;
        private DialogFormat dialogFormat;

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        protected BaseMessage()
        {
            // The parameter list stays null here and in the severity-only constructor; the
            // Parameters property returns null until AddParameter or AddParameters creates the
            // list.
            this.moduleName     = string.Empty;
            this.mainModuleNumber    = -1;
            this.subModuleNumber    = -1;
            this.messageCode    = -1;
            this.severity       = Severity.Error;
            this.dialogFormat   = DialogFormat.OK;
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        protected BaseMessage(Severity severity)
        {
            this.moduleName           = string.Empty;
            this.mainModuleNumber     = -1;
            this.subModuleNumber      = -1;
            this.messageCode    = -1;
            this.severity       = severity;
            this.dialogFormat   = DialogFormat.OK;
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="parameter">One of the parameters which replaces a format item within the baseMessageText.</param>
        protected BaseMessage(Severity severity, IParameterListItem parameter)
        {
            this.moduleName           = string.Empty;
            this.mainModuleNumber     = -1;
            this.subModuleNumber      = -1;
            this.messageCode    = -1;
            this.severity       = severity;
            this.dialogFormat   = DialogFormat.OK;

            // AddParameter throws ArgumentNullException for a null parameter, so this constructor
            // rejects a null item instead of storing it.
            this.parameters    = new List<IParameterListItem>();
            this.AddParameter(parameter);
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="parameter">Array of parameters which replaces the format items within the baseMessageText.</param>
        protected BaseMessage(Severity severity, params IParameterListItem[] parameter)
        {
            this.moduleName           = string.Empty;
            this.mainModuleNumber     = -1;
            this.subModuleNumber      = -1;
            this.messageCode    = -1;
            this.severity       = severity;
            this.dialogFormat   = DialogFormat.OK;

            // A null params array throws NullReferenceException on Length before AddParameters can
            // raise its ArgumentNullException.
            this.parameters    = new List<IParameterListItem>(parameter.Length);
            this.AddParameters(parameter);
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="dialogFormat">Pushbuttons which are used by MessageDialogBox.</param>
        /// <param name="parameter">One of the parameters which replaces a format item within the baseMessageText.</param>
        protected BaseMessage(Severity severity, DialogFormat dialogFormat, IParameterListItem parameter)
        {
            this.moduleName           = string.Empty;
            this.mainModuleNumber     = -1;
            this.subModuleNumber      = -1;
            this.messageCode    = -1;
            this.severity       = severity;
            this.dialogFormat   = dialogFormat;

            this.parameters    = new List<IParameterListItem>();
            this.AddParameter(parameter);
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="dialogFormat">Pushbuttons which are used by MessageDialogBox.</param>
        /// <param name="parameter">An Array of parameters which replaces a format item within the baseMessageText.</param>
        protected BaseMessage(Severity severity, DialogFormat dialogFormat, params IParameterListItem[] parameter)
        {
            this.moduleName           = string.Empty;
            this.mainModuleNumber     = -1;
            this.subModuleNumber      = -1;
            this.messageCode    = -1;
            this.severity       = severity;
            this.dialogFormat   = dialogFormat;

            // Sizing the list to the array length avoids regrowth while the items are copied in
            // one at a time.
            this.parameters    = new List<IParameterListItem>(parameter.Length);
            this.AddParameters(parameter);
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="dialogFormat">Pushbuttons which are used by MessageDialogBox.</param>
        /// <param name="mainModuleNumber">MainModulenumber of the message.</param>
        /// <param name="subModuleNumber">SubModulenumber of the message.</param>
        /// <param name="messageCode">Message code which is unique within the MainModule and SubModule.</param>
        /// <param name="moduleName">Name of the module from which the Message is sent.</param>
        /// <param name="parameter">One of the parameters which replaces a format item within the baseMessageText.</param>
        protected BaseMessage(Severity severity, DialogFormat dialogFormat, int mainModuleNumber,
                        int subModuleNumber, int messageCode, string moduleName, IParameterListItem parameter)
        {
            this.moduleName          = moduleName;
            this.mainModuleNumber    = mainModuleNumber;
            this.subModuleNumber     = subModuleNumber;
            this.messageCode   = messageCode;
            this.severity      = severity;
            this.dialogFormat  = dialogFormat;

            this.parameters    = new List<IParameterListItem>();
            this.AddParameter(parameter);
        }

        /// <summary>
        /// Creates a new instance of the BaseMessage class.
        /// </summary>
        /// <param name="severity">Severity of the contained MessageText.</param>
        /// <param name="dialogFormat">Pushbuttons which are used by MessageDialogBox.</param>
        /// <param name="mainModuleNumber">MainModulenumber of the message.</param>
        /// <param name="subModuleNumber">SubModulenumber of the message.</param>
        /// <param name="messageCode">Message code which is unique within the MainModule and SubModule.</param>
        /// <param name="moduleName">Name of the module from which the Message is sent.</param>
        /// <param name="parameter">Parameter array which filled the replacement items within the baseMessageText.</param>
        protected BaseMessage(Severity severity, DialogFormat dialogFormat, int mainModuleNumber,
                        int subModuleNumber, int messageCode, string moduleName, params IParameterListItem[] parameter)
        {
            this.moduleName          = moduleName;
            this.mainModuleNumber    = mainModuleNumber;
            this.subModuleNumber     = subModuleNumber;
            this.messageCode   = messageCode;
            this.severity      = severity;
            this.dialogFormat  = dialogFormat;

            // Each element passes through AddParameter, so a single null element throws after the
            // earlier elements have already been added.
            this.parameters    = new List<IParameterListItem>(parameter.Length);
            this.AddParameters(parameter);
        }

        /// <summary>
        /// Gets or sets the name of the module the Message is sent from.
        /// </summary>
        public string ModuleName
        {
            get { return this.moduleName; }
            set { this.moduleName = value; }
        }

        /// <summary>
        /// Gets or sets the code, which is unique within the MainModule and SubModule.
        /// </summary>
        public int MessageCode
        {
            get { return this.messageCode; }
            set { this.messageCode = value; }
        }
        
        /// <summary>
        /// Gets or sets the severity of the messsage.
        /// </summary>
        public Severity Severity
        {
            get { return this.severity; }
            set { this.severity = value; }
        }

        /// <summary>
        /// Gets or sets the pushbuttons which are shown by MessageDialogBox.
        /// </summary>
        public DialogFormat DialogFormat
        {
            get { return this.dialogFormat; }
            set { this.dialogFormat = value; }
        }

        /// <summary>
        /// Gets a List of parameters which are used to replace the format items within the baseMessageText.
        /// </summary>
        public IList<IParameterListItem> Parameters
        {
            // The live list is returned, so callers can add or remove items directly, bypassing
            // the null check in AddParameter.
            get { return this.parameters; }
        }


        /// <summary>
        /// Gets or sets the sub module number the message relates to.
        /// </summary>
        public int SubModuleNumber
        {
            get { return this.subModuleNumber; }
            set { this.subModuleNumber = value; }
        }

        /// <summary>
        /// Gets or sets the main module number the message relates to.
        /// </summary>
        public int MainModuleNumber
        {
            get { return this.mainModuleNumber; }
            set { this.mainModuleNumber = value; }
        }

        /// <summary>
        /// Adds a message replacement parameter.
        /// </summary>
        /// <param name="parameter">Parameter to add.</param>
        public void AddParameter(IParameterListItem parameter)
        {
            // Null is rejected here so that later placeholder replacement never meets a null item
            // in the list.
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            // The list is created lazily because two constructors leave it null.
            if (this.parameters == null)
            {
                this.parameters = new List<IParameterListItem>();
            }

            this.parameters.Add(parameter);
        }

        /// <summary>
        /// Adds a message replacement parameter.
        /// </summary>
        /// <param name="value">Parameter to add.</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public void AddParameter(object value)
        {
            // The value is wrapped as an ordinary parameter; a null value is allowed here because
            // only the wrapper is checked for null.
            this.AddParameter(new ParameterListItem(value));
        }

        /// <summary>
        /// Adds a message replacement link parameter.
        /// </summary>
        /// <param name="value">Parameter to add.</param>
        /// <param name="linkInfo">Link info.</param>
        public void AddParameter(object value, string linkInfo)
        {
            // The link info is kept with the value so the text can later be rendered in link form
            // when links are preserved.
            this.AddParameter(new ParameterListItem(value, linkInfo));
        }

        /// <summary>
        /// Adds a collection of message replacement parameter.
        /// </summary>
        /// <param name="parameters">Parameters to add.</param>
        public void AddParameters(ICollection<IParameterListItem> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }

            // Created at the incoming count so that filling the list from an empty message does
            // not regrow it.
            if (this.parameters == null)
            {
                this.parameters = new List<IParameterListItem>(parameters.Count);
            }

            // Items are appended in collection order, and that order decides which item %1, %2 and
            // so on refer to.
            foreach (IParameterListItem parameter in parameters)
            {
                this.AddParameter(parameter);
            }
        }
    }
}
