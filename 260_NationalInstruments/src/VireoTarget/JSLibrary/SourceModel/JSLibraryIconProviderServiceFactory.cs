using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// JSLibraryIconProviderServiceFactory exports an <see cref="EnvoyServiceFactory"/> to
    /// apply the JavaScript library layer prefix ("[JSLI]") . 
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [ExcludedIfKeyword("ContentReference")]
    [BindsToModelDefinitionType("JavaScriptLibrary", JSLibraryNamespaceSchema.ParsableNamespaceName)]
    public class JSLibraryIconProviderServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates the JSLibraryIconProviderService
        /// </summary>
        class JSLibraryIconProviderService : ExternalLibraryIconProviderService
        {
            /// <summary>
            /// JSLibrary generator prefix of the generated layer - "[JSLI]"
            /// This is a JavaScript library specific prefix for layering in the icon 
            /// editor to differentiate from other PFC primary prefixes.
            /// </summary>
            protected override string ExternalLibraryLayerPrefix => LocalizationHelpers.NotLocalized("[JSLI]");
        }

        /// <summary>
        /// Override to create your <see cref="EnvoyService"/>.
        /// </summary>
        /// <returns>instance of your <see cref="EnvoyService"/></returns>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service instance for a JavaScriptLibrary envoy, and envoys
            // with the ContentReference keyword are excluded. The "[JSLI]" prefix is marked
            // NotLocalized because it is a fixed layer tag, not display text.
            return new JSLibraryIconProviderService();
        }
    }
}
