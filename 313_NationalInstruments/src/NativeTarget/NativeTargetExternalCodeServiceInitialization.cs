using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Initializer factory for <see cref="IExternalCodeTarget"/> service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IExternalCodeTarget))]
    [BindsToKeyword(NativeTargetDefinition.ModelDefinitionTypeLocalName, "")]
    public sealed class NativeTargetExternalCodeServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the environment service
        /// </summary>
        /// <returns>
        /// Environment service instance.
        /// </returns>
        protected override EnvoyService CreateService()
        {
            // Created through Host, unlike the symbol table service, which uses new. The keyword
            // binding above limits this factory to the native target element.
            return Host.CreateInstance<NativeTargetExternalCodeService>();
        }
    }
}
