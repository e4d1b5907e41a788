using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Components.Compiler;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal sealed class RemoteNativeApplicationCompileHandler : NativeApplicationCompileHandler
    {
        public RemoteNativeApplicationCompileHandler(RemoteNativeTargetCompiler parentCompiler, IScheduledActivityManager scheduledActivityManager, ICompositionHost host, OwningComponentInformationRetriever owningComponentInformationRetriever)
            : base(parentCompiler, scheduledActivityManager, host, owningComponentInformationRetriever)
        {
        }

        /// <summary>
        /// Produces two builders: the ELF application file and its configuration file.
        /// </summary>
        protected override IEnumerable<IFileBuilder> CreateFileBuilders(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // Uses the shared exported instance, not a new one per build.
            var executableDataBuilder = Host.GetSharedExportedValue<IExecutableDataBuilder>();

            // The constructor throws unless Compiler.TargetCodeId is LinuxArm or LinuxX64.
            var elfFileBuilder = new ELFApplicationFileBuilder(Compiler.TargetCodeId, 
                targetDfir, componentBuildResult, executableDataBuilder);

            var configFileBuilder = CreateConfigurationFileBuilder(targetDfir);

            return new IFileBuilder[] { elfFileBuilder, configFileBuilder };
        }
    }
}
