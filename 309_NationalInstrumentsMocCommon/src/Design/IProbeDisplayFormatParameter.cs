using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Connects a probe display format with a command parameter.
    /// </summary>
    internal interface IProbeDisplayFormatParameter
    {
        /// <summary>
        /// Sets whether the given parameter is checked for the probe display format.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        void SetIsCheckedParameterForProbeDisplayFormat(ICommandParameter parameter);

        /// <summary>
        /// Sets the probe display format for the parameter.
        /// </summary>
        void SetProbeDisplayFormatForParameter();
    }
}
