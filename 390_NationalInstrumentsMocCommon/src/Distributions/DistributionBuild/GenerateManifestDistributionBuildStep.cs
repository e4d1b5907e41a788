/*
 * Build step for the post-member-build phase that writes a package.nimanifest for add-on
 * distributions only; for other distributions it does nothing. Under the definition's read lock it
 * fills an NIManifest from the definition and its output settings, serializes it to XML in memory,
 * writes the text into the staging payload under the base add-ons directory, and records that file
 * as a build artifact. The state must already provide a VelleviaPackageStagingDirectory service
 * along with the file and artifact services.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    internal class GenerateManifestDistributionBuildStep : DistributionBuildStep
    {
        public GenerateManifestDistributionBuildStep() : base(DistributionBuildPhases.PostMemberBuild)
        {
        }

        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            DistributionDefinition distributionDefinition = state.GetDistributionBuilder().DistributionDefinition;
            GenerateManifest(distributionDefinition, state);

            return Task.CompletedTask;
        }

        private void GenerateManifest(DistributionDefinition distributionDefinition, DistributionBuildState state)
        {
            IDistributionBuildFileIOService fileIO = state.GetFileIOService();
            IDistributionBuildArtifactsRecorder buildArtifactsRecorder = state.GetBuildArtifactsRecorder();
            // First() throws when the state yields no staging directory, so that service must be
            // registered before this step runs.
            VelleviaPackageStagingDirectory stagingDirectory = state.QueryService<VelleviaPackageStagingDirectory>().First();

            if (distributionDefinition.GetIsAddonDistribution())
            {
                // The read lock stops the definition from changing while its manifest fields and
                // the add-ons directory are read.
                using (distributionDefinition.AcquireModelReadLock())
                {
                    string baseAddonsDirectory = state.GetBaseAddonsDirectory();
                    // The version is passed twice, as the version and as the display version (its
                    // string), so both manifest fields always carry the same value.
                    Composition.NIManifest manifest = new Composition.NIManifest(
                        VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionDefinition.DistributionOutput),
                        distributionDefinition.Version,
                        Composition.NIManifestArchitecture.Independent,
                        distributionDefinition.Description,
                        VelleviaDistributionOutputTypeHelpers.GetPackageDisplayName(distributionDefinition.DistributionOutput),
                        VelleviaDistributionOutputTypeHelpers.GetMaintainerName(distributionDefinition.DistributionOutput),
                        distributionDefinition.Version.ToString());

                    // The software-support product fields are set only when this feature toggle is
                    // on; otherwise NIManifest keeps its own values for them.
                    if (NationalInstruments.Restricted.FeatureToggles.PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
                    {
                        IApplicationFeatureSet featureSet = state.GetHost().GetSharedExportedValue<IApplicationFeatureSet>();
                        string softwareSupportProduct = featureSet.ApplicationNameIdentifier;
                        string softwareSupportProductVersion = featureSet.ApplicationVersion.ToString();
                        manifest.SoftwareSupportProduct = softwareSupportProduct;
                        manifest.SoftwareSupportProductVersion = softwareSupportProductVersion;
                    }

                    // Example: with payload D:\tmp\Dist\data and base add-ons directory
                    // addons\vendor, the manifest goes to
                    // D:\tmp\Dist\data\addons\vendor\package.nimanifest.
                    string locationInPackage = LongPath.Combine(stagingDirectory.PayloadDirectory, baseAddonsDirectory, "package.nimanifest");
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Composition.NIManifest));

                    // The manifest is serialized into memory and the bytes are decoded as UTF-8,
                    // so the string-based WriteToFile can write it and report failures to the
                    // build's errors.
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        serializer.Serialize(memoryStream, manifest);
                        memoryStream.Flush();
                        fileIO.WriteToFile(locationInPackage, System.Text.Encoding.UTF8.GetString(memoryStream.ToArray()), false);
                    }

                    // WriteToFile records no artifacts, so the manifest path is recorded here.
                    buildArtifactsRecorder.RecordBuildArtifact(locationInPackage);
                }
            }
        }
    }
}
