using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.Commands;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.Resources;

#pragma warning disable CA1861 // Avoid constant arrays as arguments
namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Defines extension methods to help build distributions.
    /// </summary>
    public static class PackageBuildHelpers
    {
        internal static int GetLabViewMajorVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Major;
        }

        internal static int GetLabViewMinorVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Minor;
        }

        /// <summary>
        /// The "Revision" version maps to System.Version.Build, and the "Build" version maps to
        /// System.Version.Revision; the setters below keep the same swap.
        /// </summary>
        internal static int GetLabViewRevisionVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Build;
        }

        internal static int GetLabViewBuildVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Revision;
        }

        internal static void SetLabViewMajorVersion(this DistributionDefinition distributionDefinition, int newMajor)
        {
            var version = distributionDefinition.Version;
            // The System.Version constructor throws if any part is negative, and a version whose
            // Build or Revision is undefined (-1) would also throw when copied here.
            var newVersion = new Version(newMajor, version.Minor, version.Build, version.Revision);
            distributionDefinition.Version = newVersion;
        }

        internal static void SetLabViewMinorVersion(this DistributionDefinition distributionDefinition, int newMinor)
        {
            var version = distributionDefinition.Version;
            var newVersion = new Version(version.Major, newMinor, version.Build, version.Revision);
            distributionDefinition.Version = newVersion;
        }

        internal static void SetLabViewRevisionVersion(this DistributionDefinition distributionDefinition, int newRevision)
        {
            var version = distributionDefinition.Version;
            var newVersion = new Version(version.Major, version.Minor, newRevision, version.Revision);
            distributionDefinition.Version = newVersion;
        }

        internal static void SetLabViewBuildVersion(this DistributionDefinition distributionDefinition, int newBuild)
        {
            var version = distributionDefinition.Version;
            var newVersion = new Version(version.Major, version.Minor, version.Build, newBuild);
            distributionDefinition.Version = newVersion;
        }

        internal static void AutoIncrementLabViewBuildVersion(this DistributionDefinition distributionDefinition)
        {
            if (distributionDefinition.AutoIncrementOnBuild)
            {
                var nextBuild = distributionDefinition.GetLabViewBuildVersion() + 1;
                distributionDefinition.SetLabViewBuildVersion(nextBuild);
            }
        }

        /// <summary>
        /// Clears a directory out (deletes if necessary) and log a user error if it fails due to files being there.
        /// This method is the only safe way to completely clear and return a clean directory in the build.
        /// </summary>
        /// <param name="distributionBuilder">the distribution builder to log to</param>
        /// <param name="outputDirectory">the output directory</param>
        public static void EnsureEmptyOutputDirectory(this DistributionBuilder distributionBuilder, string outputDirectory)
        {
            // If the output directory exists but is empty, we're done
            if (LongPathDirectory.Exists(outputDirectory))
            {
                // A directory that exists and has any entries aborts the build; it is never
                // cleared. An existing empty directory is accepted as it is.
                if (distributionBuilder.EnumerateDirectory(outputDirectory).Any())
                {
                    distributionBuilder.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_OutputDirectoryContainsFiles);
                }
            }
            else
            {
                // Ensure the directory is created if it doesn't exist
                distributionBuilder.CreateDirectory(outputDirectory);
            }
        }

        /// <summary>
        /// Builds a <see cref="DistributionDefinition"/>.
        /// </summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to build.</param>
        /// <returns>A task that represents the build operation. The result is the build output, including any errors.</returns>
        /// <seealso cref="BuildDistributionDefinitionAsync(DistributionDefinition, CompileCancellationToken, ProgressToken)"/>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition)
        {
            var cancellationSource = CompileCancellationToken.CreateNewSource();
            var progressToken = new ProgressToken();
            return BuildDistributionDefinitionAsync(distributionDefinition, cancellationSource.Token, progressToken);
        }

        /// <summary>
        /// Calls to this method are removed unless DEBUG or ENABLE_LOGGING is defined, and even
        /// where they remain the body does nothing.
        /// </summary>
        [Conditional("DEBUG")]
        [Conditional("ENABLE_LOGGING")]
        internal static void WriteLogMessage(string message, [CallerLineNumber] int lineNumber = 0, [CallerFilePath] string callerFilePath = null)
        {
        }

        /// <summary>
        /// Builds a <see cref="DistributionDefinition"/>, ignoring the build targets specified by <see cref="DistributionDefinition.SupportedTargets"/>.
        /// </summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to build.</param>
        /// <param name="outputStrategy">An <see cref="IDistributionOutputStrategy"/> to use to build the distribution</param>
        /// <returns>A task that represents the build operation. The result is the build output, including any errors.</returns>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionIgnoringTargetRestrictionsAsync(DistributionDefinition distributionDefinition, IDistributionOutputStrategy outputStrategy)
        {
            var cancellationSource = CompileCancellationToken.CreateNewSource();
            var progressToken = new ProgressToken();
            return BuildDistributionDefinitionAsync(distributionDefinition, outputStrategy, true, cancellationSource.Token, progressToken);
        }

        /// <summary>
        /// Builds a <see cref="DistributionDefinition"/>.
        /// </summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to build.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <param name="progressToken">A token than can be used to track the progress of the operation.</param>
        /// <returns>A task that represents the build operation. The result is the build output, including any errors.</returns>
        /// <seealso cref="BuildDistributionDefinitionAsync(DistributionDefinition)"/>
        public static async Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // Caching should be disabled for the duration of the build process
            Project buildProject = distributionDefinition.ReferencingEnvoy.Project;

            // The finally block turns caching back on and marks progress finished on every path,
            // including the early return for an unsupported output type, even though caching is
            // disabled only after that check.
            try
            {
                // Figure out what implementation you should use for the given output type
                IDistributionOutputType outputType = distributionDefinition.DistributionOutput.OutputType ?? UnsupportedDistributionOutputType.CreateOutputType(distributionDefinition.DistributionOutput);
                IDistributionOutputStrategy outputStrategy = outputType.CreateOutputStrategy();

                // Check if the output type actually knows how to build anything
                if (outputStrategy == null)
                {
                    var typeErrorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnsupportedOutputTypeFormat, distributionDefinition.DistributionOutput.CachedDisplayName, distributionDefinition.DistributionOutput.OutputTypeIdentifier);
                    // No build is attempted; the result has an empty output path, a single error
                    // and no artifacts.
                    return new DistributionBuildOutput(string.Empty, new[] { typeErrorMessage }, new List<string>().AsReadOnly(), false);
                }

                UserSettingsSerializer.DisableCachingFileStreams(buildProject);

                // Now that everything is ready to go, let the distribution definition do the actual assembly
                var result = await BuildDistributionDefinitionAsync(distributionDefinition, outputStrategy, false, cancellationToken, progressToken);
                return result;
            }
            finally
            {
                UserSettingsSerializer.EnableCachingFileStreams(buildProject);
                progressToken.MarkFinished();
            }
        }

        /// <summary>
        /// Builds the given <see cref="DistributionDefinition"/>.
        /// </summary>
        /// <param name="distributionDefinition">The <see cref="DistributionDefinition"/> to build.</param>
        /// <param name="outputStrategy">The output strategy used to build the target.</param>
        /// <param name="ignoreTargetRestrictions">If <see langword="true"/>, builds the distribution ignoring <see cref="DistributionDefinition.SupportedTargets"/>.</param>
        /// <param name="cancellationToken">A token that can be used to cancel the operation.</param>
        /// <param name="progressToken">A token than can be used to track the progress of the operation.</param>
        /// <returns>A task that represents the build operation. The result is the build output, including any errors.</returns>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition, IDistributionOutputStrategy outputStrategy, bool ignoreTargetRestrictions, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            IDistributionBuildStrategy buildStrategy;

            // Any content type other than Binary, including an unrecognized one, gets the source
            // build strategy.
            if (distributionDefinition.ContentType == DistributionContentType.Binary)
            {
                buildStrategy = new BinaryDistributionBuildStrategy();
            }
            else
            {
                buildStrategy = new SourceDistributionBuildStrategy();
            }

            var builder = new DistributionBuilder(distributionDefinition, outputStrategy, buildStrategy, cancellationToken, progressToken)
            {
                IgnoreTargetRestrictions = ignoreTargetRestrictions,
            };

            return builder.BuildAsync();
        }

        /// <summary>
        /// Creates a new temporary scripting project that can have targets restored without affecting / deleting project targets. Needed for scripting builds because project targets get deleted during a scripting build.
        /// </summary>
        /// <returns>A temporary project</returns>
        /// <param name="compositionHost">The composition host to use to create storage types</param>
        /// <param name="docManager">The document manager to use to create a transient project</param>
        internal static async Task<Project> CreateNewTemporaryScriptingProjectAsync(ICompositionHost compositionHost, IDocumentManager docManager)
        {
            var fileStorageType = compositionHost.CreateInstance<FileStorageType>();
            // Package installs are turned off on the shared participants before NewProjectAsync,
            // because the participants act while the project is being created.
            var packageCreationParticipants = compositionHost.GetSharedExportedValues<IProjectCreationParticipant>().OfType<PackageDiscoveryProjectCreationParticipant>();
            foreach (var packageCreationParticipant in packageCreationParticipants)
            {
                // For a transient project used for building, we don't need to install any package
                packageCreationParticipant.EnableInstallLatestPackages = false;
            }
            await docManager.NewProjectAsync(new ProjectCreateInfo(false, "TempProject.lvproject", fileStorageType));

            var temporaryProject = docManager.ActiveProject;

            // Delete all of the existing targets
            IActiveTransaction transaction = null;
            try
            {
                // Every target is deleted and a single "DefaultTarget" becomes active, all in one
                // transaction. If anything throws, Dispose runs without Commit.
                transaction = temporaryProject.TransactionManager.BeginTransaction("Clean temp project", TransactionPurpose.Custom);
                var allTargets = temporaryProject.GetTargets().ToList();
                foreach (var intrinsicScope in allTargets)
                {
                    intrinsicScope.Envoy.Delete();
                }

                // Re-create the default target as the active target
                temporaryProject.ActiveTarget = temporaryProject.AddNewScope("DefaultTarget");
                transaction.Commit();
            }
            finally
            {
                transaction?.Dispose();
            }

            // Caching is disabled here and never turned back on in this method, so the caller owns
            // the project in that state.
            UserSettingsSerializer.DisableCachingFileStreams(temporaryProject);

            return temporaryProject;
        }

        internal static string GetEulaPackageName(IDistributionMemberContent eulaMember)
        {
            Debug.Assert(eulaMember.MemberContentTypeId == "Eula");
            // The Debug.Assert has no effect in release builds, so this check is what still
            // enforces the rule at run time.
            if (eulaMember.MemberContentTypeId != "Eula")
            {
                ExceptionGenerator.ThrowArgument("Can't generate a EULA package name for a non-EULA item");
            }

            // We want to generate a platform-independent package name, unless the user has overridden the VELLEVIA package name, in which case we'll qualify the EULA package name with the custom name to ensure uniqueness
            var definition = eulaMember.GetOwningDistribution();
            DistributionOutput output = definition.DistributionOutput;
            string eulaPackageName;
            string eulaFileNameOnly = LongPath.GetFileNameWithoutExtension(eulaMember.GetDependencyTargetName().Last);
            // The custom name is used only when the override property is allowed on this output
            // and is set; otherwise Company keeps the name unique. For example, Company "My Co"
            // and "License.rtf" give "eula-myco-license".
            if (output.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol) && output.GetOverrideVelleviaPackageName())
            {
                eulaPackageName = $"eula-{output.GetCustomVelleviaPackageName()}-{eulaFileNameOnly}";
            }
            else
            {
                eulaPackageName = $"eula-{definition.Company}-{eulaFileNameOnly}";
            }

            // Strip whitespace and lowercase it
            return (eulaPackageName).Replace(" ", string.Empty)
                                    .ToLowerInvariant();
        }

        /// <summary>
        /// Gets the localized name for a distribution content type
        /// </summary>
        /// <param name="contentType">the content type to get the localized name for</param>
        /// <returns>the localized name for a distribution content type</returns>
        public static string GetDistributionContentTypeLocalizedString(this DistributionContentType contentType)
        {
            switch (contentType)
            {
                case DistributionContentType.Source:
                    return LocalizedStrings.DistributionDocument_ContentType_Source;
                case DistributionContentType.Binary:
                    return LocalizedStrings.DistributionDocument_ContentType_Binary;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the string that describes a distribution content type
        /// </summary>
        /// <param name="contentType">the content type to get the string for</param>
        /// <returns>the string value</returns>
        public static string GetDistributionContentTypeString(this DistributionContentType contentType)
        {
            switch (contentType)
            {
                case DistributionContentType.Source:
                    // These values become part of the payload folder name, such as "Pkg-bin", so
                    // they must stay unlocalized.
                    return LocalizationHelpers.NotLocalized("src");
                case DistributionContentType.Binary:
                    return LocalizationHelpers.NotLocalized("bin");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets the string name for a distribution category to use in a control file for a VELLEVIA package
        /// </summary>
        /// <param name="distributionCategory">the distribution category to get the string for</param>
        /// <returns>the category string</returns>
        public static string GetDistributionCategoryStringForControlFile(DistributionCategory distributionCategory)
        {
            switch (distributionCategory)
            {
                case DistributionCategory.Application:
                    return "Application Software";
                case DistributionCategory.Driver:
                    return "Drivers";
                case DistributionCategory.Addon:
                    return "Add-Ons";
                case DistributionCategory.Documentation:
                    return "Documentation";
                case DistributionCategory.Utility:
                    return "Utilities";
                case DistributionCategory.Infrastructure:
                    return "Infrastructure";
                default:
                    Debug.Fail("Unrecognized distribution category");
                    // This throws for any category not listed, so adding a new category requires
                    // adding a case here.
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Adds a warning to the distribution builder's log describing a failure to load an envoy
        /// </summary>
        public static void AddEnvoyLoadError(this DistributionBuilder distributionBuilder, Envoy envoy, EnvoyLoadException ex)
        {
            // The inner exception's message is preferred because it usually holds the real cause;
            // the outer message is used only when there is no inner exception.
            string innerMessage = ex.InnerException?.Message ?? ex.Message;
            distributionBuilder.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, envoy.Name.Last) + Environment.NewLine + innerMessage);
        }

        /// <summary>
        /// Gets a <see cref="Package" /> object that represents the deployment package metadata for the distribution that the given definition describes
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition to get a package object for</param>
        /// <returns>The package</returns>
        public static Package BuildDeploymentPackageMetadata(DistributionDefinition distributionDefinition)
        {
            using (distributionDefinition.AcquireModelReadLock())
            {
                // The short description is the text before the first newline. For example,
                // "Tools\r\nMore" gives "Tools", and a description without a newline is used
                // whole.
                int indexOfNewline = distributionDefinition.Description.IndexOf(Environment.NewLine, StringComparison.OrdinalIgnoreCase);
                string shortDescriptionString = indexOfNewline >= 0 ? distributionDefinition.Description.Substring(0, indexOfNewline) : distributionDefinition.Description;
                var output = distributionDefinition.DistributionOutput;
                
                return Package.CreateBuilder(output.GetVelleviaPackageName())
                              .WithPackageVersion(distributionDefinition.Version.ToString())
                              .WithDisplayName(output.GetPackageDisplayName())
                              .WithDisplayVersion(new Version(distributionDefinition.Version.Major, distributionDefinition.Version.Minor, distributionDefinition.Version.Build).ToString())
                              .WithShortDescription(shortDescriptionString)
                              .WithLongDescription(distributionDefinition.Description)
                              .Build();
            }
        }

        internal static string BuildPackageFileName(this DistributionDefinition distributionDefinition, string packageName)
        {
            return $"{packageName}_{distributionDefinition.Version}_windows_x64.nipkg";
        }

        internal static string BuildPackageFilePath(this DistributionDefinition distributionDefinition, string packageName)
        {
            string packageFileName = distributionDefinition.BuildPackageFileName(packageName);
            return LongPath.Combine(distributionDefinition.OutputDirectory, packageFileName);
        }

        internal static bool DoesTargetSupportDistributionsOfType(Envoy buildTarget, DistributionContentType contentType)
        {
            // A target that does not expose the support service is treated as not supporting the
            // content type.
            return buildTarget.QueryService<IDistributionBuildTargetSupport>().FirstOrDefault()?.SupportsDistributionBuild(contentType) ?? false;
        }
    }
}
#pragma warning restore CA1861 // Avoid constant arrays as arguments
