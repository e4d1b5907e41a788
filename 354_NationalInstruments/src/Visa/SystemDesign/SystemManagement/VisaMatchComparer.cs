/*
 * Adds vendor name and model name to the symbols that the base hardware comparer uses for basic
 * matching of VISA content.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemManagement
{
    internal class VisaMatchComparer : HardwareMatchComparer
    {
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // The base symbols are added first and these two are added to them; the set ignores
            // any duplicates.
            base.AddBasicMatchingSymbols(content, symbolSet);
            symbolSet.Add(DiscoverySymbols.VendorName);
            symbolSet.Add(Symbols.ModelName);
        }
    }
}
