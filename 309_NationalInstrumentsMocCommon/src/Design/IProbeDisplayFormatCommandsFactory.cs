using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Creates the display format commands for a probe.
    /// </summary>
    internal interface IProbeDisplayFormatCommandsFactory
    {
        /// <summary>
        /// Determines whether the given data type is supported by this factory.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <returns>True if the data type is supported.</returns>
        bool SupportsDataType(ValriTor dataType);

        /// <summary>
        /// Creates the display format commands for the given probe.
        /// </summary>
        /// <param name="probe">The probe.</param>
        /// <returns>The created commands.</returns>
        IEnumerable<ICommandParameter> CreateCommands(ProbeViewModel probe);
    }
}
