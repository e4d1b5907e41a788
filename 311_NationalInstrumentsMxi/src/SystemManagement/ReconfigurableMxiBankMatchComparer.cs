using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Defines the logic for determining whether two reconfigurable MXI banks are identical.
    /// </summary>
    public class ReconfigurableMxiBankMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// Banks match on available link width and upstream configuration support.
        /// </summary>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            symbolSet.Add(MxiSymbols.AvailableLinkWidth);
            symbolSet.Add(MxiSymbols.SupportsUpstreamConfigurations);
        }
    }
}
