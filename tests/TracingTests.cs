/*
 * Checks that the tracer writes to System.Diagnostics.Trace only when it is enabled. Also checks
 * that the file logger appends one line per call, prefixed with the process name, creating the
 * directory of a full path or using a bare file name as given, and writing either an exception's
 * message or the whole exception.
 */
namespace torneTec.Common.MessageHandler.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using Xunit;

    public class TracingTests
    {
        [Theory]
        [InlineData(true, "[Svc] hello 5\n")]
        [InlineData(false, "")]
        public void TracerWritesToTraceOnlyWhenEnabled(bool enabled, string expected)
        {
            // A fixed newline keeps the expected text the same on every platform.
            var writer = new StringWriter { NewLine = "\n" };
            var listener = new TextWriterTraceListener(writer);
            // Trace.Listeners is process-wide, so the listener is removed in finally to keep it
            // out of other tests.
            Trace.Listeners.Add(listener);
            try
            {
                // The tracer is expected to put its name in brackets ahead of the formatted text:
                // "[Svc] hello 5".
                new CustomTracer(enabled, "Svc").TraceMessage("hello {0}", 5);
                // The listener must be flushed before the writer is read, so that the text is
                // there.
                listener.Flush();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            Assert.Equal(expected, writer.ToString());
        }

        [Fact]
        public void LoggerAppendsLinesWithProcessName()
        {
            // The new directory does not exist yet, so the logger has to create it before it can
            // write.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "trace.log");
            var logger = new CustomTraceLogger(path, false, "Svc");

            logger.LogTraceMessage("first");
            logger.LogTraceMessage("second {0}", 2);
            logger.LogException(new InvalidOperationException("boom"), "Load {0}", "a.xml");
            // With no path set, the next call writes nothing, so the file ends with three lines.
            logger.LogPath = null;
            logger.LogTraceMessage("dropped");

            string[] lines = File.ReadAllLines(path);
            Directory.Delete(Path.GetDirectoryName(path), true);
            Assert.Equal(3, lines.Length);
            // The prefix is the process name, not the "Svc" passed to the constructor.
            string prefix = "[" + Process.GetCurrentProcess().ProcessName + "] ";
            Assert.All(lines, line => Assert.StartsWith(prefix, line));
            Assert.EndsWith(": first", lines[0]);
            Assert.EndsWith(": second 2", lines[1]);
            // With the second constructor argument false, only the exception's message follows the
            // formatted text.
            Assert.EndsWith(": Load a.xml: boom", lines[2]);
        }

        [Fact]
        public void LoggerTakesABareFileName()
        {
            // With no directory part, the file goes in the working directory, which is why it is
            // deleted by name.
            string path = Guid.NewGuid() + ".log";
            var logger = new CustomTraceLogger(path, false, "Svc");

            logger.LogTraceMessage("first");

            string text = File.ReadAllText(path);
            File.Delete(path);
            Assert.EndsWith(": first" + Environment.NewLine, text);
        }

        [Fact]
        public void EnabledLoggerWritesTheWholeException()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "trace.log");
            var logger = new CustomTraceLogger(path, true, "Svc");

            logger.LogException(new InvalidOperationException("boom"), "Load");

            string text = File.ReadAllText(path);
            Directory.Delete(Path.GetDirectoryName(path), true);
            // With true, the whole exception is written, beginning with its type name.
            Assert.Contains(": Load: System.InvalidOperationException: boom", text);
        }
    }
}
