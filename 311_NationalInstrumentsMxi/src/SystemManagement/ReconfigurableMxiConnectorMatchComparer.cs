/*
 * Tells the hardware matcher which properties decide whether two reconfigurable MXI connectors
 * match: available link width and link offset as basic symbols, and alias name as a supplementary
 * symbol.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Defines the logic for determining whether two reconfigurable MXI connectors are identical.
    /// </summary>
    public class ReconfigurableMxiConnectorMatchComparer : HardwareMatchComparer
    {
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            symbolSet.Add(MxiSymbols.AvailableLinkWidth);
            symbolSet.Add(MxiSymbols.LinkOffset);
        }

        /// <summary>
        /// Both overrides only add to the set passed in and never inspect content, so every
        /// connector gets the same symbols.
        /// </summary>
        protected override void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            symbolSet.Add(Symbols.AliasName);
        }
    }
}
