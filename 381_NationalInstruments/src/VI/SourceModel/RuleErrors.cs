/*
 * Rule error codes. CannotDeleteLoopBuiltin is 0, so default(RuleErrors) equals it.
 */
namespace NationalInstruments.VI.SourceModel
{
    public enum RuleErrors
    {
        CannotDeleteLoopBuiltin = 0,
    }
}
