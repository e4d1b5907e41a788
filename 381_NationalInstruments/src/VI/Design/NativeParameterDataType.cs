namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies the data type of a parameter passed to a native function.
    /// </summary>
    public enum NativeParameterDataType
    {
        /// <summary>
        /// Signed 8 bit integer.
        /// </summary>
        Int8,

        /// <summary>
        /// Signed 16 bit integer.
        /// </summary>
        Int16,

        /// <summary>
        /// Signed 32 bit integer.
        /// </summary>
        Int32,

        /// <summary>
        /// Signed 64 bit integer.
        /// </summary>
        Int64,

        /// <summary>
        /// Unsigned 8 bit integer.
        /// </summary>
        UInt8,

        /// <summary>
        /// Unsigned 16 bit integer.
        /// </summary>
        UInt16,

        /// <summary>
        /// Unsigned 32 bit integer.
        /// </summary>
        UInt32,

        /// <summary>
        /// Unsigned 64 bit integer.
        /// </summary>
        UInt64,

        /// <summary>
        /// Single precision floating point number.
        /// </summary>
        Single,

        /// <summary>
        /// Double precision floating point number.
        /// </summary>
        Double,

        /// <summary>
        /// Signed pointer sized integer.
        /// </summary>
        PointerSizedInt,

        /// <summary>
        /// Unsigned pointer sized integer.
        /// </summary>
        UnsignedPointerSizedInt,

        /// <summary>
        /// String handle.
        /// </summary>
        StringHandle,

        /// <summary>
        /// C string.
        /// </summary>
        CString,

        /// <summary>
        /// Pascal string.
        /// </summary>
        PString,

        /// <summary>
        /// Single precision analog waveform.
        /// </summary>
        SingleAnalogWaveform,

        /// <summary>
        /// Double precision analog waveform.
        /// </summary>
        DoubleAnalogWaveform,

        /// <summary>
        /// Digital waveform.
        /// </summary>
        DigitalWaveform,

        /// <summary>
        /// Adapts to the type of the wired data.
        /// </summary>
        AdaptToType,

        /// <summary>
        /// Pointer to instance data.
        /// </summary>
        InstanceDataPointer,

        /// <summary>
        /// No data.
        /// </summary>
        Void
    }
}
