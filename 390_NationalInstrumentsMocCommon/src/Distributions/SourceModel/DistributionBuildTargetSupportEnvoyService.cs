using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Base class of the envoy services a build target registers to say whether distributions can be built for it
    /// (<see cref="IDistributionBuildTargetSupport"/>, which PackageBuildHelpers queries on the build target).
    /// </summary>
    /// <remarks>Written new: the newer form of the older version's DistributionBuildTargetSupportEnvoyService (259's
    /// ComponentEditor.PackageBuilder, a method over the content type, which the newer schema dropped); the targets'
    /// services (parts 023, 233, 260) derive from this one and override the property.</remarks>
    public abstract class DistributionBuildTargetSupportEnvoyService : EnvoyService, IDistributionBuildTargetSupport
    {
        /// <inheritdoc />
        public abstract bool SupportsDistributionBuild { get; }
    }
}
