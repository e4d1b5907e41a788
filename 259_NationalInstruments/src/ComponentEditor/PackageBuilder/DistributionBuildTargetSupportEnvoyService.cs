using System;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Abstract <see cref="EnvoyService"/> that contains an implementation of <see cref="IDistributionBuildTargetSupport"/>.
    /// </summary>
    public abstract class DistributionBuildTargetSupportEnvoyService : EnvoyService, IDistributionBuildTargetSupport,
        MocCommon.Distributions.SourceModel.IDistributionBuildTargetSupport
    {
        /// <summary>
        /// Determines whether this service supports a distribution build of the specified <paramref name="distributionContentType" />.
        /// </summary>
        /// <param name="distributionContentType">The <see cref="DistributionContentType" />.</param>
        /// <returns>
        ///   <c>true</c> if the parent <see cref="EnvoyService.Envoy" /> appears in the distribution, otherwise, <c>false</c>.
        /// </returns>
        public abstract bool SupportsDistributionBuild(DistributionContentType distributionContentType);

        /// <summary>
        /// The newer build's question (its distributions carry no content type): whether a distribution of any content type
        /// can be built for the parent envoy.
        /// </summary>
        bool MocCommon.Distributions.SourceModel.IDistributionBuildTargetSupport.SupportsDistributionBuild =>
            Enum.GetValues(typeof(DistributionContentType)).Cast<DistributionContentType>().Any(SupportsDistributionBuild);
    }
}
