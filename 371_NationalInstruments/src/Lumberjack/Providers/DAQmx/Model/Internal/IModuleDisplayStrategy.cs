using NationalInstruments.Lumberjack.Core.HardwareTopology;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Extends hardware display text with the chassis name and a grouping category.
    /// </summary>
    internal interface IModuleDisplayStrategy : NationalInstruments.Lumberjack.Core.HardwareTopology.IHardwareDisplayStrategy
    {
        /// <summary>
        /// The string to display the module in DAQmx hardware navigator, showing the chassis above it
        /// </summary>
        string DisplayNameWithChassis { get; }

        /// <summary>
        /// The category under the chassis this module is associated with
        /// </summary>
        string Category { get; }
    }
}
