/*
 * Converts calls to a fixed set of library VIs, identified by their pseudopath strings, into
 * method calls on the diagram. When the old call's error output was wired, it also adds a property
 * node that takes the "code" item from the new call's "error out" terminal, and maps the old error
 * terminal to that item. NeedScripting answers whether a pseudopath is in the set by exact string
 * comparison against a read-only list, the only state the class holds. ScriptMethodCallAsync
 * resolves the replacement target in GetCallTarget, leaves a placeholder when nothing resolves,
 * and otherwise adds the method call and hands it to SetupMethodCallAndErrorTerminal.
 * ObjectDependencies reports the old call's linked target as a compile dependency, and the class
 * is exported through MEF as an IMethodCallScripter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;
using MethodCall = NationalInstruments.SourceModel.MethodCall;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// The scripter to build nodes when error cluster changed
    /// </summary>
    [Export(typeof(IMethodCallScripter))]
    public class ErrorClusterScripter : IMethodCallScripter
    {
        /// <summary>
        /// These are the pseudopath strings NeedScripting matches against. Each entry is a
        /// "&lt;vilib&gt;:"-prefixed path ending in a .vi file name, written as a verbatim string
        /// so the backslashes need no escaping. List.Contains uses default string equality, which
        /// is ordinal and case-sensitive, so an entry only takes effect if
        /// LVPathHelper.LVPathToString produces exactly the same characters, including case,
        /// separators, spaces and parentheses. The lookup scans the list in order. An entry listed
        /// more than once behaves the same as a single entry, because Contains stops at the first
        /// match. Nothing in the class changes the contents after construction.
        /// </summary>
        private readonly List<string> _errorTerminalChangeList = new List<string>
#region ArrayPsp4.45
                           {
                               @"<vilib>:\gmath\function.llb\Continued Fraction.vi",
                               @"<vilib>:\gmath\function.llb\Binomial Coefficient.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Characteristic Polynomial.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Characteristic Polynomial.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Back Transform Eigenvectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Back Transform Eigenvectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Matrix Balance.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Matrix Balance.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Generalized Eigenvalues and Vectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Generalized Eigenvalues and Vectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Eigenvalues and Vectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Eigenvalues and Vectors.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Lyapunov Equations.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Lyapunov Equations.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Sylvester Equations.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Sylvester Equations.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real QZ Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex QZ Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Hessenberg Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Hessenberg Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Schur Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Schur Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Generalized SVD Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Generalized SVD Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real SVD Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex SVD Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real SVD Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex SVD Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real QR Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex QR Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real QR Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex QR Decomposition.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Cholesky Factorization Rank-1 Update (DBL).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Cholesky Factorization Rank-1 Update (CDB).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Cholesky Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Cholesky Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real LU Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex LU Factorization.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Matrix Logarithm.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Matrix Logarithm.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Matrix Power.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Matrix Power.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Matrix Exp.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Matrix Exp.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Matrix Square Root.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Matrix Square Root.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real Vector Norm.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Vector Norm.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Transpose Matrix.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Conjugate Transpose Matrix.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Real Determinant.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex Determinant.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real PseudoInverse Matrix.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Pseudoinverse Matrix.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Subspaces Angle (1D).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Subspaces Angle (2D 1D).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Subspaces Angle (2D).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Real Inverse Matrix.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex Inverse Matrix.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Real Kronecker Product.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Complex Kronecker Product.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real Matrix Condition Number.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Matrix Condition Number.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Real A x B.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex A x B.vi",
                               @"<vilib>:\Analysis\baseanly.llb\A x Vector.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex A x Vector.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Vector x A.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex Vector x A.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Test Real Matrix Type.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Test Complex Matrix Type.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Real Outer Product.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex Outer Product.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real Matrix Trace.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Matrix Trace.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Real Dot Product.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Complex Dot Product.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real Matrix Rank.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Matrix Rank.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Solve Linear Equations (single right hand).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Solve Linear Equations (multiple right hand).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Solve Complex Linear Equations (single right hand).vi",
                               @"<vilib>:\Analysis\7linalg.llb\Solve Complex Linear Equations (multiple right hand).vi",
                               @"<vilib>:\Analysis\_algsub.llb\Real Matrix Norm.vi",
                               @"<vilib>:\Analysis\_algsub.llb\Complex Matrix Norm.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Create Real Matrix From Eigenvalues.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Create Special Real Matrix.vi",
                               @"<vilib>:\Analysis\7linalg.llb\Create Special Complex Matrix.vi",
                               @"<vilib>:\Analysis\6fits.llb\Cubic Spline Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\1D B-Spline Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\nD B-Spline Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\General Linear Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\General Polynomial Fit.vi",
                               @"<vilib>:\gmath\opti.llb\Fitting on a Sphere.vi",
                               @"<vilib>:\Analysis\6fits.llb\Logarithm Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\Gaussian Peak Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\Power Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\Exponential Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\Linear Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\General Polynomial Fit Coefficients.vi",
                               @"<vilib>:\Analysis\6fits.llb\Logarithm Fit Coefficients.vi",
                               @"<vilib>:\Analysis\6fits.llb\Power Fit Coefficients.vi",
                               @"<vilib>:\Analysis\6fits.llb\Exponential Fit Coefficients.vi",
                               @"<vilib>:\Analysis\6fits.llb\Linear Fit Coefficients.vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Polynomial).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Polynomial).vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Log).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Log).vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Gauss).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Gauss).vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Power).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Power).vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Exp).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Exp).vi",
                               @"<vilib>:\Analysis\6fits.llb\Confidence Interval (Linear).vi",
                               @"<vilib>:\Analysis\6fits.llb\Prediction Interval (Linear).vi",
                               @"<vilib>:\Analysis\6fits.llb\Goodness of Fit.vi",
                               @"<vilib>:\Analysis\6fits.llb\Remove Outliers (Range).vi",
                               @"<vilib>:\Analysis\6fits.llb\Remove Outliers (Index).vi",
                               @"<vilib>:\gmath\interp.llb\Create Mesh Grid (2D) (x,y arrays).vi",
                               @"<vilib>:\gmath\interp.llb\Create Mesh Grid (2D) (x array).vi",
                               @"<vilib>:\Analysis\5stat.llb\Spline Interpolation.vi",
                               @"<vilib>:\Analysis\5stat.llb\Spline Interpolant.vi",
                               @"<vilib>:\Analysis\5stat.llb\Rational Interpolation.vi",
                               @"<vilib>:\Analysis\5stat.llb\Polynomial Interpolation.vi",
                               @"<vilib>:\gmath\interp.llb\Interpolate 1D Fourier.vi",
                               @"<vilib>:\gmath\interp.llb\Evaluate Interpolating Polynomial.vi",
                               @"<vilib>:\gmath\interp.llb\Create Interpolating Polynomial.vi",
                               @"<vilib>:\gmath\interp.llb\Hermite Interpolation 1D.vi",
                               @"<vilib>:\gmath\interp.llb\Spline Interpolation 1D.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Integral x(t).vi",
                               @"<vilib>:\Analysis\8numeric.llb\Uneven Numeric Integration.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Derivative x(t).vi",
                               @"<vilib>:\Analysis\8numeric.llb\1D Numeric Integration.vi",
                               @"<vilib>:\Analysis\8numeric.llb\2D Numeric Integration.vi",
                               @"<vilib>:\Analysis\8numeric.llb\3D Numeric Integration.vi",
                               @"<vilib>:\Analysis\8numeric.llb\1D Quadrature (VI).vi",
                               @"<vilib>:\Analysis\8numeric.llb\1D Quadrature (Formula).vi",
                               @"<vilib>:\Analysis\8numeric.llb\2D Quadrature (VI).vi",
                               @"<vilib>:\Analysis\8numeric.llb\2D Quadrature (Formula).vi",
                               @"<vilib>:\Analysis\8numeric.llb\3D Quadrature (VI).vi",
                               @"<vilib>:\Analysis\8numeric.llb\3D Quadrature (Formula).vi",
                               @"<vilib>:\gmath\statdist.llb\st_Percentiles (scalar).vi",
                               @"<vilib>:\gmath\statdist.llb\st_Percentiles (array).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Unimode.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Multimode.vi",
                               @"<vilib>:\Analysis\5stat.llb\RMS (DBL).vi",
                               @"<vilib>:\Analysis\5stat.llb\RMS (CDB).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Mean (DBL).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Mean (CDB).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Median.vi",
                               @"<vilib>:\Analysis\5stat.llb\Moment about Mean.vi",
                               @"<vilib>:\Analysis\5stat.llb\MSE.vi",
                               @"<vilib>:\gmath\statdist.llb\Measures of Spread.vi",
                               @"<vilib>:\gmath\statdist.llb\Skewness and Kurtosis.vi",
                               @"<vilib>:\gmath\statdist.llb\Measures of Mean.vi",
                               @"<vilib>:\gmath\statdist.llb\Wilcoxon Signed-Rank Test (mean).vi",
                               @"<vilib>:\gmath\statdist.llb\Wilcoxon Signed-Rank Test (paired samples).vi",
                               @"<vilib>:\gmath\statdist.llb\Sign Test (median).vi",
                               @"<vilib>:\gmath\statdist.llb\Sign Test (paired samples).vi",
                               @"<vilib>:\gmath\statdist.llb\Bernoulli Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Binomial Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Geometric Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Hypergeometric Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Neg Binomial Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Poisson Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform (Discrete) Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Bernoulli Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Binomial Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Geometric Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Hypergeometric Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Neg Binomial Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Poisson Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Random Permutation.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform (Discrete) Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Bernoulli PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Binomial PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Geometric PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Hypergeometric PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Neg Binomial PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Poisson PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform (Discrete) PF.vi",
                               @"<vilib>:\gmath\statdist.llb\Bernoulli Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Binomial Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Geometric Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Hypergeometric Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Neg Binomial Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Poisson Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform (Discrete) Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Bernoulli CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Binomial CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Geometric CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Hypergeometric CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Neg Binomial CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Poisson CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform (Discrete) CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Beta Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared (Non-Central) Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Exp Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Extreme Value Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\F Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Gamma Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Laplace Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Logistic Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Lognormal Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Normal Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Pareto Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Rayleigh Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Student t Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Triangular Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform Moments.vi",
                               @"<vilib>:\gmath\statdist.llb\Beta Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Cauchy Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared (Non-Central) Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Exp Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Extreme Value Random.vi",
                               @"<vilib>:\gmath\statdist.llb\F Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Gamma Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Laplace Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Logistic Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Lognormal Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Normal Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Pareto Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Rayleigh Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Student t Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Triangular Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform Random.vi",
                               @"<vilib>:\gmath\statdist.llb\Beta PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Cauchy PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared (Non-Central) PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Exp PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Extreme Value PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\F PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Gamma PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Laplace PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Logistic PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Lognormal PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Normal PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Pareto PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Rayleigh PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Student t PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Triangular PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform PDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Beta Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Cauchy Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared (Non-Central) Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Exp Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Extreme Value Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\F Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Gamma Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Laplace Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Logistic Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Lognormal Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Normal Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Pareto Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Rayleigh Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Student t Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Triangular Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform Inverse CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Beta CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Cauchy CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Chi-Squared (Non-Central) CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Exp CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Extreme Value CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\F CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Gamma CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Laplace CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Logistic CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Lognormal CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Normal CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Pareto CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Rayleigh CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Student t CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Triangular CDF.vi",
                               @"<vilib>:\gmath\statdist.llb\Uniform CDF.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Ramp Pattern by Samples.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Ramp Pattern by Delta.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Periodic Sinc Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Impulse Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Pulse Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Sinc Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Triangle Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Gaussian Monopulse.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Sine Pattern.vi",
                               @"<vilib>:\Analysis\1siggen.llb\Gaussian Modulated Sine Pattern.vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Auto Correlation (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Auto Correlation (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Auto Correlation (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Auto Correlation (CDB).vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (DBL).vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (CDB).vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (I32).vi",
                               @"<vilib>:\Analysis\2dsp.llb\AutoCorrelation Matrix (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\AutoCorrelation Matrix (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Cross Correlation (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Cross Correlation (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Cross Correlation (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Cross Correlation (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Digital Reversed Order (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Digital Reversed Order (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Digital Reversed Order (I32).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Quick Scale 1D.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Quick Scale 2D.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Upsample (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Upsample (CDB).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Normalize Vector.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Normalize Matrix.vi",
                               @"<vilib>:\Analysis\baseanly.llb\Unit Vector (DBL).vi",
                               @"<vilib>:\Analysis\baseanly.llb\Unit Vector (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Decimate (single shot, DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Decimate (single shot, CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Convolution (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Convolution (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Convolution (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Convolution (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Y[i]=Clip{X[i]}.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Unwrap Phase.vi",
                               @"<vilib>:\Analysis\8numeric.llb\Peak Detector.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Deconvolution.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Y[i]=X[i-n].vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (DBL) (obs 2012).vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (CDB) (obs 2012).vi",
                               @"<vilib>:\Analysis\1siggen.llb\Riffle Array (I32) (obs 2012).vi",
                               @"<vilib>:\Analysis\8numeric.llb\Peak Detector (obs 2010).vi",
                               @"<vilib>:\Analysis\4window.llb\General Cosine Window (CDB).vi",
                               @"<vilib>:\Analysis\4window.llb\General Cosine Window (DBL).vi",
                               @"<vilib>:\Analysis\4window.llb\Window Properties by Coef.vi",
                               @"<vilib>:\Analysis\4window.llb\Window Properties by Name.vi",
                               @"<vilib>:\Analysis\3filter.llb\Mathematical Morphological Filter.vi",
                               @"<vilib>:\Analysis\3filter.llb\Median Filter.vi",
                               @"<vilib>:\Analysis\3filter.llb\Savitzky-Golay Filter (DBL).vi",
                               @"<vilib>:\Analysis\3filter.llb\Savitzky-Golay Filter (CDB).vi",
                               @"<vilib>:\Analysis\3filter.llb\Savitzky-Golay Filter Coefficients.vi",
                               @"<vilib>:\Analysis\3filter.llb\FIR Narrowband Filter (DBL).vi",
                               @"<vilib>:\Analysis\3filter.llb\FIR Narrowband Filter (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Cross Power (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Cross Power (CDB).vi",
                               @"<vilib>:\gmath\trans.llb\Buneman Frequency Estimator.vi",
                               @"<vilib>:\gmath\trans.llb\WVD Spectrogram.vi",
                               @"<vilib>:\gmath\trans.llb\STFT Spectrograms.vi",
                               @"<vilib>:\gmath\trans.llb\Unevenly Sampled Signal Spectrum.vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Inverse DST.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Inverse DST.vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D Inverse DCT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Inverse DCT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Inverse Real FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Inverse Complex FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Inverse Real FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Inverse Complex FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Chirp Z Transform (DBL).vi",
                               @"<vilib>:\Analysis\2dsp.llb\Chirp Z Transform (CDB).vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D DST.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D DST.vi",
                               @"<vilib>:\Analysis\2dsp.llb\1D DCT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D DCT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Real FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Complex FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Real FFT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\2D Complex FFT.vi",
                               @"<vilib>:\gmath\trans.llb\Wavelet Transform Daubechies4 Inverse.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Inverse Chirp Z Transform.vi",
                               @"<vilib>:\gmath\trans.llb\Walsh Hadamard Inverse.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Inverse FHT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Inverse Fast Hilbert Transform.vi",
                               @"<vilib>:\gmath\trans.llb\Laplace Transform Real.vi",
                               @"<vilib>:\gmath\trans.llb\Wavelet Transform Daubechies4.vi",
                               @"<vilib>:\gmath\trans.llb\Walsh Hadamard.vi",
                               @"<vilib>:\Analysis\2dsp.llb\FHT.vi",
                               @"<vilib>:\Analysis\2dsp.llb\Fast Hilbert Transform.vi",
                               @"<vilib>:\Analysis\coordinate.llb\Cross Product.vi",
                               @"<vilib>:\Analysis\coordinate.llb\2D Cartesian Coordinate Rotation (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\2D Cartesian Coordinate Rotation (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\2D Cartesian Coordinate Shift (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\2D Cartesian Coordinate Shift (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Shift (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Shift (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Coordinate Conversion (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Coordinate Conversion (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Rotation (Euler) (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Rotation (Euler) (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Rotation (Direction) (Scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\3D Cartesian Coordinate Rotation (Direction) (Array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Absolute Angle Difference (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Absolute Angle Difference (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Angle Rotation with Same Angle (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Angle Rotation (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Angle Rotation (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Bisect Angle (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Bisect Angle (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Check for Included Angle (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Check for Included Angle (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Complementary Angle (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Complementary Angle (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Cross Product.vi",
                               @"<vilib>:\Analysis\coordinate.llb\Direction Cosines To Euler Angles.vi",
                               @"<vilib>:\Analysis\coordinate.llb\Euler Angles To Direction Cosines.vi",
                               @"<vilib>:\Analysis\coordinate.llb\Supplementary Angle (array).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Supplementary Angle (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Wrap Angle (scalar).vi",
                               @"<vilib>:\Analysis\coordinate.llb\Wrap Angle (array).vi",
                               @"<vilib>:\Analysis\geometry.llb\Delaunay Triangulation.vi",
                               @"<vilib>:\Analysis\geometry.llb\Polygon Area.vi",
                               @"<vilib>:\Analysis\geometry.llb\Point in Polygon (Scalar).vi",
                               @"<vilib>:\Analysis\geometry.llb\Point in Polygon (Array).vi",
                               @"<vilib>:\Analysis\geometry.llb\Polygon Centroid.vi",
                               @"<vilib>:\Analysis\geometry.llb\Voronoi Diagram.vi",
                               @"<vilib>:\Analysis\geometry.llb\Convex Hull.vi",
                               @"<vilib>:\Analysis\geometry.llb\Convex Polygon Intersection.vi",
                               @"<vilib>:\gmath\1dexplo.llb\Differentiation.vi",
                               @"<vilib>:\gmath\1dexplo.llb\Eval Polar to Rect Optimal Step.vi",
                               @"<vilib>:\gmath\1dexplo.llb\Eval X-Y(t) Optimal Step.vi",
                               @"<vilib>:\gmath\1dexplo.llb\Eval y=f(x) Optimal Step.vi",
                               @"<vilib>:\gmath\1dexplo.llb\Limit.vi",
                               @"<vilib>:\Analysis\BLAS.llb\dtrsm - Solve Linear Eqs (Triangle, multiple) (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\ztrsm - Solve Linear Eqs (Triangle, multiple) (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zher2k - Hermitian Matrix Rank-2k Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zherk - Hermitian Matrix Rank-k Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsyr2k - Symmetric Matrix Rank-2k Update (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zsyr2k - Symmetric Matrix Rank-2k Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsyrk - Symmetric Matrix Rank-k Update (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zsyrk - Symmetric Matrix Rank-k Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dtrmm - Triangle Matrix-Matrix Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\ztrmm - Triangle Matrix-Matrix Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zhemm - Hermitian Matrix-Matrix Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsymm - Symmetric Matrix-Matrix Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zsymm - Symmetric Matrix-Matrix Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dgemm - General Matrix-Matrix Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zgemm - General Matrix-Matrix Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dtrsv - Solve Linear Eqs (Triangle, single) (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\ztrsv - Solve Linear Eqs (Triangle, single) (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zgerc - General Matrix Rank-1 Update with Conjugation (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zgeru - General Matrix Rank-1 Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dger - General Matrix Rank-1 Update (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zher2 - Hermitian Matrix Rank-2 Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zher - Hermitian Matrix Rank-1 Update (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsyr2 - Symmetric Matrix Rank-2 Update (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsyr - Symmetric Matrix Rank-1 Update (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dtrmv - Triangle Matrix-Vector Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\ztrmv - Triangle Matrix-Vector Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zhemv - Hermitian Matrix-Vector Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dsymv - Symmetric Matrix-Vector Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dgemv - General Matrix-Vector Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zgemv - General Matrix-Vector Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\idamin - Min Element Index (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\izamin - Min Element Index (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\idamax - Max Element Index (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\izamax - Max Element Index (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\drotg - Givens Rotation Parameters (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zrotg - Givens Rotation Parameters (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\drot - Givens Rotation (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zdrot - Givens Rotation (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\drotmg - Fast Givens Rotation Parameters (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\drotm - Fast Givens Rotation (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dswap - Vector Swap (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zswap - Vector Swap (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dcopy - Vector Copy (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zcopy - Vector Copy (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dasum - Absolute Values Sum (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dzasum - Absolute Values Sum (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dnrm2 - Vector 2-Norm (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\dznrm2 - Vector 2-Norm (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\daxpy - Scalar-Vector Product (DBL).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zaxpy - Scalar-Vector Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zdotc - Dot Product with Conjugation (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\zdotu - Dot Product (CDB).vi",
                               @"<vilib>:\Analysis\BLAS.llb\ddot - Dot Product (DBL).vi",
                               @"<vilib>:\ptbypt\Filters.llb\Equi-Ripple LowPass PtByPt.vi",
                               @"<vilib>:\ptbypt\Filters.llb\Equi-Ripple BandPass PtByPt.vi",
                               @"<vilib>:\ptbypt\Filters.llb\Median Filter PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Savitzky Golay Filter PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Threshold Detector PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\AC & DC Estimator PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Y[i]=Clip{X[i]} PtByPt.vi",
                               @"<vilib>:\ptbypt\Array Operations.llb\Normalize Vector PtByPt.vi",
                               @"<vilib>:\ptbypt\Array Operations.llb\Quick Scale 1D PtByPt.vi",
                               @"<vilib>:\ptbypt\Array Operations.llb\Unit Vector PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Y[i]=X[i-n] PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\CrossCorrelation PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\AutoCorrelation PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Deconvolution PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Convolution PtByPt.vi",
                               @"<vilib>:\ptbypt\Signal Generation.llb\Periodic Random Noise PtByPt.vi",
                               @"<vilib>:\ptbypt\Other Functions.llb\Sort 1D Array PtByPt.vi",
                               @"<vilib>:\ptbypt\Probability & Statistics.llb\Median PtByPt.vi",
                               @"<vilib>:\ptbypt\Probability & Statistics.llb\Mean PtByPt.vi",
                               @"<vilib>:\ptbypt\Probability & Statistics.llb\Moment about Mean PtByPt.vi",
                               @"<vilib>:\ptbypt\Probability & Statistics.llb\MSE PtByPt.vi",
                               @"<vilib>:\ptbypt\Probability & Statistics.llb\RMS PtByPt.vi",
                               @"<vilib>:\ptbypt\Other Functions.llb\Data Queue PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Real FFT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Inverse Real FFT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Complex FFT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Inverse Complex FFT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Fast Hilbert Transform PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Inverse Fast Hilbert Transform PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\FHT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Inverse FHT PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Walsh Hadamard PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Walsh Hadamard Inverse PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Wavelet Transform Daubechies4 PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Wavelet Transform Daubechies4 Inverse PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Transfer Function PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Impulse Response Function PtByPt.vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Buneman Frequency Estimator PtByPt.vi",
                               @"<vilib>:\ptbypt\Linear Algebra.llb\Dot Product PtByPt.vi",
                               @"<vilib>:\ptbypt\Linear Algebra.llb\Outer Product PtByPt.vi",
                               @"<vilib>:\ptbypt\Linear Algebra.llb\Complex Outer Product PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Derivative x(t) PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Integral x(t) PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Linear Fit PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Linear Fit Coefficients PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\General Polynomial Fit PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Exponential Fit Coefficients PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Exponential Fit PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Polynomial Interpolation PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Rational Interpolation PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Spline Interpolant PtByPt.vi",
                               @"<vilib>:\ptbypt\Fitting.llb\Spline Interpolation PtByPt.vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\AutoCorrelation PtByPt (obs 85).vi",
                               @"<vilib>:\ptbypt\Time Domain.llb\Deconvolution PtByPt (obs 85).vi",
                               @"<vilib>:\ptbypt\Frequency Domain.llb\Walsh Hadamard PtByPt (obs 85).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Create Polynomial From PFE.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Partial Fraction Expansion.vi",
                               @"<vilib>:\Analysis\polynomials.llb\nth Derivative of Rational Polynomial (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\nth Derivative of Rational Polynomial (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Rational Polynomial Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Rational Polynomial Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Remove Residue from Denominator (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Remove Residue from Denominator (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Normalize with Lowest Den Term (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Normalize with Lowest Den Term (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Normalize with Highest Den Term (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Normalize with Highest Den Term (CDB).vi",
                               @"<vilib>:\gmath\opti.llb\Pade Approximation.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Positive Feedback with Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Positive Feedback with Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Positive Feedback with Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Positive Feedback with Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Negative Feedback with Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Negative Feedback with Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Divide Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Divide Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Multiply Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Multiply Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Subtract Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Subtract Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Add Rational Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Add Rational Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Legendre Polynomial.vi",
                               @"<vilib>:\gmath\function.llb\Chebyshev Polynomial.vi",
                               @"<vilib>:\gmath\function.llb\Bessel Polynomial.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Create Orthogonal Polynomial.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomial Eigenvalues and Vectors (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomial Eigenvalues and Vectors (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Create Polynomial From PFE.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Partial Fraction Expansion.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Evaluate Polynomial with Matrix (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Evaluate Polynomial with Matrix (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Scalar Polynomial Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Scalar Polynomial Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Polynomial Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Polynomial Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\2D Polynomial Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\2D Polynomial Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Linear Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\1D Linear Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\2D Linear Evaluation (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\2D Linear Evaluation (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Order of Polynomial (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Order of Polynomial (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Remove Zero Coefficients (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Remove Zero Coefficients (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Create Polynomial From Roots (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Create Polynomial From Roots (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Unique Numbers and Multiplicity (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Unique Numbers and Multiplicity (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Sort Complex Numbers.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Roots Classification.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomial Real Zeros Counter.vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomial Roots (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomial Roots (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Integral of Polynomial over [a,b].vi",
                               @"<vilib>:\Analysis\polynomials.llb\Indefinite Integral of Polynomial (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Indefinite Integral of Polynomial (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\nth Derivative of Polynomial (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\nth Derivative of Polynomial (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\LCM of P(x) and Q(x) (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\LCM of P(x) and Q(x) (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\GCD of P(x) and Q(x) (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\GCD of P(x) and Q(x) (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomials Composition (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Polynomials Composition (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Divide Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Divide Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Multiply Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Multiply Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Subtract Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Subtract Polynomials (CDB).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Add Polynomials (DBL).vi",
                               @"<vilib>:\Analysis\polynomials.llb\Add Polynomials (CDB).vi",
                               @"<vilib>:\gmath\ode.llb\ODE Linear System Symbolic.vi",
                               @"<vilib>:\gmath\ode.llb\ODE Linear nth Order Symbolic.vi",
                               @"<vilib>:\gmath\opti.llb\Chebyshev Approximation.vi",
                               @"<vilib>:\gmath\opti.llb\Downhill Simplex nD.vi",
                               @"<vilib>:\gmath\opti.llb\Conjugate Gradient nD.vi",
                               @"<vilib>:\gmath\opti.llb\Golden Section 1D.vi",
                               @"<vilib>:\gmath\opti.llb\Brent with Derivatives 1D.vi",
                               @"<vilib>:\gmath\opti.llb\Linear Programming Simplex Method.vi"
                           };
#endregion
        /// <summary>
        /// Script the error cluster change
        /// </summary>
        /// <param name="context">The basic object conversion context</param>
        /// <param name="subVICall">the node need to change</param>
        public async Task ScriptMethodCallAsync(BasicObjectConversionContext context, InstrumentUse subVICall)
        {
            // This is declared without a value because GetCallTarget assigns it through an out
            // parameter. C# definite assignment guarantees that both locals hold values before the
            // IsEmpty check reads them.
            INodeTerminalMapper terminalMapper;
            // This stays QualifiedName.Empty whenever no usable mapping is found. That empty value
            // is the only signal the code below uses to decide between a placeholder and a real
            // method call.
            QualifiedName targetName;

            // Looks up the replacement target from the old call's pseudopath or absolute path, its
            // link's qualified name and the major part of its API version. On every failure path,
            // both outputs come back with the defaults GetCallTarget sets first: an empty name and
            // a null mapper. Only the name therefore needs checking afterwards.
            GetCallTarget(context.Host, subVICall, out targetName, out terminalMapper);
            // IsEmpty covers both ways the lookup can fail: there is no file mapping for the call,
            // or the mapping's selected target is not a FileQualifiedNameTarget. In both cases
            // terminalMapper is still null. This check must therefore stay ahead of anything that
            // uses the mapper, because SetupMethodCallAndErrorTerminal calls methods on it.
            if (targetName.IsEmpty)
            {
                // If we can't find the target, just leave a placeholder node.
                subVICall.ReplaceWithPlaceholderNode(context, subVICall.Linkref.QualifiedName.Last,
                    ConversionMessageFactory.ErrorResolvingSubVI(subVICall.Linkref.QualifiedName.Last));
                // Returning here means no method call is added, so an unresolved call ends up as a
                // placeholder node only. The placeholder is labeled with the Last element of the
                // old link's qualified name, and the same element is passed into the resolution
                // error message attached to it.
                return;
            }

            // This is the name of the new call's error output parameter. It is used in two ways:
            // as the method parameter terminal looked up on the new call, and as the value
            // compared against the terminal mapper's pairs. Both sides must use exactly this
            // spelling for the error handling to happen.
            var errorTerminalId = "error out";
            // Adds a method call for the resolved target, on behalf of the old call, and awaits
            // the result. The result may be null. In that case this method ends without mapping
            // any terminals and without logging a message of its own.
            var methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, subVICall, targetName);
            // Only a non-null method call goes on to terminal setup; a null result leaves the old
            // call's terminals unmapped.
            if (methodCall != null)
            {
                // The old InstrumentUse is passed as the old node, so its terminals can be mapped
                // onto the new call. The mapper built in GetCallTarget supplies the pairing
                // between old terminals and new terminal names.
                SetupMethodCallAndErrorTerminal(context, methodCall, terminalMapper, subVICall, errorTerminalId);
            }

        }

        /// <summary>
        /// Resolves the replacement for one classic subVI call. It queries the host's
        /// MappingManager export with the call's path, its link's qualified name and the integer
        /// major version, then picks a target from the mapping. Only when that target is a
        /// FileQualifiedNameTarget does it return the target's qualified name together with a
        /// terminal mapper built from the old call and the target's mutation. Every other outcome
        /// leaves targetName empty and terminalMapper null, which ScriptMethodCallAsync treats as
        /// unresolved.
        /// </summary>
        private void GetCallTarget(ICompositionHost host, InstrumentUse subVICall, out QualifiedName targetName,
                                              out INodeTerminalMapper terminalMapper)
        {
            // The defaults are assigned first, so every path that does not find a target reports
            // "not found". C# also requires out parameters to be assigned on all paths before the
            // method returns.
            terminalMapper = null;
            // Empty is the value the caller tests with IsEmpty to detect an unresolved call.
            targetName = QualifiedName.Empty;

            // This is filled by TryFindFileMapping and is only read when that call returns true.
            MappingTarget mappingTarget;
            // Only the major component of APIVersion is passed, cast to int. Minor and later parts
            // of the version therefore play no part in choosing a mapping here, so two calls that
            // differ only in those parts resolve the same way.
            if (host.GetSharedExportedValue<MappingManager>().
                TryFindFileMapping(subVICall.TargetAsPseudopathOrAbsolutePath, subVICall.Linkref.QualifiedName,
                (int)subVICall.APIVersion.Major, out mappingTarget))
            {
                // SelectTarget is called with true. The `as` cast turns a selected target of any
                // other type into null instead of throwing, so mappings to other kinds of targets
                // fall through to the empty-result path.
                var vicallTarget = VICallTargetGroup.SelectTarget(mappingTarget, true) as FileQualifiedNameTarget;

                // The outputs are only filled in when a file-qualified target was selected;
                // otherwise the defaults from the top of the method stand.
                if (vicallTarget != null)
                {
                    // A target whose Mutation is null, or is not a NodeMutation, gets a mutation
                    // newly created with ElementCreateInfo.ForNew. The mapper therefore receives
                    // either the target's own NodeMutation or a fresh one, never the null that a
                    // failed cast would produce.
                    var mutation = vicallTarget.Mutation as NodeMutation ?? NodeMutation.Create(ElementCreateInfo.ForNew);
                    // This mapper, built from the old call and the mutation, is what
                    // SetupMethodCallAndErrorTerminal later uses in two ways. It passes it to the
                    // node-wide terminal mapping, and it asks it for terminal pairs to find the
                    // old terminal that corresponds to "error out".
                    terminalMapper = new NodeMutationTerminalMapperByName(subVICall, mutation);
                    // The name is assigned last, after the mapper has been constructed. A
                    // non-empty name is therefore only reported together with a mapper, which is
                    // what lets the caller check just the name.
                    targetName = vicallTarget.QualifiedName;
                }
            }
        }

        /// <summary>
        /// Finishes a method call that has just been added to the diagram. If the call has an
        /// "error out" parameter terminal, it first maps all of the old node's terminals onto the
        /// new call through the mapper, then finds the pair whose value is that terminal name. If
        /// the matching old terminal was wired, it places a property node for "code" to the right
        /// of the call, wires "error out" into it, and maps the old terminal to that property item.
        /// If the call has no such terminal, it logs an insertion error and maps nothing.
        /// </summary>
        private static void SetupMethodCallAndErrorTerminal(BasicObjectConversionContext context,
            MethodCall methodCall,
            INodeTerminalMapper terminalMapper,
            Heap.Node oldNode,
            string errorTerminalId)
        {
            // Receives the new call's error output terminal. Its DataType later sets the property
            // node's type, and it is the source end of the wire added below.
            NodeTerminal errorTerminalByString;
            // All mapping happens inside this branch. A target without an "error out" parameter
            // therefore ends up with none of the old node's terminals mapped, not just the error
            // terminal.
            if (methodCall.TryGetMethodParameterTerminal(errorTerminalId, out errorTerminalByString))
            {
                // Maps the old node's terminals onto the method call as the mapper pairs them.
                // This runs before the special handling of the error terminal, so the mapping for
                // the old error terminal further down is recorded after this general one.
                context.TerminalMapping.CreateTerminalMappingForNode(oldNode, methodCall, terminalMapper);
                // Each pair's Key is used below to index the old node's Terminals, and each pair's
                // Value is compared with the new terminal name. Each pair therefore links one old
                // terminal to one terminal id on the new call.
                var pairs = terminalMapper.GetTerminalPairs();
                // Any guards the First call below, which would throw InvalidOperationException if
                // no pair had the value "error out". When the mapper has no such pair, the general
                // mapping above is all that happens, and no property node is created.
                if (pairs.Any(pair => pair.Value == errorTerminalId))
                {
                    // If several pairs share the value "error out", only the first in enumeration
                    // order is used for the property node and its mapping.
                    var terminalPairByString = pairs.First(pair => pair.Value == errorTerminalId);
                    // A non-null OwnerSignal means the old error output was wired to something. An
                    // unwired error output gets no property node, so nothing extra is placed on
                    // the diagram in that case. The mapper's keys are expected to be valid indices
                    // into the old node's Terminals.
                    if (oldNode.Terminals[terminalPairByString.Key].OwnerSignal != null)
                    {
                        // The property node is created with the data type of the new "error out"
                        // terminal, so the property item set below is resolved against that type
                        // rather than any type from the old node.
                        var code = ClassicConversionHelpers.CreatePropertyNode(context, errorTerminalByString.DataType);
                        // The node is placed 35 units below the method call's top edge. For a call
                        // with Bounds.Top 100, it sits at Top 135.
                        code.Top = methodCall.Bounds.Top + 35;
                        // The node's left edge is flush with the call's right edge. For
                        // Bounds.Right 250, Left is 250.
                        code.Left = methodCall.Bounds.Right;
                        // The width is fixed at 60. In the example above, the node spans
                        // horizontally from 250 to 310, whatever size the method call has.
                        code.Width = 60;
                        // ElementAt(0) takes the first property item terminal in semantic order,
                        // and it throws ArgumentOutOfRangeException if the node has none.
                        var propertyItemTerminal = code.PropertyItemTerminalsInSemanticOrder.ElementAt(0);
                        // Names this item "code". This item is the terminal that the old error
                        // output is mapped to below, so it becomes the old output's counterpart.
                        propertyItemTerminal.Property = new PropertyItem("code");
                        // The node is added to the method call's own diagram before any wiring, so
                        // the WireWithin call that follows connects two nodes on the same diagram.
                        methodCall.OwningDiagram.AddNode(code);
                        // Connects "error out" to the property node's first input terminal. First
                        // throws InvalidOperationException if the node has no input terminals.
                        methodCall.OwningDiagram.WireWithin(errorTerminalByString, code.InputTerminals.First());
                        // Maps the old node's wired error terminal to the "code" property item.
                        // Whatever later consumes the terminal mappings then finds the property
                        // item as the counterpart of the old error output. This mapping is
                        // recorded after the node-wide one made above.
                        context.TerminalMapping.CreateTerminalMapping(oldNode.Terminals[terminalPairByString.Key],
                            propertyItemTerminal);
                    }
                }
            }
            else
            {
                // Reached when the resolved target has no "error out" parameter. The method call
                // already added to the diagram stays there, but none of the old node's terminals
                // are mapped to it.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorInsertingNode());
            }
        }

        /// <summary>
        /// This method could be used to check whether a certain method match the pseudoPath
        /// </summary>
        public bool NeedScripting(LVPath methodCallPseudopath)
        {
            // Converts the path to its string form and looks it up in the list. Only an exact,
            // case-sensitive match returns true. For example, a path whose string form is
            // <vilib>:\Analysis\2dsp.llb\Real FFT.vi matches, while the same text with different
            // capitalization does not.
            return _errorTerminalChangeList.Contains(LVPathHelper.LVPathToString(methodCallPseudopath));
        }

        /// <summary>
        /// Reports what the old call depends on: a single TargetedDependency built from its link's
        /// path and qualified name. The dependency is marked DependencyType.Compile and carries the
        /// value returned by the call's GetSubVIMoc.
        /// </summary>
        public IEnumerable<FileDependency> ObjectDependencies(ICompositionHost host, BasicObject obj)
        {
            // This is a direct cast, so an object that is not an InstrumentUse throws
            // InvalidCastException rather than producing an empty sequence. Callers are expected
            // to pass only objects this scripter handles.
            InstrumentUse subVICall = (InstrumentUse)obj;
            // Both the path and the qualified name come from the old call's link, not from the
            // mapping used in GetCallTarget. The dependency therefore refers to the original
            // target, whether or not a replacement would resolve.
            var targetLink = subVICall.Linkref;
            // MakeEnumerable wraps the single dependency as the returned sequence.
            return EnumerableExtensions.MakeEnumerable(new TargetedDependency(targetLink.Path,
                                                                              targetLink.QualifiedName,
                                                                              DependencyType.Compile,
                                                                              subVICall.GetSubVIMoc()));
        }
    }
}
