using System;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace NationalInstruments.NetworkVariable.Internal
{
    /// <summary>
    /// SafeHandle for a string allocated by the network variable library.
    /// </summary>
    internal class StringHandle : SafeHandle
    {
		/// <summary>
		/// Initializes a new instance of the <see cref="StringHandle"/> class.
		/// </summary>
        public StringHandle()
            : base(IntPtr.Zero, true)
        {
        }
		/// <summary>
		/// Initializes a new instance of the <see cref="StringHandle"/> class.
		/// </summary>
		/// <param name="handle">The handle that specifies the string.</param>
		private StringHandle(IntPtr handle)
            : this()
        {
            // The base constructor passed ownsHandle true, so this instance now owns the pointer
            // and frees it exactly once.
            SetHandle(handle);
        }
		/// <summary>
		/// Converts from the specified string handle.
		/// </summary>
		/// <param name="handle">The handle that specifies the string.</param>
		/// <returns>Returns a string handle.</returns>
		public static StringHandle FromHandle(IntPtr handle)
        {
            // Takes ownership: the caller must not free the pointer itself, because disposal calls
            // CNVFreeMemory on it.
            return new StringHandle(handle);
        }
		/// <summary>
		/// Converts to a string from an ANSI string.
		/// </summary>
		/// <returns>A string containing the ANSI string.</returns>
		public string ToStringFromAnsi()
        {
            // Reads bytes up to the first null byte using the system ANSI code page. It returns
            // null for a zero pointer.
            return Marshal.PtrToStringAnsi(handle);
        }
		/// <summary>
		/// Converts to a string from a Unicode string.
		/// </summary>
		/// <returns>A string containing the Unicode string.</returns>
		public string ToStringFromUnicode()
        {
            // Expects UTF-16 text ending in a two-byte null, and returns null for a zero pointer.
            return Marshal.PtrToStringUni(handle);
        }
		/// <summary>
		/// Gets a value indicating whether the handle is invalid.
		/// </summary>
		/// <value>
		///     <c>true</c> if handle is invalid; otherwise, <c>false</c>.
		/// </value>
		public override bool IsInvalid
        {
            get
            {
                // Zero is the only invalid value. SafeHandle skips ReleaseHandle for an invalid
                // handle, so CNVFreeMemory never receives a zero pointer from here.
                return handle == IntPtr.Zero;
            }
        }
		/// <summary>
		/// When overridden in a derived class, executes the code required to free the handle.
		/// </summary>
		/// <returns>
		/// true if the handle is released successfully; otherwise, in the event of a catastrophic failure, false. In this case, it generates a ReleaseHandleFailed Managed Debugging Assistant.
		/// </returns>
		protected override bool ReleaseHandle()
        {
            NetworkVariableDll.CNVFreeMemory(handle);
            // Always reports success, so a failed free never raises the ReleaseHandleFailed
            // assistant.
            return true;
        }
    }
}
