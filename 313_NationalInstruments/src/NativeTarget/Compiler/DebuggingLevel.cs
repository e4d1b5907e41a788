/*
 * Debugging levels, numbered from 0 for None up to 3 for Extended.
 */
namespace NationalInstruments.NativeTarget.Compiler
{
    public enum DebuggingLevel : int
    {
        None                = 0,
        NoRuntimeChecking   = 1,
        Standard            = 2,
        Extended            = 3
    }
}
