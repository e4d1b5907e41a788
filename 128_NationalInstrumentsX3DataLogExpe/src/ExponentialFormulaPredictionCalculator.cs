using System;
using System.Collections.Generic;


namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Predicts y = a * b^x, e.g. args {2, 3}, x = 2 gives 18.
    /// </summary>
    public class ExponentialFormulaPredictionCalculator : FormulaPredictionCalculator
    {
        public ExponentialFormulaPredictionCalculator(List<double> formulaArgs, double minClip, double maxClip)
            : base(2, formulaArgs, minClip, maxClip)
        {

        }

        public override double Calculate(double x)
        {
            // The base is FormulaArgs[1] and x is the exponent, the reverse of the power form.
            return this.ClipValue(FormulaArgs[0] * Math.Pow(FormulaArgs[1], x));
        }
    }
}
