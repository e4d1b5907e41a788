using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Analyzes complex waveform signals.
	/// </summary>
	public sealed class ComplexMath
	{
		private ComplexMath(){}

		static ComplexMath()
		{
			new AnalysisLicenser();
		}

		/// <summary>
		/// Performs a complex square root operation.
		/// </summary>
		/// <param name="c">
		/// The complex number contained in a complext data type.
		/// </param>
		/// <returns>
		/// The result of the square root of the complex number.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble SquareRoot(ComplexDouble c)
		{
			double real;
			double imaginary;
			// The parts are passed separately and the result is rebuilt from the two out values; a
			// failure status throws before any result is built.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc50(c.Real, c.Imaginary, out real, out imaginary));
			return new ComplexDouble(real, imaginary);
		}
				
		/// <summary>
		/// Performs a complex base 10 logarithmic operation.
		/// </summary>
		/// <param name="c">
		/// The complex number contained in a complext data type.
		/// </param>
		/// <returns>
		/// The result of the base 10 logarithmic operation.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Log10(ComplexDouble c)
		{
			double real;
			double imaginary;
			// The principal branch and the handling of zero input are decided by the native
			// routine; a failure status throws here.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc45(c.Real, c.Imaginary, out real, out imaginary));
			return new ComplexDouble(real, imaginary);
		}

		/// <summary>
		/// Performs a complex natural logarithmic operation.
		/// </summary>
		/// <param name="c">
		/// The complex number contained in a complext data type.
		/// </param>
		/// <returns>
		/// The result of the natural logarithmic operation.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Log(ComplexDouble c)
		{
			double real;
			double imaginary;
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc44(c.Real, c.Imaginary, out real, out imaginary));
			return new ComplexDouble(real, imaginary);
		}

		/// <summary>
		/// Raises the specified complex number to the specified power.
		/// </summary>
		/// <param name="x">
		/// A complex number contained in a complex data type.
		/// </param>
		/// <param name="y">
		/// A double precision floating point number.
		/// </param>
		/// <returns>
		/// The result of raising the first parameter to power of the second
		/// parameter.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Pow(ComplexDouble x, double y)
		{
			double real;
			double imaginary;
			// The exponent is real only; the base is passed as separate real and imaginary parts.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc48(x.Real, x.Imaginary, y, out real, out imaginary));
			return new ComplexDouble(real, imaginary);
		}

		/// <summary>
		/// Performs a complex exponential operation.
		/// </summary>
		/// <param name="c">
		/// The complex number contained in a complext data type.
		/// </param>
		/// <returns>
		/// The result of the exponential operation.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Exp(ComplexDouble c)
		{
			double real;
			double imaginary;
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc42(c.Real, c.Imaginary, out real, out imaginary));
			return new ComplexDouble(real, imaginary);
		}
	}
}
