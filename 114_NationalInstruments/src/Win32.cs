using System;
using System.Runtime.InteropServices;

namespace NationalInstruments
{
    /// <summary>
    /// The Windows COM interfaces that <see cref="Help2"/> implements for the browser that hosts it (safe for scripting,
    /// site) and those it asks that site for (service provider, URL security zones).
    /// </summary>
    internal static class Win32
    {
        [ComImport]
        [Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IObjectSafety
        {
            [PreserveSig]
            uint GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions);

            [PreserveSig]
            uint SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions);
        }

        [ComImport]
        [Guid("FC4801A3-2BA9-11CF-A229-00AA003D7352")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IObjectWithSite
        {
            void SetSite([MarshalAs(UnmanagedType.IUnknown)] object pUnkSite);

            void GetSite(ref Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppvSite);
        }

        [ComImport]
        [Guid("6D5140C1-7436-11CE-8034-00AA006009FA")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IServiceProvider
        {
            [PreserveSig]
            int QueryService(ref Guid guidService, ref Guid riid, [MarshalAs(UnmanagedType.Interface)] out object ppvObject);
        }

        /// <remarks>The two site members come first only to keep MapUrlToZone in its slot of the interface.</remarks>
        [ComImport]
        [Guid("79EAC9EE-BAF9-11CE-8C82-00AA004BA90B")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IInternetSecurityManager
        {
            [PreserveSig]
            int SetSecuritySite(IntPtr pSite);

            [PreserveSig]
            int GetSecuritySite(out IntPtr ppSite);

            [PreserveSig]
            int MapUrlToZone([MarshalAs(UnmanagedType.LPWStr)] string pwszUrl, out uint pdwZone, uint dwFlags);
        }
    }
}
