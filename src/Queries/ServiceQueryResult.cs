namespace torneTec.Common.MessageHandler.Queries {
    using System;

    /// <summary>
    /// Serializable so it can be passed by value across the remoting boundary. Both fields are set
    /// only in the constructor.
    /// </summary>
    [Serializable]
    public sealed class ServiceQueryResult {
        private QueryResult resultState;
        private Object resultValue;

        public ServiceQueryResult( QueryResult resultState, Object queryValue ) {
            this.resultState = resultState;
            this.resultValue = queryValue;
        }

        /// <summary>
        /// Gets the result value.
        /// </summary>
        /// <value>The result value.</value>
        public Object ResultValue {
            get { return resultValue; }
        }

        /// <summary>
        /// Gets the state of the query result.
        /// </summary>
        /// <value>The state of the query result.</value>
        public QueryResult QueryResultState {
            get { return resultState; }
        }
    }
}
