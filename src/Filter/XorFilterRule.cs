namespace torneTec.Common.MessageHandler.Filter
{
	using System;

	/// <summary>
	/// Performs the logical XOR operation on two <see cref="IFilterRule"/> instances.
	/// It compares both criterias and returns <code>true</code> if exactly one criteria is met.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Given <code>criteria1</code> is the result of an evaluation of the first <see cref="IFilterRule"/> instance
	/// and <code>criteria2</code> is the result of the evaluation of the second <see cref="IFilterRule"/> instance,
	/// the expression is based on this truth table:
	/// <code>
	///  XOR | 0 1
	///    -   -
	///   0| 0 1
	///   1| 1 0
	/// </code>
	/// </para>
	/// <para>
	/// The <see cref="XorFilterRule"/> evaluates both filter rules and returns <code>true</code>
	/// if exactly one filter returns <code>true</code>, or returns <code>false</code> if both
	/// filters have the same value.
	/// </para>
	/// </remarks>
	/// <example>
	/// <para>
	/// The following example shows how to construct an <see cref="XorFilterRule"/> instance.
	/// </para>
	/// <code>
	/// IFilterRule filter1 = new DefParamFilter(ParameterFilterListMode.First, ParameterFilterMode.Equal, 5);
	/// IFilterRule filter2 = new DefParamFilter(ParameterFilterListMode.Second, ParameterFilterMode.Equal, 6);
	/// IFilterRule xorFilter = new XorFilterRule(filter1, filter2);
	/// </code>
	/// <para>
	/// The result is <code>true</code> if either the first message parameter is 5 or the second message parameter is 6, but not both.
	/// </para>
	/// </example>
	[Serializable]
	public class XorFilterRule : BinaryFilterRule
	{
		/// <summary>The XOR <see cref="BinaryExpression"/>.</summary>
		private static BinaryExpression xorExpression = (bool one, bool two) => { return one ^ two; };

		/// <summary>
		/// Initializes a new instance of the <see cref="XorFilterRule"/> class.
		/// </summary>
		/// <param name="first">The first rule.</param>
		/// <param name="second">The second rule.</param>
		public XorFilterRule(IFilterRule first, IFilterRule second)
			: base(first, second, xorExpression)
		{
		}
	}
}
