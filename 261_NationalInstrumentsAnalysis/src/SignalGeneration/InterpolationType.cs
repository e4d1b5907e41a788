using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.SignalGeneration
{
	/// <summary>
	/// Specifies whether the returned array should be filled with interpolated values.
	/// </summary>
	public enum InterpolationType
	{
		/// <summary>
		/// No interpolation after the transition.  Values for a transition are spaced 2 ^ -cyclesPerTransition 
		/// cycles apart and are repeated overtime.
		/// </summary>
		None = 0,
		
		/// <summary>
		/// Interpolates values between transitions.
		/// </summary>
		Linear = 1
	}
}
