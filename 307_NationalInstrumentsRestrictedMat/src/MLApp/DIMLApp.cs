namespace MLApp
{
    using System;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// MIDL_INTERFACE("669CEC93-6E22-11CF-A4D6-00A024583C19")<br/>
    /// DIMLApp
    /// </summary>    
    [ComImport, Guid("669CEC93-6E22-11CF-A4D6-00A024583C19")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface DIMLApp
    {
        /// Executes a command and returns its output as a BSTR.
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60010002)]
        string Execute([In, MarshalAs(UnmanagedType.BStr)] string Name);
    
        /// HRESULT Feval([in] BSTR bstrName, [in] int nargout,
        ///    [out] VARIANT* pvarArgOut,
        ///    [in, optional] VARIANT* arg1, [in, optional] VARIANT* arg2,
        ///    [in, optional] VARIANT* arg3, [in, optional] VARIANT* arg4,
        ///    [in, optional] VARIANT* arg5, [in, optional] VARIANT* arg6,
        ///    [in, optional] VARIANT* arg7, [in, optional] VARIANT* arg8,
        ///    [in, optional] VARIANT* arg9, [in, optional] VARIANT* arg10,
        ///    [in, optional] VARIANT* arg11, [in, optional] VARIANT* arg12,
        ///    [in, optional] VARIANT* arg13, [in, optional] VARIANT* arg14,
        ///    [in, optional] VARIANT* arg15, [in, optional] VARIANT* arg16,
        ///    [in, optional] VARIANT* arg17, [in, optional] VARIANT* arg18,
        ///    [in, optional] VARIANT* arg19, [in, optional] VARIANT* arg20,
        ///    [in, optional] VARIANT* arg21, [in, optional] VARIANT* arg22,
        ///    [in, optional] VARIANT* arg23, [in, optional] VARIANT* arg24,
        ///    [in, optional] VARIANT* arg25, [in, optional] VARIANT* arg26,
        ///    [in, optional] VARIANT* arg27, [in, optional] VARIANT* arg28,
        ///    [in, optional] VARIANT* arg29, [in, optional] VARIANT* arg30,
        ///    [in, optional] VARIANT* arg31, [in, optional] VARIANT* arg32);
        [PreserveSig]
        [DispId(0x6001000c)]
#pragma warning disable 0108, 0114, 0465
        void Feval([In, MarshalAs(UnmanagedType.BStr)] string bstrName, 
                    [In] int nargout, 
                    [MarshalAs(UnmanagedType.Struct)] out object pvarArgOut,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg1, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg2,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg3,
#pragma warning restore 0108, 0114, 0465
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg4,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg5, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg6,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg7, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg8,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg9, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg10,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg11, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg12,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg13, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg14,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg15, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg16,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg17, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg18,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg19, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg20,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg21, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg22,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg23, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg24,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg25, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg26,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg27, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg28,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg29, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg30,
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg31, 
                    [In, MarshalAs(UnmanagedType.Struct), Optional]  object arg32);
    }
}
