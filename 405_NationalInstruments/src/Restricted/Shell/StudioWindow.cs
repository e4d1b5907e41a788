using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// The application's window as the bars of its template see it: the edit site of the window, whose command content
    /// the bars show. Written new (206's cache exports NationalInstruments.Restricted.Shell.StudioWindow; no part holds
    /// it). It shows the editor of the document its edit site edits (the document manager's EditDocument puts it there),
    /// and the application's launcher page while no document is edited.
    /// </summary>
    [Export(typeof(StudioWindow))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class StudioWindow : ContentControl
    {
        private readonly DocumentEditSite _editSite;
        private object _launcherPage;

        /// <summary>Initializes a new instance of the <see cref="StudioWindow"/> class.</summary>
        /// <param name="host">The composition host of the application.</param>
        [ImportingConstructor]
        public StudioWindow(ICompositionHost host)
        {
            _editSite = new DocumentEditSite(host) { RootVisual = new PlatformVisual(this) };
            DocumentEditSite.SetEditSite(this, _editSite);
            // The drag overlay lies over the content: custom drags route through it (DragDrop finds it from any element
            // below the window), and 322's scripting records drags on it.
            var grid = new System.Windows.FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new System.Windows.FrameworkElementFactory(typeof(ContentPresenter)));
            grid.AppendChild(new System.Windows.FrameworkElementFactory(typeof(DragDropOverlay), DragDropOverlayPartName));
            Template = new ControlTemplate(typeof(StudioWindow)) { VisualTree = grid };
            _editSite.ActiveDocumentChanged += (sender, e) => Content = _editSite.DocumentEditor ?? _launcherPage;
            // The window runs the file commands its document manager can: File>New>Project makes a new project (with the
            // default create information). Open, open project and the other routed file commands stay for the feature
            // sets that bind them.
            CommandBindings.Add(new CommandBinding(
                (RoutedCommand)ShellCommands.NewProject,
                (sender, e) => AsyncHelpers.IgnoreAwait(host.GetSharedExportedValueOrDefault<IDocumentManager>().NewProjectAsync(ProjectCreateInfo.Default)),
                (sender, e) => e.CanExecute = host.GetSharedExportedValueOrDefault<IDocumentManager>() != null));
        }

        private const string DragDropOverlayPartName = "PART_DragDropOverlay";

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _editSite.RootVisual.SetValue(DragDrop.DragDropOverlayProperty, GetTemplateChild(DragDropOverlayPartName));
        }

        /// <summary>Gets or sets the launcher page the window shows while no document is edited (the feature set's launcher
        /// control; null when the application has none).</summary>
        public object LauncherPage
        {
            get { return _launcherPage; }
            set
            {
                _launcherPage = value;
                Content = _editSite.DocumentEditor ?? value;
            }
        }

        /// <summary>Gets the command content of the window.</summary>
        public ICommandContentManager CommandContentManager => _editSite.CommandContentManager;
    }
}
