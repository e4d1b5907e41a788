using System.Diagnostics.Tracing;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Defines an anchor point to which operational data can refer to
    /// </summary>
    public abstract class EventSourceBase : EventSource
    {
        /// <inheritdoc />
        protected EventSourceBase()
        {
        }
    }
}
