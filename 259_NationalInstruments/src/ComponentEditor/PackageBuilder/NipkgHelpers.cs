/*
 * Builds the parts of a nipkg package in a package source directory and then packs it.
 * GenerateNipkgAsync writes the debian-binary marker, stops if the DistributionBuilder already
 * holds errors or was canceled, and hands the directory to the package manager. It does not write
 * the control or instructions files itself; GenerateControlFile and GenerateInstructionsFileAsync
 * produce those, and a caller runs them against the same directory. The control file is assembled
 * line by line as "Key: value" text from the distribution definition. Build failures are reported
 * through the DistributionBuilder rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    static class NipkgHelpers
    {
        /// <summary>
        /// Packs packageSourceDirectory into a package under baseOutputDirectory, after first
        /// adding the debian-binary file to the source directory.
        /// </summary>
        internal static async Task GenerateNipkgAsync(DistributionBuilder distributionBuilder, string packageSourceDirectory, string baseOutputDirectory)
        {
            GenerateDebianBinaryFile(packageSourceDirectory, distributionBuilder);
            // Packing is skipped when writing debian-binary failed or the build was canceled.
            distributionBuilder.ThrowIfErrorsOrCanceled();

            var packageManager = distributionBuilder.Host.GetSharedExportedValue<PackageManagerWrapper>();

            // The translator turns the builder's cancellation token into a system token for the
            // pack call and is disposed once packing ends.
            using (var translator = distributionBuilder.CancellationToken.AllocateSystemTokenTranslator())
            {
                try
                {
                    await packageManager.PackPackageAsync(packageSourceDirectory, baseOutputDirectory, translator.SystemToken);
                }
                catch (PackageManagerExecutionException ex)
                {
                    // A package manager failure becomes a user-visible build error that aborts the
                    // build, instead of surfacing the raw exception.
                    distributionBuilder.AddErrorAndAbortBuild(ex.UserVisibleErrorMessage);
                }
            }
        }

        private static void GenerateDebianBinaryFile(string directory, DistributionBuilder distributionBuilder)
        {
            // The format version "2.0" ends in a bare "\n", not Environment.NewLine, so the file
            // content does not depend on the platform's newline.
            distributionBuilder.WriteToFile(LongPath.Combine(directory, "debian-binary"), "2.0\n", false);
        }

        /// <summary>
        /// Builds the control text while holding the model read lock and writes it to a file named
        /// "control" in directory, replacing any existing one. Fields appear in a fixed order;
        /// optional fields and the EULA line are left out when they have no value.
        /// </summary>
        public static void GenerateControlFile(DistributionDefinition distributionDefinition, string directory)
        {
            using (distributionDefinition.AcquireModelReadLock())
            {
                var distributionOutput = distributionDefinition.DistributionOutput;
                var controlBuilder = new StringBuilder();

                AppendControlFileLine(controlBuilder, "Package", distributionOutput.GetVelleviaPackageName());
                // The version text is lowercased with the invariant culture, so the result does
                // not depend on the user's locale.
                AppendControlFileLine(controlBuilder, "Version", distributionDefinition.Version.ToString().ToLower(CultureInfo.InvariantCulture));
                AppendControlFileLine(controlBuilder, "Section", distributionOutput.GetDistributionCategory().GetDistributionCategoryStringForControlFile());
                // Written as true only when the store-product property is allowed for this output
                // and is also set; otherwise false.
                AppendControlFileLine(controlBuilder, "XB-StoreProduct", PackageAttributeKey.BoolToDebianValue(distributionOutput.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputType.IsStoreProductPropertySymbol)
                                                                                                               && distributionOutput.GetIsStoreProduct()));
                // Every category except Infrastructure marks the package as user visible.
                // IsUserVisible reads this same attribute back from a Package.
                AppendControlFileLine(controlBuilder, "XB-UserVisible", PackageAttributeKey.BoolToDebianValue(distributionOutput.GetDistributionCategory() != DistributionCategory.Infrastructure));
                AppendControlFileLine(controlBuilder, "Priority", "optional");
                AppendControlFileLine(controlBuilder, "Architecture", "windows_x64");
                AppendControlFileLine(controlBuilder, "Essential", "no");

                var provides = distributionDefinition.DistributionOutput.GetDefaultProvides();
                // The default Provides value is lowercased the same way as the version.
                AppendControlFileLine(controlBuilder, "Provides", provides.ToLower(CultureInfo.InvariantCulture));

                var maintainerName = distributionOutput.GetMaintainerName();
                var maintainerEmail = distributionOutput.GetMaintainerEmail();
                // The maintainer is written as the name followed by the email in angle brackets.
                // Both values are written even when empty.
                AppendControlFileLine(controlBuilder, "Maintainer", maintainerName + " <" + maintainerEmail + ">");

                var homepage = distributionOutput.GetHomepage();
                // Homepage and display name are written only when they are non-empty.
                if (!string.IsNullOrEmpty(homepage))
                {
                    AppendControlFileLine(controlBuilder, "Homepage", homepage);
                }

                var packageDisplayName = distributionOutput.GetPackageDisplayName();
                if (!string.IsNullOrEmpty(packageDisplayName))
                {
                    AppendControlFileLine(controlBuilder, "XB-DisplayName", packageDisplayName);
                }

                // The description may span several lines, so AppendDescription writes it with the
                // continuation-line format.
                AppendDescription(controlBuilder, distributionDefinition);

                AppendControlFileLine(controlBuilder, "Built-Using", "nipkg");
                AppendControlFileLine(controlBuilder, "XB-Plugin", "file");

                // All EULA members go on one XB-Eula line, separated by commas. With EULAs A, B
                // and C, the loop appends "A, B, " and the last call appends "C" plus a newline.
                // No line is written when there are none.
                var eulaIdentifiers = distributionDefinition.MemberItems.Where(m => m.MemberContentTypeId == "Eula").ToList();
                if (eulaIdentifiers.Count > 0)
                {
                    controlBuilder.Append("XB-Eula: ");
                    for (int i = 0; i < eulaIdentifiers.Count - 1; i++)
                    {
                        var currentEula = eulaIdentifiers[i];
                        controlBuilder.Append(currentEula.GetEulaPackageName());
                        controlBuilder.Append(", ");
                    }

                    controlBuilder.AppendLine(eulaIdentifiers.Last().GetEulaPackageName());
                }

                // A snapshot of the dependencies is taken so that the three filtered passes read
                // the same list.
                var dependencies = new List<DistributionDependencyContent>(distributionDefinition.Dependencies);
                // Each relation line is written even when no dependency has that requirement type,
                // which gives a bare "Recommends: " line.
                WriteDependencySectionForVelleviaControlFile(controlBuilder, "Depends", dependencies.Where(dep => dep.RequirementType == DistributionDependencyRequirementType.Required));
                WriteDependencySectionForVelleviaControlFile(controlBuilder, "Recommends", dependencies.Where(dep => dep.RequirementType == DistributionDependencyRequirementType.Recommended));
                WriteDependencySectionForVelleviaControlFile(controlBuilder, "Suggests", dependencies.Where(dep => dep.RequirementType == DistributionDependencyRequirementType.Suggested));

                // EnsureLongPathCompatible lets the write succeed on deep output paths. The false
                // argument overwrites rather than appends, and StreamWriter writes UTF-8 without a
                // byte-order mark.
                using (var writer = new StreamWriter(LongPath.EnsureLongPathCompatible(LongPath.Combine(directory, "control")), false))
                {
                    writer.Write(controlBuilder.ToString());
                }
            }
        }

        private static void AppendControlFileLine(StringBuilder controlBuilder, string key, string value)
        {
            // Invariant formatting keeps the culture out of the key/value text. AppendLine ends
            // the line with Environment.NewLine.
            controlBuilder.AppendLine(FormattableString.Invariant($"{key}: {value}"));
        }

        /// <summary>
        /// Writes key followed by the comma-separated entries. The non-empty check on depsBuilder
        /// puts a separator only between entries. Dependencies a (Any) and b (GreaterThanOrEqual
        /// 1.0) give "Depends: a, b (&gt;= 1.0)".
        /// </summary>
        private static void WriteDependencySectionForVelleviaControlFile(StringBuilder controlFile, string key, IEnumerable<DistributionDependencyContent> dependencies)
        {
            controlFile.Append(key + ": ");
            var depsBuilder = new StringBuilder();
            foreach (var dependency in dependencies)
            {
                if (depsBuilder.Length > 0)
                {
                    depsBuilder.Append(", ");
                }

                WriteDependencyEntry(depsBuilder, dependency);
            }

            controlFile.AppendLine(depsBuilder.ToString());
        }

        private static void WriteDependencyEntry(StringBuilder dependencyBuilder, DistributionDependencyContent dependency)
        {
            dependencyBuilder.Append(dependency.Name);
            // A dependency with requirement Any is written as the bare name, with no parenthesized
            // version.
            if (dependency.VersionRequirement != DistributionDependencyVersionRequirement.Any)
            {
                dependencyBuilder.Append(" (" + dependency.VersionRequirement.MapVersionRequirementToString().ToLower(CultureInfo.InvariantCulture) + " " + dependency.Version + ")");
            }
        }

        /// <summary>
        /// Makes sure the description of the distribution definition is written using valid nipkg syntax.
        /// Invalid newlines are removed, and the formatting has required tabs added to the newlines.
        /// </summary>
        /// <param name="controlBuilder">The builder with the control text.</param>
        /// <param name="distributionDefinition">The distribution definition model.</param>
        private static void AppendDescription(StringBuilder controlBuilder, DistributionDefinition distributionDefinition)
        {
            if (string.IsNullOrWhiteSpace(distributionDefinition.Description))
            {
                // Description is not allowed to be empty or null
                AppendControlFileLine(controlBuilder, "Description", distributionDefinition.DistributionOutput.GetDefaultDescription());
                return;
            }

            // TrimEnd with an empty array strips trailing whitespace. Splitting only on
            // Environment.NewLine means text that uses another line ending stays on one line.
            var lines = distributionDefinition.Description.TrimEnd(Array.Empty<char>()).Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            // The first line is written untrimmed as the summary. For "Short\r\nLong\r\n\r\nMore"
            // the output is "Description: Short", " Long", " .", " .", " More".
            AppendControlFileLine(controlBuilder, "Description", lines[0]);

            if (lines.Length > 1)
            {
                // The second line becomes the first continuation line with no separator before it.
                // After that, each line is preceded by a " ." line, and blank lines contribute
                // only that separator.
                controlBuilder.AppendLine(" " + lines[1].Trim());

                foreach (var l in lines.Skip(2))
                {
                    controlBuilder.AppendLine(" .");

                    var line = l.Trim();
                    if (!string.IsNullOrEmpty(line))
                    {
                        controlBuilder.AppendLine(" " + line);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a requirement to its Debian relation operator, where the strict comparisons are
        /// "&gt;&gt;" and "&lt;&lt;". Any maps to an empty string, and unknown values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static string MapVersionRequirementToString(this DistributionDependencyVersionRequirement requirement)
        {
            switch (requirement)
            {
                case DistributionDependencyVersionRequirement.Exactly:
                    return "=";
                case DistributionDependencyVersionRequirement.GreaterThanOrEqual:
                    return ">=";
                case DistributionDependencyVersionRequirement.GreaterThan:
                    return ">>";
                case DistributionDependencyVersionRequirement.LessThanOrEqual:
                    return "<=";
                case DistributionDependencyVersionRequirement.LessThan:
                    return "<<";
                case DistributionDependencyVersionRequirement.Any:
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException("requirement");
            }
        }

        internal static bool IsUserVisible(this Package package)
        {
            // A package without the XB-UserVisible attribute counts as not user visible.
            return package.GetBooleanAttribute("XB-UserVisible") ?? false;
        }

        /// <summary>
        /// Writes the instructions file only when instructions has elements. Otherwise no file is
        /// created and an already-completed task is returned.
        /// </summary>
        public static Task GenerateInstructionsFileAsync(DistributionBuilder distributionBuilder, VelleviaPackageInstructions instructions, string directory)
        {
            if (instructions.AnyElements)
            {
                var scheduledActivityManager = distributionBuilder.Host.GetSharedExportedValue<IScheduledActivityManager>();
                var instructionsWriter = new VelleviaPackageInstructionsFileWriter(instructions);
                return instructionsWriter.WriteFileInDirectoryAsync(directory, scheduledActivityManager);
            }

            return Task.CompletedTask;
        }
    }
}
