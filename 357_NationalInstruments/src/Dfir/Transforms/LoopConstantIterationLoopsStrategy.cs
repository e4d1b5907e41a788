/*
 * Choices for unrolling loops with constant iteration counts; zero partially unrolls every such
 * loop.
 */
namespace NationalInstruments.Dfir.Transforms
{
    public enum LoopConstantIterationLoopsStrategy
    {
        PartiallyUnrollAll = 0,
        FullUnrollSmallLoops = 1,
        FullEnrollSmallLoopsAndEpilogLoops = 2,
    }
}
