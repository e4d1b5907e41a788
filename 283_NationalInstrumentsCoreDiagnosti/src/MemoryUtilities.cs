using System;

namespace NationalInstruments.Core.Diagnostics
{
    /// <summary>
    /// Helper class for memory/garbage collection related operations.
    /// </summary>
    public static class MemoryUtilities
    {
        /// <summary>
        /// Performs full garbage collection.
        /// </summary>
        /// <remarks>
        /// This method is a convenience method for invoking the garbage collector.
        /// It is the equivalent of calling:
        /// <code>
        /// GC.Collect();
        /// GC.WaitForPendingFinalizers();
        /// GC.Collect();
        /// </code>
        ///
        /// The second call to GC.Collect is to collect objects that were moved to the generation 1
        /// collector due to the presence of a finalizer.
        /// </remarks>
        public static void PerformGarbageCollection()
        {
            // Finalizers only run after the first collection has found the objects unreachable.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // This collection reclaims the objects whose finalizers have now run, which the first
            // collection could not free.
            GC.Collect();
        }
    }
}
