/*
 * Registers a compiler service for license definitions. The factory is bound to the license
 * definition element type and has the host create the service. Once its imports are satisfied, the
 * service builds the license-definition plugin that it exposes.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.Licensing;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Licensing
{
    [ExportEnvoyServiceFactoryAttribute(typeof(CompilerService))]
    [BindsToModelDefinitionTypeAttribute(LicenseDefinition.ElementName, XmlNamespaces.MocCommon)]
    [ImmediateBind]
    public class LicenseDefinitionCompilerServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// The host creates the service rather than a plain constructor call, so composition can
        /// fill its imports and then call OnImportsSatisfied.
        /// </summary>
        protected override EnvoyService CreateService() => Host.CreateInstance<LicenseDefinitionCompilerService>();
    }

    internal class LicenseDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        private MocPlugin _mocPlugin;
        protected override MocPlugin MocPlugin => _mocPlugin;

        public void OnImportsSatisfied()
        {
            // The plugin is built only after composition has filled the service's imports, so
            // MocPlugin returns null until this has run.
            _mocPlugin = new LicenseDefinitionMocPlugin(Host, this);
        }
    }
}
