namespace torneTec.Common.MessageHandler.Storage
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Provides the ability to create <see cref="IProxyMessageInfo"/> instances.
	/// </summary>
	public static class ProxyMessageInfoFactory
	{
		/// <summary>
		/// Creates a new <see cref="IProxyMessageInfo"/> instance.
		/// </summary>
		/// <param name="id">The unique id of the original Message object.</param>
		/// <param name="code">The code of the original Message object.</param>
		/// <param name="timeStamp">The creation time of the original Message object.</param>
		/// <returns>An <see cref="IProxyMessageInfo"/> object containing the basic information of the related Message object.</returns>
		public static IProxyMessageInfo Create(Guid id, MessageInfoCode code, DateTime timeStamp)
		{
			// Uses the configured reference weight, so every proxy built through this overload
			// shares the same weight.
			return Create(id, code, timeStamp, MessageServiceConfiguration.MessageRefWeight);
		}

		/// <summary>
		/// Creates a new <see cref="IProxyMessageInfo"/> instance.
		/// </summary>
		/// <param name="id">The unique id of the original Message object.</param>
		/// <param name="code">The code of the original Message object.</param>
		/// <param name="timeStamp">The creation time of the original Message object.</param>
		/// <param name="refWeight">The reference weight.</param>
		/// <returns>An <see cref="IProxyMessageInfo"/> object containing the basic information of the related Message object.</returns>
		public static IProxyMessageInfo Create(Guid id, MessageInfoCode code, DateTime timeStamp, int refWeight)
		{
			return new ProxyMessageInfo(id, code, timeStamp, refWeight);
		}

		/// <summary>
		/// Creates a new <see cref="IProxyMessageInfo"/> instance.
		/// </summary>
		/// <param name="message">The Message to extract basic information from.</param>
		/// <returns>An <see cref="IProxyMessageInfo"/> object containing the basic information of the related Message object.</returns>
		public static IProxyMessageInfo Create(IMessage message)
		{
			// A null message yields a null proxy rather than an exception.
			IProxyMessageInfo proxyMessageInfo = null;
			if (message != null)
			{
				IMessageData data = message.Data;
				// Only the id, code and timestamp are copied; the data object itself is not kept
				// by this proxy.
				proxyMessageInfo = Create(message.Id, data.MessageCode, data.TimeStamp);
			}
			return proxyMessageInfo;
		}

		/// <summary>
		/// Creates a new collection of proxy messages.
		/// </summary>
		/// <param name="messages">The Messages to extract basic information from.</param>
		/// <returns>A collection of <see cref="IProxyMessageInfo"/> objects containing the basic information of the related Message object.</returns>
		public static IEnumerable<IProxyMessageInfo> Create(ICollection<IMessage> messages)
		{
			// A null collection gives an empty list, never null.
			IList<IProxyMessageInfo> list = new List<IProxyMessageInfo>();
			if (messages != null)
			{
				foreach (IMessage message in messages)
				{
					// A null element adds a null entry, so the result has as many entries as the
					// input collection.
					list.Add(Create(message));
				}
			}
			return list;
		}

		/// <summary>
		/// Creates a new <see cref="IProxyMessageInfo"/> instance.
		/// </summary>
		/// <param name="message">The Message to extract basic information from.</param>
		/// <param name="inProc">
		/// If <code>true</code>, the returned <see cref="IProxyMessageInfo"/> object will provide the property <see cref="IProxyMessageInfo.Data"/>.
		/// The value of this property equals to the property <see cref="IMessage.Data"/> of the given <see cref="IMessage"/> reference.
		/// A call to the method <see cref="IMessage.Close"/> has no effect to the <see cref="IMessage.Data"/> storage.
		/// </param>
		/// <returns>An <see cref="IProxyMessageInfo"/> object containing the basic information of the related Message object.</returns>
		public static IProxyMessageInfo Create(IMessage message, bool inProc)
		{
			IProxyMessageInfo proxyMessageInfo = null;
			if (message != null)
			{
				// An out-of-process proxy holds only the basic fields; the in-process variant
				// keeps a reference to the message.
				if (!inProc)
				{
					proxyMessageInfo = Create(message);
				}
				else
				{
					// Keeps the live message, so its Data stays reachable through the proxy even
					// after the message is closed.
					proxyMessageInfo = new ProxyMessageInfoInProc(message);
				}
			}
			return proxyMessageInfo;
		}
	}
}
