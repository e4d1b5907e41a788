using Foundation;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>Provides <see cref="ElementViewModel"/>s for <see cref="Element"/> source models found within a <see cref="HierarchyDocumentEditControl"/>.</summary>
    [Preserve(AllMembers = true)]
    [ExportProvideViewModels(typeof(HierarchyDocumentEditControl))]
    public class HierarchyViewerViewModelProvider : ViewModelProvider
    {
        /// <summary>Initializes a new instance of the <see cref="HierarchyViewerViewModelProvider"/> class.</summary>
        public HierarchyViewerViewModelProvider()
        {
            // Each model type in a hierarchy document maps to its view model. Nodes get
            // HierarchyNodeViewModel, which creates HierarchyNodeControl, and wires get
            // HierarchyWireViewModel.
            AddSupportedModel<Wire>(e => new HierarchyWireViewModel(e));
            AddSupportedModel<HierarchyNode>(e => new HierarchyNodeViewModel(e));
            AddSupportedModel<DiagramLabel>(e => new DiagramLabelViewModel(e));
        }
    }
}
