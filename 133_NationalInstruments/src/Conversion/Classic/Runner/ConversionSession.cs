using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a complete conversion package. Produced by a ConversionSessionBuilder and executed with a ConversionSessionRunner.
    /// </summary>
    public sealed class ConversionSession
    {
        /// <summary>
        /// ConversionPackages associated with this session.
        /// </summary>
        public IEnumerable<ConversionPackage> ConversionPackages { get; }

        /// <summary>
        /// ConversionEntries associated with this session.
        /// </summary>
        public IEnumerable<ConversionEntry> ConversionEntries { get; }

        /// <summary>
        /// Creates a ConversionSession object.
        /// </summary>
        /// <param name="conversionPackages">The ConversionPackages to be associated with this object.</param>
        /// <param name="conversionEntries">The ConversionEntries to be associated with this object.</param>
        public ConversionSession(IEnumerable<ConversionPackage> conversionPackages, IEnumerable<ConversionEntry> conversionEntries)
        {
            // Both sequences are stored as passed, with no copy, so later changes to the source
            // collections show through here.
            ConversionPackages = conversionPackages;
            ConversionEntries = conversionEntries;
        }
    }
}
