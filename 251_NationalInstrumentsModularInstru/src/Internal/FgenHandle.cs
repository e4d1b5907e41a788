using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// GenericLibrary Handle.
    /// 
    /// THIS IS AN INTERNAL PART OF THE MODINST LIBRARY AND SHOULD NOT
    /// BE CALLED DIRECTLY AS IT IS SUPPORTED ACROSS MULTIPLE PLATFORMS
    /// WHICH MAY INVOLVE DIFFERENTIAL INSTALLATION AND DEPLOYMENT OF THIS
    /// LIBRARY.
    /// </summary>
    internal sealed class FgenHandle : SafeHandle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FgenHandle"/> class.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <param name="ownsHandle">if set to <c>true</c> [owns handle].</param>
        internal FgenHandle(System.IntPtr handle, bool ownsHandle) : 
            base(System.IntPtr.Zero, ownsHandle)
        {
            // The base starts at zero, which IsInvalid treats as no session, and the given value
            // is stored afterwards; release closes it only when ownsHandle is true.
            SetHandle(handle);
        }

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether the handle value is invalid.
        /// </summary>
        /// <returns>true if the handle is not valid; otherwise, false.</returns>
        public override bool IsInvalid
        {
            // Zero means no open session; SafeHandle never calls ReleaseHandle for an invalid
            // handle, so Close is never reached with zero.
            get { return (handle == System.IntPtr.Zero); }
        }

        /// <summary>
        /// Gets handle as ui32 object.
        /// </summary>
        /// <returns>Handle value.</returns>
        internal uint ToUInt32()
        {
            return (uint)handle.ToInt32();
        }

        /// <summary>
        /// When overridden in a derived class, executes the code required to free the handle.
        /// </summary>
        /// <returns>
        /// True if the handle is released successfully; otherwise, in the event of a catastrophic failure, false.
        /// </returns>
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.MayFail)]
        protected override bool ReleaseHandle()
        {
            // Close returns a status; a negative value counts as failure and makes the release
            // report false.
            return (FgenNativeMethods.Close(ToUInt32()) >= 0);
        }
    }
}
