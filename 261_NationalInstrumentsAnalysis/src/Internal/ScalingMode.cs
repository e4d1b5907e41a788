/*
 * Three scaling choices; None is zero, so default(ScalingMode) means no scaling.
 */
namespace NationalInstruments.Analysis.Internal
{
    public enum ScalingMode
    {
        None = 0,
        Linear = 1,
        Logarithmic = 2
    }
}
