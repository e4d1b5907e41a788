/*
 * Windows platforms a C build can target, with Win32 numbered zero.
 */
namespace NationalInstruments.NativeTarget.Compiler
{
    public enum CPlatformTarget : int
    {
        Win32 = 0,
        Win64 = 1
    }
}
