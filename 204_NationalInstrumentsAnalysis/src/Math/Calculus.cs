using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Analyzes continuous change in samples.
	/// </summary>
	public sealed class Calculus
	{
		private Calculus(){}

		static Calculus()
		{
			new AnalysisLicenser();
		}

		/// <summary>
		/// Calculates definite numeric integration using rectangular,
		/// trapezoidal, or Simpson's integration methods.
		/// </summary>
		/// <param name="inputData">
		/// The input waveform in a 1D double array.
		/// </param>
		/// <param name="dt">
		/// The step size for integration in a double precision floating
		/// point variable.
		/// </param>
		/// <param name="integrationMethod">
		/// Instructs the method to use to calculate the integration in a
		/// variable of type NationalInstruments.Analysis.Math.IntegrationMethod.
		/// </param>
		/// <returns>
		/// The integration value in a double precision floating point
		/// variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double NumericIntegration(double[] inputData, double dt,
			IntegrationMethod integrationMethod)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			// A cast integer can hold a value outside the enum, so the method is validated here
			// before it reaches native code.
			if (!Enum.IsDefined(typeof(IntegrationMethod), integrationMethod))
				throw ExceptionBuilderBase.InvalidEnumArgument("integrationMethod", (int)integrationMethod, typeof(IntegrationMethod));
			double integration;
			// The enum value is passed directly to native code, so its numeric values have to stay
			// as the native routine expects.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc230(inputData, (IntPtr)inputData.Length, dt, integrationMethod, out integration));
			return integration;
		}
	}
}
