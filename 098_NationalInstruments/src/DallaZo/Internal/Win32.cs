/*
 * Declares kernel32 imports; a directory set with SetDllDirectory is searched by later LoadLibrary
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.DallaZo.Internal
{
    internal class Win32
    {
        /// <summary>
        /// Private constructor prevents instances; members are all static.
        /// </summary>
        private Win32()
        {
        }

        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
        internal static extern IntPtr LoadLibrary(string libName);

        [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory")]
        internal static extern bool SetDllDirectory(string lpPathName);
    }
}
