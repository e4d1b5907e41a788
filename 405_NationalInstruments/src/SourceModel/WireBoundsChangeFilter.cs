using NationalInstruments.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Recruits a processor for wire bounds change
    /// </summary>
    public class WireBoundsChangeFilter : InstanceRuleFilter<Wire>
    {
        /// <summary>
        /// Gets whether or not this filter handles the given transaction item.
        /// </summary>
        /// <param name="item">The transaction item.</param>
        /// <param name="context">The rule execution context.</param>
        /// <returns>Whether or not this filter handles the given transaction item.</returns>
        protected override bool HandlesTransactionItem(TransactionItem item, IRuleExecuteContext context)
        {
            // Matches only changes to the Bounds property of a wire; all other properties and
            // elements are ignored.
            return item.TargetElement is Wire && item.PropertyName == "Bounds";
        }
    }

}
