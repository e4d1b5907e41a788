using System;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// When the enumeration is enumerated consuming references may only be added by the thread
    /// iterating the enumeration. Adding of references is not thread safe. You may only call
    /// SearchDependenceResults.Add if you are evaluating the results of SearchDependenceResults and
    /// only on the thread running the evaluations.
    /// </summary>
    public interface ISearchDependencyResults : IDisposable
    {
        /// <summary>
        /// Gets the consuming reference enumerator.
        /// </summary>
        /// <returns>IEnumerable that can be enumerated and may yield consuming reference.s</returns>
        IEnumerable<IDependencyReference> GetConsumingReferenceEnumerator();

        /// <summary>
        /// Gets the consuming reference enumerator.
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>IEnumerable that can be enumerated and may yield consuming reference.s</returns>
        IEnumerable<IDependencyReference> GetConsumingReferenceEnumerator(CancellationToken cancellationToken);

        /// <summary>
        /// Gets value indicating whether the search is complete so the count and enumeration will result in the full
        /// result.
        /// </summary>
        bool IsAddingCompleted { get; }

        /// <summary>
        /// Gets the number of results found. Can only be read when the search has finished.
        /// </summary>
        int Count { get; }
    }
}
