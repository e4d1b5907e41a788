/*
 * Tells HierarchyDocumentEditControl, through the export attribute, how to build view models for
 * the two class hierarchy node models. GObjectHierarchyNode maps to GObjectHierarchyNodeViewModel,
 * and ClassHierarchyNode maps to ClassHierarchyNodeViewModel.
 */
using Foundation;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.HierarchyViewer.SourceModel;

namespace NationalInstruments.VI.HierarchyViewer.Design
{
    /// <summary>
    /// Provider of ClassHierarchyViewer viewmodels.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportProvideViewModels(typeof(HierarchyDocumentEditControl))]
    public class ClassHierarchyViewerViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClassHierarchyViewerViewModelProvider"/> class.
        /// </summary>
        public ClassHierarchyViewerViewModelProvider()
        {
            // GObjectHierarchyNode derives from ClassHierarchyNode, so each type is given its own
            // entry.
            AddSupportedModel<GObjectHierarchyNode>(e => new GObjectHierarchyNodeViewModel(e));
            AddSupportedModel<ClassHierarchyNode>(e => new ClassHierarchyNodeViewModel(e));
        }
    }
}
