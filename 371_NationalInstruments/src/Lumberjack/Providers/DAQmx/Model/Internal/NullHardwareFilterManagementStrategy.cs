/*
 * Fallback strategy offering only Filter.None, with the base default of None. Instance is shared,
 * so each Initialize call on it rewrites the same properties.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal sealed class NullHardwareFilterManagementStrategy : HardwareFilterManagementStrategy
    {
        public static readonly HardwareFilterManagementStrategy Instance = new NullHardwareFilterManagementStrategy();

        protected override IReadOnlyList<Filter> GetSupportedFilters(IAnalogFilterCapabilities datasheet)
        {
            return new[] { Filter.None }.ToReadOnlyList();
        }
    }
}
