using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Allows clients that use the composition host to find the event source 
    /// associated with the configuration UI.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConfigurationUIEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// Gets the event source name.
        /// </summary>
        public string EventSourceName => ConfigurationUIEventSource.EventSourceName;
    }
}
