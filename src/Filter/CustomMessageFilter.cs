namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;
	using System.Reflection;

	/// <summary>
	/// This is a custom message filter.
	/// </summary>
	/// <typeparam name="T">The type of the target object.</typeparam>
	/// <typeparam name="TRet">The type of the value to compare.</typeparam>
	[Serializable]
	internal class CustomMessageFilter<T, TRet> : IFilterRule where TRet : IComparable
	{
		/// <summary>
		/// Invokes a method or accesses a property.
		/// </summary>
		private Functor<T, TRet> invoker;

		/// <summary>
		/// Accesses and retrieves properties or methods depending on the target type.
		/// </summary>
		private Functor<IMessage, TRet> accessor;

		/// <summary>
		/// Gets the execution handler based on the Message property and operator.
		/// </summary>
		private Functor<CultureInfo, IMessage, bool> execHandler;

		/// <summary>
		/// Holds the filter value.
		/// </summary>
		private TRet filterValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomMessageFilter{T, TRet}"/> class.
		/// </summary>
		/// <param name="filterOperator">The filter operator.</param>
		/// <param name="filterValue">The filter value.</param>
		/// <param name="prop">The message property accessor.</param>
		public CustomMessageFilter(MessageFilterOperator filterOperator, TRet filterValue, MessageFilterProperty prop)
		{
			// Check arguments
			if (filterValue == null)
			{
				// Null is rejected because every comparison calls CompareTo against this value.
				throw new ArgumentNullException("filterValue");
			}

			this.filterValue = filterValue;
			// The handler and accessor are fixed at construction, so a serialized filter carries
			// its delegates with it.
			this.execHandler = CreateExecutionHandler(prop, filterOperator);
		}

		/// <summary>
		/// Executes the filter on the given message.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
		{
			return this.execHandler(language, message);
		}

		/// <summary>
		/// Creates the execution handler.
		/// </summary>
		/// <param name="prop">The message property accessor.</param>
		/// <param name="filterOperator">The operator.</param>
		/// <returns>The filter operator.</returns>
		private Functor<CultureInfo, IMessage, bool> CreateExecutionHandler(MessageFilterProperty prop, MessageFilterOperator filterOperator)
		{
			Functor<CultureInfo, IMessage, bool> exec = null;
			this.accessor = CreateTargetAccessor(prop);
			// An operator outside these cases leaves exec null, and ExecuteFilter then throws on
			// the null delegate.
			switch (filterOperator)
			{
				case MessageFilterOperator.Equals:
					// The message's value is the left operand, so GreaterThan means the property
					// is greater than the filter value.
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) == 0;
					break;
				case MessageFilterOperator.NotEquals:
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) != 0;
					break;
				case MessageFilterOperator.GreaterThan:
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) > 0;
					break;
				case MessageFilterOperator.GreaterOrEqual:
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) >= 0;
					break;
				case MessageFilterOperator.SmallerThan:
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) < 0;
					break;
				case MessageFilterOperator.SmallerOrEqual:
					exec = (language, message) => this.accessor(message).CompareTo(this.filterValue) <= 0;
					break;
			}
			return exec;
		}

		/// <summary>
		/// Creates a specific code reader basef on the filter target type. Access an instance of type IMessage.
		/// </summary>
		/// <param name="prop">The message property accessor.</param>
		/// <returns>A code reader instance.</returns>
		/// <see cref="IMessage"/>
		private Functor<IMessage, TRet> CreateTargetAccessor(MessageFilterProperty prop)
		{
			Functor<IMessage, TRet> retVal = null;
			// An unlisted property leaves the accessor null, so the filter fails on first use.
			switch (prop)
			{
				case MessageFilterProperty.DefaultButton:
					retVal = this.CreateInvoker("get_DefaultButton");
					break;
				case MessageFilterProperty.DialogInfo:
					retVal = this.CreateInvoker("get_DialogInfo");
					break;
				case MessageFilterProperty.IsVirtual:
					retVal = this.CreateInvoker("get_IsVirtual");
					break;
				case MessageFilterProperty.MainModuleNumber:
					retVal = this.CreateInvoker("get_MainModuleNumber");
					break;
				case MessageFilterProperty.MessageCode:
					retVal = this.CreateInvoker("get_MessageCode");
					break;
				case MessageFilterProperty.ModuleName:
					retVal = this.CreateInvoker("get_ModuleName");
					break;
				case MessageFilterProperty.ProcessId:
					retVal = this.CreateInvoker("get_ProcessId");
					break;
				case MessageFilterProperty.ProductName:
					retVal = this.CreateInvoker("get_ProductName");
					break;
				case MessageFilterProperty.Severity:
					retVal = this.CreateInvoker("get_Severity");
					break;
				case MessageFilterProperty.SubModuleNumber:
					retVal = this.CreateInvoker("get_SubModuleNumber");
					break;
				case MessageFilterProperty.TaskStatus:
					retVal = this.CreateInvoker("get_TaskStatus");
					break;
				case MessageFilterProperty.TimeStamp:
					retVal = this.CreateInvoker("get_TimeStamp");
					break;
				case MessageFilterProperty.MessageDataTag:
					retVal = this.CreateInvoker("get_Tag");
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Creates a method or property accessor method as a delegate.
		/// </summary>
		/// <param name="methodName">The target object's name.</param>
		/// <returns>A delegate instance.</returns>
		private Functor<IMessage, TRet> CreateInvoker(string methodName)
		{
			Functor<IMessage, TRet> retVal = null;

			// Create Invoker based on the property accessor method
			MethodInfo methodInfo = typeof(T).GetMethod(methodName);
			// An open-instance delegate: the null target means the instance is supplied on each
			// call as the first argument.
			this.invoker = (Functor<T, TRet>)Delegate.CreateDelegate(typeof(Functor<T, TRet>), null, methodInfo);

			var targetType = typeof(T);

			if (targetType == typeof(IMessage))
			{
				// Each branch walks from the message down to the object of type T, so T must be
				// one of these four types.
				retVal = msg => this.invoker((T)msg);
			}
			else if (targetType == typeof(IMessageData))
			{
				retVal = msg => this.invoker((T)msg.Data);
			}
			else if (targetType == typeof(MessageInfoCode))
			{
				// The cast through object is needed because the compiler cannot convert a concrete
				// type to an open T directly.
				retVal = msg => this.invoker((T)(object)msg.Data.MessageCode);
			}
			else if (targetType == typeof(UniqueMessageId))
			{
				retVal = msg => this.invoker((T)(object)msg.Data.MessageCode.UniqueMessageId);
			}
			return retVal;
		}
	}
}
