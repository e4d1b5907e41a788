using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The shell's file and protocol associations (shlwapi's IQueryAssociations; the members up to those called).
    /// </summary>
    [ComImport]
    [Guid("c46ca590-3c3f-11d2-bee6-0000f805ca57")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IQueryAssociations
    {
        void Init(ASSOCF flags, [MarshalAs(UnmanagedType.LPWStr)] string association, UIntPtr programIdKey, IntPtr window);

        void GetString(ASSOCF flags, ASSOCSTR kind, [MarshalAs(UnmanagedType.LPWStr)] string extra,
            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder output, ref int outputLength);
    }

    /// <summary>
    /// The flags of <see cref="IQueryAssociations"/>.
    /// </summary>
    [Flags]
    internal enum ASSOCF
    {
        INIT_DEFAULTTOSTAR = 0x00000004,
        NOTRUNCATE = 0x00000020,
    }

    /// <summary>
    /// The strings <see cref="IQueryAssociations.GetString"/> gives.
    /// </summary>
    internal enum ASSOCSTR
    {
        COMMAND = 1,
    }

    /// <summary>
    /// COM result codes.
    /// </summary>
    internal static class ErrorCodes
    {
        public const int S_OK = 0;
    }
}
