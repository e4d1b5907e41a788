/*
 * Declares two dynamic property symbols for calibration on processes, a flag for long calibration
 * duration and a warm-up time in minutes. Both are built in the discovery XML namespace and marked
 * non-semantic and non-persistent.
 */
using System;
using NationalInstruments.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>Global calibration symbols.</summary>
    [ExportSymbols(DiscoveryNamespaceSchema.ParsableNamespaceName)]
    public class CalibrationSymbols : SymbolsExport
    {
        /// <summary>
        /// Shared by both symbol builders below, so both properties resolve in the discovery
        /// namespace.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = DiscoveryNamespaceSchema.XmlNamespace;

        /// <summary>True if the calibration process will take time.</summary>
        public static readonly DynamicPropertySymbol<Boolean> HasLongDuration = DynamicPropertySymbol.CreateBuilder<Boolean>(
            "Process.HasLongCalibrationDuration", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();

        /// <summary>The calibration warm up time.</summary>
        public static readonly DynamicPropertySymbol<Int32> WarmUpDurationMinutes = DynamicPropertySymbol.CreateBuilder<Int32>(
            "Process.CalibrationWarmUpTime", _xmlNamespace)
            .AsNonSemantic()
            .AsNonPersistent()
            .ToSymbol();
    }
}
