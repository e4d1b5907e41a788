/*
 * Computes a clipped power law, a * x^b, from two formula arguments.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class PowerFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public PowerFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(2, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Example: arguments 2, 3 and x = 2 give 2 * 8 = 16. A negative x with a fractional b
            // gives NaN from Math.Pow.
            return this.ClipValue(FormulaArgs[0] * Math.Pow(x, FormulaArgs[1]));
        }
    }
}
