using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Abstract <see cref="EnvoyService"/> that contains an implementation of <see cref="IDistributionBuildTargetSupport"/>.
    /// </summary>
    public abstract class DistributionBuildTargetSupportEnvoyService : EnvoyService, IDistributionBuildTargetSupport
    {
        /// <summary>
        /// Determines whether this service supports a distribution build of the specified <paramref name="distributionContentType" />.
        /// </summary>
        /// <param name="distributionContentType">The <see cref="DistributionContentType" />.</param>
        /// <returns>
        ///   <c>true</c> if the parent <see cref="EnvoyService.Envoy" /> appears in the distribution, otherwise, <c>false</c>.
        /// </returns>
        public abstract bool SupportsDistributionBuild(DistributionContentType distributionContentType);
    }
}
