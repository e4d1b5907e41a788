/*
 * Supplies the one list of soft front panel identifiers that each module catalog item attaches to
 * its node. Because the property is initialized once, every caller shares the same one-element
 * array.
 */
using System.Collections.Generic;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DCPower.SystemDesign.SystemModel
{
    static class CatalogItemConstants
    {
        public static IEnumerable<string> SupportedSoftFrontPanels { get; } = new string[] 
        { 
            "NationalInstruments.InstrumentFramework.Vps"
        };
    }
}
