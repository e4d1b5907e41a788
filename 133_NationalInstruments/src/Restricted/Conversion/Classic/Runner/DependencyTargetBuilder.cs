using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    // A builder for dependency targets.
    // This is required because dependency targets can't be created until the conversion entry's are built.
    internal abstract class DependencyTargetBuilder
    {
        /// <summary>
        /// Called after all entries are built; the map must contain every builder this target
        /// refers to.
        /// </summary>
        public abstract DependencyTarget BuildDependencyTarget(Dictionary<ConversionEntryBuilder, ConversionEntry> conversionEntries);
    }
}
