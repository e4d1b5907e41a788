/*
 * Computes a clipped sine wave, a * sin(b * x + c) + d, from four formula arguments: amplitude,
 * radian frequency, phase and offset.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class SineFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public SineFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(4, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Example: arguments 2, 1, 0, 1 and x = 0 give 2 * sin(0) + 1 = 1 before clipping.
            return this.ClipValue(FormulaArgs[0] * Math.Sin(FormulaArgs[1] * x + FormulaArgs[2]) + FormulaArgs[3]);
        }
    }
}
