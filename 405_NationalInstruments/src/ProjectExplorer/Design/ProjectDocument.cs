using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// The document of a project itself: its editor shows, one under the other, the views the application's parts
    /// export for it (<see cref="IPushProjectDocumentView"/>, by weight).
    /// </summary>
    public class ProjectDocument : SourceFileDocument
    {
        /// <summary>The identifier of the project document's editor.</summary>
        public const string EditorUniqueId = "NI.ProjectDocumentEditor";

        /// <inheritdoc />
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            yield return new DocumentEditControlViewModelInfo<ProjectEditControlViewModel, ProjectEditControl>(
                EditorUniqueId, this, Envoy?.ReferenceDefinition, DocumentTypeName, null, null, null);
        }
    }

    /// <summary>
    /// The view model of the project document's editor: the view models of the exported project document views.
    /// </summary>
    public class ProjectEditControlViewModel : DocumentEditControlViewModel
    {
        private readonly List<IViewModel> _controlViewModels = new List<IViewModel>();

        /// <summary>Gets the view models of the views the editor shows, in their order.</summary>
        public IEnumerable<IViewModel> ControlViewModels => _controlViewModels;

        /// <inheritdoc />
        protected override void Initialize(IDocumentEditControlInfo info)
        {
            base.Initialize(info);
            _controlViewModels.Clear();
            var projectDocument = Document as ProjectDocument;
            var host = Host ?? Document?.Envoy?.Host;
            if (projectDocument == null || host == null)
            {
                return;
            }
            foreach (var export in host.GetExports<IPushProjectDocumentView, IProjectDocumentViewMetaData>().OrderBy(export => export.Metadata.Weight))
            {
                var viewModel = export.Value.CreateView(projectDocument);
                if (viewModel != null)
                {
                    _controlViewModels.Add(viewModel);
                }
            }
            (EditControl as ProjectEditControl)?.ShowViews(_controlViewModels);
        }
    }

    /// <summary>
    /// The edit control of the project document: the views of its view model, one under the other.
    /// </summary>
    public class ProjectEditControl : DocumentEditControl
    {
        private readonly StackPanel _views = new StackPanel { Orientation = Orientation.Vertical };

        /// <summary>Initializes a new instance of the <see cref="ProjectEditControl"/> class.</summary>
        public ProjectEditControl()
        {
            Content = new ScrollViewer { Content = _views, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
        }

        /// <summary>Shows the views of the view models.</summary>
        /// <param name="viewModels">The view models.</param>
        internal void ShowViews(IEnumerable<IViewModel> viewModels)
        {
            _views.Children.Clear();
            foreach (var viewModel in viewModels)
            {
                if (viewModel.View.Visual is System.Windows.FrameworkElement element && element.Parent == null)
                {
                    _views.Children.Add(element);
                }
            }
        }
    }
}
