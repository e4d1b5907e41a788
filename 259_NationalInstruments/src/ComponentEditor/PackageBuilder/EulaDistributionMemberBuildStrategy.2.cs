using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel.Envoys;
using LongPath = NationalInstruments.Core.IO.LongPath;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Builds DistributionMemberDependencySources that are EULAs. These should exist as distribution members but are dependencies of other distribution
    /// member sources.
    /// </summary>
    public class EulaDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly DistributionMemberDependencySource _member;
        private readonly string _controlString = "control";
        private readonly string _dataString = "data";

        /// <summary>
        /// Initializes a new instance of the <see cref="EulaDistributionMemberBuildStrategy" /> class.
        /// </summary>
        /// <param name="member">The member.</param>
        public EulaDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        /// <summary>
        /// Builds this DistributionMemberDependencySource.
        /// </summary>
        /// <param name="distributionBuilder">The distribution builder.</param>
        /// <returns>A task representing this async build process.</returns>
        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            return CreateEulaPackagesAsync(distributionBuilder, _member);
        }

        private async Task CreateEulaPackagesAsync(DistributionBuilder distributionBuilder, DistributionMemberDependencySource eulaMember)
        {
            // Only the first dependency is read; it must resolve to exactly one target envoy,
            // otherwise an error is recorded and no package is built, without throwing.
            var eulaTargetEnvoy = eulaMember.Dependencies.First(eulaMember).QualifiedTargets;
            Envoy envoy;
            if (!eulaTargetEnvoy.TryGetSingleElement(out envoy))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorResolvingExternalFile, eulaMember.Target.Last));
                return;
            }

            // The temporary directory is created under the output directory and removed when the
            // using block ends, so the package layout is transient and only the generated package
            // remains.
            using (var tempDirectory = distributionBuilder.CreateTemporaryDirectory(distributionBuilder.DistributionDefinition.OutputDirectory))
            {
                var eulaPackageName = PackageBuildHelpers.GetEulaPackageName(eulaMember);
                var eulaPackageBuildFolderBase = LongPath.Combine(tempDirectory.DirectoryPath, eulaPackageName);
                // A leftover folder with the same package name is cleared first so stale control
                // or data files cannot leak into the new package; failure to delete aborts the
                // build.
                if (LongPathDirectory.Exists(eulaPackageBuildFolderBase) && !distributionBuilder.DeleteDirectory(eulaPackageBuildFolderBase, true))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Create the control directory
                var eulaControlDirectory = LongPath.Combine(eulaPackageBuildFolderBase, _controlString);
                // The package layout is a "control" folder holding metadata and a "data" folder
                // holding payload files; both must exist before the generator runs.
                if (!distributionBuilder.CreateDirectory(eulaControlDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Create the data directory
                var eulaDataDirectory = LongPath.Combine(eulaPackageBuildFolderBase, _dataString);
                if (!distributionBuilder.CreateDirectory(eulaDataDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Copy external file into data directory
                var eulaSourceFilePath = envoy.GetFilePath();
                // The copied file keeps the envoy's own file name, which is not necessarily the
                // same as the member target name used for the display name and title.
                var eulaDataFilePath = LongPath.Combine(eulaDataDirectory, envoy.Name.Last);
                if (!distributionBuilder.CopyFile(eulaSourceFilePath, eulaDataFilePath))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Create the control files in the control directory
                GenerateEulaControlFile(eulaControlDirectory, eulaMember, distributionBuilder.DistributionDefinition, distributionBuilder);
                // Stops before package generation so a missing or partial control file never
                // produces a package.
                distributionBuilder.ThrowIfErrorsOrCanceled();

                // Generate the nipkg
                await NipkgHelpers.GenerateNipkgAsync(distributionBuilder, eulaPackageBuildFolderBase, distributionBuilder.DistributionDefinition.OutputDirectory);

                // The artifact path is computed from the definition and package name rather than
                // taken from the generator, so both must agree on the naming scheme.
                distributionBuilder.RecordBuildArtifact(PackageBuildHelpers.BuildPackageFilePath(distributionBuilder.DistributionDefinition, eulaPackageName));
                distributionBuilder.ThrowIfErrorsOrCanceled();
            }
        }

        /// <summary>
        /// Generates the eula control file.
        /// </summary>
        /// <param name="eulaControlDirectory">The license control directory.</param>
        /// <param name="eulaMember">The EULA license member.</param>
        /// <param name="distributionDefinition">The distribution definition.</param>
        /// <param name="distributionBuilder">The distribution builder.</param>
        /// <returns>True if generated control file successfully, otherwise false.</returns>
        private bool GenerateEulaControlFile(string eulaControlDirectory, DistributionMemberDependencySource eulaMember, DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            var builder = new StringBuilder();
            var eulaPackageName = PackageBuildHelpers.GetEulaPackageName(eulaMember);
            // Display name and title drop the extension, for example "License.rtf" becomes
            // "License".
            var eulaName = LongPath.GetFileNameWithoutExtension(GetEulaFileName(eulaMember));
            var output = distributionDefinition.DistributionOutput;

            // Package
            AppendControlFileLine(builder, "Package", eulaPackageName);

            // Version
            AppendControlFileLine(builder, "Version", distributionDefinition.Version.ToString().ToLowerInvariant());

            // Conflicts
            AppendControlFileLine(builder, "Conflicts", "ni-package-manager");

            // Architecture
            AppendControlFileLine(builder, "Architecture", "windows_x64");

            // Description
            AppendControlFileLine(builder, "Description", "End-User License Agreement");

            // Maintainer
            if (output.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol))
            {
                // With no email the Maintainer field is the bare name; otherwise it takes the form
                // "Name <email>". The field is omitted entirely when the output type does not
                // allow the property.
                if (string.IsNullOrWhiteSpace(VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerEmail(output)))
                {
                    AppendControlFileLine(builder, "Maintainer", VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerName(output));
                }
                else
                {
                    AppendControlFileLine(
                        builder,
                        "Maintainer",
                        string.Format(
                            "{0} <{1}>",
                            VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerName(output),
                            VelleviaPackageDistributionOutputTypeBaseHelpers.GetMaintainerEmail(output)));
                }
            }

            // Section
            AppendControlFileLine(builder, "Section", "Infrastructure");

            // Plugin
            AppendControlFileLine(builder, "XB-Plugin", "eula");

            // Display Name
            AppendControlFileLine(builder, "XB-DisplayName", eulaName);

            // User Visible
            AppendControlFileLine(builder, "XB-UserVisible", "no");

            // Eula Title
            AppendControlFileLine(builder, "XB-EulaTitle", eulaName);

            // Eula Priority
            AppendControlFileLine(builder, "XB-EulaPriority", "0");

            // The control file is named "control" inside the "control" folder, reusing the same
            // constant as the folder name.
            return distributionBuilder.WriteToFile(LongPath.Combine(eulaControlDirectory, _controlString), builder.ToString(), false);
        }

        /// <summary>
        /// Gets the file name of the EULA referenced by the DistributionMemberDependencySource.
        /// </summary>
        /// <param name="eulaMember">The EULA member.</param>
        /// <returns>The source file path from the dependency.</returns>
        private static string GetEulaFileName(DistributionMemberDependencySource eulaMember)
        {
            return eulaMember.Target.Last;
        }

        /// <summary>
        /// Appends a control file line to the <paramref name="controlBuilder"/>.
        /// </summary>
        /// <param name="controlBuilder">The control file builder.</param>
        /// <param name="key">The control file key.</param>
        /// <param name="value">The control file value.</param>
        private static void AppendControlFileLine(StringBuilder controlBuilder, string key, string value)
        {
            // Each line is "Key: Value" built with invariant culture, so the output is stable
            // across locales.
            controlBuilder.AppendLine(FormattableString.Invariant($"{key}: {value}"));
        }
    }
}
