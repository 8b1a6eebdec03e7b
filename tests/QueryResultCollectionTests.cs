namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Linq;
    using torneTec.Common.MessageHandler.Queries;
    using Xunit;

    public class QueryResultCollectionTests
    {
        private static QueryMessage Query(string text, QueryResult result)
        {
            IMessage message = TestMessage.Create(Severity.Info, text, null);
            return new QueryMessage(message, message.Id, result);
        }

        [Fact]
        public void ResultsAreCountedByKindAndConverted()
        {
            QueryMessage first = Query("first", QueryResult.Success);
            var results = new QueryResultCollection<string>(new TextConverter(), new[] { first, Query("second", QueryResult.Success) });
            results.Add(Query("late", QueryResult.TimeOut));

            Assert.Equal(3, results.Count);
            Assert.Equal(2, results.CountByResultType(QueryResult.Success));
            Assert.Equal(1, results.CountByResultType(QueryResult.TimeOut));
            Assert.Equal(0, results.CountByResultType(QueryResult.Fail));
            Assert.Equal("first", results.GetResultMap(QueryResult.Success)[first.Id]);
            Assert.Empty(results.GetResultMap(QueryResult.Fail));
        }

        [Theory]
        [InlineData(new QueryResult[0], false)]
        [InlineData(new[] { QueryResult.Success, QueryResult.Success }, true)]
        [InlineData(new[] { QueryResult.Success, QueryResult.Fail }, false)]
        [InlineData(new[] { QueryResult.Success, QueryResult.TimeOut }, false)]
        public void AllSucceededOnlyWithoutFailOrTimeOut(QueryResult[] kinds, bool expected)
        {
            var results = new QueryResultCollection<string>(new TextConverter());
            results.Add(kinds.Select(kind => Query("text", kind)));

            Assert.Equal(expected, results.AllSucceeded);
        }
    }
}
