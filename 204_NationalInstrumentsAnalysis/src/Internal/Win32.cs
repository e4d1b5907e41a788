using System;

using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Wrapper on native win32 calls.
    /// </summary>
    internal class Win32
    {
        /// <summary>
        /// Passes a library name to Kernel32 to load the dll.
        /// </summary>
        /// <param name="libName">Library name of a dll to load.</param>
        /// <returns>Handle to the loaded module.</returns>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern IntPtr LoadLibrary(string libName);

        /// <summary>
        /// The constructor is private so the class can't be instantiated; it serves only as a
        /// holder for static P/Invoke declarations.
        /// </summary>
        private Win32()
        {
        }
    }
}
