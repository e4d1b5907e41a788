/*
 * Computes a clipped base-10 logarithm, a * log10(b * x + c), from the first three formula
 * arguments.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class CommonLogFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public CommonLogFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(3, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Example: arguments 2, 1, 0 and x = 100 give 2 * log10(100) = 4. If b * x + c is
            // zero, the result is -Infinity and clips to minClip.
            return this.ClipValue(FormulaArgs[0] * Math.Log10(FormulaArgs[1] * x + FormulaArgs[2]));
        }
    }
}
