using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
	/// Specifies the method for performing differentiation.
	/// </summary>
	public enum DifferentiationMethod
    {
		/// <summary>
		///  Use second order central difference method for internal elements. First order forward
		///  difference method for the first element and first order backward difference for the last
		///  element for differentiating the input signal.
		/// </summary>
		SecondOrderCentral = 0,

		/// <summary>
		///  Use fourth order central difference method for internal elements. Second order forward 
		///  difference method for the first two elements and second order backward difference for 
		///  the last two elements for differentiating the input signal. This method is usually less 
		///  accurate (in polynomial orders of the input), provided your input signal is a polynomial 
		///  of at most 3rd order, then central difference gives you the exact answer.
		/// </summary>
		FourthOrderCentral = 1,

		/// <summary>
		///  Assume local duality of signal and first order forward difference for differentiating the
		///  input signal.
		/// </summary>
		Forward = 2,

		/// <summary>
		///  Assume local duality of signal and first order backward difference for differentiating 
		///  the input signal.
		/// </summary>
		Backward = 3
	};
}
