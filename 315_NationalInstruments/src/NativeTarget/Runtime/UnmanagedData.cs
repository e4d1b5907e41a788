using System.Runtime.CompilerServices;

using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.PackedData;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// Pointer to a TDR object. Note: this is only a pointer, not a handle. Indirect
	/// references to a TDR object are not supported.
	/// </summary>
	public enum TypeReference : uint
	{
		/// <summary>
		/// Not a reference
		/// </summary>
		NotAReference = 0
	}

    /// <summary>
    /// An enum that describes whether a VI is capable of synchronous execution or asynchronous execution.  
    /// Use synchronous execution to ensure that the entire VI runs before locking the LabVIEW user interface 
    /// objects or executing another VI.  Use asynchronous execution to execute a VI without preventing interaction 
    /// with LabVIEW.
    /// </summary>
    public enum Synchronization
    {
        /// <summary>
        /// The VI runs synchronously in the target thread
        /// </summary>
        Synchronous,
        /// <summary>
        /// The VI runs asynchronously in the target thread
        /// </summary>
        Asynchronous
    }

    /// <summary>
    /// Indicates whether the type of user error.
    /// </summary>
    internal enum UserErrorType
    {
        /// <summary>
        /// Indicates that no user error occurred.
        /// </summary>
        NotUnhandled,

        /// <summary>
        /// Indicates that an error occurred inside a callee within a read-only component that has been modified in memory.
        /// </summary>
        UnhandledInsideReadOnlyComponent,

        /// <summary>
        /// Indicates that an error occurred inside a callee.
        /// </summary>
        Unhandled
    }

    /// <summary>
    /// Reads the field at fieldIndex of packedCluster into the native memory at buffer. The caller
    /// must make sure buffer points to storage large enough for that field's native layout.
    /// </summary>
    internal unsafe delegate void UnpackFromClusterProcedure(void* buffer, PackedClusterValue packedCluster, int fieldIndex);

    /// <summary>
    /// Fills the native memory at buffer from packedData. buffer must point to storage laid out for
    /// the type being unpacked, because the signature carries no size or type to check it against.
    /// </summary>
    internal unsafe delegate void UnpackProcedure(void* buffer, IUnpackingSource packedData);
}
