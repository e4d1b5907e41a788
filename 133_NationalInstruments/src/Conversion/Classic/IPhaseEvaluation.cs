using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Evaluates the phase of a conversion entry.
    /// </summary>
    public interface IPhaseEvaluation
    {
        /// <summary>
        /// Gets a value for the current phase of the specified entry.
        /// </summary>
        /// <param name="entry">Conversion entry to evaluate</param>
        /// <returns>The phase value</returns>
        float EvaluatePhaseValue(ConversionEntry entry);
    }
}
