using System;
using System.Collections.Generic;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Specifies an interface to trace textual information to the
	/// current trace context.
	/// </summary>
	public interface ICustomTracer {
		/// <summary>
		/// Gets or sets a value indicating whether this instance is enabled.
		/// </summary>
		/// <value><see langword="true"/> if this instance is enabled; otherwise, <see langword="false"/>.</value>
		Boolean Enabled { get; set; }
		/// <summary>
		/// Gets or sets the filter lists.
		/// </summary>
		/// <value>The filter list.</value>
		IList<String> Filter { get; set; }
		/// <summary>
		/// Traces the message.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <remarks>No filtering is performed.</remarks>
		void TraceMessage(String message);
		/// <summary>
		/// Traces the formatted message.
		/// </summary>
		/// <param name="format">The message content. If <paramref name="args"/> 
		/// is not <see langword="null"/> this parameter represents the format
		/// string.</param>
		/// <param name="args">Optional parameters indicating how to replace
		/// the format placeholders.</param>
		/// <remarks>See <see cref="String.Format(String, Object[])"/> for more
		/// information on formatted strings.</remarks>
		/// <exception cref="FormatException"><paramref name="format"/> is invalid or
		/// the number of arguments does not match the format placeholders in
		/// <paramref name="format"/>.</exception>
		void TraceMessage(String format, params Object[] args);
	}
}
