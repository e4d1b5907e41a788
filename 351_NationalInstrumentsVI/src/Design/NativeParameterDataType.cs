namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Basic set of data types that a native method parameter can take.
    /// </summary>
    public enum NativeParameterDataType
    {
        /// <summary>Signed 8-bit integer</summary>
        Int8,
        /// <summary>Signed 16-bit integer</summary>
        Int16,
        /// <summary>Signed 32-bit integer</summary>
        Int32,
        /// <summary>Signed 64-bit integer</summary>
        Int64,
        /// <summary>Unsigned 8-bit integer</summary>
        UInt8,
        /// <summary>Unsigned 16-bit integer</summary>
        UInt16,
        /// <summary>Unsigned 32-bit integer</summary>
        UInt32,
        /// <summary>Unsigned 64-bit integer</summary>
        UInt64,
        /// <summary>32-bit floating point</summary>
        Single,
        /// <summary>64-bit floating point</summary>
        Double,
        /// <summary>Pointer-sized signed integer</summary>
        PointerSizedInt,
        /// <summary>Pointer-sized unsigned integer</summary>
        UnsignedPointerSizedInt,
        /// <summary>String handle, unlike C string, length may be embedded from the string handle</summary>
        StringHandle,
        /// <summary>More or less maps to C char * type, no embedded length</summary>
        CString,
        /// <summary>String type that embeds its length by prefixing the bytes with a single byte integer
        /// which enumerates the number of remaining bytes in the string.</summary>
        PString,
        /// <summary>Single floating point, and embedded timestamp</summary>
        SingleAnalogWaveform,
        /// <summary>Double floating point, and embedded timestamp</summary>
        DoubleAnalogWaveform,
        /// <summary>Array of bit packed bytes, and embedded timestamp</summary>
        DigitalWaveform,
        /// <summary>
        /// This type allows us to defer type resolution until after the node has been placed on the block diagram.
        /// The node's parameter begins with this value, but as soon as its recognized that something is wired to 
        /// the parameter, we replace this value with the type of whatever is wired.
        /// </summary>
        AdaptToType,

        /// <summary>
        /// An opaque pointer to the target resource this library function needs
        /// </summary>
        InstanceDataPointer,

        /// <summary>
        /// A void type. This used when we do not know what the type and size of the parameter is.
        /// Similar to void*
        /// </summary>
        Void,

    }
}
