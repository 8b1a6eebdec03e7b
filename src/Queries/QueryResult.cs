/*
 * Lists the possible outcomes of a query.
 */
using System;
using System.Collections.Generic;
using torneTec.Common.MessageHandler.Filter;
using IVoidFilterMessageCallback = System.Action<System.Collections.Generic.IEnumerable<torneTec.Common.MessageHandler.IMessageInfo>>;

namespace torneTec.Common.MessageHandler.Queries
{
    public enum QueryResult
    {
        TimeOut=0,
        Success=1,
        Default=2,
        /// <summary>
        /// Fail and Default share the value 2, so a result of 2 compares equal to both.
        /// </summary>
        Fail=2
    }
}
