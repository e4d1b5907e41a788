/*
 * Exposes the NI-Conversion event source name as a shared MEF export of IEventSourceProvider, read
 * through EventSourceName.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    [Export(typeof(IEventSourceProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class ConversionEventSourceProvider : IEventSourceProvider
    {
        public string EventSourceName => ConversionEventSource.EventSourceName;
    }
}
