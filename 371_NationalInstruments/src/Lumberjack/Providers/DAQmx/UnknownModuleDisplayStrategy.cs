/*
 * A single shared display strategy that adds the module members to UnknownHardwareDisplayStrategy.
 * It reports an empty string for both the chassis-qualified display name and the category.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    internal class UnknownModuleDisplayStrategy : UnknownHardwareDisplayStrategy, IModuleDisplayStrategy
    {
        #region Singleton

        public static readonly UnknownModuleDisplayStrategy Instance = new UnknownModuleDisplayStrategy();

        /// <summary>
        /// The private constructor makes Instance the only object of this type.
        /// </summary>
        private UnknownModuleDisplayStrategy() { }
        #endregion

        #region IModuleDisplayStrategy

        public string DisplayNameWithChassis => string.Empty;
        public string Category => string.Empty;

        #endregion
    }
}
