/*
 * Builds the IPK output of a real-time distribution build. The build runs one step in the
 * output-construction phase, which calls ConstructOutputAsync. That method checks the package name
 * and that there is exactly one built member. It then collects every file in that member's output
 * folder, rejects non-ASCII names and rebases each destination under a per-distribution root on
 * the target. Next it adds a control description, post-install and pre-removal scripts made from
 * embedded templates, and a temporary init script. All of these go to
 * IpkPackageManager.BuildIpkPackageUnderDirectory, and the resulting package is recorded as a
 * build artifact.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.RealTime.Resources;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    internal class IpkPackageOutputStrategy : EnvoyService, IDistributionOutputStrategy
    {
        internal const string UnexpectedCountOfStartupApplicationsErrorMessage = "For Cardassia B, we only support deploy one startup application, but got {0} items.";
        /// <summary>
        /// Octal POSIX mode: read, write and execute for owner and group, read and execute for
        /// others; applied to every application file packaged.
        /// </summary>
        private const string ReadWriteExecutePermission = "0775";
        private const string InitializationScriptTemplateResource = "NationalInstruments.Restricted.RealTime.Resources.Compiler.RealTimeBuiltApplicationInitializationScriptTemplate.txt";
        private const string PostInstallationScriptTemplateResource = "NationalInstruments.Restricted.RealTime.Resources.Compiler.RealTimeBuiltApplicationPostInstallationScriptTemplate.txt";
        private const string PreRemovalScriptTemplateResource = "NationalInstruments.Restricted.RealTime.Resources.Compiler.RealTimeBuiltApplicationPreRemovalScriptTemplate.txt";
        /// <summary>
        /// The name must start with a lowercase letter or digit and be followed by at least two
        /// more lowercase letters, digits, '.', '+' or '-', so the minimum length is three;
        /// "my-app" matches, while "ab" and "MyApp" do not.
        /// </summary>
        private static readonly Regex PackageValidationRegex = new Regex(LocalizationHelpers.NotLocalized(@"^[a-z0-9][a-z0-9.+-]{2,}$"));

        public void SetupBuildState(DistributionBuildState state)
        {
        }

        /// <summary>
        /// The members are built by the build's own member phases; the package is made in the output phase.
        /// </summary>
        public IEnumerable<IDistributionBuildStep> GenerateBuildSteps(DistributionBuildState state)
        {
            // Only one step is produced; all packaging happens inside it, after the member phases
            // have produced the built files.
            yield return new ConstructOutputBuildStep(this);
        }

        public string GetBaseAddonsDirectory(DistributionBuildState state) => state.GetOutputDirectory();

        private sealed class ConstructOutputBuildStep : DistributionBuildStep
        {
            /// <summary>
            /// Strategy whose ConstructOutputAsync the step forwards to.
            /// </summary>
            private readonly IpkPackageOutputStrategy _strategy;

            public ConstructOutputBuildStep(IpkPackageOutputStrategy strategy) : base(DistributionBuildPhases.OutputConstruction)
            {
                _strategy = strategy;
            }

            protected override Task ExecuteCoreAsync(DistributionBuildState state)
            {
                var builder = state.GetDistributionBuilder();
                // The definition and builder both come from the build state, so the step carries
                // no state of its own beyond the strategy.
                return _strategy.ConstructOutputAsync(builder.DistributionDefinition, builder);
            }
        }

        /// <summary>
        /// Returns the path of the built package, or null when packaging throws a catchable
        /// exception and the build is aborted with that exception's message.
        /// </summary>
        public async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, "distributionDefinition");
            Verifier.VerifyArgumentIsNotNull(distributionBuilder, "distributionBuilder");

            VerifyIpkPackageName(distributionDefinition.DistributionName, distributionBuilder);

            // Validate if the build top-level component exists.
            AssertHasOneMember(distributionDefinition);
            // Only the first member is used; AssertHasOneMember above reports any other count as
            // an internal error.
            var componentSource = distributionDefinition.MemberItems.First();

            // The members are built (the build's member phases) before the application file path below is
            // checked for existence.
            var applicationFilePath = GetBuiltComponentFilePath(componentSource);
            if (!LongPathFile.Exists(applicationFilePath))
            {
                distributionBuilder.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentNotBuiltErrorMessage, applicationFilePath));
            }

            // Every file under the built application's folder, recursively, becomes a member owned
            // by lvuser, group root, mode 0775. Each destination is the file's folder relative to
            // that root, and is empty for top-level files.
            var archiveDataMembers = CreateArchiveDataMembersForAllApplications(LongPath.GetDirectoryName(applicationFilePath));
            VerifyDataAndFolderName(archiveDataMembers, distributionBuilder); // garbled name will make opkg-new build failed, report build failed.

            // Target root is the fixed built-application folder joined with the distribution name,
            // written with Linux separators.
            var rootPathOnTarget = LinuxPathParser.Instance.ToString(new NIPath(NIPathType.Absolute, new[] { "/home/lvuser/natinst/bin/builtapp", distributionDefinition.DistributionName }));
            // Rewrites the members in place; this sticks only because the sequence is a
            // materialized list, so the same objects are enumerated again later.
            SetDestinationToAbsoluteTargetPath(archiveDataMembers, rootPathOnTarget);

            var packageControlFile = CreatePackageControlFile(distributionDefinition);
            // The post-install script receives the full target path of the application file, i.e.
            // the target root joined with the built file's name.
            var postInstallScript = GeneratePostInstallationScriptToAddCapabilities(rootPathOnTarget, LongPath.GetFileName(applicationFilePath));
            var preRemovalScript = GeneratePreRemovalScriptToCleanStartupSymlinks(distributionDefinition.DistributionName);

            // Extra control-file field carrying the component's runtime name.
            var customField = new IpkUserDefinedField((IpkUserDefinedFieldName)"XB-LabVIEWComponentName", GetComponentRuntimeName(componentSource));
            packageControlFile.SetUserDefinedField(customField);

            // The init script is written before packaging because the archive reads it from disk
            // as an ordinary data member.
            var tempInitScriptPath = await CreateTempInitScriptFileAsync(distributionDefinition);

            // Deletes the temporary init script once the package is built, whether packaging
            // succeeded or failed.
            using (new DisposeAction(() => LongPathFile.Delete(tempInitScriptPath)))
            {
                // The constructor stores the destination as given, not through the converting
                // setter, so the absolute init directory stays intact. Because it is added after
                // the rebasing above, it is neither moved under the target root nor flagged by the
                // rooted-path check.
                var initScription = new ArchiveDataMember(tempInitScriptPath, "/etc/init.d", "root", "root", "0755");
                // Append returns a new sequence rather than changing the list, so the result must
                // be reassigned.
                archiveDataMembers = archiveDataMembers.Append(initScription);

                var ipkPackagePath = string.Empty;
                try
                {
                    // Both scripts go into the control archive; BuildIpkPackage reports an error
                    // if their script file names collide.
                    ipkPackagePath = IpkPackageManager.BuildIpkPackageUnderDirectory(distributionDefinition.OutputDirectory, packageControlFile, archiveDataMembers, new[] { postInstallScript, preRemovalScript });

                    distributionBuilder.RecordBuildArtifact(ipkPackagePath);
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    distributionBuilder.AddErrorAndAbortBuild(
                        string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BuildIpkUnknownExceptionErrorMessage, e.Message));
                    return null;
                }

                return ipkPackagePath;
            }
        }

        /// <summary>
        /// Member payloads are placed directly in the distribution's output folder, the same folder
        /// the package is written to.
        /// </summary>
        public string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
        {
            return state.GetDistributionBuilder().DistributionDefinition.OutputDirectory;
        }

        public void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
        }

        private void VerifyIpkPackageName(string ipkName, DistributionBuilder distributionBuilder)
        {
            if (!PackageValidationRegex.IsMatch(ipkName))
            {
                distributionBuilder.AddErrorAndAbortBuild(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.InvalidPackageNameErrorMessage,
                        ipkName
                    ));
            }
        }

        /// <summary>
        /// Collects every offending file path first so one error lists them all, joined with "; ".
        /// The file name and the still-relative destination folder are both checked.
        /// </summary>
        private void VerifyDataAndFolderName(IEnumerable<ArchiveDataMember> archiveDataMembers, DistributionBuilder distributionBuilder)
        {
            var notASCIIFileName = new List<string>();
            foreach (var member in archiveDataMembers)
            {
                var fileName = LongPath.GetFileName(member.FilePath);
                if (!IsASCIIString(fileName) || !IsASCIIString(member.TargetDestinationDirectory))
                    notASCIIFileName.Add(member.FilePath);
            }

            if (notASCIIFileName.Any())
            {
                distributionBuilder.AddErrorAndAbortBuild(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.BuildIPKWithNonASCIINameDataErrorMessage,
                        string.Join("; ", notASCIIFileName.ToArray())
                    ));
            }
        }

        private bool IsASCIIString(string value)
        {
            // Checks UTF-16 code units, so any character above 127 fails; an empty string passes.
            return !value.Any(c => c > 127);
        }

        private void AssertHasOneMember(DistributionDefinition distributionDefinition)
        {
            // Any member count other than one, including zero, is reported with that count.
            if (!distributionDefinition.MemberItems.HasExactly(1))
            {
                Log.ReportErrorInternal(2029305442u, IpkPackageOutputStrategy.UnexpectedCountOfStartupApplicationsErrorMessage, new object[] { distributionDefinition.MemberItems.Count() });
            }
        }

        private IEnumerable<ArchiveDataMember> CreateArchiveDataMembersForAllApplications(string directory)
        {
            return IpkPackageManager.CreateArchiveDataMembersFromSourceFolder(directory, "lvuser", "root", ReadWriteExecutePermission);
        }

        private IBuildableComponentSubtype GetComponentSubtype(IDistributionMemberContent dependencySource)
        {
            // The cast yields null when the active configuration's subtype is not buildable; the
            // caller handles that case.
            return dependencySource.GetSelectedDependencyTarget().GetActiveComponentConfiguration().ComponentSubtype as IBuildableComponentSubtype;
        }

        private string GetBuiltComponentFilePath(IDistributionMemberContent dependencySource)
        {
            var componentSubtype = GetComponentSubtype(dependencySource);
            if (componentSubtype == null)
            {
                Log.ReportErrorInternal(1693863125u, string.Format("Got an unsupported {0} from \"{1}\". Only support {2}.", "IComponentSubtype", dependencySource.GetDependencyTargetName(), "IBuildableComponentSubtype"));
                return null;
            }

            // The built top-level file path is asked of the same active configuration that
            // supplied the subtype.
            return componentSubtype.GetOutputTopLevelFilePath(dependencySource.GetSelectedDependencyTarget().GetActiveComponentConfiguration());
        }

        private void SetDestinationToAbsoluteTargetPath(IEnumerable<ArchiveDataMember> archiveDataMembers, string rootPathOnTarget)
        {
            foreach (var member in archiveDataMembers)
            {
                // Destinations must still be relative here; a rooted one is reported because
                // joining it under the target root would be meaningless.
                if (LongPath.IsPathRooted(member.TargetDestinationDirectory))
                {
                    Log.ReportError(1434686900u, string.Format("The {0}: \"{1}\" should be {2} path.", "TargetDestinationDirectory", member.TargetDestinationDirectory, "relative"));
                }

                // Example: with a root of R, a file at the top of the output folder (empty
                // destination) goes to R, and one in subfolder "data" goes to R/data.
                if (member.TargetDestinationDirectory.IsEmpty())
                {
                    member.TargetDestinationDirectory = rootPathOnTarget;
                }
                else
                {
                    member.TargetDestinationDirectory = LinuxPathParser.Instance.ToString(new NIPath(NIPathType.Absolute, new[] { rootPathOnTarget, member.TargetDestinationDirectory }));
                }
            }
        }

        private PackageControlFileDescription CreatePackageControlFile(DistributionDefinition distributionDefinition)
        {
            // The version is round-tripped through its string form to be parsed as a package
            // version; architecture comes from the target compiler.
            return new PackageControlFileDescription((IpkPackageName)distributionDefinition.DistributionName, IpkPackageVersion.Parse(distributionDefinition.Version.ToString()), GetTargetArchitecture(), "NI LabVIEW NXG Real-Time Built Application.");
        }

        private IEnumerable<string> GetTargetArchitecture()
        {
            // Uses the target code id of the first compiler service found by walking up the
            // envoy's inherited services.
            return IpkPackageArchitecture.CreateFromCodeId(this.AssociatedEnvoy.QueryInheritedService<ITargetCompilerServices>().First().Compiler.TargetCodeId);
        }

        private async Task<string> CreateTempInitScriptFileAsync(DistributionDefinition distributionDefinition)
        {
            // The temporary file is named after the distribution in the shared temp folder.
            var tempInitScriptPath = LongPath.Combine(TempFileManagement.TempDirectoryPath, distributionDefinition.DistributionName);

            using (var streamWriter = LongPathFile.CreateText(tempInitScriptPath))
            {
                await PopulateInitScriptContentAsync(streamWriter, distributionDefinition.DistributionName, GetExecutableFileName(distributionDefinition));
            }

            return tempInitScriptPath;
        }

        private async Task PopulateInitScriptContentAsync(StreamWriter streamWriter, string packageName, string applicationName)
        {
            // Template slots: {0} package name, {1} the built-application folder, {2} executable
            // file name, {3} the literal text "DebugSetting". Invariant culture keeps the
            // formatting independent of the build machine's locale.
            var contentToWriteToFile = string.Format(
                CultureInfo.InvariantCulture,
                ReadScriptTemplateFromResource(InitializationScriptTemplateResource),
                (object)packageName,
                (object)"/home/lvuser/natinst/bin/builtapp",
                (object)applicationName,
                "DebugSetting");

            // Line endings are converted to Unix style because the script runs on the Linux
            // target.
            await streamWriter.WriteAsync(contentToWriteToFile.ToUnixLineEnding());
        }

        private string GetExecutableFileName(DistributionDefinition distributionDefinition)
        {
            AssertHasOneMember(distributionDefinition);

            // Picks the first member whose component type is Application; First throws
            // InvalidOperationException if there is none.
            var componentConfiguration = distributionDefinition
                                        .MemberItems
                                        .Select(item => item.GetSelectedDependencyTarget())
                                        .First(target => target.GetAssociatedComponentDefinition().ComponentType == ComponentType.Application)
                                        .GetActiveComponentConfiguration();

            return LongPath.GetFileName((componentConfiguration.ComponentSubtype as IBuildableComponentSubtype).GetOutputTopLevelFilePath(componentConfiguration));
        }

        private static ControlScriptFilesDefinition GeneratePostInstallationScriptToAddCapabilities(string ipkInstallDirectory, string applicationName)
        {
            var scriptFileContent = string.Format(
                CultureInfo.InvariantCulture,
                ReadScriptTemplateFromResource(PostInstallationScriptTemplateResource),
                (object)LinuxPathParser.Instance.ToString(new NIPath(NIPathType.Absolute, new[] { ipkInstallDirectory, applicationName })));
            return new ControlScriptFilesDefinition(ControlScriptFileType.PostInstallation, scriptFileContent);
        }

        private static ControlScriptFilesDefinition GeneratePreRemovalScriptToCleanStartupSymlinks(string packageName)
        {
            // Slot {0} is the package name, as used for the init script.
            var scriptFileContent = string.Format(
                CultureInfo.InvariantCulture,
                ReadScriptTemplateFromResource(PreRemovalScriptTemplateResource),
                packageName
            );

            return new ControlScriptFilesDefinition(ControlScriptFileType.PreRemoval, scriptFileContent);
        }

        private static string ReadScriptTemplateFromResource(string resource)
        {
            // GetManifestResourceStream returns null for an unknown resource name, which makes the
            // StreamReader constructor throw ArgumentNullException.
            using (var sr = new System.IO.StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(resource)))
            {
                return sr.ReadToEnd();
            }
        }

        private string GetComponentRuntimeName(IDistributionMemberContent componentSource)
        {
            var extendedQualifiedName = componentSource.GetSelectedDependencyTarget().CreateExtendedQualifiedName();
            // The runtime name is resolved relative to this envoy's absolute qualified name.
            var runtimeName = ExtendedQualifiedNameHelper.EditorNameToRuntimeName(extendedQualifiedName.DfirRootNameToRuntimeString(), this.AssociatedEnvoy.MakeAbsoluteQualifiedName());
            return runtimeName;
        }
    }
}
