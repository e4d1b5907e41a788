/*
 * Hosts the find controls inside a document editor and ties their view model to that editor. The
 * constructor builds a FindContainerViewModel on the root edit site, binds it to this view and
 * uses it as the DataContext. On load the enclosing DocumentEditControl is found and the view
 * model's key bindings are added to it. On unload they are removed, a deactivated event is raised
 * and the container is hidden unless project search is showing. The document and project child
 * controls are each created at most once, on first request.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// Interaction logic for FindContainer.xaml
    /// </summary>
    public partial class FindContainer : UserControl
    {
        public FindContainerViewModel ViewModel { get; private set; }
        
        /// <summary>
        /// Holds the root edit site rather than the one passed in, so the view model works against
        /// the root.
        /// </summary>
        private readonly DocumentEditSite _editSite;

        /// <summary>
        /// Set only between Loaded and Unloaded; null means the control is not inside a
        /// DocumentEditControl.
        /// </summary>
        private DocumentEditControl _parentDocumentEditor;

        public FindContainer(DocumentEditSite editSite)
        {
            _editSite = editSite.RootEditSite;
            InitializeComponent();

            ViewModel = new FindContainerViewModel(_editSite);
            ViewModel.BindToView(this);

            DataContext = ViewModel;

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object o, RoutedEventArgs e)
        {
            // Looked up on Loaded rather than in the constructor, because the control has no
            // visual parent until it is placed in the tree.
            _parentDocumentEditor = DocumentEditControl.GetDocumentEditControl(this);

            if (_parentDocumentEditor != null)
            {
                // Adds the same binding instances that OnUnloaded later removes one by one, so the
                // collection must not be rebuilt while loaded.
                _parentDocumentEditor.GetInputBindings().AddRange(ViewModel.InputBindings);
            }
        }

        private void OnUnloaded(object o, RoutedEventArgs e)
        {
            if (_parentDocumentEditor != null)
            {
                foreach (InputBinding inputBinding in ViewModel.InputBindings)
                {
                    _parentDocumentEditor.GetInputBindings().Remove(inputBinding);
                }

                //Raise found control deactivated event on unloaded
                _parentDocumentEditor.RaiseEvent(new RoutedEventArgs(DocumentEditControl.FindControlDeactivatedEvent, _parentDocumentEditor));
                // Clearing this stops FindContainerIsVisibleChangedHandler from raising events on
                // an editor the control has left.
                _parentDocumentEditor = null;

            }

            //Hide the control if not triggered from find in file menu
            if (!ViewModel.FindInProjectViewModel.IsVisible)
            {
                // Project search keeps the container open, because it stays visible across
                // documents.
                ViewModel.IsVisible = false;
            }
        } 

        internal void AddFindInDocumentControlToContainer()
        {
            // The null check makes repeated calls reuse the existing control instead of building
            // and binding a new one.
            if (_findInDocumentControlHolder.Content == null)
            {
                var findInDocumentControl = new FindInDocumentControl(ViewModel.FindInDocumentViewModel);
                ViewModel.FindInDocumentViewModel.BindToView(findInDocumentControl);
                _findInDocumentControlHolder.Content = findInDocumentControl;
            }
        }

        internal void AddFindInProjectControlToContainer()
        {
            if (_findInProjectControlHolder.Content == null)
            {
                var findInProjectControl = new FindInProjectControl(ViewModel.FindInProjectViewModel);
                ViewModel.FindInProjectViewModel.BindToView(findInProjectControl);
                _findInProjectControlHolder.Content = findInProjectControl;
            }
        }

        /// <summary>
        /// Enter is marked handled so the key is not passed on to the editor behind the find box.
        /// </summary>
        private void FindControlKeyDownHandler(object sender, KeyEventArgs e)
        {
            //close on pressing escape
            if(e.Key == Key.Escape)
                ViewModel.IsVisible = false;
            //make sure the enter key is not passed on while the find control is visible.
            else if (e.Key == Key.Enter)
                e.Handled = true;
        }

        private void CloseButtonClickHandler(object sender, RoutedEventArgs e)
        {
            ViewModel.IsVisible = false;
        }

        private void FindContainerIsVisibleChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Raises the activated event only when the control becomes visible while attached to
            // an editor.
            if (_parentDocumentEditor != null && (bool)e.NewValue)
            {
                _parentDocumentEditor.RaiseEvent(new RoutedEventArgs(DocumentEditControl.FindControlActivatedEvent, _parentDocumentEditor));
            }
        }

        private bool IsSearchTextBox(TextBox textBox)
        {
            if (textBox == null)
                return false;

            var comboBox = textBox.TemplatedParent as ComboBox;
            // True when the text box itself, or the ComboBox whose template contains it, has the
            // Tag "Search".
            return (textBox.Tag != null && textBox.Tag.Equals("Search")) ||
                   (comboBox?.Tag != null && comboBox.Tag.Equals("Search"));
        }
    }
}
