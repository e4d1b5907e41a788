using System.Runtime.InteropServices;

namespace NationalInstruments.UserAccount
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Whether the machine has a connection to the Internet (WinINet).
        /// </summary>
        [DllImport("wininet.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool InternetGetConnectedState(ref int flags, int reserved);
    }
}
