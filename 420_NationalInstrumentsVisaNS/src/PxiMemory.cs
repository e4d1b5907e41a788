#pragma warning disable RS0016 // Add public types and members to the declared API.
#pragma warning disable RS0041 // Public members should not use oblivious types.
using System;

namespace NationalInstruments.VisaNS {
    /// <summary>
    /// Represents a PXI/PXIe memory interface session.
    /// </summary>
    public class PxiMemory : RegisterBasedSession {
        
        /// <summary>
        /// Passed to the base constructor as the expected resource type only when checkResourceType
        /// is true; null skips that check.
        /// </summary>
        private const string ResourceIdentifierName = "PXI MEMACC";

        /// <summary>
        /// Constructor for session subclasses.
        /// </summary>
        public PxiMemory(string resourceName) : this(resourceName, Session.DefaultAccessMode, Session.DefaultOpenTimeout, true){}

        /// <summary>
        /// Constructor for session subclasses.
        /// </summary>
        /// <param name="resourceName">Resource name associated with the session.</param>
        /// <param name="accessMode">
        /// Optional. Flag indicating the modes that control access to the resource. Valid values are:
        /// <list type="bullet">
        ///     <item>
        ///         <term>AccessModes.NoLock: NONE</term>
        ///     </item>
        ///     <item>
        ///         <term>AccessModes.ExclusiveLock: LOCK_EXCLUSIVE</term>
        ///     </item>
        ///     <item> 
        ///         <term>AccessModes.SharedLock: LOCK_SHARED</term>
        ///     </item>
        /// </list>
        /// </param>
        /// <param name="openTimeout">
        /// The maximum time, in milliseconds or TimeoutValue.Infinite, to wait for the resource to open.
        /// The default is 1000.
        /// </param>
        public PxiMemory(string resourceName, AccessModes accessMode, int openTimeout, bool checkResourceType) : base(resourceName, accessMode, openTimeout, checkResourceType ? ResourceIdentifierName: null){}

        /// <summary>
        /// Allocates memory from a PXI/PXIe device into task's virtual address space (32-bit).
        /// </summary>
        [Obsolete("Use MemoryAllocate64BitBusAddress to achieve similar functionality for both 32-bit and 64-bit processes.")]
        public int MemoryAllocate(int size) {
            // Every public member checks disposal before touching Handle, so a closed session
            // throws instead of passing a stale handle to VISA.
            CheckDisposedAndThrow();

            int offset;
            // A failing VISA status becomes an exception here, so offset is only returned after a
            // successful allocation.
            CheckStatusAndThrow(Internal.VisaDll.viMemAlloc(Handle, size, out offset));

            return offset;
        }

        /// <summary>
        /// Allocates 64-bit bus address memory from a PXI/PXIe device.
        /// </summary>
        public long MemoryAllocate64BitBusAddress(int size) {
            CheckDisposedAndThrow();

            long offset;
            // The 64-bit variant returns a long offset, which holds bus addresses above the 32-bit
            // range that the int overload cannot express.
            CheckStatusAndThrow(Internal.VisaDll.viMemAllocEx(Handle, size, out offset));

            return offset;
        }

        /// <summary>
        /// Frees memory previously allocated by MemoryAllocate() (32-bit).
        /// </summary>
        [Obsolete("Use the other overload of MemoryFree to achieve similar functionality.")]
        public void MemoryFree(int offset) {
            CheckDisposedAndThrow();

            // Pair this only with offsets from MemoryAllocate; 64-bit offsets go to the long
            // overload.
            CheckStatusAndThrow(Internal.VisaDll.viMemFree(Handle, offset));
        }

        /// <summary>
        /// Frees 64-bit memory previously allocated by MemoryAllocate64BitBusAddress().
        /// </summary>
        public void MemoryFree(long offset) {
            CheckDisposedAndThrow();

            // Pair this only with offsets from MemoryAllocate64BitBusAddress, on the same session
            // that allocated them.
            CheckStatusAndThrow(Internal.VisaDll.viMemFreeEx(Handle, offset));
        }
    }
}
