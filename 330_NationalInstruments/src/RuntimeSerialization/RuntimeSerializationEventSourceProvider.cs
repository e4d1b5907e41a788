using System.ComponentModel.Composition;
using System.Diagnostics.Tracing;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization
{
	// <summary>
	// This class provides a consistant interface to the event source for the .NET serializer logger
	// </summary>
	[Export(typeof(IEventSourceProvider))]
	[PartMetadata("RootContainer", "")] // Indicates it should be included in all containers
	[PartCreationPolicy(CreationPolicy.Shared)] // Indicates that we need to be a singleton
	public class RuntimeSerializationEventSourceProvider : IEventSourceProvider
	{
		/// <summary>
		/// The name of the event source which is used for the markers in event logs.
		/// </summary>
		public string EventSourceName
		{
			// Exported to MEF as a shared part in every container, so listeners can find the
			// source by name without loading it.
			get { return RuntimeSerializationEventSource.EventSourceName; }
		}
	}
}
