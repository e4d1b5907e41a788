/*
 * Registers a distribution-build support service for real-time target kinds. The service allows
 * only source distributions, and only while the combined source-and-binary distribution toggle is
 * off.
 */
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// Process Service Builder defining <see cref="IDistributionBuildTargetSupport" /> for Real-Time targets
    /// </summary>
    [ProcessServiceBuilder(TargetDeviceTypeIdentifiers.RealTime)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RealTimeDistributionBuildTargetSupportServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyService<IDistributionBuildTargetSupport, RealTimeTargetKind, RealTimeDistributionBuildTargetSupportService>();
        }

        /// <summary>
        /// This private nested type is reached only through the registration in Build.
        /// </summary>
        private class RealTimeDistributionBuildTargetSupportService : DistributionBuildTargetSupportEnvoyService
        {
            public override bool SupportsDistributionBuild(DistributionContentType distributionContentType)
            {
                // Both conditions must hold. With the toggle on, every content type returns false.
                // With it off, Source returns true and any other content type returns false.
                return !ComponentEditorFeatureToggles.IsCombinationSourceAndBinaryDistributionsEnabled && distributionContentType == DistributionContentType.Source;
            }
        }
    }
}
