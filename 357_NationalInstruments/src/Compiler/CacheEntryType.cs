/*
 * Names two cache entry kinds, semantic and target compile, with fixed values.
 */
namespace NationalInstruments.Compiler
{
    internal enum CacheEntryType
    {
        Semantic = 0,
        TargetCompile = 1
    }
}
