using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides distribution output contents unique to a distribution output cardinality of many.
    /// </summary>
    public interface IDistributionOutputTypeContentProvider
    {
        /// <summary>
        /// Formats the root content location for documents tab display.
        /// </summary>
        /// <param name="distributionOutput">The outer container type affecting how the member label should be formatted.</param>
        /// <param name="member">The member concrete type affecting the label composition.</param>
        /// <returns>A string to contribute to the main content location.</returns>
        string GetFormattedRootLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member);

        /// <summary>
        /// Formats the main content location for documents tab display.
        /// </summary>
        /// <param name="distributionOutput">The outer container type affecting how the member label should be formatted.</param>
        /// <param name="member">The member concrete type affecting the label composition.</param>
        /// <returns>A string to contribute to the main content location.</returns>
        string GetFormattedRelativeLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member);
        
        /// <summary>
        /// Determines if the document location label should be refreshed for the this provider's contents
        /// These are also the updates that must be refreshed for the underlying LabelLocationProviders added via AddLabelLocationProvider
        /// </summary>
        /// <param name="modelElement">The model element being changed</param>
        /// <param name="propertyName">The name of the property being changed</param>
        /// <param name="transactionItem">The transaction item being processed</param>
        /// <returns>The ids that need to be refreshed</returns>
        IEnumerable<string> DistributionOutputModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem);
    }
}
