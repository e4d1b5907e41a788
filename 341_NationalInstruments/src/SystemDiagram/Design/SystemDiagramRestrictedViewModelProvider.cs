using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// This provides the view model provider for restricted elemental decorations (the System Hardware diagram) for the Edit Control.
/// </summary>
[PartMetadata("RootContainer", "")]
[ExportProvideViewModels(typeof(SystemDiagramEditControl), ("NationalInstruments.Restricted.SystemDiagram.SourceModel"))]
public class SystemDiagramRestrictedViewModelProvider : ViewModelProvider
{
    /// <summary>
    /// This function let's me add feature models to our supported models list instead of overriding an entire function.
    /// </summary>
    protected override void AddSupportedModels()
    {
        AddSupportedModel<SystemDiagramRootDiagram>(e => new SystemDiagramRootDiagramViewModel(e));
        // Nested diagrams use the parent view model, so they get the system diagram context help
        // service.
        AddSupportedModel<SystemDiagramNestedDiagram>(e => new SystemDiagramViewElementParentViewModel(e));
        AddSupportedModel<SystemHardwareDiagram>(e => new SystemHardwareDiagramViewModel(e));
        AddSupportedModel<DocumentationNode>(e => new DocumentationNodeViewModel(e));
        AddSupportedModel<SystemHardwareArrow>(e => new SystemHardwareArrowViewModel(e));
    }
}
