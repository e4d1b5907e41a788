/*
 * Gives envoys under a VireoTargetKind process their binding keywords: always VIAEnvironment and
 * VireoBrowserTarget, plus the HTML panel keyword while the control reference toggle is on. The
 * JavaScript library and WebVI scope rules in this project test an envoy's keywords for
 * VIAEnvironment, so their answers depend on this registration.
 */
using System.ComponentModel.Composition;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VireoTarget.SystemModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.VireoTarget.SystemModel.Envoys
{
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VireoTargetEnvoyCreationServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Other code can match this target by this keyword value; it is registered alongside
        /// VIAEnvironment below.
        /// </summary>
        public const string VireoTargetKeyword = "VireoBrowserTarget";

        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterEnvoyBindingKeywordService<VireoTargetKind>(
                new EnvoyBindingKeywordService(
                    new BindingKeyword("VIAEnvironment"),
                    new BindingKeyword(VireoTargetKeyword)
                ));

            // The toggle is read when Build runs, and the panel keyword is registered as a second
            // service rather than added to the first one.
            if (HtmlControlsFeatureToggles.IsControlReferenceEnabled)
            {
                helper.RegisterEnvoyBindingKeywordService<VireoTargetKind>(
                    new EnvoyBindingKeywordService(
                        new BindingKeyword(HtmlFrontPanelConstants.PanelBindingKeywordString)
                ));
            }
        }
    }
}
