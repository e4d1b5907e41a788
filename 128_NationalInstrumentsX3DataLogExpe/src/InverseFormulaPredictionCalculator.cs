/*
 * Computes a clipped reciprocal curve, a / x + b, from two formula arguments.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class InverseFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public InverseFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(2, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // At x = 0, a nonzero a gives an infinity that clips to a bound, while a = 0 gives
            // NaN, which passes through.
            return this.ClipValue(FormulaArgs[0] / x + FormulaArgs[1]);
        }
    }
}
