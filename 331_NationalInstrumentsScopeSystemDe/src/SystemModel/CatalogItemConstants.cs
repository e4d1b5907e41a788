using System.Collections.Generic;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    /// <summary>
    /// Values shared by every scope catalog item, so that all modules link the same soft front
    /// panels.
    /// </summary>
    static class CatalogItemConstants
    {
        /// <summary>
        /// Each catalog item stores this same instance as its supported soft front panel list.
        /// Adding an entry here changes every module at once.
        /// </summary>
        public static IEnumerable<string> SupportedSoftFrontPanels { get; } = new[]
        {
            "NationalInstruments.InstrumentFramework.Scope"
        };
    }
}
