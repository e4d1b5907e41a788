/*
 * Declares combinable flags choosing which assembly caches to search, and a P/Invoke binding to
 * the native CreateAssemblyEnum export of fusion.dll.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace g
{
    [Flags]
        enum AssemblyCacheFlags
    {
        GAC = 0x2,
        ZAP = 0x1,
        DOWNLOAD= 0x4,
    }

    sealed class FusionFunctions
    {
        /// <summary>
        /// The Int32 result is the native HRESULT, and ppEnum is passed by ref so the native call
        /// can return the enumerator through it.
        /// </summary>
        [DllImport("fusion.dll", EntryPoint="CreateAssemblyEnum")]
        public static extern Int32 CreateAssemblyEnum (ref NationalInstruments.LabVIEW.IAssemblyEnum ppEnum, IntPtr pUnkReserved, NationalInstruments.LabVIEW.IAssemblyName pName, AssemblyCacheFlags flags, IntPtr pvReserved);

    }

}
