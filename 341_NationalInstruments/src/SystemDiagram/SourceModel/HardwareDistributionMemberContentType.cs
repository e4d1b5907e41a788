/*
 * Defines the distribution member content type for hardware configuration and the build step that
 * turns such members into a deployable configuration file. The export attribute and Identifier
 * share the namespace and local name constants. GenerateBuildSteps adds one step after the base
 * steps; that step checks for the importer dependency, gathers project hardware and non-project
 * items, stops if any errors were recorded, writes the file into a temporary directory, copies it
 * to the output or payload directory and may attach a post-install action. Each stage reports
 * problems through the build errors provider.
 */
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Hardware Distribution files contain hardware configuration definitions.
    /// </summary>
    [ExportDistributionMemberContentType(Namespace, LocalName, true, null, false, null, null, 0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class HardwareDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// These two constants feed both the export attribute and Identifier, so changing one
        /// changes how the content type is found.
        /// </summary>
        internal const string Namespace = "http://www.ni.com/SystemDesigner/HardwareDistribution";
        internal const string LocalName = "HardwareDistributionMemberContentType";

        /// <summary>
        /// The Hardware Content Type XML Name.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, Namespace);

        /// <inheritdoc />
        public override XName MemberContentTypeId => Identifier;

        /// <inheritdoc />
        public override Task<bool> IsDefaultForDistributionMemberContentAsync(IDistributionMemberContentTypeInitializationInfo initializationInfo) => AsyncHelpers.TrueCompletedTask;

        /// <inheritdoc />
        public override void InitializeDistributionMemberContent(IDistributionMemberContent distributionMemberContent, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuilder distributionBuilder, IEnumerable<IDistributionMemberContent> members)
        {
            // The hardware step is added after whatever steps the base class yields, not in place
            // of them.
            return EnumerableHelper.Append(base.GenerateBuildSteps(distributionBuilder, members), new BuildHardwareMembersDistributionBuildStep(distributionBuilder.Host));
        }

        /// <inheritdoc />
        public override async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(IEnumerable<IDistributionMemberContent> members, CancellationToken cancellationToken)
        {
            // With no members, an empty result is returned and the dependency calculator is never
            // created.
            if (!members.Any())
            {
                return new PackageDependencyCalculationResult();
            }

            return await new DistributionPackageDependencyCalculator(members).CalculateDependenciesAsync(cancellationToken);
        }

        /// <summary>
        /// Member-build-phase step that writes the hardware configuration file for a distribution
        /// and places it where the installer payload expects it.
        /// </summary>
        private class BuildHardwareMembersDistributionBuildStep : DistributionBuildStep
        {
            private readonly ICompositionHost _host;
            private readonly DeployableConfigurationFileWriter _writer;
            private readonly HardwareDistributionPostInstallActionFactory _postInstallActionFactory = new HardwareDistributionPostInstallActionFactory();

            public BuildHardwareMembersDistributionBuildStep(ICompositionHost host)
                : base(DistributionBuildPhases.MemberBuild)
            {
                _host = host;
                // The file writer is created once per step from the same composition host used to
                // look up the non-project provider.
                _writer = new DeployableConfigurationFileWriter(host);
            }

            /// <summary>
            /// The order matters: the error checks and data gathering only record errors,
            /// ThrowIfErrorsOrCanceled then stops the build before any file is written, and the
            /// post-install action is added only after the copy has succeeded.
            /// </summary>
            protected override async Task ExecuteCoreAsync(DistributionBuildState state) // CodeQualityRules: AsyncFixerKey
            {
                var distribution = state.GetDistributionBuilder().DistributionDefinition;
                var fileService = state.GetFileIOService();
                string filename = CreateConfigurationFileName(distribution);

                // The temporary directory lives under the distribution output directory and is
                // disposed when the using block ends, after the copy.
                using (var temporaryDirectory = fileService.CreateTemporaryDirectory(distribution.OutputDirectory))
                {
                    // A missing dependency only records an error here; the build is stopped by the
                    // later ThrowIfErrorsOrCanceled call.
                    AddErrorIfImportInstallerDependencyIsMissing(state, distribution);

                    var systemConfiguration = GetSystemModelConfiguration(state, distribution);
                    var nonProjectConfiguration = await GetNonProjectConfigurationContentAsync(state, distribution);

                    // Make sure we haven't detected any fatal errors before creating the file
                    state.ThrowIfErrorsOrCanceled();

                    var temporaryFilePath = LongPath.Combine(temporaryDirectory.DirectoryPath, filename);
                    await WriteConfigurationFileAsync(temporaryFilePath, state, systemConfiguration, nonProjectConfiguration);

                    var outputFilePath = GetOutputFilePath(temporaryFilePath, state, distribution);
                    // The copy overwrites an existing file; a false result aborts the build with
                    // no post-install action added.
                    if (!fileService.CopyFile(temporaryFilePath, outputFilePath, true))
                    {
                        throw new DistributionBuildAbortedDueToErrorException();
                    }

                    AddPostInstallActionIfNeeded(state, distribution, outputFilePath);
                }
            }

            /// <summary>
            /// The configuration file takes the last name segment without its extension, so a name
            /// ending in "Rig.nidist" gives "Rig.nihwcfg".
            /// </summary>
            private string CreateConfigurationFileName(DistributionDefinition distribution) => LongPath.GetFileNameWithoutExtension(distribution.Name.Last) + ".nihwcfg";

            private void AddErrorIfImportInstallerDependencyIsMissing(DistributionBuildState state, DistributionDefinition distributionDefinition)
            {
                // The dependency is found by exact name among the definition's dependency
                // components; if none matches, an error is recorded.
                if (distributionDefinition.Components.OfType<DistributionDependencyContent>().FirstOrDefault(d => d.Name == "ni-hardware-configuration-importer") == null)
                {
                    state.GetBuildErrorsProvider().AddError(LocalizedStrings.HardwareDistributionBuild_SystemDesignerDependencyError);
                }
            }

            /// <summary>
            /// Gets project-based configuration from system management model content element.
            /// </summary>
            /// <returns>
            /// Returns empty list when error detected.
            /// </returns>
            private IEnumerable<ISystemModelContent> GetSystemModelConfiguration(DistributionBuildState state, DistributionDefinition distributionDefinition)
            {
                // We should have already created a temporary project for the distribution
                if (distributionDefinition.BuildTarget.IsEmpty)
                {
                    // A distribution with an empty build target cannot be mapped to hardware, so
                    // the build aborts at once.
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                var hardwareToDistributionMap = HardwareToDistributionMemberMap.FromDistribution(distributionDefinition);

                // Member errors are refreshed from the hardware map in a transaction, and the
                // result says whether any member is in error.
                bool hasError = SystemModelDistributionMemberObserver.UpdateMemberErrorsFromMapTransacted(distributionDefinition, hardwareToDistributionMap);
                if (hasError)
                {
                    state.GetBuildErrorsProvider().AddError(LocalizedStrings.HardwareDistributionBuild_SystemDesignerMemberError);
                    // An empty list is returned after recording the error; the error stops the
                    // build before the file is written.
                    return Enumerable.Empty<ISystemModelContent>();
                }

                // Each mapped target contributes itself plus its accessories, flattened into one
                // sequence.
                return hardwareToDistributionMap.HardwareInDistribution.SelectMany(GetConfigurationFromHardware);
            }

            private IEnumerable<ISystemModelContent> GetConfigurationFromHardware(HardwareToTargetMapping mapping)
            {
                var target = mapping.Process;
                // Accessories are found two levels down: the target's accessory-slot subprocesses,
                // then each slot's accessory subprocesses.
                var accessories = target.Subprocesses.OfKind<AccessorySlotKind>().SelectMany(s => s.Subprocesses.OfKind<AccessoryKind>());

                // The target comes first, followed by its accessories in slot order.
                return accessories.Prepend(target);
            }

            private async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectConfigurationContentAsync(DistributionBuildState state, DistributionDefinition distributionDefinition)
            {
                var nonProjectMembers = distributionDefinition.GetRootNonProjectDistributionMembers();
                // With no root non-project members, the provider is never queried and no
                // MAX-related error can be raised.
                if (!nonProjectMembers.Any())
                {
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }

                bool anyError = false;
                // Available items are fetched once and shared by every member's status check.
                var nonProjectItemInfos = await GetNonProjectItemsFromProviderAsync(state);

                foreach (var nonProjectMember in nonProjectMembers)
                {
                    // Every member is updated even after one fails, so each gets its own status;
                    // the OR keeps track of any failure.
                    nonProjectMember.UpdateStatus(nonProjectItemInfos);
                    anyError |= nonProjectMember.HasError;
                }

                if (anyError)
                {
                    state.GetBuildErrorsProvider().AddError(LocalizedStrings.HardwareDistributionBuild_MaxMemberError);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }

                // Only each member's item type and name are passed on to the writer.
                return nonProjectMembers.Select(member => new NonProjectHardwareItemInfo(member.ItemType, member.ItemName));
            }

            private async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectItemsFromProviderAsync(DistributionBuildState state)
            {
                var distributableNonProjectHardwareItemProvider = _host.GetSharedExportedValueOrDefault<IDistributableNonProjectHardwareItemProvider>();

                // A missing provider and a provider reporting IsNiMaxInstalled as false are
                // treated the same: an error is recorded and an empty list returned.
                if (distributableNonProjectHardwareItemProvider == null || !distributableNonProjectHardwareItemProvider.IsNiMaxInstalled)
                {
                    state.GetBuildErrorsProvider().AddError(LocalizedStrings.HardwareDistributionBuild_MaxInstallationError);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }

                try
                {
                    return await distributableNonProjectHardwareItemProvider.FindDistributableItemsAsync();
                }
                catch (UserVisibleException e)
                {
                    // Provider failures record an error without aborting; the empty list then goes
                    // to the members' status checks.
                    AddInternalError(state.GetBuildErrorsProvider(), e, abort: false);
                    return Enumerable.Empty<NonProjectHardwareItemInfo>();
                }
            }

            private async Task WriteConfigurationFileAsync(string temporaryFilePath, DistributionBuildState state, IEnumerable<ISystemModelContent> systemModelConfiguration, IEnumerable<NonProjectHardwareItemInfo> nonProjectConfiguration)
            {
                try
                {
                    await _writer.WriteConfigurationFileAsync(temporaryFilePath, systemModelConfiguration, nonProjectConfiguration);
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // Write failures that ExceptionHelper says should be caught are recorded as
                    // build-aborting errors; other exceptions propagate.
                    AddInternalError(state.GetBuildErrorsProvider(), e, abort: true);
                }
            }

            private void AddInternalError(IDistributionBuildErrorsProvider errorProvider, Exception e, bool abort)
            {
                // The localized internal error text is filled with the exception message in the
                // current culture.
                var errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.HardwareDistributionBuild_InternalError, e.Message);
                if (abort)
                {
                    errorProvider.AddErrorAndAbortBuild(errorMessage);
                }
                else
                {
                    errorProvider.AddError(errorMessage);
                }
            }

            private string GetOutputFilePath(string temporaryFilePath, DistributionBuildState state, DistributionDefinition distribution)
            {
                var outputDirectory = distribution.OutputDirectory;

                // If any member has an install location, the file goes to that member's base
                // payload directory instead of the output directory.
                var memberWithInstallLocation = distribution.GetFirstMemberWithInstallLocation();
                if (memberWithInstallLocation != null)
                {
                    outputDirectory = state.GetBasePayloadDirectory(memberWithInstallLocation);
                }

                // The target directory is created first; failure aborts the build before the copy
                // is attempted.
                if (!state.GetFileIOService().CreateDirectory(outputDirectory))
                {
                    throw new DistributionBuildAbortedDueToErrorException();
                }

                // The output file keeps the temporary file's name, so it matches
                // CreateConfigurationFileName.
                return LongPath.Combine(outputDirectory, LongPath.GetFileName(temporaryFilePath));
            }

            private void AddPostInstallActionIfNeeded(DistributionBuildState state, DistributionDefinition distribution, string outputFilePath)
            {
                // Only the first package-instructions service is used; with none, no post-install
                // action is added.
                var velleviaInstructions = state.QueryService<VelleviaPackageInstructions>().FirstOrDefault();
                if (velleviaInstructions != null)
                {
                    var velleviaPostInstallAction = CreateVelleviaPostInstallAction(state, distribution, outputFilePath, velleviaInstructions);
                    velleviaInstructions.AddCustomExecuteStep(velleviaPostInstallAction);
                }
            }

            private VelleviaCustomExecuteAction? CreateVelleviaPostInstallAction(DistributionBuildState state, DistributionDefinition distribution, string outputFilePath, VelleviaPackageInstructions instructions)
            {
                try
                {
                    // The action is built from the instructions, the distribution's hardware
                    // import behavior and the final output path, so it refers to the copied file.
                    return _postInstallActionFactory.CreateVelleviaPostInstallAction(instructions, distribution.GetHardwareDistributionImportBehavior(), outputFilePath);
                }
                catch (InvalidOperationException e)
                {
                    AddInternalError(state.GetBuildErrorsProvider(), e, abort: true);
                }

                // Null is returned only if the abort call returns control after an
                // InvalidOperationException.
                return null;
            }
        }
    }
}
