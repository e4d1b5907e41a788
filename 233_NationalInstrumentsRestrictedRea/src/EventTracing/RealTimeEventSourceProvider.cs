using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.EventTracing
{
	/// <summary>
	/// Event Source Provider for all LabVIEW Real-Time projects.
	/// </summary>
	/// <remarks>
	/// Events should only be added to RealTimeEventSource
	/// </remarks>
	[PartMetadata("RootContainer", ""), Export(typeof(IEventSourceProvider)), PartCreationPolicy(CreationPolicy.Shared)]
	public class RealTimeEventSourceProvider : IEventSourceProvider
	{
		/// <inheritdoc />
		public EventSource EventSource { get { return RealTimeEventSource.Log; } }

		/// <inheritdoc />
		public string EventSourceName => EventSource.Name;
	}
}
