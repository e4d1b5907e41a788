/*
 * Computes a clipped tangent curve, a * tan(b * x + c) + d, from four formula arguments.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class TangentFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public TangentFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(4, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Near odd multiples of π/2 in b * x + c, Math.Tan returns huge magnitudes, which the
            // clip range bounds.
            return this.ClipValue(FormulaArgs[0] * Math.Tan(FormulaArgs[1] * x + FormulaArgs[2]) + FormulaArgs[3]);
        }
    }
}
