using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.Compiler
{
    /// <summary>
    /// Interface for filtering Items is relevant to a <see cref="BuildSpec" />
    /// </summary>
    internal interface IRelevanceToBuildSpecFilter
    {
        /// <summary>
        /// Called to identify if any of the items in the collection are relevant to the build spec.
        /// </summary>
        /// <param name="items">Collection of items changed.</param>
        /// <param name="buildSpec">Build spec to check relevance for.</param>
        /// <returns>true if it is relevant and thus should not be removed.</returns>
        bool IsRelevant(IEnumerable<TransactionItem> items, BuildSpec buildSpec);
    }
}
