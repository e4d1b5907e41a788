using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// This provides the view model provider for the System Diagram view control.
/// </summary>
[PartMetadata("RootContainer", "")]
[ExportProvideViewModels(typeof(SystemDiagramEditControl), "NationalInstruments.SystemDiagram.SourceModel")]
internal sealed class SystemDiagramViewModelProvider : ViewModelProvider
{
    /// <summary>
    /// The default constructor.
    /// </summary>
    public SystemDiagramViewModelProvider()
    {
    }

    /// <summary>
    /// This function let's me add feature models to our supported models list instead of overriding an entire function.
    /// </summary>
    protected override void AddSupportedModels()
    {
        // Each registration maps a model type to the factory for its view; model types not listed
        // here get no view from this provider.
        AddSupportedModel<CableWire>(e => new CableWireViewModel(e));
        AddSupportedModel<LeafContent>(e => new LeafContentViewModel(e));
        AddSupportedModel<MoveableTerminal>(e => new MoveableTerminalViewModel(e));
    }
}


/// <summary>
/// This provides the view model provider for any NationalInstruments.SourceModel.ElementalDecoration style objects supported by the System Diagram view control.
/// </summary>
[PartMetadata("RootContainer", "")]
[ExportProvideViewModels(typeof(SystemDiagramEditControl), ("NationalInstruments.SourceModel"))]
public class SystemDiagramElementalDecorationViewModelProvider : ViewModelProvider
{
    /// <summary>
    /// This function let's me add feature models to our supported models list instead of overriding an entire function.
    /// </summary>
    protected override void AddSupportedModels()
    {
        // Wire comments get the system diagram version of the view model, not the general one.
        AddSupportedModel<WireComment>(e => new SystemDiagramWireCommentViewModel(e));
        AddSupportedModel<DiagramLabel>(e => new DiagramLabelViewModel(e));
    }
}
