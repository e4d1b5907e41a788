/*
 * Calls a libclang function that returns a native string, copies its text into a managed string,
 * and disposes the string handle afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Common utilities when dealing with libclang.
    /// </summary>
    internal static class LibClangUtilities
    {
        internal static string GetClangString<T>(Func<T, ClangString> libClangFunc, T parameter)
        {
            var result = string.Empty;
            using (var str = new StringHandle(libClangFunc(parameter)))
            {
                // The copy has to happen inside the using block, before the handle is disposed.
                result = Marshal.PtrToStringAnsi(NativeMethods.clang_getCString(str.TheString));
            }
            return result;
        }
    }
}
