/*
 * Exported compiler-service factory bound to the model definition type named in its attribute,
 * with a fixed export identifier. Each call creates a GTypeDefinitionCompilerService through the
 * composition host.
 */
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [PartMetadata("ExportIdentifier", "{EEBC8194-04FD-418D-B478-7F2A17DCF9BC}")]
    [BindOnTargeted]
    internal sealed class GTypeDefinitionCompilerServiceInitialization : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            return Host.CreateInstance<GTypeDefinitionCompilerService>();
        }
    }
}
