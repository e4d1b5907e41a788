using System;
using System.Diagnostics.Tracing;

namespace NationalInstruments.RuntimeSerialization
{
	/// <summary>
	/// The runtime serialization event source
	/// </summary>
	[EventSource(Name = EventSourceName)]
	public sealed class RuntimeSerializationEventSource : Core.EventSourceBase
	{
		/// <summary>
		/// The name of the event source which is used for the markers in event logs.
		/// </summary>
		public const string EventSourceName = "NI-RuntimeSerialization";

		/// <summary>
		/// Created lazily, so the provider is registered only when a delay is first logged or Log
		/// is read. Exactly one instance exists for each source name.
		/// </summary>
		private static readonly Lazy<RuntimeSerializationEventSource> _log = new Lazy<RuntimeSerializationEventSource>(() => new RuntimeSerializationEventSource());

		/// <summary>
		/// Event source identifiers.
		/// The numbers assigned to the event Ids are relative to a per - provider basis and cannot be repeated per provider.
		/// The EventId name must match the value given to EventAttribute in the line above it.
		/// </summary>
		public enum EventId
		{
			/// <summary>
			/// No Id.
			/// </summary>
			None = 0,

			/// <summary>
			/// A long delay between the time the message was sent the message was retrieved.
			/// </summary>
			MessageDelay,
		}

		/// <summary>
		/// The singleton instance of the runtime serialization event source.
		/// </summary>
		public static RuntimeSerializationEventSource Log
		{
			get { return _log.Value; }
		}

		/// <summary>
		/// A long delay between the time the message was sent the message was retrieved.
		/// </summary>
		/// <param name="delay">How long the delay was.</param>
		[Event((int)EventId.MessageDelay, Level = EventLevel.Warning)]
		internal void MessageDelay(int delay)
		{
			// The event id passed here must match the EventAttribute id and the parameter list, or
			// EventSource rejects the event at runtime.
			WriteEvent((int)EventId.MessageDelay, delay);
		}
	}
}
