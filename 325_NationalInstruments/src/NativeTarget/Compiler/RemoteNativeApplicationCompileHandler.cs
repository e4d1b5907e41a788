/*
 * Builds remote Linux applications by overriding the parts of the native application compile flow
 * that differ for this target. It chooses an ELF file builder from the compiler's target code id.
 * It names the configuration file after the component with a .conf suffix and uses ';' as the
 * comment delimiter. The base ini tokens go into a single section named after the application.
 * Building is allowed only when the App Builder license check against the host passes; otherwise
 * the missing-license message descriptor is what the base reports.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.Compiler;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal sealed class RemoteNativeApplicationCompileHandler : NativeApplicationCompileHandler
    {
        public RemoteNativeApplicationCompileHandler(RemoteNativeTargetCompiler parentCompiler, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever, DebugSourceProvider debugSourceProvider)
            : base(parentCompiler, scheduledActivityManager, host, owningComponentInformationRetriever, debugSourceProvider)
        {
        }

        /// <summary>
        /// The application file is an ELF file; the base adds its debug file and its configuration file.
        /// </summary>
        protected override FileBuilder CreateApplicationFileBuilder(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // The executable-data builder is fetched from the composition host on each call and
            // handed to the ELF builder together with a fresh configuration.
            var executableDataBuilder = Host.GetSharedExportedValue<IExecutableDataBuilder>();

            // The ELF builder throws ArgumentException for any code id other than LinuxArm or the
            // two x64 Linux ids, so the compiler's TargetCodeId must be one of those.
            return new ELFApplicationFileBuilder(Compiler.TargetCodeId,
                targetDfir, componentBuildResult, executableDataBuilder, CreateLeifConfiguration(componentBuildResult));
        }

        /// <summary>
        /// A remote (Linux) application has no ".exe" extension: its configuration file is "App.conf".
        /// </summary>
        protected override string GetConfigurationFileName(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // The cast requires the component root to be an ApplicationRoot; any other root type
            // throws InvalidCastException.
            return LongPath.GetFileNameWithoutExtension(((ApplicationRoot)targetDfir.GetComponentRoot()).ComponentFileName) + ".conf";
        }

        /// <inheritdoc />
        protected override string GetConfigurationFileCommentDelimiter()
        {
            return ";";
        }

        /// <summary>
        /// The base tokens (debugging) in a section named after the application; none when debugging is off.
        /// </summary>
        protected override IEnumerable<IniSection> CreateConfigurationSections(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            var applicationRoot = (ApplicationRoot)targetDfir.GetComponentRoot();
            var tokens = new Dictionary<string, string>();
            SetBaseIniTokens(applicationRoot, tokens);
            // With zero tokens the caller gets an empty array instead of a section that has a name
            // but no entries.
            return tokens.Count == 0
                ? new IniSection[0]
                : new[] { new IniSection(LongPath.GetFileNameWithoutExtension(applicationRoot.ComponentFileName), tokens) };
        }

        /// <inheritdoc />
        protected override bool IsAllowedToBuild => LicenseCheckerHelpers.IsAppBuilderLicenseActivated(Host);

        /// <inheritdoc />
        protected override NationalInstruments.SourceModel.MessageDescriptor BuildNotAllowedErrorDescriptor => ComponentModelOfComputationUserMessage.MissingAppBuilderLicense;
    }
}
