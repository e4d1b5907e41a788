/*
 * Serves as the base for the prediction formulas. Each subclass passes its required argument count
 * and evaluates its formula from the shared argument list inside Calculate. It then clamps the
 * result through ClipValue into the min and max clip range.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    public abstract class FormulaPredictionCalculator
    {
        private int _numberOfParameters;
        private double _minClip;
        private double _maxClip;

        internal List<double> FormulaArgs;

        public bool IsConfigured { get; set; }

        public FormulaPredictionCalculator(int numberOfParameters, List<double> formulaArgs, double minClip, double maxClip)
        {
            this._numberOfParameters = numberOfParameters;
            // The list is kept by reference, so later edits by the caller change Calculate's
            // results but not IsConfigured.
            this.FormulaArgs = formulaArgs;
            this._minClip = minClip;
            this._maxClip = maxClip;
            // Extra arguments are ignored. Calculate does not check this flag, and indexing a list
            // that is too short throws.
            this.IsConfigured = this.FormulaArgs.Count >= this._numberOfParameters;
        }

        public abstract double Calculate(double x);

        /// <summary>
        /// NaN fails both comparisons and passes through unchanged, while infinities clamp to the
        /// matching bound.
        /// </summary>
        internal double ClipValue(double y)
        {
            if (y < this._minClip)
                return this._minClip;
            if (y > this._maxClip)
                return this._maxClip;
            return y;
        }
    }
}
