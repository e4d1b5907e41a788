using System.Diagnostics.Tracing;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The trace events of the core.
    /// </summary>
    [EventSource(Name = "NationalInstruments-Core")]
    public sealed class CoreEventSource : EventSourceBase
    {
        public static readonly CoreEventSource Log = new CoreEventSource();

        private CoreEventSource()
        {
        }
    }
}
