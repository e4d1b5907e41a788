using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// The controls runtime event source provider.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class ControlsRuntimeEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// Gets the event source name provided.
        /// </summary>
        public string EventSourceName => ControlsRuntimeEventSource.EventSourceName;
    }
}
