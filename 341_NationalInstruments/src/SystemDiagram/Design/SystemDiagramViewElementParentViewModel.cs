using NationalInstruments.ContextualHelp;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Represents a view model parent for a system diagram element
/// Overrides the context help service with the custom system diagram context help service
/// </summary>
internal class SystemDiagramViewElementParentViewModel : SystemDocumentViewElementParentViewModel
{
    /// <summary/>
    public SystemDiagramViewElementParentViewModel(Diagram diagram) : base(diagram)
    {
    }

    /// <summary/>
    public override void CreateContextHelpServices()
    {
        // The base services are created first so that the system diagram service below replaces
        // the base IContextHelpInfoService rather than being overwritten by it.
        base.CreateContextHelpServices();

        //Set the system diagram specific context help service
        this.SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
    }
}
