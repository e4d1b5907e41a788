/*
 * Each AsyncTaskPriority tier, and each DispatcherPriority after it is mapped onto a tier,
 * resolves to one shared IPrioritized whose priority never changes. Both overloads index a single
 * static array with the tier's integer value, so no new object is created per call.
 */
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// IPrioritized extensions.
    /// </summary>
    internal static class IPrioritizedExtensions
    {
        /// <summary>
        /// Converts from AsyncTaskPriority tier to IPrioritized.
        /// </summary>
        public static IPrioritized ToPrioritized(this AsyncTaskPriority priority) => _prioritizedInstances[(int)priority];

        /// <summary>
        /// Converts from DispatcherPriority to IPrioritized.
        /// </summary>
        public static IPrioritized ToPrioritized(this DispatcherPriority priority) => _prioritizedInstances[(int)priority.ToAsyncTaskPriority()];

        /// <summary>
        /// Position i must hold the instance for the tier whose integer value is i, because lookups
        /// index by (int)priority. Reordering these entries or adding a tier out of order would
        /// return the wrong priority, and any value outside 0 to 9 throws IndexOutOfRangeException.
        /// </summary>
        private static readonly IPrioritized[] _prioritizedInstances = {
            new ConstantPriorityPrioritized(AsyncTaskPriority.WorkerLowest),
            new ConstantPriorityPrioritized(AsyncTaskPriority.WorkerLow),
            new ConstantPriorityPrioritized(AsyncTaskPriority.WorkerNormal),
            new ConstantPriorityPrioritized(AsyncTaskPriority.WorkerHigh),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherInput),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherLoaded),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherRender),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherDataBind),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherNormal),
            new ConstantPriorityPrioritized(AsyncTaskPriority.DispatcherSend),
        };
    }
}
