using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Comparer for generic PXI Chassis for Hardware Match
    /// </summary>
    internal class PxiGenericChassisMatchComparer : PxiChassisMatchComparer
    {
        /// <summary>
        /// AddBasicMatchingSymbols
        /// </summary>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // The base symbols are kept, and model name and vendor are added so generic chassis
            // are also told apart by those.
            base.AddBasicMatchingSymbols(content, symbolSet);
            symbolSet.Add(NationalInstruments.SystemModel.Symbols.ModelName);
            symbolSet.Add(DiscoverySymbols.VendorName);
        }
    }

    /// <summary>
    /// Comparer for generic PXI hardware for Hardware Match
    /// </summary>
    internal class PxiGenericHardwareMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// AddBasicMatchingSymbols
        /// </summary>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // Base symbols are not added here. Generic hardware matches on model name and vendor
            // only.
            symbolSet.Add(NationalInstruments.SystemModel.Symbols.ModelName);
            symbolSet.Add(DiscoverySymbols.VendorName);
        }
    }
}
