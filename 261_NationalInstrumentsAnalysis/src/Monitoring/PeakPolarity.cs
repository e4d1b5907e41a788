using System.Security.Permissions;

using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Monitoring
{
	/// <summary>
	/// Tells how peak detection should determine which peaks it will notice.
	/// </summary>
	public enum PeakPolarity
    {
        /// <summary>
        /// Indicates that the method should return peaks.
        /// </summary>
		Peaks = 0,

        /// <summary>
        /// Indicates that the method should return valleys.
        /// </summary>
		Valleys = 1
	}
}
