/*
 * Encoder sensor choices: the scale types the sensor supports and its default minimum and maximum
 * values.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IEncoderSensorStrategy
    {
        IEnumerable<ScaleType> SupportedScaleTypes { get; }

        double DefaultMaximum { get; }

        double DefaultMinimum { get; }
    }
}
