namespace torneTec.Common.MessageHandler
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.Threading;

	/// <summary>
	/// Storage for information of the message.
	/// Information is: TimeStamp, Parameter, ThreadID, ProcessID
	/// </summary>
	[Serializable]
	[DebuggerDisplay("TimeStamp={TimeStamp}; ProcessId={ProcessId}; ThreadId={ThreadId}")]
	public class MessageData : Storage.IMessageDataInternal
	{
		#region Members
		/// <summary>
		/// holds the reference to the code object
		/// </summary>
		private readonly MessageInfoCode messageCode;

		/// <summary>
		/// holds the references to the parameter list
		/// For perfomance reasons we do not load the parameter until we need them.
		/// </summary>
		private ICollection<IParameterListItem> parameters;

		/// <summary>
		/// holds the reference to the module name
		/// </summary>
		private readonly string moduleName;

		/// <summary>
		/// holds the reference to the product name
		/// </summary>
		private readonly string productname;
		
		/// <summary>
		/// holds the reference to the stack id
		/// </summary>
		private int stackId;

		/// <summary>
		/// holds the reference to the process id
		/// </summary>
		private readonly int processId;

		/// <summary>
		/// holds the reference to the thread id
		/// </summary>
		private readonly int threadId;

		/// <summary>
		/// holds the reference to the timestamp id
		/// </summary>
		private readonly DateTime timeStamp;

		/// <summary>
		/// holds the information wont if the message is black listed or not
		/// </summary>
		private bool inBlackList;

		/// <summary>
		/// Defines the current status of the task to which the message was created.
		/// </summary>
		private TaskStatus taskStatus = TaskStatus.New;

		/// <summary>
		/// The data related tag in order to identify messages of this data.
		/// </summary>
		private IMessageDataTag dataTag;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="MessageData"/> class.
		/// </summary>
		/// <param name="messageCode">The messageCode</param>
		/// <param name="parameter">The list of pointer to the parameter</param>
		/// <param name="moduleName">The module name</param>
		/// <param name="productname">The product name</param>
		internal MessageData(MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname)
			: this(messageCode, parameter, moduleName, productname, Thread.CurrentThread.ManagedThreadId, DateTime.Now, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageData"/> class.
		/// </summary>
		/// <param name="messageCode">The messageCode</param>
		/// <param name="parameter">The list of parameter</param>
		/// <param name="moduleName">The module name</param>
		/// <param name="productname">The product name</param>
		/// <param name="threadId">The id of the thread which created the message.</param>
		/// <param name="timeStamp">The creation time of the message.</param>
		/// <param name="stackId">The stack id.</param>
		internal MessageData(MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, int threadId, DateTime timeStamp, int stackId)
			: this(messageCode, parameter, moduleName, productname, threadId, timeStamp, stackId, Process.GetCurrentProcess().Id)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MessageData" /> class.
		/// </summary>
		/// <param name="messageCode">The message code.</param>
		/// <param name="parameter">The parameter.</param>
		/// <param name="moduleName">Name of the module.</param>
		/// <param name="productname">The productname.</param>
		/// <param name="threadId">The id of the thread which created the message.</param>
		/// <param name="timeStamp">The creation time of the message.</param>
		/// <param name="stackId">The stack id.</param>
		/// <param name="processId">The id of the process which created the message.</param>
		internal MessageData(MessageInfoCode messageCode, ICollection<IParameterListItem> parameter, string moduleName, string productname, int threadId, DateTime timeStamp, int stackId, int processId)
		{
			// The parameter collection is stored as given; null is allowed and handled by the
			// Parameter getter.
			this.messageCode = messageCode;
			this.parameters = parameter;
			this.moduleName = moduleName;
			this.productname = productname;

			this.threadId = threadId;
			this.timeStamp = timeStamp;
			this.stackId = stackId;
			this.processId = processId;
		}
		#endregion

		#region Properties Implementation
		/// <summary>
		/// Gets or sets the Parameter
		/// </summary>
		public ICollection<IParameterListItem> Parameter
		{
			get 
			{
				// A null collection returns a new empty list each time, so adding to it does not
				// reach this instance.
				if (this.parameters == null)
				{
					return new List<IParameterListItem>(0);
				}

				return this.parameters; 
			}
		}

		/// <summary>
		/// Gets or sets the MessageCode.
		/// </summary>
		public MessageInfoCode MessageCode
		{
			get { return this.messageCode; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether [in black list].
		/// </summary>
		/// <value><c>true</c> if [in black list]; otherwise, <c>false</c>.</value>
		public bool InBlackList
		{
			get 
			{
				return this.inBlackList; 
			}

			set
			{
				this.inBlackList = value;
			}
		}

		/// <summary>
		/// Gets or sets the moduleName.
		/// </summary>
		public string ModuleName
		{
			get { return this.moduleName; }
		}

		/// <summary>
		/// Gets or sets the ProductName.
		/// </summary>
		public string ProductName
		{
			get { return this.productname; }
		}

		/// <summary>
		/// Gets the id of the thread which created the message.
		/// </summary>
		public int ThreadId
		{
			get
			{
				return this.threadId;
			}
		}

		/// <summary>
		/// Gets the creation time of the message.
		/// </summary>
		public DateTime TimeStamp
		{
			get 
			{
				return this.timeStamp; 
			}
		}

		/// <summary>
		/// Gets the id of the process which created the message.
		/// </summary>
		public int ProcessId
		{
			get 
			{ 
				return this.processId; 
			}
		}

		/// <summary>
		/// Gets or sets the stack id.
		/// </summary>
		public int StackId
		{
			get
			{
				return this.stackId;
			}
		}

		/// <summary>
		/// Gets or sets the task status.
		/// </summary>
		public TaskStatus TaskStatus
		{
			get
			{
				return this.taskStatus;
			}

			set
			{
				this.taskStatus = value;
			}
		}

		/// <summary>
		/// Gets or sets the data related tag.
		/// </summary>
		public IMessageDataTag Tag
		{
			get
			{
				return this.dataTag;
			}

			set
			{
				this.dataTag = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Performs operations to set a new stackId
		/// </summary>
		/// <param name="stackId">The stackId</param>
		public void SetStackId(int stackId)
		{
			this.stackId = stackId;
		}

		/// <summary>Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public override string ToString()
		{
			// convert parameter list to string.
			string para = string.Empty;

			// Reads the field, not the property, so a null collection simply prints no parameters.
			if (this.parameters != null)
			{
				int paraIndex = 1;
				foreach (IParameterListItem parameter in this.parameters)
				{
					// Parameters are numbered from 1, e.g. [P1:...][P2:...].
					para += string.Format("[P{0}:{1}]", paraIndex++, parameter);
				}
			}

			// The invariant culture keeps the timestamp and numbers in a stable format for logs.
			return string.Format(
					CultureInfo.InvariantCulture,
					"TimeStamp={0}|Module={1}|Product={2}|ProcessId={3}|ThreadId={4}|StackId={5}|Code={6}|Status={7}|InBlacklist={8}|Parameter=[{9}]",
					this.timeStamp,
					this.moduleName,
					this.productname,
					this.processId,
					this.threadId,
					this.stackId,
					this.messageCode,
					this.taskStatus,
					this.inBlackList,
					para);
		}
		#endregion
	}
}
