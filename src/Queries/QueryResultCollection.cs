using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using torneTec.Common.MessageHandler.Storage;
using System.Diagnostics;
using System.Diagnostics.Contracts;

namespace torneTec.Common.MessageHandler.Queries {
	/// <summary>
	/// Represents a readonly collection with <see cref="QueryMessage"/>
	/// instances stored in a type safe manner.
	/// </summary>
	/// <typeparam name="T">The type of the objects to be stored
	/// in the <see cref="QueryResultCollection{T}"/> as <see cref="QueryMessage"/>.
	/// This type must be a referenct type.
	/// </typeparam>
	/// <remarks>This collection is used internally and returned by
	/// <see cref="IMessageService"/> operations in case multiple
	/// <see cref="IMessageInfo"/> instances are requested.</remarks>
	[Serializable, DebuggerDisplay("Count={Count}")]
	public sealed class QueryResultCollection<T> where T : class {
		/// <summary>
		/// Not serialized. After deserialization the converter is null, so any Add throws while
		/// reads still work.
		/// </summary>
		[NonSerialized]
		private IMessageConverter converter;
		/// <summary>
		/// The outer key is the result kind and the inner key is the message id. A result kind
		/// appears only after a message with that result was added.
		/// </summary>
		private Dictionary<QueryResult, Dictionary<Guid, T>> queryValues = new Dictionary<QueryResult, Dictionary<Guid, T>>();

		/// <summary>
		/// Gets the internal result map for a specific result type.
		/// </summary>
		/// <param name="result">The result.</param>
		/// <returns>A dictionary with the messages result. The key is the
		/// <see cref="Guid"/> of the message where the value is the message
		/// requested, if found.</returns>
		public IDictionary<Guid, T> GetResultMap(QueryResult result) {
			// Returns the live inner map, so caller changes alter this collection. For an absent
			// result a fresh empty map is returned and not stored, so changes to it are lost.
			if (queryValues.ContainsKey(result)) {
				return queryValues[result];
			}
			return new Dictionary<Guid, T>(0);
		}

		/// <summary>
		/// Gets a value indicating whether all queries succeeded.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this query succeeded in all parts; otherwise, <see langword="false"/>.
		/// </value>
		public Boolean AllSucceeded {
			get {
				// An empty collection does not count as success. Any Fail or TimeOut entry fails
				// it; every other result kind counts as success.
				return (queryValues.Count != 0 &&
				        !queryValues.ContainsKey(QueryResult.Fail) &&
				        !queryValues.ContainsKey(QueryResult.TimeOut));
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResultCollection{T}"/> class.
		/// </summary>
		/// <param name="converter">The converter.</param>
		public QueryResultCollection(IMessageConverter converter)
			: this(converter, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryResultCollection{T}"/> class.
		/// </summary>
		/// <param name="converter">The converter.</param>
		/// <param name="queryMessages">The query messages.</param>
		public QueryResultCollection(IMessageConverter converter, IEnumerable<QueryMessage> queryMessages) {
			this.converter = converter;
			if (queryMessages != null) {
				Add(queryMessages);
			}
		}

		/// <summary>
		/// Adds the specified query message.
		/// </summary>
		/// <param name="queryMessage">The query message.</param>
		public void Add(QueryMessage queryMessage) {
			// A repeated id under the same result overwrites the earlier entry. The same id under
			// two results is kept in both.
			if (!queryValues.ContainsKey(queryMessage.QueryResult)) {
				queryValues[queryMessage.QueryResult] = new Dictionary<Guid, T>();
			}
			queryValues[queryMessage.QueryResult][queryMessage.Id] = converter.Convert<T>(queryMessage.Message);
		}

		/// <summary>
		/// Adds the specified query messages.
		/// </summary>
		/// <param name="queryMessages">The query messages.</param>
		public void Add(IEnumerable<QueryMessage> queryMessages) {
			// A null sequence throws here; only the constructor skips null.
			foreach (QueryMessage queryMessage in queryMessages) {
				if (!queryValues.ContainsKey(queryMessage.QueryResult)) {
					queryValues[queryMessage.QueryResult] = new Dictionary<Guid, T>();
				}
				queryValues[queryMessage.QueryResult][queryMessage.Id] =
					converter.Convert<T>(queryMessage.Message);
			}
		}

		/// <summary>
		/// Adds the specified query messages.
		/// </summary>
		/// <param name="queryMessages">The query messages.</param>
		/// <param name="language">The language.</param>
		public void Add(IEnumerable<QueryMessage> queryMessages, CultureInfo language) {
			foreach (QueryMessage queryMessage in queryMessages) {
				if (!queryValues.ContainsKey(queryMessage.QueryResult)) {
					queryValues[queryMessage.QueryResult] = new Dictionary<Guid, T>();
				}
				queryValues[queryMessage.QueryResult][queryMessage.Id] =
					converter.Convert<T>(queryMessage.Message, language);
			}
		}

		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <value>The count.</value>
		public Int32 Count {
			// Sums all result maps, so an id stored under two results counts twice.
			get {
				Int32 cnt = 0;
				foreach (QueryResult res in queryValues.Keys) {
					cnt += queryValues[res].Count;
				}
				return cnt;
			}
		}

		/// <summary>
		/// Counts the by result type.
		/// </summary>
		/// <param name="result">The result.</param>
		public Int32 CountByResultType(QueryResult result) {
			Int32 cnt = 0;
			if (queryValues.ContainsKey(result)) {
				cnt = queryValues[result].Count;
			}
			return cnt;
		}
	}
}
