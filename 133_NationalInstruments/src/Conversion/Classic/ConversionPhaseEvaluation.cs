/*
 * Maps a conversion entry's progress to a fraction between 0 and 1, using a fixed percentage for
 * each conversion phase.
 */
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Phase evaluation for converting files to next generation projects.
    /// </summary>
    public class ConversionPhaseEvaluation : IPhaseEvaluation
    {
        /// <summary>
        /// evaluates phase value
        /// </summary>
        /// <param name="entry">conversion entry.</param>
        /// <returns>phase value.</returns>
        public float EvaluatePhaseValue(ConversionEntry entry)
        {
            // An aborted entry reports 1, the same as Complete, whatever phase it stopped in.
            if (entry.Aborted)
            {
                return 1.0f;
            }

            var phase = entry.Phase;
            var value = 0.0f;

            // The listed phases rise in order from 10 for AddingToProject to 100 for Complete; a
            // phase not listed here leaves the value at 0.
            switch (phase)
            {
                case ConversionPhase.Complete:
                    value = 100;
                    break;
                case ConversionPhase.AddingToProject:
                    value = 10;
                    break;
                case ConversionPhase.ConvertingSignature:
                    value = 12;
                    break;
                case ConversionPhase.ConvertedSignature:
                    value = 30;
                    break;
                case ConversionPhase.Converting:
                    value = 32;
                    break;
                case ConversionPhase.Converted:
                    value = 75;
                    break;
                case ConversionPhase.WritingToDisk:
                    value = 80;
                    break;
                case ConversionPhase.WrittenToDisk:
                    value = 90;
                    break;
            }

            // Converts the percentage to a fraction, for example Converted gives 75 / 100 = 0.75.
            return value / 100;
        }
    }
}
