namespace NationalInstruments.DataTypes
{
    // Written new: the stock types 351's primitives and nodes (and 223's, 307's DFIR helpers) name on PFTypes
    // (PFTypes mirrors SolvaNia's stock types).
    public static partial class PFTypes
    {
        /// <summary>Gets the one-dimensional array of strings.</summary>
        public static ValriTor StringArray1D => SolvaNia.StringArray1D;

        /// <summary>Gets the one-dimensional array of unsigned 32-bit integers.</summary>
        public static ValriTor UInt32Array1D => SolvaNia.UInt32Array1D;

        /// <summary>Gets the two-dimensional array of unsigned 32-bit integers.</summary>
        public static ValriTor UInt32Array2D => SolvaNia.UInt32Array2D;

        /// <summary>Gets the two-dimensional array of unsigned 8-bit integers.</summary>
        public static ValriTor UInt8Array2D => SolvaNia.UInt8Array2D;

        /// <summary>Gets the analog waveform of doubles.</summary>
        public static ValriTor DoubleAnalogWaveform => SolvaNia.DoubleAnalogWaveform;

        /// <summary>Gets the one-dimensional array of digital waveforms.</summary>
        public static ValriTor DigitalWaveformArray1D => SolvaNia.DigitalWaveformArray1D;
    }
}
