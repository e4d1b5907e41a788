using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.VI
{
    /// <summary>
    /// Export the event source to make it discoverable via MEF.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class VIEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// The name of the VI eventsource.
        /// </summary>
        public string EventSourceName => VIEventSource.EventSourceName;
    }
}
