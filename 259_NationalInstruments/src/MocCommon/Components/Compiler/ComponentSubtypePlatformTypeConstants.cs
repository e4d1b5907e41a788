using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// The Component subtype for HostPlatform
	/// </summary>
	public static class ComponentSubtypePlatformTypeConstants
	{
        /// <summary>
        /// Component subtype for HostPlatform.
        /// </summary>
		public static readonly string HostPlatform = LocalizationHelpers.NotLocalized("HostPlatform");
		/// <summary>
		/// Component subtype for RealTimePlatform.
		/// </summary>
		public static readonly string RealTimePlatform = LocalizationHelpers.NotLocalized("RealTimePlatform");
		/// <summary>
		/// Component subtype for FpgaPlatform.
		/// </summary>
		public static readonly string FpgaPlatform = LocalizationHelpers.NotLocalized("FpgaPlatform");
		/// <summary>
		/// Component subtype for VireoPlatform.
		/// </summary>
		public static readonly string VireoPlatform = LocalizationHelpers.NotLocalized("VireoPlatform");
	}
}
