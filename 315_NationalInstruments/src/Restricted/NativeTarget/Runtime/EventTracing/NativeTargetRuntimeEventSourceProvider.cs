using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.NativeTarget.Runtime.EventTracing
{
	/// <summary>
	/// Provides the EventKeywords specific to NationalInstruments.Restricted.NativeTarget.Runtime
	/// and triggers the creation of the EventSource with the desired name.
	/// </summary>
	[Export(typeof(IEventSourceProvider))]
	[PartMetadata("RootContainer", "")]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class NativeTargetRuntimeEventSourceProvider
		: IEventSourceProvider
	{
		/// <summary>
		/// Gets the event source name.
		/// </summary>
		public string EventSourceName => NativeTargetRuntimeEventSource.EventSourceName;
	}
}
