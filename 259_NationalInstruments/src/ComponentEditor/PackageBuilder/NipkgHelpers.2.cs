/*
 * Produces the metadata files and the final package for a distribution build in a Debian-style
 * layout. GenerateNipkgAsync writes the debian-binary marker into the package source directory,
 * then asks the host's shared PackageManagerWrapper to pack that directory into the output
 * directory. GenerateControlFileAsync renders the distribution definition as control-file "Key:
 * value" lines, and GenerateInstructionsFileAsync writes an instructions file only when there are
 * instructions. GenerateNipkgAsync packs the source directory as it stands, so any control or
 * instructions file meant for the package has to be written there before it is called. The other
 * helpers format control-file lines, map version operators and read a package attribute back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    internal static class NipkgHelpers
    {
        internal static async Task GenerateNipkgAsync(
            DistributionBuildState state,
            string packageSourceDirectory,
            string baseOutputDirectory)
        {
            GenerateDebianBinaryFile(packageSourceDirectory, state.GetFileIOService());
            // The build stops here if errors have been recorded or it was canceled, so the package
            // manager is never called after a failed or canceled step.
            state.ThrowIfErrorsOrCanceled();

            NationalInstruments.PackageManagement.PackageManagerWrapper velleviaWrapper =
                state.GetHost().GetSharedExportedValue<NationalInstruments.PackageManagement.PackageManagerWrapper>();

            // The translator turns the build's cancellation token into a System token for the pack
            // call. It is disposed when packing ends, whether packing succeeds or throws.
            using (var token = state.GetCancellationToken().AllocateSystemTokenTranslator())
            {
                try
                {
                    await velleviaWrapper.PackPackageAsync(packageSourceDirectory, baseOutputDirectory, token.SystemToken);
                }
                catch (NationalInstruments.PackageManagement.PackageManagerExecutionException exception)
                {
                    // Only PackageManagerExecutionException is caught, and its user-visible
                    // message becomes the build error. Any other exception from packing propagates
                    // to the caller.
                    state.GetBuildErrorsProvider().AddErrorAndAbortBuild(exception.UserVisibleErrorMessage);
                }
            }
        }

        private static void GenerateDebianBinaryFile(string directory, IDistributionBuildFileIOService fileIOService)
        {
            string debianBinaryFilePath = NationalInstruments.Core.IO.LongPath.Combine(directory, "debian-binary");
            // Writes the archive format marker "2.0" followed by a single newline, the fixed
            // content of a Debian debian-binary member.
            fileIOService.WriteToFile(debianBinaryFilePath, "2.0\n", false);
        }

        /// <summary>
        /// Every model read happens under the read lock, which is released before the write starts.
        /// The returned task is only the asynchronous write of the text built under the lock. Lines
        /// are written in a fixed order, and optional lines are skipped rather than left empty.
        /// </summary>
        public static Task GenerateControlFileAsync(DistributionDefinition distributionDefinition, IDistributionBuildFileIOService fileIOService, string directory)
        {
            string controlFileText;
            using (distributionDefinition.AcquireModelReadLock())
            {
                DistributionOutput distributionOutput = distributionDefinition.DistributionOutput;
                StringBuilder controlBuilder = new StringBuilder();
                AppendControlFileLine(
                    controlBuilder,
                    "Package",
                    VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionOutput));
                // The version text is lowercased with the invariant culture, so the output does
                // not depend on the machine's culture.
                AppendControlFileLine(
                    controlBuilder,
                    "Version",
                    distributionDefinition.Version.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture));
                AppendControlFileLine(
                    controlBuilder,
                    "Section",
                    PackageBuildHelpers.GetDistributionCategoryStringForControlFile(VelleviaDistributionOutputTypeHelpers.GetDistributionCategory(distributionOutput)));
                // XB-StoreProduct is true only when the output type allows the store-product
                // property and that property is set. An output type that does not allow the
                // property is always written as false.
                AppendControlFileLine(
                    controlBuilder,
                    "XB-StoreProduct",
                    PackageManagement.PackageAttributeKey.BoolToDebianValue(
                        distributionOutput.IsAttachedPropertyAllowed(NationalInstruments.MocCommon.Distributions.SourceModel.VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol)
                        && distributionOutput.GetIsStoreProduct()));
                // Every category except Infrastructure is marked user visible. IsUserVisible reads
                // this same attribute back from built packages.
                AppendControlFileLine(
                    controlBuilder,
                    "XB-UserVisible",
                    PackageManagement.PackageAttributeKey.BoolToDebianValue(VelleviaDistributionOutputTypeHelpers.GetDistributionCategory(distributionOutput) != DistributionCategory.Infrastructure));
                // Priority, Architecture and Essential are fixed values that do not depend on the
                // definition.
                AppendControlFileLine(
                    controlBuilder,
                    "Priority",
                    "optional");
                AppendControlFileLine(
                    controlBuilder,
                    "Architecture",
                    "windows_x64");
                AppendControlFileLine(
                    controlBuilder,
                    "Essential",
                    "no");
                string provides = VelleviaDistributionOutputTypeHelpers.GetDefaultProvides(distributionDefinition.DistributionOutput);
                AppendControlFileLine(
                    controlBuilder,
                    "Provides",
                    provides.ToLower(System.Globalization.CultureInfo.InvariantCulture));

                string maintainername = VelleviaDistributionOutputTypeHelpers.GetMaintainerName(distributionOutput);
                string maintainermail = VelleviaDistributionOutputTypeHelpers.GetMaintainerEmail(distributionOutput);
                // The maintainer is written as the name followed by the mail in angle brackets.
                // The two parts are joined even when either one is empty.
                AppendControlFileLine(
                    controlBuilder,
                    "Maintainer",
                    maintainername + " <" + maintainermail + ">");
                string homepage = VelleviaDistributionOutputTypeHelpers.GetHomepage(distributionOutput);
                // Homepage and XB-DisplayName are optional. Each line is left out entirely when
                // its value is null or empty.
                if (!string.IsNullOrEmpty(homepage))
                {
                    AppendControlFileLine(
                        controlBuilder,
                        "Homepage",
                        homepage);
                }
                string packageDisplayName = VelleviaDistributionOutputTypeHelpers.GetPackageDisplayName(distributionOutput);
                if (!string.IsNullOrEmpty(packageDisplayName))
                {
                    AppendControlFileLine(
                       controlBuilder,
                       "XB-DisplayName",
                       packageDisplayName);
                }
                AppendDescription(controlBuilder, distributionDefinition);
                AppendControlFileLine(
                    controlBuilder,
                    "Built-Using",
                    "nipkg");
                AppendControlFileLine(
                    controlBuilder,
                    "XB-Plugin",
                    "file");

                // EULA members are found by the content type id "Eula". When there are none, the
                // XB-Eula line is left out.
                List<IDistributionMemberContent> eulaMemberItems = distributionDefinition.MemberItems.Where(m => m.MemberContentTypeId == "Eula").ToList();
                if (eulaMemberItems.Count > 0)
                {
                    controlBuilder.Append("XB-Eula: ");
                    // The loop writes every EULA package name except the last, each followed by ",
                    // ", and the last name ends the line. Names a, b, c give "XB-Eula: a, b, c".
                    // With one name the loop is skipped and i stays 0.
                    int i = 0;
                    for (; i < eulaMemberItems.Count - 1; ++i)
                    {
                        IDistributionMemberContent eulaMemberItem = eulaMemberItems[i];
                        controlBuilder.Append(PackageBuildHelpers.GetEulaPackageName(eulaMemberItem));
                        controlBuilder.Append(", ");
                    }
                    controlBuilder.AppendLine(PackageBuildHelpers.GetEulaPackageName(eulaMemberItems[i]));
                }

                // The dependencies are copied once into a list, so the three filtered sections
                // below read the same snapshot. Depends, Recommends and Suggests are always
                // written, even when a section has no entries.
                List<DistributionDependencyContent> dependencies = new List<DistributionDependencyContent>(distributionDefinition.Dependencies);
                WriteDependencySectionForVelleviaControlFile(
                    controlBuilder,
                    "Depends",
                    dependencies.Where(dep => dep.RequirementType == NationalInstruments.SourceModel.DistributionDependencyRequirementType.Required));
                WriteDependencySectionForVelleviaControlFile(
                    controlBuilder,
                    "Recommends",
                    dependencies.Where(dep => dep.RequirementType == NationalInstruments.SourceModel.DistributionDependencyRequirementType.Recommended));
                WriteDependencySectionForVelleviaControlFile(
                    controlBuilder,
                    "Suggests",
                    dependencies.Where(dep => dep.RequirementType == NationalInstruments.SourceModel.DistributionDependencyRequirementType.Suggested));

                controlFileText = controlBuilder.ToString();
            }
            return fileIOService.WriteToFileAsync(NationalInstruments.Core.IO.LongPath.Combine(directory, "control"), controlFileText, false);
        }

        /// <summary>
        /// The packages this build wrote: the recorded artifacts that are package files.
        /// </summary>
        public static IEnumerable<string> GetBuiltVelleviaPackagePaths(IDistributionBuildArtifactsRecorder artifactsRecorder)
        {
            // The extension match ignores case, so ".NIPKG" paths count too. ToList takes a
            // snapshot of the recorded artifacts at call time.
            return artifactsRecorder.BuildArtifacts
                .Where(path => string.Equals(NationalInstruments.Core.IO.LongPath.GetExtension(path), ".nipkg", StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        private static void AppendControlFileLine(StringBuilder controlBuilder, string key, string value)
        {
            // Each line is "key: value" formatted with the invariant culture and ended by
            // AppendLine. Values are neither escaped nor wrapped, so a value containing a newline
            // would break the line format.
            controlBuilder.AppendLine(FormattableString.Invariant($"{key}: {value}"));
        }

        /// <summary>
        /// Entries are separated by ", ". Two dependencies give "Depends: a, b (&gt;= 1.0)", and
        /// none gives "Depends: ".
        /// </summary>
        private static void WriteDependencySectionForVelleviaControlFile(StringBuilder controlFile, string key, IEnumerable<DistributionDependencyContent> dependencies)
        {
            controlFile.Append(key + ": ");

            StringBuilder dependencyLineBuilder = new StringBuilder();
            foreach (DistributionDependencyContent dependency in dependencies)
            {
                // The separator goes before every entry except the first, judged by whether the
                // entry builder already holds text.
                if (dependencyLineBuilder.Length > 0)
                {
                    dependencyLineBuilder.Append(", ");
                }

                WriteDependencyEntry(dependencyLineBuilder, dependency);
            }

            controlFile.AppendLine(dependencyLineBuilder.ToString());
        }

        private static void WriteDependencyEntry(StringBuilder dependencyBuilder, DistributionDependencyContent dependency)
        {
            dependencyBuilder.Append(dependency.Name);

            // An entry with no version requirement is the bare name. Otherwise the operator and
            // version follow in parentheses, so name foo with GreaterThan and version 2.1 gives
            // "foo (>> 2.1)".
            if (dependency.VersionRequirement != NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.None)
            {
                dependencyBuilder.Append(" (" + MapVersionRequirementToString(dependency.VersionRequirement).ToLower(System.Globalization.CultureInfo.InvariantCulture) + " " + dependency.Version + ")");
            }
        }

        private static void AppendDescription(StringBuilder controlBuilder, DistributionDefinition distributionDefinition)
        {
            // An empty or whitespace-only description falls back to the default provides value,
            // written as a single Description line.
            if (string.IsNullOrWhiteSpace(distributionDefinition.Description))
            {
                AppendControlFileLine(controlBuilder, "Description", VelleviaDistributionOutputTypeHelpers.GetDefaultProvides(distributionDefinition.DistributionOutput));
            }
            else
            {
                // Trailing whitespace is trimmed before splitting on Environment.NewLine, so
                // trailing blank lines never create continuation lines. Text that uses a different
                // line ending stays as one line.
                string[] descriptionLines = distributionDefinition.Description.TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);

                // By the Debian Policy Manual section 5.6.13, the first line should not start with a space and is a short description.
                AppendControlFileLine(controlBuilder, "Description", descriptionLines[0]);

                if (descriptionLines.Length > 1)
                {
                    // The second line becomes the first continuation line, indented by one space.
                    // Each later line is preceded by a " ." line, so lines A, B, C give
                    // "Description: A", " B", " .", " C". A later line that is empty after
                    // trimming adds only the " ." line.
                    controlBuilder.AppendLine(" " + descriptionLines[1].Trim());

                    // Lines are separated with " .\n "
                    foreach (var descriptionPart in descriptionLines.Skip(2))
                    {
                        controlBuilder.AppendLine(" .");
                        string descriptionItem = descriptionPart?.Trim();
                        if (!string.IsNullOrEmpty(descriptionItem))
                        {
                            controlBuilder.AppendLine(" " + descriptionItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each requirement to a Debian relation operator, with strict greater-than and
        /// less-than written as "&gt;&gt;" and "&lt;&lt;". None maps to an empty string, and any
        /// value outside the listed members throws ArgumentOutOfRangeException.
        /// </summary>
        internal static string MapVersionRequirementToString(this NationalInstruments.SourceModel.DistributionDependencyVersionRequirement requirement)
        {
            switch (requirement)
            {
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.EqualTo:
                    return "=";
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.GreaterThanOrEqualTo:
                    return ">=";
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.GreaterThan:
                    return ">>";
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.LessThanOrEqualTo:
                    return "<=";
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.LessThan:
                    return "<<";
                case NationalInstruments.SourceModel.DistributionDependencyVersionRequirement.None:
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException(nameof(requirement));
            }
        }

        internal static bool IsUserVisible(PackageManagement.Package package)
        {
            // Only the first XB-UserVisible value is read. A missing attribute gives null and
            // therefore false, and the comparison with "yes" is exact and case-sensitive.
            string userVisibleValue = PackageManagement.PackageConverter.GetValuesOrEmpty(package.Attributes, "XB-UserVisible").FirstOrDefault();
            return userVisibleValue == "yes";
        }

        public static Task GenerateInstructionsFileAsync(
            DistributionBuildState state,
            VelleviaPackageInstructions instructions,
            string directory)
        {
            // When the instructions have no elements, nothing is written and a completed task is
            // returned. Otherwise the host's shared scheduler is passed to the writer along with
            // the directory.
            if (instructions.AnyElements)
            {
                var scheduler = state.GetHost().GetSharedExportedValue<NationalInstruments.Core.IScheduledActivityManager>();
                var writer = new VelleviaPackageInstructionsFileWriter(instructions);
                return writer.WriteFileInDirectoryAsync(directory, scheduler);
            }
            return Task.CompletedTask;
        }
    }
}
