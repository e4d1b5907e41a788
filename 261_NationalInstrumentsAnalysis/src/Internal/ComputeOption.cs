/*
 * Names computation strategies; Auto is zero, so default(ComputeOption) is Auto.
 */
namespace NationalInstruments.Analysis.Internal
{
    internal enum ComputeOption
    {
        Auto = 0,
        Direct = 1,
        Blocked = 2,
        Recursive = 3,
        Iterative = 4,
        Parallel = 5
    }
}
