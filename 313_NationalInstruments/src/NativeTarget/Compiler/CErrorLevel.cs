/*
 * Severity levels for C compiler diagnostics, numbered from Error at zero.
 */
namespace NationalInstruments.NativeTarget.Compiler
{
    public enum CErrorLevel : int
    {
        Error = 0,
        Warning = 1,
        Message = 2
    }
}
