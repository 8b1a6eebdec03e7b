namespace torneTec.Common.MessageHandler.Queries
{
	using System;

	/// <summary>
	/// This struct represents a queried message. It contains the message itself and additional Query information.
	/// </summary>
	[Serializable]
	public struct QueryMessage : IEquatable<QueryMessage>
	{
		/// <summary>
		/// The Message.
		/// </summary>
		public IMessage Message;

		/// <summary>
		/// The Id of the related Query.
		/// </summary>
		public readonly Guid Id;

		/// <summary>
		/// The result of the Query for the <see cref="Message"/>.
		/// </summary>
		public readonly QueryResult QueryResult;

		/// <summary>
		/// Initializes a new instance of the <see cref="QueryMessage"/> struct.
		/// </summary>
		/// <param name="message">The IMessage.</param>
		/// <param name="id">The Query Id.</param>
		/// <param name="queryResult">The Query result.</param>
		public QueryMessage(IMessage message, Guid id, QueryResult queryResult)
		{
			Message = message;
			Id = id;
			this.QueryResult = queryResult;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="object"/> is equal to this instance; otherwise, false.
		/// </returns>
		/// <param name="obj">The <see cref="QueryMessage"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public override bool Equals(object obj)
		{
			if (!(obj is QueryMessage))
			{
				return false;
			}

			return this.Equals((QueryMessage)obj);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Uses the same fields as Equals, with a null message counted as 0.
			return this.Id.GetHashCode() ^ (int)QueryResult ^ (this.Message != null ? this.Message.Id.GetHashCode() : 0);
		}

		/// <summary>
		/// Determines whether the specified <see cref="QueryMessage"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="other">The <see cref="QueryMessage"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public bool Equals(QueryMessage other)
		{
			if (this.Id != other.Id || this.QueryResult != other.QueryResult)
			{
				return false;
			}

			// Messages are compared with the interface == operator, i.e. by reference.
			return this.Message == other.Message;
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="a">The first QueryMessage.</param>
		/// <param name="b">The second QueryMessage.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator ==(QueryMessage a, QueryMessage b)
		{
			return a.Equals(b);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="a">The first QueryMessage.</param>
		/// <param name="b">The second QueryMessage.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator !=(QueryMessage a, QueryMessage b)
		{
			return !a.Equals(b);
		}
	}
}
