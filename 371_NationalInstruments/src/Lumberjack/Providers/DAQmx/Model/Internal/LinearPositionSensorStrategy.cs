/*
 * Encoder sensor strategy for linear position. It supports only the linear position encoder scale
 * type and suggests a default range from -1 to 1.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class LinearPositionSensorStrategy : IEncoderSensorStrategy
    {
        public IEnumerable<ScaleType> SupportedScaleTypes
        {
            get
            {
                // Each read returns a new list, so changes to one result never reach other
                // callers.
                return new List<ScaleType>
                {
                    ScaleType.LinearPositionEncoder,
                };
            }
        }

        public double DefaultMaximum
        {
            get
            {
                return 1.0;
            }
        }

        public double DefaultMinimum
        {
            get
            {
                return -1.0;
            }
        }
    }
}
