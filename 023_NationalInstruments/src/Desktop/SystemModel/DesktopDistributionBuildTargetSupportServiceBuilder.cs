/*
 * Registers an envoy service for processes of the host target kind under the desktop XML
 * namespace. The service overrides only SupportsDistributionBuild, which it makes return true;
 * everything else comes from its base class.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Restricted.Desktop.SystemModel;

namespace NationalInstruments.Desktop.SystemModel
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder(DesktopNamespaceSchema.XmlNamespace)]
    internal class DesktopDistributionBuildTargetSupportServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service is registered against HostTargetKind, the class that DesktopHostKind and
            // DevSystemKind derive from.
            helper.RegisterEnvoyService<IDistributionBuildTargetSupport, HostTargetKind, DesktopDistributionBuildTargetSupportService>();
        }

        // Define the envoy service class here to limit access of its constructor.
        private class DesktopDistributionBuildTargetSupportService : DistributionBuildTargetSupportEnvoyService
        {
            public override bool SupportsDistributionBuild
            {
                get { return true; }
            }
        }
    }
}
