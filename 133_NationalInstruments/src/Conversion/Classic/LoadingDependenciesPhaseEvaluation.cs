using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Default phase evaluation - Not used for loading dependencies currently but required to satisfy SetPhaseEvaluation
    /// </summary>
    public class LoadingDependenciesPhaseEvaluation : IPhaseEvaluation
    {
        /// <summary>
        /// evaluates phase value
        /// </summary>
        /// <param name="entry">conversion entry.</param>
        /// <returns>phase value.</returns>
        public float EvaluatePhaseValue(ConversionEntry entry)
        {
            // Always zero; this phase never adds to progress.
            return 0;
        }
    }
}
