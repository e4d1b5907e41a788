/*
 * Exports the NI-PanelRuntime event source name as a shared IEventSourceProvider part, so code
 * that imports these providers can find and enable PanelRuntimeEventSource.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    [Export(typeof(IEventSourceProvider))]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PanelRuntimeEventSourceProvider : IEventSourceProvider
    {
        public string EventSourceName
        {
            get
            {
                return PanelRuntimeEventSource.EventSourceName;
            }
        }
    }
}
