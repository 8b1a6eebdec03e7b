using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace torneTec.Common.MessageHandler {
	/// <summary>
	/// Implements basic facilities for custom tracing.
	/// </summary>
	[Serializable]
	public class CustomTracer : ICustomTracer {
		private Boolean enabled;
		private String name;
		private IList<String> filter;

		/// <summary>
		/// Gets the name of this <see cref="CustomTracer"/>.
		/// </summary>
		/// <value>The name.</value>
		protected String Name {
			get { return name; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTracer"/> class.
		/// </summary>
		/// <param name="enabled">
		/// true to enable tracing by default; otherwise false.
		/// </param>
		/// <param name="name">The name of this <see cref="CustomTracer"/>.
		/// </param>
		public CustomTracer(Boolean enabled, String name) : this(enabled, name, null) {
		}
		/// <summary>
		/// Stays "N/A" when the process name cannot be read. The initializer runs before the
		/// constructor body.
		/// </summary>
		protected readonly String processName = "N/A";
		/// <summary>
		/// Initializes a new instance of the <see cref="CustomTracer"/> class.
		/// </summary>
		/// <param name="enabled">
		/// true to enable tracing by default; otherwise false.
		/// </param>
		/// <param name="name">The name of this <see cref="CustomTracer"/>.
		/// </param>
		/// <param name="filter">A list of filters parts to activate tracing.
		/// <see langword="null"/> is filter is not used.</param>
		public CustomTracer(Boolean enabled, String name, IList<String> filter) {
			this.enabled = enabled;
			// The name is stored decorated: "Svc" becomes "[Svc] ", so trace lines read "[Svc]
			// text". Name returns this decorated form.
			this.name = String.Format("[{0}] ", name);
			this.filter = filter;
			try {
				// Failures are swallowed so tracer creation never fails over the process name.
				processName = string.Format("[{0}] ", Process.GetCurrentProcess().ProcessName);
			} catch {}
		}

		#region ICustomTracer Members
		/// <summary>
		/// Traces the message's to <see cref="Trace"/> if
		/// <see cref="Enabled"/> is set to <see langword="true"/>.
		/// </summary>
		/// <param name="message">The message to <see cref="Trace"/>.</param>
		/// <remarks>If the setting <see cref="Enabled"/> is <see langword="false"/>
		/// any call to this method will have no effect.</remarks>
		public virtual void TraceMessage(String message) {
			if (enabled) {
				// Filter is not consulted; only Enabled gates output.
				Trace.WriteLine(name + message);
			}
		}

		/// <summary>
		/// Traces the formatted message to <see cref="Trace"/> if
		/// <see cref="Enabled"/> is set to <see langword="true"/>.
		/// </summary>
		/// <param name="format">The format of the message.</param>
		/// <param name="args">The arguments to insert into <paramref name="format"/>.</param>
		/// <remarks>If the setting <see cref="Enabled"/> is <see langword="false"/>
		/// any call to this method will have no effect.</remarks>
		public virtual void TraceMessage(String format, params Object[] args) {
			if (enabled) {
				// Formatting runs only when enabled, so a bad format string throws FormatException
				// only while tracing is on.
				Trace.WriteLine(name + String.Format(format, args));
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="CustomTracer"/>
		///	provides custom tracing.
		/// </summary>
		/// <value><see langword="true"/> if message tracing is enabled;
		/// otherwise <see langword="false"/>.</value>
		public Boolean Enabled {
			get { return enabled; }
			set { enabled = value; }
		}

		/// <summary>
		/// Gets or sets the filter lists.
		/// </summary>
		/// <value>The filter list.</value>
		public IList<String> Filter {
			get { return filter; }
			set { filter = value; }
		}
		#endregion
	}
}
