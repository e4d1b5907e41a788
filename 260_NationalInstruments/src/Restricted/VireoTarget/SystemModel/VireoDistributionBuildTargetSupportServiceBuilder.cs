/*
 * Declares that a VireoTargetKind process supports distribution builds by registering an
 * IDistributionBuildTargetSupport envoy service for that kind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VireoTarget.SystemModel;

namespace NationalInstruments.Restricted.VireoTarget.SystemModel
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoDistributionBuildTargetSupportServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Registered by type rather than by instance, unlike the other builders here, which
            // pass a service they construct themselves.
            helper.RegisterEnvoyService<IDistributionBuildTargetSupport, VireoTargetKind, VireoDistributionBuildTargetSupportService>();
        }

        private class VireoDistributionBuildTargetSupportService : DistributionBuildTargetSupportEnvoyService
        {
            /// <summary>
            /// Returns whether or not the given <see cref="DistributionContentType"/> is supported by the owning component.
            /// </summary>
            public override bool SupportsDistributionBuild(DistributionContentType distributionContentType)
            {
                // Every content type is accepted: the argument is not examined, so any
                // distribution content type asked about gets true.
                return true;
            }
        }
    }
}
