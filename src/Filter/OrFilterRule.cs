namespace torneTec.Common.MessageHandler.Filter
{
	using System;

	/// <summary>
	/// Performs the logical OR operation on two <see cref="IFilterRule"/> instances.
	/// It compares both criterias and returns <code>true</code> if at least one criteria is met.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Given <code>criteria1</code> is the result of an evaluation of the first <see cref="IFilterRule"/> instance
	/// and <code>criteria2</code> is the result of the evaluation of the second <see cref="IFilterRule"/> instance,
	/// the expression is based on this truth table:
	/// <code>
	///  OR | 0 1
	///    -   -
	///   0| 0 1
	///   1| 1 1
	/// </code>
	/// </para>
	/// <para>
	/// The <see cref="OrFilterRule"/> evaluates both filter rules and returns <code>true</code>
	/// if at least one filter returns <code>true</code>.
	/// </para>
	/// </remarks>
	/// <example>
	/// <para>
	/// The following example shows how to construct an <see cref="OrFilterRule"/> instance.
	/// </para>
	/// <code>
	/// IFilterRule filter1 = new DefParamFilter(ParameterFilterListMode.First, ParameterFilterMode.Equal, 5);
	/// IFilterRule filter2 = new DefParamFilter(ParameterFilterListMode.Second, ParameterFilterMode.Equal, 6);
	/// IFilterRule orFilter = new OrFilterRule(filter1, filter2);
	/// </code>
	/// <para>
	/// The result is <code>true</code> if the first message parameter is 5 or the second message parameter is 6.
	/// </para>
	/// </example>
	[Serializable]
	public class OrFilterRule : BinaryFilterRule
	{
		/// <summary>The OR <see cref="BinaryExpression"/>.</summary>
		private static BinaryExpression orExpression = (bool one, bool two) => { return one | two; };

		/// <summary>
		/// Initializes a new instance of the <see cref="OrFilterRule"/> class.
		/// </summary>
		/// <param name="first">The first rule.</param>
		/// <param name="second">The second rule.</param>
		public OrFilterRule(IFilterRule first, IFilterRule second)
			: base(first, second, orExpression)
		{
		}
	}
}
