using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// Class that defines utility methods for working with libclang.
    /// </summary>
    static class LibClangUtil
    {
        /// <summary>
        /// Converts a ClangString to a C# string using the provided clang method.  The ClangString will be disposed by this method.
        /// </summary>
        /// <typeparam name="T">The type of the ID for which the string to be obtained.</typeparam>
        /// <param name="libClangFunc">The method to use to obtain the ClangString.</param>
        /// <param name="param">The ID that identifies which string to get.</param>
        /// <returns>Returns a C# string.</returns>
        internal static string GetClangString<T>(Func<T, ClangString> libClangFunc, T param)
        {
            var retVal = string.Empty;
            // The handle wraps the returned ClangString so its native memory is released when the
            // using block ends, even if the conversion below throws.
            using (var tempString = new StringHandle(libClangFunc(param)))
            {
                // The managed copy must be made inside the block; the pointer from
                // clang_getCString is invalid once the handle is disposed.
                retVal = Marshal.PtrToStringAnsi(NativeMethods.clang_getCString(tempString.TheString));
            }
            return retVal;
        }
    }
}
