using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Matching rule for Visa resources that compares based on vendor and model
    /// name. This is necessary for non-USB devices.
    /// </summary>
    internal class VisaMatchComparer : HardwareMatchComparer
    {
        /// <inheritdoc />
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // Base symbols are kept, and vendor and model are added, so matches need these to
            // agree too.
            base.AddBasicMatchingSymbols(content, symbolSet);

            symbolSet.Add(DiscoverySymbols.VendorName);
            symbolSet.Add(Symbols.ModelName);
        }
    }
}
