/*
 * Computes a clipped arctangent curve, atan(a * x + b) + c, from three formula arguments.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class InverseTangentFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public InverseTangentFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(3, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Math.Atan returns radians between -π/2 and π/2, so before clipping the result stays
            // in that band shifted by c.
            return this.ClipValue(Math.Atan(FormulaArgs[0] * x + FormulaArgs[1]) + FormulaArgs[2]);
        }
    }
}
