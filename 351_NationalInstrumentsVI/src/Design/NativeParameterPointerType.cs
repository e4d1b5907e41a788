namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies how pointers operate for a particular parameter
    /// </summary>
    public enum NativeParameterPointerType
    {
        /// <summary>Default
        /// For input parameters, the data passed in is passed by value
        /// For output parameters, the referenced data is updated.
        /// </summary>
        Default,

        /// <summary>Pointer to</summary>
        PointerTo,

        /// <summary>ArrayHandle is a variable width or nested pointer type.
        /// This is a handle to an array.</summary>
        ArrayHandle,

        /// <summary>Pointer to ArrayHandle is a variable width or nested pointer type</summary>
        PointerToArrayHandle,

        /// <summary>Array Data Pointer is a variable width or a nested pointer type,
        /// This is a pointer to an array of some data type. It could be a pointer
        /// to a double, or an int8* etc. The length of this type is set by the same
        /// parameter aggregate.</summary>
        ArrayDataPointer
    }
}
