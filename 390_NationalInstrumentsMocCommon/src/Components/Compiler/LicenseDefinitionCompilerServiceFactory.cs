using NationalInstruments.Compiler;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A factory for the <see cref="LicenseDefinitionCompilerService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("LicenseDefinition", "http://components.example/GComponent.xsd")]
    [ImmediateBind]
    internal class LicenseDefinitionCompilerServiceFactory : CompilerServiceFactory
    {
        /// <remarks>
        /// We cannot use the default compiler service for a service provider of this type, because we need to return a different type.
        /// </remarks>
        /// <inheritdoc />
        protected override CompilerService CreateCompilerService()
        {
            // Created through the host so that its MEF imports are satisfied and
            // OnImportsSatisfied runs, which is where the MocPlugin gets built.
            return Host.CreateInstance<LicenseDefinitionCompilerService>();
        }
    }
}
