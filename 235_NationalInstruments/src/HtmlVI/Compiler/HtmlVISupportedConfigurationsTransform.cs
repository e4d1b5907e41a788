/*
 * During compilation, checks that a web VI's build target can run it, and records an error message
 * on the DFIR root when it cannot. The Vireo target is always accepted. The native desktop target
 * is accepted only while the web-VIs-on-native feature toggle is on. Every other target kind
 * fails.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.FeatureToggles;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;

namespace NationalInstruments.HtmlVI.Compiler
{
    /// <summary>
    /// Transform to identify and raise a compile error for WebVIs on an unsupported
    /// compile target.
    /// </summary>
    public class HtmlVISupportedConfigurationsTransform : IDfirTransform
    {
        /// <summary>
        /// Target kinds are matched by exact, case-sensitive string equality against these two
        /// values.
        /// </summary>
        private const string VireoTargetKind = "NationalInstruments.Target.VireoTarget";
        private const string NativeTargetKind = "NationalInstruments.Target.NativeDesktop";
        private const string TransformCategory = "HtmlVISupportedConfigurationsTransform";

        /// <summary>
        /// Execute the transform.
        /// </summary>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The category is marked on every run, before deciding and whether or not an error
            // follows.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, TransformCategory);

            var targetKind = dfirRoot.BuildSpec.TargetCompiler.TargetKind;
            var webVisOnNative = HtmlVIFeatureToggles.IsWebVIsOnNativeTargetEnabled;

            // Example: the NativeDesktop kind with the toggle off fails this test and gets the
            // error, while the Vireo kind passes whatever the toggle says.
            if (!(targetKind == VireoTargetKind || (targetKind == NativeTargetKind && webVisOnNative)))
            {
                DfirMessageHelper.SetDfirMessage(dfirRoot, MessageSeverity.Error, TransformCategory,
                        AllModelsOfComputationErrorMessages.UnsupportedDocumentTypeOnTarget, null);
            }
        }
    }
}
