namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Performs a unary Boolean filter operation.
	/// </summary>
	[Serializable]
	public class UnaryFilterRule : IFilterRule
	{
		/// <summary>
		/// The filter rule.
		/// </summary>
		private IFilterRule rule;

		/// <summary>
		/// The unary expression to use.
		/// </summary>
		private UnaryExpression unaryExpression;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnaryFilterRule"/> class.
		/// </summary>
		/// <param name="rule">The rule.</param>
		/// <param name="unaryExpression">The unary expression to use.</param>
		public UnaryFilterRule(IFilterRule rule, UnaryExpression unaryExpression)
		{
			this.rule = rule;
			this.unaryExpression = unaryExpression;
		}

		/// <summary>
		/// Executes the filter on the given message via the unary expression.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
		{
			// The inner rule is always evaluated first; the expression only transforms its result.
			return this.unaryExpression(this.rule.ExecuteFilter(language, message));
		}
	}
}
