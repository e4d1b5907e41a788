using System.Windows.Controls;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

// The namespace the callers name (ContextHelpModelImageContentProvider gives the editor's full type name in it).
namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the system documents' split editor, the table's tool bar view model, the commands that
    /// switch between the diagram and the table and update the table's selection): the table view of a system document —
    /// the rows of the document's definition (its table data source, in the system document table's view model, which
    /// applies the project's saved filter) in the scalable configuration table, under the table's tool bar. The tree holds no view (XAML) for it, so the view is
    /// built here in its plainest form.
    /// </summary>
    public sealed class SystemDocumentSctEditControl : DocumentEditControl
    {
        private readonly ShellToolBar _toolBar = new ShellToolBar();
        private readonly ScalableConfigurationTable _table = new ScalableConfigurationTable();

        /// <summary>Initializes a new instance of the <see cref="SystemDocumentSctEditControl"/> class: the tool bar above the table.</summary>
        public SystemDocumentSctEditControl()
        {
            var panel = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(_toolBar, Dock.Top);
            panel.Children.Add(_toolBar);
            panel.Children.Add(_table);
            Content = panel;
        }

        /// <summary>Gets the table's view model (null until the edit control is initialized for its document).</summary>
        public SystemDocumentSctTableViewModel SctTableViewModel { get; private set; }

        /// <summary>Shows the document's definition's rows in the table and fills the table's tool bar.</summary>
        protected override void Initialize()
        {
            base.Initialize();
            var definition = ((SystemDiagramDocument)Document).Model;
            var viewModel = new SystemDocumentSctViewModel(definition.SctDataSource);
            DataContext = viewModel;
            SctTableViewModel = viewModel.TableViewModel;
            _table.DataContext = SctTableViewModel;
            new SystemDocumentSctToolBarViewModel(this).Initialize(_toolBar);
        }

        /// <summary>Redraws the table's adorners (the selection's among them), as after the view switched to the table.</summary>
        public void UpdateSelectionAdorner()
        {
            _table.RefreshAdorners();
        }
    }
}
