using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Contains the class for the Shared Library entry point compiler service factory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("NationalInstruments.ExternalCodeReference.SourceModel.SharedLibraryEntryPointContent.Moc")]
    [PartMetadata("ExportIdentifier", "{118DF007-36AE-49C9-8744-1C6B84421E3D}")]
    [BindOnTargeted]
    internal class SharedLibraryEntryPointCompilerServiceInitialization : CompilerServiceFactory
    {
        /// <summary>
        /// Creates a new instance of the CompilerService.
        /// </summary>
        /// <returns>CompilerService instance.</returns>
        protected override CompilerService CreateCompilerService()
        {
            // The service is created through the host so that its own composition imports are
            // satisfied.
            return Host.CreateInstance<SharedLibraryEntryPointCompilerService>();
        }
    }
}
