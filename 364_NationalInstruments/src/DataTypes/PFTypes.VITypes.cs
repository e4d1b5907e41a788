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

        /// <summary>Gets the unsigned pointer-sized integer (258's data-comms nodes name it).</summary>
        public static ValriTor UIntPtr => SolvaNia.UIntPtr;

        /// <summary>Gets the one-dimensional array of unsigned 8-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor UInt8Array1D => SolvaNia.UInt8Array1D;

        /// <summary>Gets the one-dimensional array of signed 8-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor Int8Array1D => SolvaNia.Int8Array1D;

        /// <summary>Gets the one-dimensional array of unsigned 16-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor UInt16Array1D => SolvaNia.UInt16Array1D;

        /// <summary>Gets the one-dimensional array of signed 64-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor Int64Array1D => SolvaNia.Int64Array1D;

        /// <summary>Gets the one-dimensional array of unsigned 64-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor UInt64Array1D => SolvaNia.UInt64Array1D;

        /// <summary>Gets the one-dimensional array of single-precision numbers (258's data-comms nodes name it).</summary>
        public static ValriTor SingleArray1D => SolvaNia.SingleArray1D;

        /// <summary>Gets the analog waveform of signed 16-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor Int16AnalogWaveform => SolvaNia.Int16AnalogWaveform;

        /// <summary>Gets the one-dimensional array of analog waveforms of signed 16-bit integers (258's data-comms nodes name it).</summary>
        public static ValriTor Int16AnalogWaveformArray1D => SolvaNia.Int16AnalogWaveformArray1D;

        /// <summary>Gets the one-dimensional array of analog waveforms of doubles (258's data-comms nodes name it).</summary>
        public static ValriTor DoubleAnalogWaveformArray1D => SolvaNia.DoubleAnalogWaveformArray1D;
    }
}
