/*
 * Presents one measurement function of a device's static capabilities as IMeasurementCapabilities,
 * copying every value in the constructor so the properties do not change afterwards.
 */
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    sealed class MeasurementCapabilities : IMeasurementCapabilities
    {
        public MeasurementCapabilities(string deviceName, int functionSupportedNumber, 
            StaticCapabilities staticCapabilities)
        {
            DeviceName = deviceName;

            // ToList copies the sequence on each construction; functionSupportedNumber is a
            // zero-based position in Functions Supported order and must be below its count,
            // otherwise ArgumentOutOfRangeException is thrown.
            StaticMeasurementCapabilities staticMeasurementCapability = 
                staticCapabilities.StaticMeasurementCapabilities.ToList()[functionSupportedNumber];
            MeasurementType = staticMeasurementCapability.MeasurementType;
            DefaultRange = staticMeasurementCapability.DefaultRange;
            Ranges = staticMeasurementCapability.Ranges;
            FrequencyVoltageRanges = staticMeasurementCapability.FrequencyVoltageRanges;
            DefaultFrequencyVoltageRange = staticMeasurementCapability.DefaultFrequencyVoltageRange;
            DigitsOfResolution = staticMeasurementCapability.DigitsOfResolution;

            if (DigitsOfResolution.Any())
            {
                // Prefers 5.5 digits when listed, otherwise the first entry: [4.5, 6.5] gives 4.5,
                // [4.5, 5.5, 6.5] gives 5.5, and an empty list leaves 0.
                DefaultDigitsOfResolution = DigitsOfResolution.Contains(5.5) ? 5.5 : DigitsOfResolution.First();
            }
        }

        public string DeviceName { get; private set; }
        public MeasurementType MeasurementType { get; private set; }
        public IRange DefaultRange { get; private set; }
        public IEnumerable<IRange> Ranges { get; private set; }
        public IEnumerable<double> DigitsOfResolution { get; private set; }
        public IEnumerable<IRange> FrequencyVoltageRanges { get; private set; }
        public IRange DefaultFrequencyVoltageRange { get; private set; }
        public double DefaultDigitsOfResolution { get; private set; }
    }
}
