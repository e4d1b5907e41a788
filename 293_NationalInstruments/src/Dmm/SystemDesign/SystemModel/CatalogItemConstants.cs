/*
 * Holds the one-entry soft front panel list that all catalog items here except the 4022 assign.
 */
using System.Collections.Generic;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    internal static class CatalogItemConstants
    {
        public static IEnumerable<string> SupportedSoftFrontPanels { get; } = new[]
        {
            "NationalInstruments.InstrumentFramework.Dmm"
        };
    }
}
