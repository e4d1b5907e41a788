using System;
using System.Collections.Generic;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// Holds outcomes for CopyDirectory operation.
    /// </summary>
    public class CopyDirectoryResults
    {
        internal CopyDirectoryResults(List<string> copiedPaths, IReadOnlyDictionary<string, Exception> failedCopies)
        {
            // The caller's list is sorted in place with the default string comparer and kept, not
            // copied. Later changes to the list show through CopiedPaths.
            copiedPaths.Sort();
            CopiedPaths = copiedPaths;
            FailedCopies = failedCopies;
        }

        /// <summary>
        /// Gets an <see cref="IEnumerable{T}"/> with all files that were copied successfully.
        /// </summary>
        public IEnumerable<string> CopiedPaths { get; }

        /// <summary>
        /// Gets an <see cref="IReadOnlyDictionary{TKey,TValue}"/> with all files that failed to copy.
        /// Keys are file names that failed to copy, Values are exceptions associated with copy failure.
        /// </summary>
        public IReadOnlyDictionary<string, Exception> FailedCopies { get; }
    }
}
