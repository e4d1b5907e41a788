using NationalInstruments.Core;
using NationalInstruments.Shell.Launcher.Model;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// This option specifies user's preferred market segment
    /// </summary>
    internal enum MarketSegmentOption
    {
        /// <summary>
        /// Listed first so it is the zero value and therefore default(MarketSegmentOption).
        /// </summary>
        Unspecified,
        Measure,
        ProductionTest,
        SmartMachines,
        Teach,
        Validate,
        Wireless
    }
}
