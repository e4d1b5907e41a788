/*
 * Places a button on the docked palette that opens a search box overlay beside it. Clicks ask the
 * shared PaletteSearchViewModel to show or hide the box; the view model's
 * IsPaletteSearchBoxVisible and IsPullDownVisible changes then add or remove the search box
 * adorner and the pull-down list. While the box is shown, linker updates for the editor's scope
 * are deferred, and hiding the box ends that deferral. Hiding the docked palette closes both
 * parts. An exported factory builds the button from an imported composition host.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    ///  A button for triggering a filtering textbox to  be overlaid directly on top of
    ///  the docked palette.
    /// </summary>
    public class PaletteSearchButton : Button, IDockedPaletteOverlayElement
    {
        private AdornerLayer _adornerLayer;
        private PaletteSearchBoxAdorner _searchBoxAdorner;
        /// <summary>
        /// Cached once found; lookups that return null are retried on the next access.
        /// </summary>
        private DocumentEditControl _parentDocumentEditor;
        private PaletteSearchViewModel _viewModel;
        private DocumentEditSite _editSite;
        private ICompositionHost _host;
        /// <summary>
        /// Keeps ShowPaletteSearchBox from adding the adorner or beginning a linker deferral twice.
        /// </summary>
        private bool _searchBoxShown;
        /// <summary>
        /// Deferral token held only while the search box is shown; it must be disposed exactly once
        /// per show.
        /// </summary>
        private IDisposable _deferLinkerUpdates;
        private Action<IDockedPaletteOverlayElement, bool> _onVisibilityChanged;

        private DocumentEditControl ParentDocumentEditor
        {
            get
            {
                if (_parentDocumentEditor == null)
                {
                    _parentDocumentEditor = VisualTreeWalker.FindAncestorOfType<DocumentEditControl>(this);
                }
                return _parentDocumentEditor;
            }
        }

        internal PaletteSearchBox PaletteSearchBox { get; private set; }

        public PaletteSearchViewModel ViewModel
        {
            get 
            {
                if (_viewModel == null)
                {
                    // Created on first access with _host, so the constructor must set _host before
                    // it first reads ViewModel.
                    _viewModel = new PaletteSearchViewModel(_host);
                }
                return _viewModel;
            }
        }

        static PaletteSearchButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PaletteSearchButton), new FrameworkPropertyMetadata(typeof(PaletteSearchButton)));
        }

        public PaletteSearchButton(ICompositionHost host)
        {
            _host = host;
            DataContext = ViewModel;
            // The search box gets the same view model instance as the button, so its visibility
            // and search state are shared.
            PaletteSearchBox = new PaletteSearchBox(ViewModel);
            
            Loaded += PaletteSearchButtonLoadedHandler;
            Unloaded += PaletteSearchButtonUnloadedHandler;
            PreviewMouseLeftButtonDown += SearchButtonPreviewMouseLeftButtonDownHandler;
            // One adorner is created here and reused for every show and hide.
            _searchBoxAdorner = new PaletteSearchBoxAdorner(this, PaletteSearchBox);
            FocusVisualStyle = null;
        }

        /// <summary>
        /// Returns the DocumentEditSite containing the search button
        /// </summary>
        public DocumentEditSite EditSite => _editSite ?? (_editSite = DocumentEditSite.GetEditSite(this));

        /// <summary>
        /// This visual will be recorded as the original source when the user invokes this action from the NDC action panel
        /// </summary>
        public PlatformVisual Content
        {
            get
            {
                if (EditSite != null)
                {
                    var activeDocumentEditor = EditSite.ActiveDocumentEditor;
                    // Returns NullVisual when the active editor was not opened via the keyboard;
                    // in every other case this button is the source.
                    if (activeDocumentEditor != null && !activeDocumentEditor.EditorInfo.ActivateViaKeyboard)
                    {
                        return PlatformVisual.NullVisual;
                    }
                    return this;
                }

                return this;
            }
        }

        /// <summary>
        /// A docked palette view model that is not an IPaletteViewModel arrives as null, which
        /// detaches the old model without attaching a new one.
        /// </summary>
        void IDockedPaletteOverlayElement.OnContentParented(IDockedPaletteViewModel dockedPaletteViewModel, Action<IDockedPaletteOverlayElement, bool> onVisibilityChanged) => OnContentParented(dockedPaletteViewModel as IPaletteViewModel, onVisibilityChanged);

        public void OnContentParented(IPaletteViewModel dockedPaletteViewModel,
            Action<IDockedPaletteOverlayElement, bool> onVisibilityChanged)
        {
            // Detaches from the previous docked palette model before replacing it so that closing
            // on IsPaletteHidden follows only the current one.
            if (ViewModel.DockedPaletteViewModel != null)
            {
                ViewModel.DockedPaletteViewModel.PropertyChanged -= DockedPalettePropertyChangedHandler;
            }

            ViewModel.DockedPaletteViewModel = dockedPaletteViewModel;
            _onVisibilityChanged = onVisibilityChanged;

            if (dockedPaletteViewModel != null)
            {
                dockedPaletteViewModel.PropertyChanged += DockedPalettePropertyChangedHandler;
            }
        }

        public bool IsContentVisible
        {
            get { return ViewModel.IsPaletteSearchBoxVisible; }
        }

        private void PaletteSearchButtonLoadedHandler(object o, RoutedEventArgs e)
        {
            // Once the composition host is disposed, loading makes no subscriptions.
            if (_host.IsDisposed)
            {
                return;
            }

            _adornerLayer = AdornerLayer.GetAdornerLayer(this);
            ViewModel.EditControl = ParentDocumentEditor;
            ViewModel.PropertyChanged += ViewModelPropertyChangedHandler;
            var dockedPaletteViewModel = ViewModel.DockedPaletteViewModel;
            if (dockedPaletteViewModel != null)
            {
                // Removing before adding leaves exactly one subscription even if OnContentParented
                // already attached it or Loaded fires again.
                dockedPaletteViewModel.PropertyChanged -= DockedPalettePropertyChangedHandler;
                dockedPaletteViewModel.PropertyChanged += DockedPalettePropertyChangedHandler;
            }
        }
        
        private void PaletteSearchButtonUnloadedHandler(object o, RoutedEventArgs e)
        {
            if (_host.IsDisposed)
            {
                return;
            }

            ViewModel.PropertyChanged -= ViewModelPropertyChangedHandler;
            var viewModel = ViewModel.DockedPaletteViewModel;
            if (viewModel != null)
            {
                viewModel.PropertyChanged -= DockedPalettePropertyChangedHandler;
            }
            // Hiding here also disposes any pending linker deferral; clearing the adorner layer
            // then makes later show calls no-ops until the next load.
            HidePaletteSearchBox();
            _adornerLayer = null;
        }

        private void ViewModelPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsPaletteSearchBoxVisible")
            {
                if (ViewModel.IsPaletteSearchBoxVisible)
                {
                    ShowPaletteSearchBox();
                }
                else
                {
                    HidePaletteSearchBox();
                }

                // The owner's callback runs after the adorner has been added or removed and
                // receives the new visibility.
                if (_onVisibilityChanged != null)
                {
                    _onVisibilityChanged(this, ViewModel.IsPaletteSearchBoxVisible);
                }
            }
            else if (e.PropertyName == "IsPullDownVisible")
            {
                if (ViewModel.IsPullDownVisible)
                {
                    PaletteSearchBox.ShowPullDownList();
                }
                else
                {
                    PaletteSearchBox.HidePullDownList();
                }
            }
        }

        private void DockedPalettePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            var docKedPalleteViewModel = sender as IPaletteViewModel;
            // Only a change of IsPaletteHidden to true closes the box and the pull-down; showing
            // the palette again does not reopen them.
            if (docKedPalleteViewModel != null && e.PropertyName.Equals("IsPaletteHidden") &&
                docKedPalleteViewModel.IsPaletteHidden)
            {
                ViewModel.IsPaletteSearchBoxVisible = false;
                ViewModel.IsPullDownVisible = false;
            }
        }

        private void ShowPaletteSearchBox()
        {
            if (_adornerLayer != null && _searchBoxAdorner != null && !_searchBoxShown)
            {
                _searchBoxShown = true;
                _adornerLayer.Add(_searchBoxAdorner);

                Log.Assert(3404161351u, _deferLinkerUpdates == null,
                    "Defer should be null. If this gets out of sync, all linking in project will stop working.");
                // If any step from the editor to its scope's linker is null, no deferral begins
                // and _deferLinkerUpdates stays null.
                var linker = ParentDocumentEditor?.EditorInfo.RootElement?.ElementServices.Scope?.Linker;
                _deferLinkerUpdates = linker?.BeginLinkerUpdates();
            }
        }

        private void HidePaletteSearchBox()
        {
            if (_searchBoxAdorner != null && _adornerLayer != null)
            {
                _adornerLayer.Remove(_searchBoxAdorner);
                _searchBoxShown = false;
                // Disposing the token ends the deferral begun in ShowPaletteSearchBox; resetting
                // the field satisfies the assertion on the next show.
                _deferLinkerUpdates?.Dispose();
                _deferLinkerUpdates = null;
            }
        }

        private void SearchButtonPreviewMouseLeftButtonDownHandler(object sender, RoutedEventArgs e)
        {
            ViewModel.OnShowHidePaletteSearchBox();
        }
    }

    /// <summary>
    /// Exports the factory that creates the palette search button.
    /// This class must be exported for use in the DockedPaletteOverlay.
    /// </summary>
    [DockedPaletteOverlayElementFactory]
    [PartMetadata("ExportIdentifier", "{414FAEA1-AAEE-47A8-95E9-9DA17D6D29C2}")]
    public class PaletteSearchButtonFactory : IDockedPaletteOverlayElementFactory
    {
        /// <summary>
        /// Set by composition import; it must be assigned before CreateDockedPaletteOverlayElement
        /// is called, since each new button uses it for its view model.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary> Creates IDockedPaletteOverlayElement </summary>
        /// <returns> The IDockedPaletteOverlayElement. </returns>
        public IDockedPaletteOverlayElement CreateDockedPaletteOverlayElement()
        {
            return new PaletteSearchButton(Host);
        }
    }
}
