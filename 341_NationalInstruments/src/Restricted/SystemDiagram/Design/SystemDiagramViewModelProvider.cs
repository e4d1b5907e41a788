/*
 * Maps each system diagram source model type to a factory that builds its view model, for the
 * system diagram edit control. MEF exports the provider as non-shared, so each import gets its own
 * instance. The constructor does all registration. SystemHardware is registered three times under
 * different facade names, so one hardware element can be shown as an icon, a parts view or a parts
 * leaf.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// View model provider for the system diagram.
    /// </summary>
    [Export(typeof(IProvideViewModels))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportProvideViewModels(typeof(SystemDiagramEditControl), "NationalInstruments.Restricted.SystemDiagram.SourceModel")]
    public class SystemDiagramViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramViewModelProvider"/> class.
        /// </summary>
        public SystemDiagramViewModelProvider()
        {
            AddSupportedModel<SystemDiagramRootDiagram>(e => new SystemDiagramRootDiagramViewModel(e));
            AddSupportedModel<SystemDiagramNestedDiagram>(e => new SystemDiagramViewElementParentViewModel(e));
            AddSupportedModel<CableWire>(e => new CableWireViewModel(e));
            // The facade name selects among the three SystemHardware registrations; this one
            // builds the icon view model.
            AddSupportedModel<SystemHardware>(SystemHardwareConstants.IconViewFacadeName, e => new SystemHardwareIconViewModel(e));
            // In both parts facades, hardware with IsUnknownContent gets the unknown-parts leaf
            // view model. The cast to IElementViewModel gives both branches of the conditional a
            // common type.
            AddSupportedModel<SystemHardware>(SystemHardwareConstants.PartsViewFacadeName, e => e.IsUnknownContent ? (IElementViewModel)new SystemHardwareUnknownPartsLeafViewModel(e) : new SystemHardwarePartsViewModel(e));
            AddSupportedModel<SystemHardware>(SystemHardwareConstants.PartsViewLeafFacadeName, e => e.IsUnknownContent ? (IElementViewModel)new SystemHardwareUnknownPartsLeafViewModel(e) : new SystemHardwarePartsLeafViewModel(e));
            AddSupportedModel<LeafContent>(e => new LeafContentViewModel(e));
            AddSupportedModel<SystemHardwareDiagram>(e => new SystemHardwareDiagramViewModel(e));
            AddSupportedModel<MoveableTerminal>(e => new MoveableTerminalViewModel(e));
            AddSupportedModel<DocumentationNode>(e => new DocumentationNodeViewModel(e));
            AddSupportedModel<SystemHardwareArrow>(e => new SystemHardwareArrowViewModel(e));
            AddSupportedModel<WireComment>(e => new SystemDiagramWireCommentViewModel(e));
        }
    }
}
