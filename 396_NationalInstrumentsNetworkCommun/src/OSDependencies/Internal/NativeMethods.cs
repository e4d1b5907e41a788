/*
 * Win32 INI-file calls through P/Invoke with UTF-16 strings: one writes a key's value into a
 * section, and the other reads it into a StringBuilder holding at most size characters.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC.OSDependencies.Internal
{
    static internal class NativeMethods
    {
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        internal static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        internal static extern int GetPrivateProfileString(string section, string key, string def,
        System.Text.StringBuilder retVal, int size, string filePath);
    }
}
