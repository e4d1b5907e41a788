using System;
using System.Security.Permissions;

using NationalInstruments.Analysis.SignalGeneration;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Math
{
    /// <summary>
    /// Specifies the type of the matrix to be passed in as an input to the function.
    /// </summary>
    public enum MatrixType
    {
        /// <summary>
        /// The matrix is general with N * N elements where N is the matrix's dimension.
        /// </summary>
        General = 0,

        /// <summary>
        /// The matrix is positive definite (in which case the matrix is symmetric also).
        /// Note that for this type, you are passing the lower-triangular matrix as the input.
        /// </summary>
        PositiveDefinite = 1,

        /// <summary>
        /// The matrix is lower triangular.
        /// </summary>
        LowerTriangular = 2,

        /// <summary>
        /// The matrix is upper triangular.
        /// </summary>
        UpperTriangular = 3
    }

    /// <summary>
    /// Specifies the matrix norm type used to retrieve the matrix norm.
    /// </summary>
    public enum NormType
    {
        /// <summary>
        /// Specifies that the norm should be computed as the largest singular value of the matrix.
        /// </summary>
        TwoNorm = 0,

        /// <summary>
        /// Specifies that the norm should be computed as the maximum absolute column sum of the matrix.
        /// </summary>
        OneNorm = 1,

        /// <summary>
        /// Specifies that the norm should be computed as the square root of the sum of the squares of all the entries.
        /// </summary>
        FrobeniusNorm = 2,

        /// <summary>
        /// Specifies that the norm should be computed as the maximum absolute row sum of the matrix.
        /// </summary>
        InfiniteNorm = 3
    }

    /// <summary>
    /// Specifies the norm type used to retrieve the vector norm.
    /// </summary>
    public enum VectorNormType
    {
        /// <summary>
        /// Specifies that the norm should be computed as the sum of the absolute values of all the entries.
        /// </summary>
        OneNorm = 0,

        /// <summary>
        /// Specifies that the norm should be computed as the square root of the sum of the squares of all the entries.
        /// </summary>
        TwoNorm = 1,
                
        /// <summary>
        /// Specifies that the norm should be computed as the maximum absolute value of all of the entries.
        /// </summary>
        InfiniteNorm = 2,

        /// <summary>
        /// Specifies that the norm should be computed as the minimum absolute value of all of the entries.
        /// </summary>
        NegativeInfiniteNorm = 3
    }
}
