namespace torneTec.Common.MessageHandler.Filter {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;


    /// <summary>
    /// Aggregates multiple FilterRules to one complex rule to allow logical OR, NAND,
    /// NOR and AND operations.
    /// </summary>
    /// 
    [Serializable]
    [DebuggerDisplay("Rules={rules.Count};")]
    public class MultiFilterRule : IFilterRule
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFilterRule"/> class.
        /// </summary>
        /// <param name="ruleOperator">The rule operator.</param>
        public MultiFilterRule(MultiFilterRuleOperator ruleOperator)
        {
            // The rule list stays null until AddFilterRule is called. ExecuteFilter then returns
            // the operator's start value: true for And and Nor, false for Or and Nand.
            this.binaryExpression = this.CreateBinaryExpression(ruleOperator);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFilterRule"/> class.
        /// </summary>
        /// <param name="ruleOperator">The rule operator.</param>
        /// <param name="rules">The rules.</param>
        public MultiFilterRule(MultiFilterRuleOperator ruleOperator, params IFilterRule[] rules)
            : this(rules, ruleOperator)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiFilterRule"/> class.
        /// </summary>
        /// <param name="rules">The rules.</param>
        /// <param name="ruleOperator">The rule operator.</param>
        public MultiFilterRule(IEnumerable<IFilterRule> rules, MultiFilterRuleOperator ruleOperator)
        {
            if (rules == null)
            {
                throw new ArgumentNullException("rules");
            }

            this.binaryExpression = this.CreateBinaryExpression(ruleOperator);
            // The rules are copied into a new list, so later changes to the caller's collection do
            // not affect this rule.
            this.rules = new List<IFilterRule>(rules);
        }

        #endregion // Construction

        #region IFilterRule methods

        /// <summary>
        /// Executes the filter.
        /// </summary>
        /// <param name="language">The language.</param>
        /// <param name="message">The message.</param>
        /// <returns>
        /// 	<c>true</c> if the filter allows the specified message; <c>false</c> otherwise.
        /// </returns>
        public bool ExecuteFilter(CultureInfo language, IMessage message)
        {
            // The start value is the neutral element: true for And-based operators, false for
            // Or-based ones.
            bool result = this.inital;

            if (this.rules != null)
            {
                foreach (IFilterRule rule in this.rules)
                {
                    result = this.binaryExpression(result, rule.ExecuteFilter(language, message));
                    // Evaluation short-circuits. As soon as And meets a false or Or meets a true,
                    // the remaining rules are not executed, so their side effects and costs are
                    // skipped.
                    if (result != this.inital)
                    {
                        break;
                    }
                }
            }

            // Inversion comes after the whole loop, so Nand is not(And) and Nor is not(Or), not
            // per-rule inversions.
            if (this.invert)
            {
                result = !result;
            }

            return result;
        }

        #endregion // IFilterRule methods

        /// <summary>
        /// Adds the specified filter rule.
        /// </summary>
        /// <param name="filterRule">The filter rule.</param>
        /// <remarks>Hint: The filter rule is applied using the specified rule operator.</remarks>
        public void AddFilterRule(IFilterRule filterRule)
        {
            if (filterRule == null)
            {
                throw new System.ArgumentNullException("filterRule");
            }

            if (this.rules == null)
            {
                this.rules = new List<IFilterRule>();
            }
            this.rules.Add(filterRule);
        }

        /// <summary>
        /// Creates a custom message filter rule by using CustomMessageFilterFactory's
        /// standard factory rules.
        /// </summary>
        /// <param name="filterTarget">The filter target.</param>
        /// <param name="filterValue">The filter value.</param>
        /// <returns>Instance of <see cref="IFilterRule"/></returns>
        /// <remarks>This method is for easier access to CustomMessageFilterFactory.</remarks>
        public static IFilterRule CreateCustomFilter(MessageFilterProperty filterTarget, Object filterValue)
        {
            return CustomMessageFilterFactory.CreateCustomFilter(filterTarget, filterValue);
        }

        /// <summary>
        /// Creates a custom message filter rule by using CustomMessageFilterFactory's
        /// standard factory rules.
        /// </summary>
        /// <param name="filterTarget">The filter target.</param>
        /// <param name="filterValue">The filter value.</param>
        /// <param name="filterOperator">The filter operator.</param>
        /// <returns>Instance of <see cref="IFilterRule"/></returns>
        /// <remarks>This method is for easier access to CustomMessageFilterFactory.</remarks>
        public static IFilterRule CreateCustomFilter(MessageFilterProperty filterTarget, Object filterValue, MessageFilterOperator filterOperator)
        {
            return CustomMessageFilterFactory.CreateCustomFilter(filterTarget, filterValue, filterOperator);
        }

        #region private members

        private BinaryExpression CreateBinaryExpression(MultiFilterRuleOperator ruleOperator)
        {
            BinaryExpression binExp = null;

            switch (ruleOperator)
            {
                case MultiFilterRuleOperator.And:
                    // inital and invert are set only here. For Or and Nor they keep the field
                    // default of false. This method is called only from constructors, so the flags
                    // are never reset.
                    this.inital = true;
                    binExp = (bool a, bool b) => a && b;
                    break;
                case MultiFilterRuleOperator.Or:
                    binExp = (bool a, bool b) => a || b;
                    break;
                case MultiFilterRuleOperator.Nand:
                    this.inital = true;
                    this.invert = true;
                    binExp = (bool a, bool b) => a && b;
                    break;
                case MultiFilterRuleOperator.Nor:
                    this.invert = true;
                    binExp = (bool a, bool b) => a || b;
                    break;
                default:
                    // Any undefined enum value fails at construction time instead of at filter
                    // execution.
                    throw new ArgumentException(string.Format("Unsupported MultiFilterRuleOperator: {0}", ruleOperator));
            }

            return binExp;
        }

        #endregion // private members

        #region members

        private List<IFilterRule> rules;
        private BinaryExpression binaryExpression;
        private bool inital;
        private bool invert;

        #endregion // members
    }
}
