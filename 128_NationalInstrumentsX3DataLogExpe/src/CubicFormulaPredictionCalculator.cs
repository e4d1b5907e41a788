/*
 * Computes a clipped cubic polynomial, a * x³ + b * x² + c * x + d. The four formula arguments are
 * the coefficients from the highest power down.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class CubicFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public CubicFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(4, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Example: arguments 1, 2, 3, 4 and x = 1 give 1 + 2 + 3 + 4 = 10 before clipping.
            return this.ClipValue(FormulaArgs[0] * Math.Pow(x, 3.0) + FormulaArgs[1] * Math.Pow(x, 2.0) + FormulaArgs[2] * x + FormulaArgs[3]);
        }
    }
}
