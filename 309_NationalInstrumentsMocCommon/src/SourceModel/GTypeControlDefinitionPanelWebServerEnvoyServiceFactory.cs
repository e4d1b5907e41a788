/*
 * Exports a factory for GTypeControlDefinitionPanelWebServerEnvoyService that binds to the
 * MocCommon ControlDefinition model type and carries the native HTML panel feature toggle as part
 * metadata. Its binding check adds that toggle to the base class's envoy verification.
 */
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary><see cref="PanelDefinitionWebServerEnvoyServiceFactory{T}"/> for GTypeControlDefinition</summary>
    [System.ComponentModel.Composition.PartMetadata("RequiredFeatureToggle", "PanelCommon.FeatureToggle.NativeHtmlPanel")]
    [NationalInstruments.SourceModel.Envoys.ExportEnvoyServiceFactory(typeof(GTypeControlDefinitionPanelWebServerEnvoyService))]
    [NationalInstruments.SourceModel.Envoys.BindOnLoaded]
    [NationalInstruments.SourceModel.Envoys.BindsToModelDefinitionType("ControlDefinition", "http://www.ni.com/MocCommon")]
    public class GTypeControlDefinitionPanelWebServerEnvoyServiceFactory : NationalInstruments.PanelCommon.SourceModel.PanelDefinitionWebServerEnvoyServiceFactory<GTypeControlDefinitionPanelWebServerEnvoyService>
    {
        /// <summary>
        /// Verifies the binding.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        protected override bool VerifyBinding(global::NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // The toggle is tested first, so when it is off the binding is refused without running
            // the base verification on the envoy.
            return global::NationalInstruments.PanelCommon.SourceModel.PanelCommonFeatureToggles.IsNativeHtmlPanelEnabled && base.VerifyBinding(envoy);
        }
    }
}
