/*
 * Supplies the distribution content type for hardware members and the strategy that builds one
 * hardware configuration file for a distribution. A flag service registered on the
 * DistributionBuilder ensures that only the first member asking for a strategy in a build gets the
 * real one; later members get a no-op. The real strategy checks for the importer dependency and
 * collects project hardware from the distribution map and non-project items from a provider. It
 * aborts if any errors were recorded, then writes the file into a temporary directory, copies it
 * to the payload directory and, when the builder offers package instructions, adds an import step.
 */
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the distribution content type of hardware distribution members.
    /// </summary>
    [ExportDistributionMemberContentType(HardwareDistributionMemberContentType.Id)]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution")]
    internal class HardwareDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>Represents the member-content type ID of the hardware distribution content type</summary>
        public const string Id = "HardwareDistributionMemberContentType";

        /// <inheritdoc />
        public override bool HasInstallableLocation => false;

        /// <inheritdoc />
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The service lives on the builder, so its flag is shared by every member handled in
            // the same build.
            HardwareDistributionBuildStateService memberContentCreationService = distributionBuilder.QueryService<HardwareDistributionBuildStateService>().FirstOrDefault();

            // The real strategy reads hardware from the whole distribution definition, so a second
            // instance would only rebuild the same file.
            if (memberContentCreationService != null && memberContentCreationService.BuildStrategyCreated)
            {
                return NoOpMemberBuildStrategy.Instance;
            }

            // Registering the flag before returning makes every later call for this builder take
            // the no-op branch.
            HardwareDistributionBuildStateService service = new HardwareDistributionBuildStateService { BuildStrategyCreated = true };
            distributionBuilder.SetService<HardwareDistributionBuildStateService>(service);
            return new HardwareDistributionMemberBuildStrategy(distributionBuilder.Host);
        }

        private class HardwareDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
        {
            private readonly ICompositionHost _host;
            private readonly DeployableConfigurationFileWriter _writer;
            /// <summary>
            /// Builds the post-install import action once the output path is known.
            /// </summary>
            private readonly HardwareDistributionPostInstallActionFactory _postInstallActionFactory = new HardwareDistributionPostInstallActionFactory();

            /// <summary>
            /// Creates an instance of the HardwareDistributionMemberBuildStrategy with the shared services collection.
            /// </summary>
            public HardwareDistributionMemberBuildStrategy(ICompositionHost host)
            {
                _host = host;
                _writer = new DeployableConfigurationFileWriter(host);
            }

            /// <summary>
            /// Builds hardware distribution resources and files
            /// using the given <paramref name="distributionBuilder"/> asynchronously.
            /// </summary>
            /// <param name="distributionBuilder">The given distribution builder.</param>
            /// <returns>A <see cref="Task"/> representing the asynchronous operation.</returns>
            public async Task BuildAsync(DistributionBuilder distributionBuilder)
            {
                DistributionDefinition distribution = distributionBuilder.DistributionDefinition;
                var filename = CreateConfigurationFileName(distribution);
                // The temporary directory is disposed when the using block ends, so the file must
                // be copied out before then.
                using (TemporaryBuildDirectory temporaryDirectory = distributionBuilder.CreateTemporaryDirectory(distribution.OutputDirectory))
                {
                    // These three steps record problems as builder errors instead of throwing. The
                    // single HasErrors check after them therefore reports every problem together.
                    // An empty build target is the exception: it throws at once.
                    AddErrorIfImportInstallerDependencyIsMissing(distributionBuilder);
                    IEnumerable<ISystemModelContent> systemModelConfiguration = GetSystemModelConfiguration(distributionBuilder);
                    IEnumerable<NonProjectHardwareItemInfo> nonProjectConfiguration = await GetNonProjectConfigurationContentAsync(distributionBuilder);
                    if (distributionBuilder.HasErrors)
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }

                    var tempPath = LongPath.Combine(temporaryDirectory.DirectoryPath, filename);
                    // On a caught write failure, the error is recorded and the build is aborted
                    // through the builder rather than continuing to the copy.
                    await WriteConfigurationFileAsync(tempPath, distributionBuilder, systemModelConfiguration, nonProjectConfiguration);
                    var outputPath = GetOutputFilePath(tempPath, distributionBuilder, distribution);
                    // A false result means the copy failed, so the build stops before any
                    // post-install action refers to the output file.
                    if (!distributionBuilder.CopyFile(tempPath, outputPath, true))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }

                    AddPostInstallActionIfNeeded(distributionBuilder, distribution, outputPath);
                }
            }

            private string CreateConfigurationFileName(DistributionDefinition distribution)
            {
                // For example, a last name segment of "Rack.nidist" yields "Rack.nihwcfg".
                var baseName = LongPath.GetFileNameWithoutExtension(distribution.Name.Last);
                return baseName + ".nihwcfg";
            }

            private void AddErrorIfImportInstallerDependencyIsMissing(DistributionBuilder distributionBuilder)
            {
                // The dependency is matched by exact name only. Without it, the build gets an
                // error, but collection still continues so that other errors are also reported.
                var systemDesignerDependency = distributionBuilder.DistributionDefinition.Components
                    .OfType<DistributionDependencyContent>()
                    .FirstOrDefault(d => d.Name == "ni-hardware-configuration-importer");

                if (systemDesignerDependency == null)
                {
                    distributionBuilder.AddError(LocalizedStrings.HardwareDistributionBuild_SystemDesignerDependencyError);
                }
            }

            private IEnumerable<ISystemModelContent> GetSystemModelConfiguration(DistributionBuilder distributionBuilder)
            {
                DistributionDefinition distribution = distributionBuilder.DistributionDefinition;
                // This abort adds no error message of its own.
                if (distribution.BuildTarget.IsEmpty)
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                var map = HardwareToDistributionMemberMap.FromDistribution(distribution);
                // A true result is treated as member errors. The build then records one summary
                // error and contributes no project hardware.
                if (SystemModelDistributionMemberObserver.UpdateMemberErrorsFromMapTransacted(distribution, map))
                {
                    distributionBuilder.AddError(LocalizedStrings.HardwareDistributionBuild_SystemDesignerMemberError);
                    return Enumerable.Empty<ISystemModelContent>();
                }

                // SelectMany is lazy, so accessories are enumerated only when the writer reads the
                // sequence.
                return map.HardwareInDistribution.SelectMany(GetConfigurationFromHardware);
            }

            private IEnumerable<ISystemModelContent> GetConfigurationFromHardware(HardwareToTargetMapping mapping)
            {
                var subprocesses = mapping.Process.Subprocesses;
                // Yields the mapped process first. After it come the accessories found one level
                // down, inside the process's accessory-slot subprocesses.
                return subprocesses.OfKind<AccessorySlotKind>().SelectMany(s => s.Subprocesses.OfKind<AccessoryKind>())
                    .Prepend(mapping.Process);
            }

            private async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectConfigurationContentAsync(DistributionBuilder distributionBuilder)
            {
                var nonProjectMembers = HardwareCategoryDistributionMemberExtensions.GetRootNonProjectDistributionMembers(distributionBuilder.DistributionDefinition);
                // Returning early avoids consulting the provider, so a distribution with no
                // non-project members does not fail on a missing or uninstalled provider.
                if (!nonProjectMembers.Any())
                {
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }

                bool anyError = false;
                var items = await GetNonProjectItemsFromProviderAsync(distributionBuilder);
                foreach (var member in nonProjectMembers)
                {
                    // Every member is updated, even after an error, so each member's own status is
                    // current. The |= keeps the error once any member has one.
                    member.UpdateStatus(items);
                    anyError |= member.HasError;
                }

                if (anyError)
                {
                    distributionBuilder.AddError(LocalizedStrings.HardwareDistributionBuild_MaxMemberError);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }

                // Each valid member becomes one item identified by its type and name, not by the
                // provider's items.
                return nonProjectMembers.Select(member => new NonProjectHardwareItemInfo(member.ItemType, member.ItemName));
            }

            private async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectItemsFromProviderAsync(DistributionBuilder distributionBuilder)
            {
                var provider = _host.GetSharedExportedValueOrDefault<IDistributableNonProjectHardwareItemProvider>(); 
                // After this error the caller still updates member statuses against the empty
                // list. HasErrors then stops the build.
                if (provider == null || !provider.IsNiMaxInstalled)
                {
                    distributionBuilder.AddError(LocalizedStrings.HardwareDistributionBuild_MaxInstallationError);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }
                
                try
                {
                    return await provider.FindDistributableItemsAsync();
                }
                catch (UserVisibleException e)
                {
                    // A user-visible provider failure is recorded without aborting, so the
                    // remaining checks still run. Other exception types propagate.
                    AddInternalError(distributionBuilder, e, false);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }
            }

            private async Task WriteConfigurationFileAsync(
                string temporaryFilePath,
                DistributionBuilder distributionBuilder,
                IEnumerable<ISystemModelContent> systemModelConfiguration,
                IEnumerable<NonProjectHardwareItemInfo> nonProjectConfiguration)
            {
                try
                {
                    await _writer.WriteConfigurationFileAsync(temporaryFilePath, systemModelConfiguration, nonProjectConfiguration);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    AddInternalError(distributionBuilder, e, true);
                }
            }

            private void AddInternalError(DistributionBuilder distributionBuilder, Exception e, bool abort)
            {
                // The exception message is inserted into the localized internal-error template.
                var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.HardwareDistributionBuild_InternalError, e.Message);
                if (abort)
                {
                    distributionBuilder.AddErrorAndAbortBuild(message);
                }
                else
                {
                    distributionBuilder.AddError(message);
                }
            }

            private string GetOutputFilePath(string temporaryFilePath, DistributionBuilder distributionBuilder, DistributionDefinition distribution)
            {
                var outputDirectory = distribution.OutputDirectory;
                // The file goes to the payload directory of the first component member when there
                // is one. Otherwise it goes to the distribution's output directory.
                var firstMember = distribution.ComponentMemberItems.FirstOrDefault();
                if (firstMember != null)
                {
                    outputDirectory = distributionBuilder.GetBasePayloadDirectory(firstMember);
                }

                if (!distributionBuilder.CreateDirectory(outputDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // Keeps the temporary file's name, so the output file is also named after the
                // distribution.
                return LongPath.Combine(outputDirectory, LongPath.GetFileName(temporaryFilePath));
            }

            private void AddPostInstallActionIfNeeded(DistributionBuilder distributionBuilder, DistributionDefinition distribution, string outputFilePath)
            {
                // The import step is added only when the builder offers VELLEVIA package instructions.
                // Otherwise the file is packaged with no post-install action.
                var instructions = distributionBuilder.QueryService<VelleviaPackageInstructions>().FirstOrDefault();
                if (instructions != null)
                {
                    var action = CreateVelleviaPostInstallAction(distributionBuilder, distribution, outputFilePath, instructions);
                    instructions.AddCustomExecuteStep(action);
                }
            }

            private VelleviaCustomExecuteAction CreateVelleviaPostInstallAction(
                DistributionBuilder distributionBuilder,
                DistributionDefinition distribution,
                string outputFilePath,
                VelleviaPackageInstructions instructions)
            {
                try
                {
                    // The factory receives the package instructions, the distribution's import
                    // behavior and the file's output path.
                    return _postInstallActionFactory.CreateVelleviaPostInstallAction(instructions, distribution.GetHardwareDistributionImportBehavior(), outputFilePath);
                }
                catch (InvalidOperationException e)
                {
                    // An InvalidOperationException from the factory becomes an aborting internal
                    // error.
                    AddInternalError(distributionBuilder, e, true);
                }

                return null;
            }
        }

        private class NoOpMemberBuildStrategy : IDistributionMemberBuildStrategy
        {
            /// <summary>
            /// Has no state, so one shared instance serves every later member.
            /// </summary>
            public static readonly NoOpMemberBuildStrategy Instance = new NoOpMemberBuildStrategy();

            /// <summary>
            /// Builds member files in the background using the given <paramref name="distributionBuilder"/>. No-op.
            /// </summary>
            /// <param name="distributionBuilder">The given distribution builder.</param>
            /// <returns>A <see cref="Task"/> representing the background operation.</returns>
            public Task BuildAsync(DistributionBuilder distributionBuilder) => Task.CompletedTask;
        }

        /// <summary>
        /// Exists only to carry the flag. Its type is the key under which the builder stores it.
        /// </summary>
        private class HardwareDistributionBuildStateService
        {
            public bool BuildStrategyCreated { get; set; }
        }
    }
}
