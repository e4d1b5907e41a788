/*
 * Registers a factory that attaches the web server envoy service to loaded ControlDefinition
 * definitions, but only while the HTML control definition toggles allow it.
 */
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.FeatureToggles;
using System.ComponentModel.Composition;

namespace NationalInstruments.PanelCommon.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ControlDefinitionPanelWebServerEnvoyService))]
    [BindOnLoaded]
    [BindsToModelDefinitionType("ControlDefinition", PanelCommonNamespace.NamespaceName)]
    [PartMetadata("RequiredFeatureToggle", "PanelCommon.FeatureToggle.HtmlControlDefinitionDocument")]
    public class ControlDefinitionPanelWebServerEnvoyServiceFactory : PanelDefinitionWebServerEnvoyServiceFactory<ControlDefinitionPanelWebServerEnvoyService>
    {
        #region Overrides
        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binding needs the HTML document toggle on and the desktop toggle off; the base check
            // runs only if both toggle checks pass, because && stops at the first false.
            return PanelCommonWebModuleFeatureToggles.IsHtmlControlDefinitionDocumentEnabled && !PanelCommonFeatureToggles.IsDesktopControlDefinitionDocumentEnabled && base.VerifyBinding(envoy);
        }
        #endregion
    }
}
