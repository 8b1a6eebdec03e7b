using System;
using System.Collections.Generic;
using System.IO;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Implements basic facilities for custom tracing.
	/// </summary>
	[Serializable]
	public class CustomTraceLogger : CustomTracer, ICustomTraceLogger {
		private String path;
		/// <summary>
		/// Exposed through SyncRoot so callers can group several writes under the same lock.
		/// </summary>
		private readonly Object syncRoot = new Object();

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTraceLogger"/> class.
		/// </summary>
		/// <param name="enabled">
		/// true to enable tracing by default; otherwise false.
		/// </param>
		/// <param name="name">The name of this <see cref="CustomTraceLogger"/>.
		/// </param>
		public CustomTraceLogger(Boolean enabled, String name) : this(null, enabled, name, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTraceLogger"/> class.
		/// </summary>
		/// <param name="path">The path to the log.</param>
		/// <param name="enabled">
		/// true to enable tracing by default; otherwise false.
		/// </param>
		/// <param name="name">The name of this <see cref="CustomTraceLogger"/>.
		/// </param>
		public CustomTraceLogger(String path, Boolean enabled, String name) : this(path, enabled, name, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTraceLogger"/> class.
		/// </summary>
		/// <param name="path">The path to the log.</param>
		/// <param name="enabled">
		/// true to enable tracing by default; otherwise false.
		/// </param>
		/// <param name="name">The name of this <see cref="CustomTraceLogger"/>.
		/// </param>
		/// <param name="filter">A list of filters parts to activate tracing.
		/// <see langword="null"/> is filter is not used.</param>
		/// <remarks>If <paramref name="path"/> is not <see langword="null"/> its
		/// directory is created.</remarks>
		public CustomTraceLogger(String path, Boolean enabled, String name, IList<String> filter)
			: base(enabled, name, filter) {
			this.path = path;
			// Only a constructor path gets its directory created; the LogPath setter creates
			// nothing. A null path and a bare file name have no directory part to create.
			String directory = Path.GetDirectoryName(path);
			if (!String.IsNullOrEmpty(directory)) {
				Directory.CreateDirectory(directory);
			}
		}

		#region ICustomTraceLogger Members
		/// <summary>
		/// Appends the message's to the log file specified in
		/// <see cref="LogPath"/> with a leading process name and timestamp.
		/// </summary>
		/// <param name="message">The message to log.</param>
		/// <remarks>If <see cref="LogPath"/> is <see langword="null"/>
		/// any call to this method will have no effect.</remarks>
		public void LogTraceMessage(String message) {
			// Serializes appends within this instance so that lines from different threads do not
			// interleave.
			lock (syncRoot) {
				if (path != null) {
					try {
						// The line is the process name, local time in the current culture, the
						// message and a newline, for example "[app] <time>: text".
						String line = String.Format("{0}{1}: {2}{3}",
						     processName, DateTime.Now, message, Environment.NewLine);
						// Opens, appends and closes on every call, creating the file if it is
						// missing. Any failure drops the line silently.
						File.AppendAllText(path, line);
					} catch {
						// Do nothing at the moment.
						// We have no log we could create a message in :-)
					}
				}
			}
		}

		/// <summary>
		/// Appends the formatted message to the log file specified in
		/// <see cref="LogPath"/> with a leading process name and timestamp.
		/// </summary>
		/// <param name="format">The format of the log message.</param>
		/// <param name="args">The arguments to insert into <paramref name="format"/>.</param>
		/// <remarks>If <see cref="LogPath"/> is <see langword="null"/>
		/// any call to this method will have no effect.</remarks>
		public void LogTraceMessage(String format, params Object[] args) {
			// Formatting happens outside the lock and the try, so a FormatException reaches the
			// caller.
			LogTraceMessage(String.Format(format, args));
		}

		/// <summary>
		/// Logs the specified exception with <see cref="LogTraceMessage(String)"/>.
		/// </summary>
		/// <param name="ex">The exception to log.</param>
		/// <param name="format">The filter of the log message. In case
		/// no tokens are used this parameter is equal to <paramref name="args"/>
		/// 0.</param>
		/// <param name="args">The message to log.</param>
		/// <remarks>If <see cref="CustomTracer.Enabled"/> is <see langword="true"/>
		/// the complete exception is logged; otherwise only its
		/// <see cref="Exception.Message"/>.</remarks>
		public void LogException(Exception ex, String format, params Object[] args) {
			// A null exception logs nothing.
			if (ex != null) {
				String msg = String.Empty;
				// Enabled only chooses the detail level: the full text with stack trace, or the
				// message alone. The file write itself ignores Enabled.
				if (Enabled) {
					msg = ex.ToString();
				} else {
					msg = ex.Message;
				}
				// With format "Load {0}" and argument "a.xml" this gives "Load a.xml: " followed
				// by the exception text.
				LogTraceMessage(String.Format(format, args) + ": " + msg);
			}
		}

		/// <summary>
		/// Gets or sets the log path.
		/// </summary>
		/// <value>The log path.</value>
		public String LogPath {
			get { return path; }
			// Null disables file logging. A new directory is not created.
			set { path = value; }
		}

		/// <summary>
		/// Gets an object which could be used to synchronize accress to this
		/// <see cref="ICustomTraceLogger"/>.
		/// </summary>
		/// <value>The sync root.</value>
		public Object SyncRoot {
			get { return syncRoot; }
		}
		#endregion
	}
}
