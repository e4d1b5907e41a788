/*
 * Traces browser events and HybridControl JavaScript calls through a .NET EventSource. Callers
 * reach the single, lazily created instance through Log and use the internal [NonEvent] overloads,
 * which check IsEnabled and then flatten their argument arrays into one string. Those overloads
 * forward to private [Event] methods that call WriteEvent with ids taken from TraceEventId.
 * WellaVanEventSourceProvider exports the same source name through MEF so the app host can
 * register the source.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary> Web Browser support trace methods</summary>
	[EventSource(Name = WellaVanEventSource.EventSourceName)]
	public class WellaVanEventSource : EventSourceBase
	{
		/// <summary>
		/// The EventSource attribute and the provider both read this constant, so the registered
		/// name and the traced name stay the same.
		/// </summary>
		public const string EventSourceName = "NI-WebBrowser";

		// Logger instance for using this service's EventSource.
		private static readonly Lazy<WellaVanEventSource> _log = new Lazy<WellaVanEventSource>(() =>
		{
			return new WellaVanEventSource();
		});

		/// <summary>
		/// The numeric values are the event ids passed to WriteEvent and named in each Event
		/// attribute: None is 0 and the rest run from 1 to 5 in order, so inserting a member
		/// renumbers every event after it.
		/// </summary>
		public enum TraceEventId
		{
			None = 0,
			TriggerJavaScriptEvent,
			BrowserMessageReceived,
			HybridControlCallJavaScriptStart,
			HybridControlCallJavaScriptStop,
			HybridControlCallJavaScriptCanceled
		}

		public static WellaVanEventSource Log => _log.Value;

		[NonEvent]
		internal void TriggerJavaScriptEvent(string eventName, params object[] args)
		{
			// When no listener is enabled, the check returns before any argument string is built.
			if (IsEnabled())
				TriggerJavaScriptEvent(eventName, CreateEventArgsString(args));
		}

		[NonEvent]
		internal void BrowserMessageReceived(string eventName, params object[] args)
		{
			if (IsEnabled())
				BrowserMessageReceived(eventName, CreateEventArgsString(args));
		}

		[NonEvent]
		internal void HybridControlCallJSAsyncStart(int instanceId, int cookie, string eventName, params object[] args)
		{
			if (IsEnabled())
				HybridControlCallJSAsyncStart(instanceId, cookie, eventName, CreateEventArgsString(args));
		}

		[NonEvent]
		internal void HybridControlCallJSAsyncStop<T>(
			int instanceId,
			Task task,
			int cookie,
			string eventName,
			T result,
			params object[] args)
		{
			if (IsEnabled())
			{
				string taskResult = String.Empty;
				// Only Canceled and Faulted add a suffix; any other status leaves taskResult
				// empty, so the message reads just "Stop:".
				switch (task.Status)
				{
					case TaskStatus.Canceled:
						taskResult = " (Canceled)";
						break;
					case TaskStatus.Faulted:
						taskResult = $" (Faulted: {task.Exception})";
						break;
				}
				HybridControlCallJSAsyncStop(instanceId, cookie, taskResult, eventName, CreateEventArgsString(args), CreateResultString(result));
			}
		}

		[NonEvent]
		internal void HybridControlCallJSAsyncCanceled(int instanceId, string eventName, params object[] args)
		{
			if (IsEnabled())
				HybridControlCallJSAsyncCanceled(instanceId, eventName, CreateEventArgsString(args));
		}

		[NonEvent]
		private static string CreateResultString<T>(T result)
		{
			// A null result or an empty ToString yields no "Result" line, which is what the
			// untyped CallJSAsync gets by passing String.Empty.
			string sresult = result?.ToString();
			if (String.IsNullOrEmpty(sresult))
				return string.Empty;
			return "\nResult: " + sresult;
		}

		[NonEvent]
		private static string CreateEventArgsString(object[] args)
		{
			// Each argument goes on its own line; for example, args {5, null, new[] {1, 2}} give
			// newline "5", newline "null", newline "[ 1, 2 ]".
			StringBuilder sb = new StringBuilder();
			foreach (var arg in args)
			{
				sb.AppendLine();
				if (arg == null)
					sb.Append("null");
				else if (arg.GetType().IsArray)
				{
					// Arrays are flattened one level, and nested elements print through their own
					// ToString.
					string formatted = "[ " + String.Join(", ", ((Array) arg).Cast<object>()) + " ]";
					sb.Append(formatted);
				}
				else
				{
					sb.Append(arg);
				}
				// The length is checked after each argument is appended, so the output can pass
				// 1024 characters by up to one argument before "..." ends it.
				if (sb.Length > 1024)
				{
					// limit int the length of output to log
					sb.AppendLine();
					sb.Append("...");
					break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The arguments string already starts with a newline, so {1} follows the event name
		/// directly.
		/// </summary>
		[Event((int)TraceEventId.TriggerJavaScriptEvent, Level = EventLevel.Informational,
			Message = "JavaScript Event: {0}{1}")]
		private void TriggerJavaScriptEvent(string eventName, string arguments) { WriteEvent((int)TraceEventId.TriggerJavaScriptEvent, eventName, arguments); }

		[Event((int)TraceEventId.BrowserMessageReceived, Level = EventLevel.Informational,
			Message = "Browser Message Received: {0}{1}")]
		private void BrowserMessageReceived(string eventName, string arguments) { WriteEvent((int)TraceEventId.BrowserMessageReceived, eventName, arguments); }

		[Event((int)TraceEventId.HybridControlCallJavaScriptStart, Level = EventLevel.Informational,
			Message = "HybridControl[{0}] CallJSAsync[{1}] Start: {2}{3}")]
		private void HybridControlCallJSAsyncStart(int instanceId, int cookie, string eventName, string arguments) 
			{ WriteEvent((int)TraceEventId.HybridControlCallJavaScriptStart, instanceId, cookie, eventName, arguments); }

		[Event((int)TraceEventId.HybridControlCallJavaScriptStop, Level = EventLevel.Informational,
			Message = "HybridControl[{0}] CallJSAsync[{1}] Stop{2}: {3}{4}{5}")]
		private void HybridControlCallJSAsyncStop(int instanceId, int cookie, string taskResult, string eventName, string arguments, string result) 
			{ WriteEvent((int)TraceEventId.HybridControlCallJavaScriptStop, instanceId, cookie, taskResult, eventName, arguments, result); }

		[Event((int)TraceEventId.HybridControlCallJavaScriptCanceled, Level = EventLevel.Informational,
			Message = "HybridControl[{0}] CallJSAsync Canceled: {1}{2}")]
		private void HybridControlCallJSAsyncCanceled(int instanceId, string eventName, string arguments) 
			{ WriteEvent((int)TraceEventId.HybridControlCallJavaScriptCanceled, instanceId, eventName, arguments); }

	}

	/// <summary>
	/// Interface for registering event sources with App host
	/// </summary>
	[Export(typeof(IEventSourceProvider))]
	[PartMetadata("RootContainer", "")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class WellaVanEventSourceProvider : IEventSourceProvider
	{
		public string EventSourceName => WellaVanEventSource.EventSourceName;
	}
}
