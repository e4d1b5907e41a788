using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Wrapper class for the native Windows or system platform.
    /// </summary>
    /// <remarks>
    /// <para>When developing managed code which is intended to run on the Windows platform it is allowable to access the
    /// Win32 api's directly. This class is used to behave as that wrapper.</para>
    /// </remarks>
    class Win32
    {
        /// <summary>
        /// Loads the specified module into the address space of the calling process.
        /// The specified module may cause other modules to be loaded.
        /// </summary>
        /// <param name="libName">Specifies the name of the module to load.</param>
        /// <returns>If the function succeeds the return value is the handle to the module,
        /// otherwise the return value is NULL. To get extended error information, call the GetLastError function.</returns>
        /// <remarks>
        /// <para>The LoadLibrary function can be used to load a library module into the address
        /// space of the process and return a handle that can be used in GetProcAddress to get the address
        /// of a DLL function. LoadLibrary can also be used to load other types of modules,
        /// and in this case, the function returns a handle that can be used in FindResource, LoadResource,
        /// and EnumResourceNames.</para>
        /// <para>LoadLibrary can be used to load the following types of modules (for more information,
        /// seeRemarks).</para>
        /// <b>Microsoft Platforms</b><br/>
        /// <para>This class function is only supported on the following Operating Systems.</para><br/>
        /// <list type="bullet">
        /// <description>
        /// <item>Windows 95, Windows 98, Windows 98 Second Edition, Windows 2000, Windows XP, Windows Server
        /// 2003 Family.</item>
        /// </description>
        /// </list>
        /// </remarks>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr LoadLibrary(string libName);
        /// <summary>
        /// Private constructor, so the class cannot be created; only its static members are used.
        /// </summary>
        Win32() { } // This is a util class so no creation.
    }
}
