using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.Shell;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using JetBrains.Annotations;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Helper methods for building packages 
    /// </summary>
    public static class PackageBuildHelpers
    {
        /// <summary>
        /// The LabVIEW-named parts map onto System.Version as Major→Major, Minor→Minor,
        /// Revision→Build, Build→Revision; the getters and setters below keep that crossed mapping,
        /// so changing one side alone would swap the third and fourth fields.
        /// </summary>
        internal static int GetLabVIEWMajorVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Major;
        }

        internal static int GetLabVIEWMinorVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Minor;
        }

        internal static int GetLabVIEWRevisionVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Build;
        }

        /// <summary>
        /// Returns the fourth field; a Version built with only three parts reports -1 here.
        /// </summary>
        internal static int GetLabVIEWBuildVersion(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.Version.Revision;
        }

        /// <summary>
        /// Version is immutable, so each setter builds a new four-part instance and assigns it
        /// back. Passing a negative value throws from the Version constructor.
        /// </summary>
        internal static void SetLabVIEWMajorVersion(this DistributionDefinition distributionDefinition, int newMajor)
        {
            var versionOld = distributionDefinition.Version;
            var versionNew = new Version(newMajor, versionOld.Minor, versionOld.Build, versionOld.Revision);
            distributionDefinition.Version = versionNew;
        }

        internal static void SetLabVIEWMinorVersion(this DistributionDefinition distributionDefinition, int newMinor)
        {
            var versionOld = distributionDefinition.Version;
            var versionNew = new Version(versionOld.Major, newMinor, versionOld.Build, versionOld.Revision);
            distributionDefinition.Version = versionNew;
        }

        internal static void SetLabVIEWRevisionVersion(this DistributionDefinition distributionDefinition, int newRevision)
        {
            var versionOld = distributionDefinition.Version;
            var versionNew = new Version(versionOld.Major, versionOld.Minor, newRevision, versionOld.Revision);
            distributionDefinition.Version = versionNew;
        }

        /// <summary>
        /// Writes the fourth field of Version; Major, Minor and Build are carried over unchanged.
        /// </summary>
        internal static void SetLabVIEWBuildVersion(this DistributionDefinition distributionDefinition, int newBuild)
        {
            var versionOld = distributionDefinition.Version;
            var versionNew = new Version(versionOld.Major, versionOld.Minor, versionOld.Build, newBuild);
            distributionDefinition.Version = versionNew;
        }

        internal static void AutoIncrementLabVIEWBuildVersion(this DistributionDefinition distributionDefinition)
        {
            if (distributionDefinition.AutoIncrementOnBuild)
                distributionDefinition.SetLabVIEWBuildVersion(distributionDefinition.GetLabVIEWBuildVersion() + 1);
        }
        
        /// <summary>
        /// Ensures that the given directory exists and contains no files or folders.
        /// Aborts the file build if the directory contains files or folders.
        /// </summary>
        /// <param name="distributionBuilder">The <see cref="DistributionBuilder"/> being used to build the distribution.</param>
        /// <param name="outputDirectory">The directory to check.</param>
        public static void EnsureEmptyOutputDirectory(this DistributionBuilder distributionBuilder, string outputDirectory)
        {
            // A missing directory is created; an existing one must be empty, because any file or
            // folder in it aborts the build instead of being overwritten or mixed with new output.
            if (LongPathDirectory.Exists(outputDirectory))
            {
                if (distributionBuilder.FileIOService.EnumerateDirectory(outputDirectory).Any())
                {
                    distributionBuilder.ErrorsProvider.AddErrorAndAbortBuild(LocalizedStrings
                        .DistributionDocument_OutputDirectoryContainsFiles);
                }
            }
            else
            {
                distributionBuilder.FileIOService.CreateDirectory(outputDirectory);
            }
        }

        /// <summary>
        /// Invokes the build of the build definition based on the model contained in the specified source scope.
        /// </summary>
        /// <param name="distributionDefinition">A source distribution definition that defines the build to be performed.</param>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition)
        {
            // Each call gets its own cancellation source, so the caller of this overload cannot
            // cancel the build.
            var cts = CompileCancellationToken.CreateNewSource();
            return BuildDistributionDefinitionAsync(distributionDefinition, cts.Token, new ProgressToken(nameof(BuildDistributionDefinitionAsync)));
        }
        
        /// <summary>
        /// Calls are removed at compile time unless DEBUG or ENABLE_LOGGING is defined; even then
        /// the keyword must be on at run time for anything to be written.
        /// </summary>
        [Conditional("DEBUG"), Conditional("ENABLE_LOGGING")]
        internal static void WriteLogMessage(string message,
            [CallerLineNumber] int lineNumber = 0,
            [CallerFilePath] string callerFilePath = null)
        {
#pragma warning disable CS0162 // Unreachable code detected
            if (!DistributionBuildEnableLoggingKeyword.Key)
                return;

            var time = DateTime.Now;
            message = "\"" + message + "\"";
            var quotedPath = '\"' + callerFilePath + '\"';
            // Line number 0 means the caller info was not supplied, so no suffix is printed.
            var lineSuffix = lineNumber == 0 ? string.Empty : ',' + lineNumber.ToString();
            Console.WriteLine($"{time} > {message} in {quotedPath}{lineSuffix}");
#pragma warning restore CS0162 // Unreachable code detected
        }

        /// <summary>
        /// Invokes the build of the build definition based on the model contained in the specified source scope.
        /// </summary>
        /// <param name="distributionDefinition">A source distribution definition that defines the build to be performed.</param>
        /// <param name="outputStrategy">Specifies the output strategy to use for building the output directories and packages. 
        /// Will be used instead of the one specified by the <paramref name="distributionDefinition"/>.</param>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionIgnoringTargetRestrictionsAsync(DistributionDefinition distributionDefinition,
            [CanBeNull] IDistributionOutputStrategy outputStrategy)
        {
            var cts = CompileCancellationToken.CreateNewSource();
            // Passing true here makes the build ignore target restrictions, and the supplied
            // strategy replaces the one from the definition's output type.
            return BuildDistributionDefinitionAsync(distributionDefinition, outputStrategy, true,  cts.Token, new ProgressToken(nameof(BuildDistributionDefinitionIgnoringTargetRestrictionsAsync)));
        }

        /// <summary>
        /// Invokes the build of the build definition based on the model contained in the specified source scope.
        /// </summary>
        /// <param name="distributionDefinition">A source distribution definition that defines the build to be performed.</param>
        /// <param name="cancellationToken">An optional cancellation token that the caller can use to cancel the build.</param>
        /// <param name="progressToken">A progress token used to report the current progress of the build.</param>
        public static async Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            DistributionsEventSource.Log.BuildDistributionStart(distributionDefinition);
            // Captured before the try so that the finally block re-enables caching on the same
            // project the build disabled it on.
            var cachingProject = distributionDefinition.ReferencingEnvoy.Project;

            try
            {
                // find output strategy using output type
                var outputType = distributionDefinition.DistributionOutput.OutputType ?? UnsupportedDistributionOutputType.CreateOutputType(distributionDefinition.DistributionOutput);
                IDistributionOutputStrategy outputStrategy = outputType.CreateOutputStrategy(distributionDefinition.DistributionOutput);
                if (outputStrategy == null)
                {
                    // we couldn't find an output strategy, so we cannot build the distribution
                    var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_UnsupportedOutputTypeFormat,
                        distributionDefinition.DistributionOutput.CachedDisplayName, distributionDefinition.DistributionOutput.OutputTypeIdentifier);
                    // Returns a failed output with the message rather than throwing; the finally
                    // block still stops the event and marks progress finished.
                    return new DistributionBuildOutput(string.Empty, new []{message}, new List<string>().AsReadOnly(), false);
                }

                // the distribution build can't access anything from inside the cache
                UserSettingsSerializer.DisableCachingFileStreams(cachingProject);

                // Awaited, not returned directly, so the finally block runs only after the build
                // completes.
                return await BuildDistributionDefinitionAsync(distributionDefinition, outputStrategy, false, cancellationToken, progressToken);
            }
            finally
            {
                DistributionsEventSource.Log.BuildDistributionStop(distributionDefinition);
                // Runs even when caching was never disabled (the early return), so enabling must
                // tolerate that case.
                UserSettingsSerializer.EnableCachingFileStreams(cachingProject);
                progressToken.MarkFinished();
            }
        }

        /// <summary>
        /// Invokes the build of the build definition based on the model contained in the specified source scope.
        /// </summary>
        /// <param name="distributionDefinition">A source distribution definition that defines the build to be performed.</param>
        /// <param name="outputStrategy">Specifies the output strategy to use for building the output directories and packages. 
        /// Will be used instead of the one specified by the <paramref name="distributionDefinition"/>.</param>
        /// <param name="ignoreTargetRestrictions">Specifies whether to ignore target restrictions in the generated build.</param>
        /// <param name="cancellationToken">An optional cancellation token that the caller can use to cancel the build.</param>
        /// <param name="progressToken">A progress token used to report the current progress of the build.</param>
        public static Task<DistributionBuildOutput> BuildDistributionDefinitionAsync(DistributionDefinition distributionDefinition,
        [JetBrains.Annotations.NotNull]IDistributionOutputStrategy outputStrategy, bool ignoreTargetRestrictions, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            var distributionBuilder = new DistributionBuilder(distributionDefinition, outputStrategy, cancellationToken, progressToken)
            {
                IgnoreTargetRestrictions = ignoreTargetRestrictions
            };

            return distributionBuilder.BuildAsync();
        }

        internal static async Task<Project> CreateNewTemporaryScriptingProjectAsync(ICompositionHost compositionHost, IDocumentManager docManager)
        {
            var fileStorage = compositionHost.CreateInstance<FileStorageType>();
            // Turns off installing the latest packages on every discovery participant before the
            // project is created; the change stays in effect after this method returns.
            foreach (var participant in compositionHost.GetSharedExportedValues<IProjectCreationParticipant>().OfType<PackageDiscoveryProjectCreationParticipant>())
                participant.EnableInstallLatestPackages = false;

            await docManager.NewProjectAsync(new ProjectCreateInfo(
                false,
                "TempProject.lvproject",
                fileStorage));

            // Relies on NewProjectAsync having made the new project the active one.
            var project = docManager.ActiveProject;

            using (var transaction = project.TransactionManager.BeginTransaction("Clean temp project"))
            {
                // remove all "sources" from the temp project since this isn't an actual project for the user
                foreach (var buildSource in project.GetTargets(GetTargetsOptions.None).ToList())
                    buildSource.Envoy.Delete();

                // A fresh empty target is added so that the project still has an active target
                // after all others were removed.
                project.ActiveTarget = project.AddNewScope("DefaultTarget");
                transaction.Commit();
            }

            // Caching stays disabled for this project; nothing here turns it back on.
            UserSettingsSerializer.DisableCachingFileStreams(project);

            return project;
        }

        /// <summary>
        /// Gets the string name for a distribution category to use in a control file for a VELLEVIA package
        /// (the older version's PackageBuildHelpers held it; its package control file writer, NipkgHelpers, calls it).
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
                    throw new InvalidOperationException();
            }
        }

        internal static string GetEulaPackageName(IDistributionMemberContent eulaMember)
        {
            var expectedType = EulaDistributionMemberContentType.Identifier;
            if (eulaMember.MemberContentTypeId != expectedType)
            {
                // Only members of the EULA content type may be named here; any other type throws.
                ExceptionGenerator.ThrowArgument("Can't generate a EULA package name for a non-EULA item");
            }

            var distributionDefinition = eulaMember.GetOwningDistribution();
            return GetEulaPackageName(eulaMember.GetDependencyTargetName().Last, distributionDefinition);
        }

        internal static string GetEulaPackageName(string eulaFileNameOrPath, DistributionDefinition distributionDefinition)
        {
            var fileNameNoExtension = LongPath.GetFileNameWithoutExtension(eulaFileNameOrPath);
            var outputDef = distributionDefinition.DistributionOutput;

            string packageName;
            // Outputs that allow a custom package name use that name as the middle part; others
            // use the company. Example: company "Acme Corp", file "License.rtf" gives
            // "eula-acmecorp-license".
            if (outputDef.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol))
                packageName = "eula-" + VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(outputDef) + '-' + fileNameNoExtension; 
            else
                packageName = "eula-" + distributionDefinition.Company + '-' + fileNameNoExtension;

            // Spaces are removed and the result is lowercased so the name is usable as a package
            // identifier.
            return packageName.Replace(" ", string.Empty).ToLowerInvariant();
        }

        /// <summary>
        /// Generates the package metadata object for the deployment.
        /// </summary>
        /// <returns>Package metadata for the distribution.</returns>
        public static Package BuildDeploymentPackageMetadata(DistributionDefinition distributionDefinition)
        {
            using (distributionDefinition.AcquireModelReadLock())
            {
                // The short description is the text before the first line break, or the whole
                // description if there is none.
                var indexOfNewLine = distributionDefinition.Description.IndexOf(Environment.NewLine, StringComparison.OrdinalIgnoreCase);
                var packageShortDescription = indexOfNewLine >= 0
                    ? distributionDefinition.Description.Substring(0, indexOfNewLine)
                    : distributionDefinition.Description;

                var outputDefinition = distributionDefinition.DistributionOutput;

                return Package.CreateBuilder(VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(outputDefinition))
                    .WithPackageVersion(distributionDefinition.Version.ToString())
                    .WithDisplayName(VelleviaDistributionOutputTypeHelpers.GetPackageDisplayName(outputDefinition))
                    .WithDisplayVersion(new Version(distributionDefinition.Version.Major,
                        distributionDefinition.Version.Minor,
                        distributionDefinition.Version.Build).ToString())
                    .WithShortDescription(packageShortDescription)
                    .WithLongDescription(distributionDefinition.Description)
                    .WithPackagePlugin(outputDefinition.GetPackagePlugin())
                    .Build();
            }
        }

        internal static string BuildPackageFileName(this DistributionDefinition distributionDefinition, string packageName)
        {
            return $"{packageName}_{distributionDefinition.Version}_windows_x64.nipkg";
        }

        internal static string BuildPackageFilePath(this DistributionDefinition distributionDefinition, string packageName)
        {
            var fileName = distributionDefinition.BuildPackageFileName(packageName);
            return LongPath.Combine(distributionDefinition.OutputDirectory, fileName);
        }

        internal static IEnumerable<ITargetScopeService> GetPossibleBuildTargets(this DistributionDefinition distributionDefinition)
        {
            return distributionDefinition.ReferencingEnvoy.Project
                .GetTargets(GetTargetsOptions.ExcludeBuiltInTargets)
                .Where(target => target.SupportsModelDefinitionType(ComponentDefinition.ModelDefinitionTypeKeyword))
                .Where(target => DoesTargetSupportDistributions(target.Envoy));
        }

        internal static bool DoesTargetSupportDistributions(this Envoy buildTarget)
        {
            // A target offering no support service counts as not supporting distributions.
            return buildTarget.QueryService<SourceModel.IDistributionBuildTargetSupport>().FirstOrDefault()?.SupportsDistributionBuild ?? false;
        }
    }
}
