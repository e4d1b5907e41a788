using System;
using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Specifies the algorithm used to perform the least squares solution to the polynomial fit.
	/// </summary>
	public enum PolynomialFitAlgorithm
	{
		/// <summary>
		/// The Singular Value Decomposition (SVD) algorithm.
		/// </summary>
		Svd,

		/// <summary>
		/// The QR factorization algorithm.
		/// </summary>
		QR,

		/// <summary>
		/// The Lower-Upper (LU) factorization algorithm.
		/// </summary>
		LU,

		/// <summary>
		/// The Cholesky factorization algorithm.
		/// </summary>
		Cholesky
	}

    /// <summary>
    /// Specifies how to compute the Autocorrelation matrix that is used
    /// to fit a polynomial to the data.
    /// </summary>
	public enum AutocorrelationMatrixMethod
	{
		/// <summary>
		/// Computes the autocorrelation matrix using the autocorrelation method.
		/// </summary>
		Autocorrelation = 0,

		/// <summary>
		/// Computes the autocorrelation matrix using the prewindowed method.
		/// </summary>
		PreWindowed = 1,

		/// <summary>
		/// Computes the autocorrelation matrix using the postwindowed method.
		/// </summary>
		PostWindowed = 2,

		/// <summary>
		/// Computes the autocorrelation matrix using the covariance method.
		/// </summary>
		Covariance = 3,

		/// <summary>
		/// Computes the autocorrelation matrix using the modified covariance method.
		/// </summary>
		ModifiedCovariance = 4
	}
}
