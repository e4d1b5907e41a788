using System;
using System.ComponentModel;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Specifies the integration method used to integrate the waveform. 
	/// </summary>
    public enum IntegrationMethod
	{
		/// <summary>
		/// Integrate using the trapezoidal method, which is a second-order integration method.
		/// </summary>
        [Obsolete("Use the TrapezoidalRule enumeration value to achieve the same functionality.")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		TrapeziodalRule = 0,

        /// <summary>
        /// Integrate using the trapezoidal method, which is a second-order integration method.
        /// </summary>
        TrapezoidalRule = 0,

		/// <summary>
		/// Integrate using the Simpson's one-third rule, which is a third-order integration method. This method does
		/// not evenly space the data points, so the charting of the waveform shows unevenly spaced points. Order is
		/// calculated by the method.
		/// </summary>
		SimpsonsRule = 1,
		
		/// <summary>
		/// Integrate using the Simpson's three-eighths rule, which is a fourth-order integration method. This method
		/// does not evenly space the data points, so the charting of the waveform shows unevenly spaced points. Order is
		/// calculated by the method.
		/// </summary>
		Simpsons3by8Rule = 2,

		/// <summary>
		/// Integrate using the Boole's rule, which is a sixth-order integration method. This method
		/// does not evenly space the data points, so the charting of the waveform shows unevenly spaced points. Order is
		/// calculated by the method.
		///
		/// The sample count must be a multiple of four for this method to be used. Otherwise, this method switches to
		/// the trapezoidal method for the last interval only.
		///
		/// If the sample count is not a multiple of four plus one, it switches to the Simpson's rule for the last three points.
		/// </summary>
		BodeRule = 3
	}
}
