using System;
using System.IO;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Specifies an interface to log textual information to a file.
	/// </summary>
	/// <remarks>All members of this interface are thread-safe.</remarks>
	public interface ICustomTraceLogger : ICustomTracer {
		/// <summary>
		/// Appends the message to <see cref="LogPath"/>.
		/// </summary>
		/// <param name="message">The message to log.</param>
		/// <remarks>No filtering is performed.</remarks>
		void LogTraceMessage(String message);
		/// <summary>
		/// Appends the message to <see cref="LogPath"/>.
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
		void LogTraceMessage(String format, params Object[] args);
		/// <summary>
		/// Appends the exception to <see cref="LogPath"/>.
		/// </summary>
		/// <param name="ex">The exception to log.</param>
		/// <param name="format">The message content. If <paramref name="args"/> 
		/// is not <see langword="null"/> this parameter represents the format
		/// string.</param>
		/// <param name="args">Optional parameters indicating how to replace
		/// the format placeholders.</param>
		/// <exception cref="FormatException"><paramref name="format"/> is invalid or
		/// the number of arguments does not match the format placeholders in
		/// <paramref name="format"/>.</exception>
		void LogException(Exception ex, String format, params Object[] args);
		/// <summary>
		/// Gets or sets the complete path to the log file.
		/// </summary>
		/// <value>The complete path to the log file.</value>
		/// <exception cref="IOException">if the path is not valid.</exception>
		String LogPath { get; set; }
		/// <summary>
		/// Gets an object which could be used to synchronize accress to this
		/// <see cref="ICustomTraceLogger"/>.
		/// </summary>
		/// <value>The sync root.</value>
		Object SyncRoot { get; }
	}
}
