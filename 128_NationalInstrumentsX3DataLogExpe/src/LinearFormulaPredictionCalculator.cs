/*
 * Computes a clipped straight line, a * x + b, taking the slope and then the intercept.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class LinearFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public LinearFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(2, formulaArgs, minClip, maxClip)
        {
            
        }

        public override double Calculate(double x)
        {
            // Example: arguments 2, 1 and x = 3 give 2 * 3 + 1 = 7, which is then clamped to the
            // clip range.
            return this.ClipValue(FormulaArgs[0] * x + FormulaArgs[1]);
        }
    }
}
