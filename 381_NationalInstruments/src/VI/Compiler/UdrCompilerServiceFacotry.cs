/*
 * Two composition-exported factories each supply a CompilerService. One binds to UDR definitions
 * and the other to UDR classes, and each creates its service instance through the composition
 * host.
 */
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Binds by model definition type name together with a namespace.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("UdrDefinition", "http://www.ni.com/LabVIEW.VI")]
    [BindOnTargeted]
    internal sealed class UdrDefinitionCompilerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<UdrDefinitionCompilerService>();
        }
    }

    /// <summary>
    /// Binds by the full type name alone, with no namespace argument.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    [BindOnTargeted]
    internal sealed class UdrClassCompilerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // The class service is created the same way as the definition service.
            return Host.CreateInstance<UdrClassCompilerService>();
        }
    }
}
