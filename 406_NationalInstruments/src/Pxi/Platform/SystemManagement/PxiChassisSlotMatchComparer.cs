/*
 * Extends the base hardware match comparison for PXI chassis by adding the slot number to the set
 * of basic matching symbols.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Provides PXI chassis specific matching.
    /// </summary>
    internal class PxiChassisSlotMatchComparer : HardwareMatchComparer
    {
        override protected void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // ISet.Add ignores a duplicate, so a slot symbol already present is left unchanged.
            symbolSet.Add(Symbols.SlotNumber);    
        }
    }
}
