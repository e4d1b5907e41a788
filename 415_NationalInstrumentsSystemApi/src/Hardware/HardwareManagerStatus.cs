using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// This partial class helps isolate the handling of the asynchronous for methods that require monitoring
    /// status events. It is added to the HardwareManager class via a partial so that the other threads can more
    /// easily be tracked.
    /// </summary>
    public sealed partial class HardwareManager
    {
        /// <summary>
        /// Pending asynchronous operations keyed by the number passed to native code as the context
        /// pointer; guarded by the static instance lock.
        /// </summary>
        private readonly Dictionary<int, TaskCompletionSource<int>> _pendingOperationsWithStatus =
                new Dictionary<int, TaskCompletionSource<int>>();
    }
}
