using System;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Helpers for lists of weak references.
    /// </summary>
    public static class WeakReferenceListHelper
    {
        /// <summary>
        /// Removes the references whose targets have been collected.
        /// </summary>
        public static void PruneDeadReferences(this List<WeakReference> references)
        {
            references.RemoveAll(reference => !reference.IsAlive);
        }
    }
}
