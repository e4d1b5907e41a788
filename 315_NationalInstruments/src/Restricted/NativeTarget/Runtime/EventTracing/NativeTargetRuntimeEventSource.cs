using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime.EventTracing
{
	/// <summary>
	/// Support for Event Tracing based on the ETW framework, for the NativeTargetRuntime assembly.
	/// </summary>
	[EventSource(Name = EventSourceName)]
	[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Tracing",
	 Justification = "Event source contract requires this name.")]
	public sealed class NativeTargetRuntimeEventSource : EventSourceBase
	{
		#region declarations

		/// <summary>
		///     The event identifiers used by the trace-points emitted by this component.
		///     Do not change the numeric value or name of an existing entry unless it breaks the manifest.
		/// </summary>
		public enum TraceEvent
		{
			/// <summary>
			///     Defined by convention, no trace is raised with this EventID.
			/// </summary>
			None = 0,

			/// <summary>
			/// Each value must match the Event attribute ID of the method that writes it and the
			/// number passed to WriteEvent.
			/// </summary>
			NativeExecutableDispose = 1,
			NativeExecutableSetCurrentState = 2,
			NcgAllocateLVContext = 3,
			NcgDisposeLVContext = 4,

			AbortStart = 5,
			AbortStop = 6,
		}

		/// <summary>
		/// Keyword specifications
		/// </summary>
		/// <remarks>
		/// Do not change the numeric value or name of an existing entry unless it breaks the manifest.
		/// </remarks>
		public static class Keywords
		{
			#region Defined Keywords

			/// <summary>
			/// Tracing "related" to object creation/destruction
			/// </summary>
			public const EventKeywords ObjectLifetime = (EventKeywords)(1L << 0);

			/// <summary>
			/// Tracing related to the execution
			/// </summary>
			public const EventKeywords Execution = (EventKeywords)(1L << 1);

			#endregion

			#region NCG Defined Keywords

			/// <summary>
			/// Tracing "related" to the LVModuleRuntime API
			/// </summary>
			public const EventKeywords NcgRuntime = (EventKeywords)(1L << 2);

			#endregion

			#region Used for "milestones" in an application's lifecycle

			/// <summary>
			/// Used to mark major milestones in an application's lifecycle. Typically, each of these will
			/// be marking the end of a call that wasn't instrumented before - the start trace point is an Activity Start
			/// and correlates with the windows process start. This is a means for us to reduce the noise level of ETL traces
			/// by decreasing the number of inter-process communication activity (e.g. host manager to RT target) which leads to
			/// lowering the number of ETL events that are routed across the network.
			/// </summary>
			public const EventKeywords ApplicationMilestone = (EventKeywords)(1L << 32);

			/// <summary>
			/// For anything related to checking that caches are inactive
			/// </summary>
			public const EventKeywords CacheValidityCheck = (EventKeywords)(1L << 33);

			/// <summary>
			/// Tracing related to benchmark checkpoints in order to highlight a path a benchmark takes.
			/// </summary>
			public const EventKeywords BenchmarkCheckpoint = (EventKeywords)(1L << 34);

			#endregion
		}

		/// <summary>
		/// The friendly implementation-defined name.
		/// </summary>
		public const string EventSourceName = "NI-NativeTargetRuntime";

		/// <summary>
		/// Lazy builds the one instance on the first read of Log. The private constructor keeps it
		/// the only instance.
		/// </summary>
		private static readonly System.Lazy<NativeTargetRuntimeEventSource> _log =
			 new System.Lazy<NativeTargetRuntimeEventSource>(() => new NativeTargetRuntimeEventSource());

		/// <summary>
		/// Singleton this class.
		/// </summary>
		public static NativeTargetRuntimeEventSource Log => _log.Value;

		private NativeTargetRuntimeEventSource()
		{
		}
		#endregion

		#region Convenience Event Writing Methods

		/// <summary>
		/// Each public NonEvent wrapper checks IsEnabled with the same level and keywords as its
		/// private Event method. That way, ToString runs only when a listener takes the event.
		/// </summary>
		[NonEvent]
		public void NativeExecutableDispose(NativeExecutable nativeExecutable)
		{
			if (IsEnabled(EventLevel.Informational, Keywords.ObjectLifetime))
			{
				NativeExecutableDispose(nativeExecutable.CompiledName.ToString());
			}
		}

		/// <summary>
		/// The parameter list defines the event payload, so the WriteEvent arguments must keep the
		/// same order.
		/// </summary>
		[Event((int)TraceEvent.NativeExecutableDispose, Level = EventLevel.Informational, Keywords = Keywords.ObjectLifetime,
			Message = "The NativeExecutable \"{0}\" is Disposed.")]
		private void NativeExecutableDispose(string compiledName)
		{
			WriteEvent((int)TraceEvent.NativeExecutableDispose, compiledName);
		}

		[NonEvent]
		public void NativeExecutableSetCurrentState(CompilableDefinitionName executableName, DefaultExecutionState oldState,
			DefaultExecutionState newState, ExecutionStateChangeReason reason)
		{
			// With keywords ORed, the check passes when either Execution or BenchmarkCheckpoint is
			// enabled.
			if (IsEnabled(EventLevel.Informational, Keywords.Execution | Keywords.BenchmarkCheckpoint))
			{
				NativeExecutableSetCurrentState(executableName.ToString(), oldState.ToString(), newState.ToString(), reason.ToString());
			}
		}

		[Event((int)TraceEvent.NativeExecutableSetCurrentState, Level = EventLevel.Informational, Keywords = Keywords.Execution | Keywords.BenchmarkCheckpoint,
			   Message = "The NativeExecutable \"{0}\" ExecutionState changed from \"{1}\" to \"{2}\" (reason: \"{3}\").")]
		private void NativeExecutableSetCurrentState(string executableName, string oldState, string newState, string reason)
		{
			WriteEvent((int)TraceEvent.NativeExecutableSetCurrentState, executableName, oldState, newState, reason);
		}

		[NonEvent]
		public void NcgAllocateLVContext(string projectGuid, NativeLVContext context)
		{
			if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
			{
				// Invariant culture keeps the context value formatted the same on every machine.
				NcgAllocateLVContext(projectGuid, context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Placeholders index the payload, so {1} here is contextValue even though it appears first
		/// in the message.
		/// </summary>
		[Event((int)TraceEvent.NcgAllocateLVContext, Level = EventLevel.Informational, Keywords = Keywords.NcgRuntime,
			   Message = "NCG allocating LV Context:\"{1}\", projectGuid:\"{0}\".")]
		private void NcgAllocateLVContext(string projectGuid, string contextValue)
		{
			WriteEvent((int)TraceEvent.NcgAllocateLVContext, projectGuid, contextValue);
		}

		[NonEvent]
		public void NcgDisposeLVContext(NativeLVContext context)
		{
			if (IsEnabled(EventLevel.Informational, Keywords.NcgRuntime))
			{
				NcgDisposeLVContext(context.Value.ToInt64().ToString(CultureInfo.InvariantCulture));
			}
		}

		[Event((int)TraceEvent.NcgDisposeLVContext, Level = EventLevel.Informational, Keywords = Keywords.NcgRuntime,
			Message = "NCG disposing LV Context:\"{0}\".")]
		private void NcgDisposeLVContext(string contextValue)
		{
			WriteEvent((int)TraceEvent.NcgDisposeLVContext, contextValue);
		}

		[NonEvent]
		public void AbortStart(CompilableDefinitionName executableName)
		{
			// AbortStart and AbortStop share one keyword and level, so a listener gets both ends
			// of an abort or neither.
			if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
			{
				AbortStart(executableName.ToString());
			}
		}

		[Event((int)TraceEvent.AbortStart, Level = EventLevel.Informational, Message = "Starting abort for {0}", Keywords = Keywords.BenchmarkCheckpoint)]
		private void AbortStart(string executableName)
		{
			WriteEvent((int)TraceEvent.AbortStart, executableName);
		}

		[NonEvent]
		public void AbortStop(CompilableDefinitionName executableName)
		{
			if (IsEnabled(EventLevel.Informational, Keywords.BenchmarkCheckpoint))
			{
				AbortStop(executableName.ToString());
			}
		}

		[Event((int)TraceEvent.AbortStop, Level = EventLevel.Informational, Message = "Completed abort for {0}", Keywords = Keywords.BenchmarkCheckpoint)]
		private void AbortStop(string executableName)
		{
			WriteEvent((int)TraceEvent.AbortStop, executableName);
		}

		#endregion
	}
}
