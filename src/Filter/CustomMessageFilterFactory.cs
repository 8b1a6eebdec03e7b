namespace torneTec.Common.MessageHandler.Filter
{
	using System;

	/// <summary>
	/// Helper factory class that provides the ability to construct various custom filter rules.
	/// </summary>
	public static class CustomMessageFilterFactory
	{
		/// <summary>
		/// Creates a new custom filter.
		/// </summary>
		/// <param name="filterTarget">The target property to filter.</param>
		/// <param name="filterValue">The filter value.</param>
		/// <returns>An instance of <see cref="IFilterRule"/>.</returns>
		public static IFilterRule CreateCustomFilter(MessageFilterProperty filterTarget, object filterValue)
		{
			// Without an operator the filter tests for equality.
			return CreateCustomFilter(filterTarget, filterValue, MessageFilterOperator.Equals);
		}

		/// <summary>
		/// Creates a new custom filter.
		/// </summary>
		/// <param name="filterTarget">The target property to filter.</param>
		/// <param name="filterValue">The filter value.</param>
		/// <param name="filterOperator">The filter operator.</param>
		/// <returns>An instance of <see cref="IFilterRule"/>.</returns>
		/// <example>
		/// <para>
		/// The example shows how to create an custom filter to filter all message
		/// with a main module id 5 out.
		/// </para>
		/// <code>
		/// var propIndicator = MessageFilterProperty.MainModuleNumber;
		/// var op = MessageFilterOperator.Equals;
		/// var filter = CustomMessageFilterFactory.CreateCustomFilter(propIndicator, 5, op);
		/// </code>
		/// </example>
		public static IFilterRule CreateCustomFilter(MessageFilterProperty filterTarget, object filterValue, MessageFilterOperator filterOperator)
		{
			IFilterRule rule = null;
			switch (filterTarget)
			{
				case MessageFilterProperty.DefaultButton:
					// The unboxing casts require filterValue to be exactly the target type; a
					// wrong type throws InvalidCastException here.
					rule = new CustomMessageFilter<IMessage, DialogResultCode>(filterOperator, (DialogResultCode)filterValue, filterTarget);
					break;
				case MessageFilterProperty.DialogInfo:
					rule = new CustomMessageFilter<MessageInfoCode, DialogFormat>(filterOperator, (DialogFormat)filterValue, filterTarget);
					break;
				case MessageFilterProperty.IsVirtual:
					rule = new CustomMessageFilter<IMessage, bool>(filterOperator, (bool)filterValue, filterTarget);
					break;
				case MessageFilterProperty.MainModuleNumber:
					// Main module, sub module and message code are all read from UniqueMessageId
					// as ints.
					rule = new CustomMessageFilter<UniqueMessageId, int>(filterOperator, (int)filterValue, filterTarget);
					break;
				case MessageFilterProperty.MessageCode:
					rule = new CustomMessageFilter<UniqueMessageId, int>(filterOperator, (int)filterValue, filterTarget);
					break;
				case MessageFilterProperty.ModuleName:
					rule = new CustomMessageFilter<IMessageData, string>(filterOperator, (string)filterValue, filterTarget);
					break;
				case MessageFilterProperty.ProcessId:
					rule = new CustomMessageFilter<IMessageData, int>(filterOperator, (int)filterValue, filterTarget);
					break;
				case MessageFilterProperty.ProductName:
					rule = new CustomMessageFilter<IMessageData, string>(filterOperator, (string)filterValue, filterTarget);
					break;
				case MessageFilterProperty.Severity:
					rule = new CustomMessageFilter<MessageInfoCode, Severity>(filterOperator, (Severity)filterValue, filterTarget);
					break;
				case MessageFilterProperty.SubModuleNumber:
					rule = new CustomMessageFilter<UniqueMessageId, int>(filterOperator, (int)filterValue, filterTarget);
					break;
				case MessageFilterProperty.TaskStatus:
					rule = new CustomMessageFilter<IMessageData, TaskStatus>(filterOperator, (TaskStatus)filterValue, filterTarget);
					break;
				case MessageFilterProperty.TimeStamp:
					rule = new CustomMessageFilter<IMessageData, DateTime>(filterOperator, (DateTime)filterValue, filterTarget);
					break;
				case MessageFilterProperty.MessageDataTag:
					// The tag is compared through IComparable, so the tag type must implement it.
					rule = new CustomMessageFilter<IMessageData, IMessageDataTag>(filterOperator, (IMessageDataTag)filterValue, filterTarget);
					break;
				default:
					// Unknown properties fail here, before any filter object is built.
					throw new ArgumentException(string.Format("MessageFilterProperty not supported: {0}", filterTarget));
			}
			return rule;
		}
	}
}
