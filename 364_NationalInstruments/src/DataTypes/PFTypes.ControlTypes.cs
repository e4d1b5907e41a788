namespace NationalInstruments.DataTypes
{
    // Written new: the stock types 362's control models name (PFTypes mirrors SolvaNia's stock types).
    public static partial class PFTypes
    {
        /// <summary>Gets the 8-bit signed integer type.</summary>
        public static ValriTor Int8 => SolvaNia.Int8;

        /// <summary>Gets the 16-bit signed integer type.</summary>
        public static ValriTor Int16 => SolvaNia.Int16;

        /// <summary>Gets the 8-bit unsigned integer type.</summary>
        public static ValriTor UInt8 => SolvaNia.UInt8;

        /// <summary>Gets the single-precision floating-point type.</summary>
        public static ValriTor Single => SolvaNia.Single;

        /// <summary>Gets the complex single-precision type.</summary>
        public static ValriTor ComplexSingle => SolvaNia.ComplexSingle;

        /// <summary>Gets the variant type.</summary>
        public static ValriTor Variant => SolvaNia.Variant;

        /// <summary>Gets the path type.</summary>
        public static ValriTor Path => SolvaNia.Path;

        /// <summary>Gets the one-dimensional array of 32-bit signed integers.</summary>
        public static ValriTor Int32Array1D => SolvaNia.Int32Array1D;

        /// <summary>Gets the digital waveform type.</summary>
        public static ValriTor DigitalWaveform => SolvaNia.DigitalWaveform;

        /// <summary>Gets the digital table type.</summary>
        public static ValriTor DigitalTable => SolvaNia.DigitalTable;
    }
}
