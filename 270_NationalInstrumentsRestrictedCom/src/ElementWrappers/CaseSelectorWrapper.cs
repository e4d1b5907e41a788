using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// API to access the properties and methods of the Case Selector's CaseSelectStructureBorderNode as ContentWrapper.
    /// </summary>
    public class CaseSelectorWrapper : TunnelWrapper
    {
        /// <summary>
        /// Gets the specific CaseSelectStructureBorderNode wrapped into the ContentWrapper.
        /// </summary>
        /// <value>The specific CaseSelectStructureBorderNode wrapped into the ContentWrapper.</value>
        public CaseSelector SpecificCaseSelector => (CaseSelector)Content;
 
        /// <summary>
        /// The constructor of the CaseSelectorWrapper.
        /// </summary>
        /// <param name="borderNode">The CaseSelectStructureBorderNode wrapped into the ContentWrapper.</param>
        /// <param name="ownerWrapper">The owner of the BorderTunnelWrapper.</param>
        public CaseSelectorWrapper(CaseSelector borderNode, ContentWrapper ownerWrapper)
            : base(borderNode, ownerWrapper)
        {
            // Set unconditionally at construction, so every case selector wrapper carries
            // FollowerMatchAsStandalone from the moment it exists. Any matching step that reads
            // the flag therefore sees true.
            FollowerMatchAsStandalone = true;
        }
    }
}
