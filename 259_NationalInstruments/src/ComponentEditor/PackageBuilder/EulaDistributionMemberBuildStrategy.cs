/*
 * Packages one EULA member as its own package. The member's single resolved file is placed in a
 * data folder, next to a generated control file in a control folder. Both folders live in a
 * temporary folder under the distribution's output directory, and the package generator then
 * writes the finished package into the output directory itself. Each failed file step aborts the
 * build with an exception. Errors gathered along the way are checked before generating the package
 * and again after the result is recorded as an artifact.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Build strategy for EULAs. Each EULA is packaged on its own, with a generated
    /// control file and the EULA file as payload.
    /// </summary>
    public class EulaDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        /// <summary>
        /// The EULA member given at construction. Every build of this strategy packages this
        /// member.
        /// </summary>
        private readonly DistributionMemberDependencySource _member;
        /// <summary>
        /// Used both as the name of the control folder and as the name of the control file inside
        /// it, giving "control/control".
        /// </summary>
        private readonly string _controlString = "control";
        private readonly string _dataString = "data";
        /// <summary>
        /// Create a member build strategy for the EULA member specified.
        /// </summary>
        /// <param name="member"></param>
        public EulaDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        /// <inheritdoc/>
        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            return CreateEulaPackagesAsync(distributionBuilder, _member);
        }

        private async Task CreateEulaPackagesAsync(DistributionBuilder distributionBuilder, DistributionMemberDependencySource eulaMember)
        {
            // The member's first dependency must resolve to exactly one target. With zero or
            // several targets, an error naming the member's last target segment is added and
            // nothing is built.
            if (!eulaMember.Dependencies.First(eulaMember).QualifiedTargets.TryGetSingleElement(out var eulaEnvoy))
            {
                distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorResolvingExternalFile, eulaMember.Target.Last));
                return;
            }
            
            // The working folder is created under the output directory. Disposing it at the end of
            // the block ends its use after the package has been generated.
            using (var tempDirectory = distributionBuilder.CreateTemporaryDirectory(distributionBuilder.DistributionDefinition.OutputDirectory))
            {
                var packageName = PackageBuildHelpers.GetEulaPackageName(eulaMember);
                var packageDirectory = LongPath.Combine(tempDirectory.DirectoryPath, packageName);
                // A package folder left from an earlier run is removed first, so files from an old
                // package are not carried into the new one.
                if (LongPathDirectory.Exists(packageDirectory))
                {
                    if (!distributionBuilder.DeleteDirectory(packageDirectory, true))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }
                }

                // Control directory.
                var eulaControlDirectory = LongPath.Combine(packageDirectory, _controlString);

                if (!distributionBuilder.CreateDirectory(eulaControlDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Payload directory.
                var eulaPayloadDirectory = LongPath.Combine(packageDirectory, _dataString);
                if (!distributionBuilder.CreateDirectory(eulaPayloadDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Copy the EULA payload.
                var eulaFilePath = eulaEnvoy.GetFilePath();
                // The payload keeps the resolved file's own name inside the data folder.
                var eulaFileDestination = LongPath.Combine(eulaPayloadDirectory, eulaEnvoy.Name.Last);
                if (!distributionBuilder.CopyFile(eulaFilePath, eulaFileDestination))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Generate EULA control file.
                this.GenerateEulaControlFile(eulaControlDirectory, eulaMember, distributionBuilder.DistributionDefinition, distributionBuilder);

                // Generate EULA nipkg file.
                distributionBuilder.ThrowIfErrorsOrCanceled();
                // Turns the prepared package folder into a package file in the output directory.
                // The artifact path recorded next is built from the same output directory and
                // package name.
                await NipkgHelpers.GenerateNipkgAsync(
                    distributionBuilder,
                    packageDirectory,
                    distributionBuilder.DistributionDefinition.OutputDirectory);

                distributionBuilder.RecordBuildArtifact(PackageBuildHelpers.BuildPackageFilePath(distributionBuilder.DistributionDefinition, packageName));
                distributionBuilder.ThrowIfErrorsOrCanceled();
            }
        }

        /// <summary>
        /// Builds the control text one "Key: Value" line per field, in a fixed order, and writes it
        /// to the file named `control` in the control folder. The result of that write is returned.
        /// </summary>
        private bool GenerateEulaControlFile(string eulaControlDirectory, DistributionMemberDependencySource eulaMember, DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            var builder = new StringBuilder();
            var packageName = PackageBuildHelpers.GetEulaPackageName(eulaMember);
            // The display name is the target's last segment without its extension. For example,
            // "License.rtf" gives "License". The same value is used for both the display name and
            // the EULA title.
            var displayName = LongPath.GetFileNameWithoutExtension(GetEulaFileName(eulaMember));
            var distributionOutput = distributionDefinition.DistributionOutput;
            AppendControlFileLine(builder, "Package", packageName);
            // The distribution version is written in lower case, so any letters in its text form
            // appear lowercased in the control file.
            AppendControlFileLine(builder, "Version", distributionDefinition.Version.ToString().ToLowerInvariant());
            AppendControlFileLine(builder, "Conflicts", "ni-package-manager");
            AppendControlFileLine(builder, "Architecture", "windows_x64");
            AppendControlFileLine(builder, "Description", "End-User License Agreement");
            // A maintainer line is written only when the output type allows the maintainer email
            // property. It is the name alone when the email is blank. Otherwise it is the name
            // followed by the email in angle brackets.
            if (distributionOutput.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol))
            {
                if (string.IsNullOrWhiteSpace(distributionOutput.GetMaintainerEmail()))
                {
                    AppendControlFileLine(builder, "Maintainer", distributionOutput.GetMaintainerName());
                }
                else
                {
                    AppendControlFileLine(builder, "Maintainer", distributionOutput.GetMaintainerName() + " <" + distributionOutput.GetMaintainerEmail() + ">");
                }
            }
            AppendControlFileLine(builder, "Section", "Infrastructure");
            AppendControlFileLine(builder, "XB-Plugin", "eula");
            AppendControlFileLine(builder, "XB-DisplayName", displayName);
            AppendControlFileLine(builder, "XB-UserVisible", "no");
            AppendControlFileLine(builder, "XB-EulaTitle", displayName);
            AppendControlFileLine(builder, "XB-EulaPriority", "0");
            return distributionBuilder.WriteToFile(LongPath.Combine(eulaControlDirectory, _controlString), builder.ToString(), false);
        }

        private static string GetEulaFileName(DistributionMemberDependencySource eulaMember)
        {
            return eulaMember.Target.Last;
        }

        private static void AppendControlFileLine(StringBuilder controlBuilder, string key, string value)
        {
            // Invariant formatting keeps each line culture-independent, so "Package" with the
            // value "eula-x" becomes exactly "Package: eula-x".
            controlBuilder.AppendLine(FormattableString.Invariant($"{key}: {value}"));
        }
    }
}
