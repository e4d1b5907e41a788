using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides helper methods for converting managed .NET memory buffers into native memory buffers.
    /// </summary>
    public static class ManagedFlattenedObjectBufferHelper
    {
        /// <summary>
        /// Allocates and returns a native memory buffer for this managed .NET memory buffer.
        /// </summary>
        /// <param name="managedFlattenedObjectBuffer">Managed object buffer to allocate the new native container.</param>
        /// <returns>Pointer to a newly allocated native buffer containing the same flattened memory.</returns>
        public static NativeFlattenedObjectBuffer AllocateRuntimeNativeFlattenedObjectBuffer(this ManagedFlattenedObjectBuffer managedFlattenedObjectBuffer)
        {
            // The allocation always goes through the runtime execution library's shared instance.
            // Callers wanting another library call AllocateNativeFlattenedObjectBuffer directly.
            return managedFlattenedObjectBuffer.AllocateNativeFlattenedObjectBuffer(NativeRuntimeExecutionLibrary.Instance);
        }

        /// <summary>
        /// Allocates a native memory buffer for a managed .NET memory buffer through a given library (the compiler's).
        /// </summary>
        public static NativeFlattenedObjectBuffer AllocateNativeFlattenedObjectBuffer(this NativeDataLibrary nativeDataLibrary, ManagedFlattenedObjectBuffer managedFlattenedObjectBuffer)
        {
            return managedFlattenedObjectBuffer.AllocateNativeFlattenedObjectBuffer(nativeDataLibrary);
        }
    }
}
