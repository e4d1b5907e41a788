using NationalInstruments.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.NativeTarget.EventTracing
{
    /// <summary>
    /// ETW provider for native target.
    /// </summary>
    [Export(typeof(IEventSourceProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")]
    public class NativeTargetEventSourceProvider : IEventSourceProvider
    {
        /// <inheritdoc/>
        public string EventSourceName => NativeTargetEventSource.EventSourceName;
    }
}
