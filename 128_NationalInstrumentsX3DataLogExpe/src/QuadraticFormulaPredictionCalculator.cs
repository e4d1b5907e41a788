/*
 * Computes a clipped quadratic, a * x² + b * x + c, with the coefficients ordered from the highest
 * power down.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class QuadraticFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public QuadraticFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(3, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Example: arguments 1, -3, 2 and x = 1 give 1 - 3 + 2 = 0, a root of this parabola.
            return this.ClipValue(FormulaArgs[0] * Math.Pow(x, 2.0) + FormulaArgs[1] * x + FormulaArgs[2]);
        }
    }
}
