/*
 * Numbers run-time error severities, from Warning (1) to FatalError (3).
 */
namespace NationalInstruments.Restricted.CCode.Debugging
{
    internal enum RunTimeErrorSeverity
    {
        Warning = 1,
        Error = 2,
        FatalError = 3,
    }
}
