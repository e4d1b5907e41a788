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

        /// <summary>
        /// The schema namespace of the catalog item names (the one the other items spell out).
        /// </summary>
        public const string ModelNameSpace = ScopeSystemModelNamespaceSchema.ParsableNamespaceName;
    }
}
