/*
 * Unrolling choices: plain, into frames, or none. Note that None is two, not zero.
 */
namespace NationalInstruments.Dfir.Transforms
{
    public enum UnrollingStrategy
    {
        PlainUnroll = 0,
        UnrollIntoFrames = 1,
        None = 2,
    }
}
