using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides a weight for a kind.
    /// </summary>
    [StableApi]
    public interface IWeightedKindService
    {
        /// <summary>
        /// Gets the weight.
        /// </summary>
        double Weight { get; }
    }
}
