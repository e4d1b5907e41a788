using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.NativeTarget.Runtime.EventTracing
{
	/// <summary>
	/// Provides the EventKeywords specific to NativeTarget Ncg
	/// functionality.
	/// </summary>
	[Export(typeof(IEventSourceProvider))]
	[PartMetadata("RootContainer", "")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class NativeTargetEventSourceProviderNcg 
		: IEventSourceProvider
	{
		/// <summary>
		/// Only a name is supplied here; this class creates no EventSource. The name must match the
		/// source being listened for.
		/// </summary>
		public const string EventName = "NI-NativeRuntime-NCG";

		/// <summary>
		/// Gets the event source name.
		/// </summary>
		public string EventSourceName => EventName;
	}
}
