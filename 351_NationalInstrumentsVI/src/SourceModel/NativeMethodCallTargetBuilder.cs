using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Builds the <see cref="NativeMethodCallTarget"/> of a native method call: the native method type of the function
    /// (see <see cref="NativeMethodTypeBuilder"/>) wrapped as the call's target.
    /// </summary>
    public class NativeMethodCallTargetBuilder : NativeMethodTypeBuilder
    {
        /// <summary>
        /// Starts a function whose library path is given on the diagram.
        /// </summary>
        /// <param name="functionName">The library function's name.</param>
        public NativeMethodCallTargetBuilder(string functionName)
            : base(functionName)
        {
        }

        /// <summary>
        /// Starts a function of the library <paramref name="libraryPath"/>.
        /// </summary>
        /// <param name="functionName">The library function's name.</param>
        /// <param name="libraryPath">The library's path (or name).</param>
        public NativeMethodCallTargetBuilder(string functionName, string libraryPath)
            : base(functionName, libraryPath)
        {
        }

        /// <summary>
        /// Makes the call target; the native method type is built from the builder's settings, so an invalid signature
        /// throws here.
        /// </summary>
        /// <returns>The call target.</returns>
        public NativeMethodCallTarget CreateNativeMethodCallTarget()
        {
            return new NativeMethodCallTarget(CreateType());
        }
    }
}
