using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Names of the platform types a component subtype can target.
    /// </summary>
    public static class ComponentSubtypePlatformTypeConstants
    {
        /// <summary/>
        public static readonly string HostPlatform = LocalizationHelpers.NotLocalized("HostPlatform");

        /// <summary/>
        public static readonly string RealTimePlatform = LocalizationHelpers.NotLocalized("RealTimePlatform");

        /// <summary/>
        public static readonly string FpgaPlatform = LocalizationHelpers.NotLocalized("FpgaPlatform");

        /// <summary/>
        public static readonly string VireoPlatform = LocalizationHelpers.NotLocalized("VireoPlatform");
    }
}
