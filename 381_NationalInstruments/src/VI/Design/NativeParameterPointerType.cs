namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Specifies how a parameter is passed to a native function.
    /// </summary>
    public enum NativeParameterPointerType
    {
        /// <summary>
        /// The parameter is passed in the default way.
        /// </summary>
        Default,

        /// <summary>
        /// A pointer to the parameter is passed.
        /// </summary>
        PointerTo,

        /// <summary>
        /// An array handle is passed.
        /// </summary>
        ArrayHandle,

        /// <summary>
        /// A pointer to an array handle is passed.
        /// </summary>
        PointerToArrayHandle,

        /// <summary>
        /// A pointer to the array data is passed.
        /// </summary>
        ArrayDataPointer
    }
}
