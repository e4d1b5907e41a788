using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.VI
{
    /// <summary>
    /// Base ConversionEntryConfiguration class for Classic Strict TypeDef and Owned Controls files.
    /// </summary>
    public abstract class ScriptedVirtualInstrumentBaseConversionEntryConfiguration : ConversionEntryConfiguration
    {
        /// <summary>
        /// The conversion behavior
        /// </summary>
        protected IVIConversionBehavior ConversionBehavior { get; }

        protected ScriptedVirtualInstrumentBaseConversionEntryConfiguration(IVIConversionBehavior conversionBehavior)
        {
            ConversionBehavior = conversionBehavior;
        }

        /// <summary>
        /// With no behavior supplied, the extension falls back to .gvi; a behavior that returns
        /// null also falls back.
        /// </summary>
        public override string NextGenExtension => ConversionBehavior?.NextGenNameExtension ?? ".gvi";
    }
}
