using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Feature Toggle for turning various native wrapper layers on/off.
	/// </summary>
	public static class NativeDataWrapperFeatureToggle
	{
		/// <summary>
		/// Feature Toggle for Array wrappers.
		/// </summary>
		public static bool EnableArrays
		{
			// On only when unfinished code readiness is allowed.
			get { return CodeReadinessSupport.AllowReadiness(CodeReadiness.Unfinished); }
		}

		/// <summary>
		/// Feature toggle for Waveform wrappers.
		/// </summary>
		public static bool EnableWaveforms
		{
			// Waveforms require arrays; both read the same readiness, so they currently switch
			// together.
			get { return (EnableArrays && CodeReadinessSupport.AllowReadiness(CodeReadiness.Unfinished)); }
		}
	}
}
