/*
 * Computes a clipped natural logarithm, a * ln(b * x + c), from three formula arguments.
 */
using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public class NaturalLogFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public NaturalLogFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(3, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // Math.Log with base Math.E matches the natural logarithm. Example: arguments 1, 1, 0
            // and x = e give 1. A negative inner value gives NaN.
            return this.ClipValue(FormulaArgs[0] * Math.Log(FormulaArgs[1] * x + FormulaArgs[2], Math.E));
        }
    }
}
