/*
 * Says what a dependency uses of its target; None is zero and the default.
 */
namespace NationalInstruments.Conversion.Classic.Runner
{
    public enum DependencyTargetUsage
    {
        None = 0,
        Name,
        Signature
    }
}
