namespace torneTec.Common.MessageHandler.Filter
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Represents an filter rule that performs a binary operation on operands at runtime.
	/// </summary>
	[Serializable]
	public class BinaryFilterRule : IFilterRule
	{
		/// <summary>
		/// The first filter rule.
		/// </summary>
		private IFilterRule first;

		/// <summary>
		/// The second filter rule.
		/// </summary>
		private IFilterRule second;
		/// <summary>
		/// The binary expression to modify.
		/// </summary>
		private BinaryExpression binaryExpression;

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryFilterRule"/> class.
		/// </summary>
		/// <param name="first">The first filter rule.</param>
		/// <param name="second">The second filter rule.</param>
		/// <param name="binaryExpression">The binary expression to modify.</param>
		public BinaryFilterRule(IFilterRule first, IFilterRule second, BinaryExpression binaryExpression)
		{
			this.first = first;
			this.second = second;
			this.binaryExpression = binaryExpression;
		}

		/// <summary>
		/// Executes the filter on the given message via the binary expression.
		/// </summary>
		/// <param name="language">The desired language.</param>
		/// <param name="message">The message to examine.</param>
		/// <returns><code>True</code> if the message matches the criteria; otherwise <code>False</code>.</returns>
		public bool ExecuteFilter(CultureInfo language, IMessage message)
		{
			return this.binaryExpression(this.first.ExecuteFilter(language, message), this.second.ExecuteFilter(language, message));
		}
	}
}
