using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (212's compare views switch an icon editor's connector pane to its list view, highlight and capture it):
    // the connector pane editor of an icon and connector pane editor, and the list view it shows.

    /// <summary>
    /// The connector pane editor of an icon and connector pane editor: whether the pane is shown as a list.
    /// </summary>
    public class ConnectorPaneEditorViewModel : ViewModelBase
    {
        /// <summary>The name of the <see cref="IsListView"/> property, as its change notification gives it.</summary>
        public const string IsListViewPropertyName = nameof(IsListView);

        private bool _isListView;

        /// <summary>Initializes a new instance of the <see cref="ConnectorPaneEditorViewModel"/> class.</summary>
        /// <param name="owner">The icon and connector pane editor's view model.</param>
        public ConnectorPaneEditorViewModel(IconAndConnectorPaneDocumentEditViewModel owner)
            : base(owner)
        {
        }

        /// <summary>Gets or sets whether the connector pane is shown as a list (its list view editor is shown).</summary>
        public bool IsListView
        {
            get
            {
                return _isListView;
            }

            set
            {
                if (_isListView != value)
                {
                    _isListView = value;
                    NotifyPropertyChanged(IsListViewPropertyName);
                }
            }
        }
    }

    /// <summary>
    /// The list view editor of a connector pane: a node list view, shown while its editor is in list view.
    /// </summary>
    public class ListViewEditorControl : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="ListViewEditorControl"/> class.</summary>
        /// <param name="editor">The connector pane editor whose list view it is.</param>
        public ListViewEditorControl(ConnectorPaneEditorViewModel editor)
        {
            Editor = editor;
            ListView = new NodeListViewControl();
            Content = ListView;
            editor.BindToView(new PlatformVisual(this));
            UpdateVisibility();
            editor.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == ConnectorPaneEditorViewModel.IsListViewPropertyName)
                {
                    UpdateVisibility();
                }
            };
        }

        /// <summary>Gets the connector pane editor.</summary>
        public ConnectorPaneEditorViewModel Editor { get; }

        /// <summary>Gets the list view.</summary>
        public NodeListViewControl ListView { get; }

        private void UpdateVisibility()
        {
            Visibility = Editor.IsListView ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
