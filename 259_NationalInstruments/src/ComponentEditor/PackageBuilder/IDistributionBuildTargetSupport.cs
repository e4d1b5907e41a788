using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Unitf build strategy with a single distribution build target support.
    /// </summary>
    public interface IDistributionBuildTargetSupport
    {
        /// <summary>
        /// Indicate if the supplied <see cref="DistributionContentType"/> is supported by this build strategy implementation.
        /// </summary>
        /// <param name="distributionContentType">The distribution type to support.</param>
        /// <returns>Is the supplied distribution content type supported.</returns>
        bool SupportsDistributionBuild(DistributionContentType distributionContentType);
    }
}
