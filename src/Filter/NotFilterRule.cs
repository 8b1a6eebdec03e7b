namespace torneTec.Common.MessageHandler.Filter
{
	using System;

	/// <summary>
	/// Negates the specified <see cref="IFilterRule"/> instance.
	/// </summary>
	/// <remarks>
	/// <para>
	/// If the specified <see cref="IFilterRule"/> evaluates to <code>true</code> the <see cref="NotFilterRule"/>
	/// negates the result to <code>false</code>. If the <see cref="IFilterRule"/> instance evaluates
	/// to <code>false</code> the <see cref="NotFilterRule"/> negates the result to <code>true</code>.
	/// </para>
	/// </remarks>
	/// <example>
	/// <para>
	/// The following example shows how to construct a <see cref="NotFilterRule"/> instance.
	/// </para>
	/// <code>
	/// IFilterRule filter = new DefParamFilter(ParameterFilterListMode.All, 5, ParameterFilterMode.Equal, 5);
	/// IFilterRule notFilter = new NotFilterRule(filter);
	/// </code>
	/// </example>
	[Serializable]
	public class NotFilterRule : UnaryFilterRule
	{
		/// <summary>The logical <see cref="NotFilterRule"/> expression.</summary>
		private static UnaryExpression notExpression = (bool val) => { return !val; };

		/// <summary>
		/// Initializes a new instance of the <see cref="NotFilterRule"/> class.
		/// </summary>
		/// <param name="rule">The rule to negate.</param>
		public NotFilterRule(IFilterRule rule)
			: base(rule, notExpression)
		{
		}
	}
}
