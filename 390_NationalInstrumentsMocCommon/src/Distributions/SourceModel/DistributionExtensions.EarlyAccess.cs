using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
	// Moved here from the older version's DistributionExtensions (259's ComponentEditor/SourceModel copy, left out):
	// the newer copy's callers (259's and 390's distribution and component code) name this member.
	public static partial class DistributionExtensions
	{
        #region Early Access

        /// <summary>
        /// Boolean indicating if the Distribution Early Access license is activated.
        /// </summary>
        /// <param name="host">The host to perform the check on.</param>
        /// <returns>
        /// Returns true of the early access flag is true, or a license is activated.
        /// </returns>
        public static bool IsDistributionEarlyAccessActivated(this ICompositionHost host)
        {
            // Either an activated license or an early-access readiness setting enables the
            // feature.
            return host.IsEarlyAccessLicenseActivated() || CodeReadinessSupport.AllowReadiness(CodeReadiness.EarlyAccess);
        }
        #endregion
	}
}
