using System.Runtime.InteropServices;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// The timing and scaling of one fetched waveform, as the driver fills it in: a raw sample times
    /// <see cref="Gain"/> plus <see cref="Offset"/> is the value in volts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct ScopeWaveformInfo
    {
        // Field order and count are the native structure's, which the fetch methods fill in place.
        private double _absoluteInitialX;
        private double _relativeInitialX;
        private double _xIncrement;
        private int _actualSamples;
        private double _offset;
        private double _gain;
        private double _reserved1;
        private double _reserved2;

        /// <summary>Gets the time of the first sample, in seconds since the driver's epoch.</summary>
        public double AbsoluteInitialX
        {
            get { return _absoluteInitialX; }
        }

        /// <summary>Gets the time of the first sample relative to the trigger, in seconds.</summary>
        public double RelativeInitialX
        {
            get { return _relativeInitialX; }
        }

        /// <summary>Gets the time between two samples, in seconds.</summary>
        public double XIncrement
        {
            get { return _xIncrement; }
        }

        /// <summary>Gets the number of samples the driver returned for the waveform.</summary>
        public int ActualSamples
        {
            get { return _actualSamples; }
        }

        public double Offset
        {
            get { return _offset; }
        }

        public double Gain
        {
            get { return _gain; }
        }
    }
}
