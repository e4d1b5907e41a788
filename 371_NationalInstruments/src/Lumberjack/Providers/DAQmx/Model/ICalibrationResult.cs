using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Result from the DAQmx driver when a calibration request completes.
    /// </summary>
    public interface ICalibrationResult
    {
        /// <summary>
        /// The set of calibration requesters that started the task this result represents.
        /// </summary>
        IEnumerable<ICalibrationRequester> Channels { get; }

        /// <summary>
        /// The values associated with the calibration requesters in this result in a one-to-one sense.
        /// 
        /// <para>Each value in this enumeration corresponds to the same position in <see cref="Channels"/>
        /// modeling channels being calibrated.</para>
        /// </summary>
        IEnumerable<double> Values { get; }

        /// <summary>
        /// Indicates whether or not this results is a valid result.
        /// 
        /// <para>Use this to inform calibration requesters to, for example, not clear warning messages.</para>
        /// </summary>
        bool Valid { get; }
    }
}
