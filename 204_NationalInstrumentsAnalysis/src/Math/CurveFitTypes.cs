// Written new (no part held them): the types of CurveFit and Statistics that the tree names but declares nowhere, with
// the members the code and its comments name. The values cross to the native engine as integers; the tree gives
// none, so they are numbered in order (LogarithmType: a positive value other than these is read as the base itself).
namespace NationalInstruments.Analysis.Math
{
    /// <summary>
    /// Specifies the base of the logarithm in a logarithm fit.
    /// </summary>
    public enum LogarithmType
    {
        /// <summary>Base e.</summary>
        Natural = 1,

        /// <summary>Base 2.</summary>
        Base2 = 2,

        /// <summary>Base 10.</summary>
        Base10 = 10
    }

    /// <summary>
    /// Specifies the algorithm of the general least squares fit (the tree names none of its members).
    /// </summary>
    public enum BestFitAlgorithm
    {
    }

    /// <summary>
    /// Specifies the effect of a factor in an analysis of variance.
    /// </summary>
    public enum AnovaModel
    {
        /// <summary>The levels of the factor are fixed.</summary>
        FixedEffect = 0,

        /// <summary>The levels of the factor are a random sample.</summary>
        RandomEffect = 1
    }

    /// <summary>
    /// Specifies which range removes outliers from the data.
    /// </summary>
    public enum RangeType
    {
        /// <summary>A point is kept when its x value is inside the range (two values).</summary>
        XRange = 0,

        /// <summary>A point is kept when its x value or its y value is inside the range (two values).</summary>
        XOrYRange = 1,

        /// <summary>A point is kept when its x value and its y value are inside their ranges (four values).</summary>
        XAndYRange = 2
    }

    /// <summary>
    /// The model function of a nonlinear fit: its value at <paramref name="x"/> for the given coefficients.
    /// </summary>
    public delegate double ModelFunctionCallback(double x, double[] coefficients);
}
