using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode
{
    /// <summary>
    /// Provider to register the ExternalCode event source
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ExternalCodeEventSourceProvider : IEventSourceProvider
    {
        /// <summary>
        /// Gets the event source name.
        /// </summary>
        public string EventSourceName
        {
            get
            {
                // Returns the constant instead of touching Log, so the event source is not created
                // just by registering it.
                return ExternalCodeEventSource.EventSourceName;
            }
        }
    }
}
