/*
 * Holds the state for the find container: one visibility flag plus document and project child view
 * models that are each created on first access. Setting IsVisible to false hides both children and
 * clears TriggeredFromSearchProvider. Each change raises an activated or deactivated routed event
 * on the bound view. The Ctrl+F and Ctrl+Shift+F bindings built here are attached to the editor by
 * the view. Each Show method first asks the view to create its child control, then sets the flags.
 */
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    public class FindContainerViewModel : ViewModelBase
    {
        private bool _isVisible;
        private FindInDocumentViewModel _findInDocumentViewModel;
        private FindInProjectViewModel _findInProjectViewModel;
        private readonly DocumentEditSite _editSite;
        /// <summary>
        /// Null until BindToView has run, and also when the bound visual is not a FindContainer.
        /// </summary>
        private FindContainer FindContainer => View.Visual as FindContainer;
        internal ICompositionHost Host { get; private set; }

        // UI bound properties
        public FindInDocumentViewModel FindInDocumentViewModel => _findInDocumentViewModel ?? (_findInDocumentViewModel = new FindInDocumentViewModel(_editSite));
        /// <summary>
        /// Both child view models share the edit site given to this view model, which FindContainer
        /// passes as the root site.
        /// </summary>
        public FindInProjectViewModel FindInProjectViewModel => _findInProjectViewModel ?? (_findInProjectViewModel = new FindInProjectViewModel(_editSite));
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                // The field is set before any event is raised, so handlers that read IsVisible
                // already see the new value.
                _isVisible = value;

                if (_isVisible)
                {
                    if (View != null)
                    {
                        // Raise found control activated event on becomeing visible
                        View.RaiseEvent(new RoutedEventArgs(DocumentEditControl.FindControlActivatedEvent, View));
                    }
                }
                else
                {
                    // Hiding the container always hides both children, so reopening it needs one
                    // of the Show methods to pick which child to show.
                    FindInDocumentViewModel.IsVisible = false;
                    FindInProjectViewModel.IsVisible = false;
                    TriggeredFromSearchProvider = false;

                    if (View != null)
                    {
                        // Raise found control deactivated event on visibility off
                        View.RaiseEvent(new RoutedEventArgs(DocumentEditControl.FindControlDeactivatedEvent, View));
                    }
                }
                NotifyPropertyChanged("IsVisible");
            }
        }

        public bool TriggeredFromSearchProvider { get; set; }

        public IFindSettings FindParameters { get; set; }

        /// <summary>
        /// Exposed so FindContainer can add these exact instances to the editor's bindings on load
        /// and remove them on unload.
        /// </summary>
        public InputBindingCollection InputBindings { get; private set; }

        public FindContainerViewModel(DocumentEditSite editSite)
        {
            _editSite = editSite;
            Host = editSite.Host;

            InputBindings = new InputBindingCollection();
            InputBindings.Add(new KeyBinding(FindReplaceCommands.FindInFileCommand, Key.F, ModifierKeys.Control));
            InputBindings.Add(new KeyBinding(FindReplaceCommands.FindInProjectCommand, Key.F, ModifierKeys.Control | ModifierKeys.Shift));
        }

        public void ShowFindControl()
        {
            //show find in document control
            FindContainer?.AddFindInDocumentControlToContainer();
            // The child control is added to the container before the flags are set, so its view is
            // bound before it becomes visible.
            IsVisible = true;
            FindInDocumentViewModel.IsVisible = true;
            // A plain find starts without the custom result shown.
            FindInDocumentViewModel.ShowCustomResult = false;
            FindInProjectViewModel.IsVisible = false;
        }

        public void ShowFindInProjectControl()
        {
            //show find in project control
            FindContainer?.AddFindInProjectControlToContainer();
            IsVisible = true;
            FindInProjectViewModel.IsVisible = true;
            // Only one child is shown at a time. ShowFindControl hides the project child, and this
            // method hides the document child.
            FindInDocumentViewModel.IsVisible = false;
        }
    }
}
