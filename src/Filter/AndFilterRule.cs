namespace torneTec.Common.MessageHandler.Filter
{
    using System;

    /// <summary>
    /// The base combines the results of the first and second rule with logical AND.
    /// </summary>
    [Serializable]
    public class AndFilterRule : BinaryFilterRule
    {
        /// <summary> 
        /// Initializes a new instance of the <see cref="AndFilterRule"/> class.
        /// </summary>
        /// <param name="first">The first filter rule.</param>
        /// <param name="second">The second filter rule.</param>
        /// <remarks>Performance hint: To improve performance in the middleware it is highly
        /// recommended to define the filter rule with MessageType.Info as first rule 
        /// and MessageType.Debug as second one.
        /// </remarks>
        public AndFilterRule(IFilterRule first, IFilterRule second)
            : base(first, second, (bool a, bool b) => a && b)
        {
        }
    }
}
