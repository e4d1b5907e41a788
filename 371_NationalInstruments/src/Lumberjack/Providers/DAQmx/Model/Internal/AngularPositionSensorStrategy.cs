/*
 * Encoder sensor strategy for angular position. It supports only the angular position encoder
 * scale type and suggests a default range from -180 to 180.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class AngularPositionSensorStrategy : IEncoderSensorStrategy
    {
        public IEnumerable<ScaleType> SupportedScaleTypes
        {
            get
            {
                // A fresh list is built on each read, so a caller that changes the result does not
                // affect later reads.
                return new List<ScaleType>
                {
                    ScaleType.AngularPositionEncoder,
                };
            }
        }

        public double DefaultMaximum
        {
            get
            {
                return 180.0;
            }
        }

        public double DefaultMinimum
        {
            get
            {
                return -180.0;
            }
        }
    }
}
