// Stand-in for Enterprise Library Logging (not served here): only the members the project calls.
// Logger.Write hands each LogEntry to the System.Diagnostics trace listeners.
using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Imitates the Enterprise Library logging types the program uses. Logger.Write here hands
	/// every entry to all System.Diagnostics trace listeners, unlike the library, which sends
	/// entries by category through its configured trace sources.
	/// </summary>
	public class LogEntry
	{
		public object Message;
		public string Category;
		public int Priority;
		public int EventId;
		public TraceEventType Severity;
		public DateTime TimeStamp = DateTime.Now;

		public override string ToString()
		{
			return TimeStamp.ToString("HH:mm:ss.fff") + " " + Category + " " + Severity + ": " + Message;
		}
	}

	public static class Logger
	{
		public static void Write(object message)
		{
			Write(message, "General");
		}

		public static void Write(object message, string category)
		{
			Write(message, category, -1, 1, TraceEventType.Information);
		}

		public static void Write(object message, string category, int priority, int eventId, TraceEventType severity)
		{
			LogEntry entry = new LogEntry { Message = message, Category = category, Priority = priority, EventId = eventId, Severity = severity };
			foreach (TraceListener listener in Trace.Listeners)
			{
				listener.TraceData(null, category, severity, eventId, entry);
			}
		}
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Formatters
{
	public interface ILogFormatter
	{
		string Format(LogEntry log);
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
	public abstract class CustomTraceListener : TraceListener
	{
		public ILogFormatter Formatter { get; set; }
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
	public class CustomTraceListenerData
	{
	}
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ConfigurationElementTypeAttribute : Attribute
	{
		public ConfigurationElementTypeAttribute(Type configurationType)
		{
			ConfigurationType = configurationType;
		}

		public Type ConfigurationType { get; private set; }
	}
}
