namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides utility extensions for the <see cref="NativeParameterPointerType" /> type.
    /// </summary>
    public static class NativeParameterPointerTypeExtensions
    {
        /// <summary>
        /// Determines whether the specified type is a pointer,
        /// excluding array pointers.
        /// </summary>
        public static bool IsPointer(this NativeParameterPointerType pointerType)
        {
            // Intentionally excluding arrays here.
            return pointerType == NativeParameterPointerType.PointerTo;
        }

        /// <summary>
        /// Determines whether the specified type is an array.
        /// </summary>
        public static bool IsArray(this NativeParameterPointerType pointerType)
        {
            // PointerTo is not counted here, so IsPointer and IsArray are never both true.
            return pointerType == NativeParameterPointerType.ArrayHandle ||
                pointerType == NativeParameterPointerType.PointerToArrayHandle ||
                pointerType == NativeParameterPointerType.ArrayDataPointer;
        }
    }
}
