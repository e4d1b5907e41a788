using NationalInstruments.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Native JavaScript types.
    /// </summary>
    internal enum JSNativeType : int
    {
        /// <summary>
        /// JSNumber
        /// </summary>
        JSNumber,

        /// <summary>
        /// JSBoolean
        /// </summary>
        JSBoolean,

        /// <summary>
        /// JSString
        /// </summary>
        JSString,

        /// <summary>
        /// TypedArray
        /// </summary>
        TypedArray,

        /// <summary>
        /// JSUndefined
        /// </summary>
        JSUndefined,
    }
}
