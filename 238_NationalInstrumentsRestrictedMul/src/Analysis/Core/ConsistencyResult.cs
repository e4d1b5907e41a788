/*
 * Bundles the outcome of a consistency check: whether every edge balances, the repetitions vector
 * computed, and an example list of edges that do not balance.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class ConsistencyResult<T>
    {
        public ConsistencyResult(bool isConsistent, IDictionary<IAnalysisVertex, T> repetitionsVector, IList<IAnalysisEdge> inconsistentExample)
        {
            IsConsistent = isConsistent;
            RepetitionsVector = repetitionsVector;
            InconsistentExample = inconsistentExample;
        }

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public bool IsConsistent { get; private set; }
        public IDictionary<IAnalysisVertex, T> RepetitionsVector { get; private set; }
        public IList<IAnalysisEdge> InconsistentExample { get; private set; }
    }
}
