using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// Defines a source model filter that only returns true if the filter's element
    /// equals the AssociatedSharedResource property.
    /// </summary>
    internal class SharedResourceTransactionFilter : IRelevanceFilter<TransactionItem>
    {
        /// <summary>
        /// While this is null (before attach or after detach) no transaction is relevant.
        /// </summary>
        public Element AssociatedSharedResource { get; set; }

        public bool IsRelevant(TransactionItem value)
        {
            // The match is by reference to the element, so only changes made directly on the
            // associated resource count.
            return (AssociatedSharedResource != null) && (value.TargetElement == AssociatedSharedResource);
        }
    }
}
