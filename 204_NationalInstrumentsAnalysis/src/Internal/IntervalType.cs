namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Prediction bounds also cover a new observation of y, so they are wider than confidence
    /// bounds at the same points.
    /// </summary>
    internal enum IntervalType
    {
        /// <summary>
        /// Indicates the bound on the value of the regression function at the points x. 
        /// </summary>
        Confidence,

        /// <summary>
        /// Indicates the bound on the value of the regression function at the points x and the function at a new value of y. 
        /// </summary>
        Prediction
    }
}
