using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Written new: the HTML target behind <see cref="HtmlFrontPanel"/>. The front panel hands its target work
    /// (keyword, edit and run pages, compiled panel, control reference nodes, diagram events) to its target
    /// implementation; this one hands it back to the HTML panel's own members, and keeps the native target's
    /// XAML generation and panel events.
    /// </summary>
    internal class HtmlFrontPanelTargetImplementation : FrontPanelNativeTargetImplementation
    {
        public HtmlFrontPanelTargetImplementation(HtmlFrontPanel frontPanel)
            : base(frontPanel, false)
        {
        }

        private HtmlFrontPanel HtmlFrontPanel => (HtmlFrontPanel)FrontPanel;

        public override BindingKeyword PanelBindingKeyword => new BindingKeyword(HtmlFrontPanelConstants.PanelBindingKeywordString);

        public override string PaletteIdentifier => HtmlFrontPanel.PaletteIdentifier;

        public override string GenerateHtmlEditPanel(string targetKind) => HtmlFrontPanel.GenerateHtmlEditPanel(targetKind);

        public override Task<string> GenerateHtmlRunPanelAsync(string targetKind) => Task.FromResult(HtmlFrontPanel.GenerateHtmlRunPanel(targetKind));

        public override ICompiledPanel CreateCompiledPanel(ISemanticAnalysisTargetInfo semanticTargetInfo, bool dfirHasErrors,
            PanelIdGeneratorForRuntime idGeneratorForRuntime, CompileCancellationToken compileCancellationToken)
            => HtmlFrontPanel.CreateCompiledPanel(semanticTargetInfo, dfirHasErrors, idGeneratorForRuntime, compileCancellationToken);

        public override NationalInstruments.Dfir.Node BuildControlReferenceDfirNode(StaticControlReference node,
            PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
            => HtmlFrontPanel.BuildControlReferenceDfirNode(node, terminalInfo, helper);

        public override bool CanDescendantsProvideDiagramEvents => HtmlFrontPanel.CanDescendantsProvideDiagramEvents;

        public override bool IsDescendantEventSupported(IDiagramEvent diagramEvent) => HtmlFrontPanel.IsDescendantEventSupported(diagramEvent);

        /// <summary>The panel's own generator: the front panel's, without the native panel's enforced maximum size.</summary>
        public override HtmlGenerator HtmlGenerator => new HtmlFrontPanelHtmlGenerator();

        private sealed class HtmlFrontPanelHtmlGenerator : FrontPanelHtmlGenerator
        {
        }
    }
}
