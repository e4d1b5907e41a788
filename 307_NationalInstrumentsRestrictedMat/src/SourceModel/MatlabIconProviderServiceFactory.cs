/*
 * Supplies icon layers for MATLAB model definitions as an envoy service. The attributes register
 * this factory as the icon layer provider for MATLAB definitions and exclude it under the
 * ContentReference keyword. Each CreateService call returns the general external-library icon
 * service, changed only in the prefix it uses for layer names.
 */
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using SM = NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Extports the ExternalLibraryIconProviderService
    /// </summary>
    [SM.Envoys.ExportEnvoyServiceFactory(typeof(SM.IIconLayerProvider))]
    [SM.Envoys.BindsToModelDefinitionType(MatlabDefinition.ModelDefinitionTypeLocalName, MatlabNamespaceSchema.ParsableNamespaceName)]
    [ExcludedIfKeyword("ContentReference")]
    public class MatlabIconProviderServiceFactory : SM.Envoys.EnvoyServiceFactory
    {
        internal const string MatlabIconLayerPrefix = "[MLI]";

        /// <summary>
        /// Create <see cref="SM.Envoys.EnvoyService"/> instance.
        /// </summary>
        protected override SM.Envoys.EnvoyService CreateService()
        {
            return new MatlabIconProviderService();
        }

        /// <summary>
        /// Kept private and minimal: all icon behavior comes from the external-library base class,
        /// except the layer prefix overridden below.
        /// </summary>
        private class MatlabIconProviderService : ExternalLibraryIconProviderService
        {
            /// <summary>
            /// Gets the prefix used when forming icon layer names.
            /// </summary>
            protected override string ExternalLibraryLayerPrefix
            {
                get { return MatlabIconLayerPrefix.NotLocalized(); }
            }
        }
    }
}
