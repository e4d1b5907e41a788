using System;
using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Math
{
    /// <summary>
    /// Specifies the method for computing the curve fit.
    /// </summary>
    public enum FitMethod
    {
        /// <summary>
        /// The least square method. This is the least expensive in terms of performance and can produce reasonable
        /// results. If the data contains outliers, the least absolute residual and bisquare methods will produce 
        /// better results.
        /// </summary>
        LeastSquare = 0,

        /// <summary>
        /// The least absolute residual method. This method is more computationally expensive than least square. It
        /// produces better results for data that contains outliers.
        /// </summary>
        LeastAbsoluteResidual = 1,

        /// <summary>
        /// A combination of least absolute residual and least square. This method can produce the best results of the
        /// three but is more computationally expensive.
        /// </summary>
        Bisquare = 2
    }
}
