using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// This class provides some internal extension methods for native runtime.
    /// </summary>
    public static class NativeExecutableExtensions
    {
        /// <summary>
        /// Disposes the supplied native executable.
        /// </summary>
        public static void Dispose(this NativeExecutable nativeExecutable)
        {
            // This call is to the type's own Dispose, because an instance method always takes
            // precedence over an extension method with the same name.
            nativeExecutable.Dispose();
        }
    }
}
