using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The base of the editors' controls: the content of a document editor that edits a document in one view (a
    /// diagram, a panel, ...). Written by the design group with the member its commands use; the shell group's edit
    /// controls build on it.
    /// </summary>
    public partial class DocumentEditControl : UserControl
    {
        private bool _cleanedUp;

        /// <summary>Gets the editor the edit control was opened for (set when it is initialized).</summary>
        public IDocumentEditControlInfo EditorInfo { get; private set; }

        /// <summary>Gets the document the edit control edits (its editor's), or null before it is initialized.</summary>
        public Document Document => EditorInfo?.Document;

        /// <summary>Gets the edit site the edit control lives in (set when it is initialized).</summary>
        public DocumentEditSite EditSite { get; private set; }

        /// <summary>Gets whether the edit control can be used: it is initialized in an edit site, loaded into the
        /// visual tree and not yet cleaned up.</summary>
        public bool IsReadyToUse => EditorInfo != null && EditSite != null && IsLoaded && !_cleanedUp;

        /// <summary>Gets the designer of the edit control, or null for an edit control with none.</summary>
        public virtual DesignerEditControl Designer => null;

        /// <summary>Gets the composition host of the edit control's edit site, or null.</summary>
        public NationalInstruments.Composition.ICompositionHost Host => EditSite?.Host;

        /// <summary>Gets the activity manager of the edit control's host (which runs its editors' scheduled UI work), or null.</summary>
        public ScheduledActivityManager ScheduledActivityManager => Host?.GetSharedExportedValue<ScheduledActivityManager>();

        /// <summary>Gets the scroll viewer of the edit control's designer, or null.</summary>
        public ScrollViewer ScrollViewer => Designer?.ScrollViewer;

        /// <summary>Gets the size of the part of the content shown: its designer's, else the edit control's own size.</summary>
        public Size ViewportContentSize => Designer?.ViewportContentSize ?? new Size(ActualWidth, ActualHeight);

        /// <summary>Gets the view model of the edit control (its data context), or null.</summary>
        public DocumentEditControlViewModel ViewModel => DataContext as DocumentEditControlViewModel;

        /// <summary>Gets the control of the edit control's docked palette, or null for an edit control with none.</summary>
        public virtual IDockedPaletteControl DockedPaletteControl => null;

        /// <summary>Gets the docked palette control as the palette control view model sees it, or null.</summary>
        internal IInternalDockedPaletteControl InternalDockedPaletteControl => DockedPaletteControl as IInternalDockedPaletteControl;

        /// <summary>Gets or sets whether the user can zoom the edit control's content.</summary>
        public bool ZoomEnabled { get; set; } = true;

        /// <summary>Gets or sets whether the edit control only shows its document (the editing commands are off);
        /// <see cref="OnReadOnlyChanged"/> is called when it changes.</summary>
        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    OnReadOnlyChanged();
                }
            }
        }

        private bool _isReadOnly;

        /// <summary>Called when <see cref="IsReadOnly"/> changed (a run starts or ends); nothing by default.</summary>
        protected virtual void OnReadOnlyChanged()
        {
        }

        /// <summary>Gets or sets the zoom factor of the edit control's content (1 is 100%); a change is told through
        /// <see cref="PropertyChanged"/>.</summary>
        public double ControlZoomValue
        {
            get { return _controlZoomValue; }
            set
            {
                if (_controlZoomValue != value)
                {
                    _controlZoomValue = value;
                    PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ControlZoomValue)));
                }
            }
        }

        private double _controlZoomValue = 1.0;

        /// <summary>Identifies the routed event raised when new items were placed in the edit control (its
        /// arguments are a <see cref="NationalInstruments.Design.PlacementReleaseEventArgs"/>).</summary>
        public static readonly RoutedEvent NewItemAddedEvent =
            EventManager.RegisterRoutedEvent("NewItemAdded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>
        /// Initializes the edit control opened for an editor in an edit site: its visuals find the edit site, its
        /// designer (if any) starts with the edit control's default tool, then the edit control initializes itself
        /// (<see cref="Initialize()"/>).
        /// </summary>
        /// <param name="editorInfo">The editor the edit control is opened for.</param>
        /// <param name="editSite">The edit site it lives in.</param>
        /// <exception cref="InvalidOperationException">The edit control was initialized already.</exception>
        public void Initialize(IDocumentEditControlInfo editorInfo, DocumentEditSite editSite)
        {
            if (EditorInfo != null)
            {
                throw new InvalidOperationException("The edit control is initialized already.");
            }
            EditorInfo = editorInfo ?? throw new ArgumentNullException(nameof(editorInfo));
            EditSite = editSite;
            if (editSite != null)
            {
                DocumentEditSite.SetEditSite(this, editSite);
            }
            Designer?.Initialize(this);
            (DataContext as DocumentEditControlViewModel)?.InitializeForEditor(this, editorInfo);
            Initialize();
            RestoreScrollAndZoom();
        }

        /// <summary>Cleans up the edit control once its document is closed (once; an edit control never initialized
        /// has nothing to clean up).</summary>
        public void Cleanup()
        {
            if (EditorInfo == null || _cleanedUp)
            {
                return;
            }
            _cleanedUp = true;
            DetachSelectionObservers();
            SaveScrollAndZoom();
            OnCleanup();
        }

        /// <summary>
        /// Adds the edit control's command content for a document (its tool bar content) to a presentation context;
        /// derived edit controls add theirs after the base's.
        /// </summary>
        /// <param name="context">The context to use when creating command content.</param>
        /// <param name="document">The document for this content.</param>
        /// <exception cref="ArgumentNullException">Either context or document are null.</exception>
        /// <exception cref="InvalidOperationException">If this edit control cannot edit the specified document.</exception>
        public virtual void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }
            if (EditorInfo != null && EditorInfo.Document != document)
            {
                throw new InvalidOperationException("The edit control does not edit the document.");
            }
        }

        /// <summary>Gives the default tool of the edit control's designer (a derived edit control's choice).</summary>
        internal IDesignerToolViewModel CreateDefaultToolForDesigner() => CreateDefaultTool();

        /// <summary>Initializes the edit control once its editor, edit site and designer are set.</summary>
        protected virtual void Initialize()
        {
        }

        /// <summary>
        /// Gives the message that tells why the dragged data can't be dropped on the edit control, or null where none
        /// is known (derived edit controls tell their own reasons, and fall back on a general one).
        /// </summary>
        /// <param name="dataObject">The dragged data.</param>
        /// <returns>The message, or null.</returns>
        public virtual string GetDragOverErrorMessage(System.Windows.IDataObject dataObject)
        {
            return null;
        }

        /// <summary>Called when the edit control becomes its document's active edit control; it tells the edit control
        /// (<see cref="OnActivate"/>).</summary>
        public virtual void Activate()
        {
            OnActivate();
        }

        /// <summary>Called when the edit site stops showing the edit control; it tells the edit control
        /// (<see cref="OnDeactivate"/>).</summary>
        public void Deactivate()
        {
            OnDeactivate();
        }

        /// <summary>Called when the edit control becomes active; by default nothing happens.</summary>
        protected virtual void OnActivate()
        {
        }

        /// <summary>Called when the edit control stops being shown; by default nothing happens.</summary>
        protected virtual void OnDeactivate()
        {
        }

        /// <summary>Gets whether the edit control can print what it shows; by default it can't.</summary>
        public virtual bool CanPrint => false;

        /// <summary>Prints what the edit control shows; by default nothing is printed.</summary>
        public virtual void Print()
        {
        }

        /// <summary>Called when the zoom of the edit control's window changed; by default nothing happens.</summary>
        protected virtual void OnWindowZoomChanged()
        {
        }

        /// <summary>Completes (or, with <paramref name="cancel"/>, cancels) the edit control's operations in progress, so
        /// what follows (a capture of its data, a save) sees its finished state. The edit controls that have pending work
        /// (a text being edited) override it; by default there is none.</summary>
        /// <param name="cancel">Whether the pending work is cancelled rather than committed.</param>
        public virtual void CompletePendingOperations(bool cancel)
        {
        }

        /// <summary>Cleans up the edit control; derived edit controls clean up theirs, then call the base, which
        /// stops the designer's tool.</summary>
        protected virtual void OnCleanup()
        {
            Designer?.Cleanup();
        }

        /// <summary>Makes the default tool of the edit control's designer: by default the selection tool.</summary>
        /// <returns>The tool.</returns>
        protected virtual IDesignerToolViewModel CreateDefaultTool() => new SelectionToolViewModel(Designer?.ViewModel);

        /// <summary>Gets whether the clipboard holds an item the edit control can paste; by default none.</summary>
        /// <returns>Whether an item can be pasted.</returns>
        protected virtual bool CanPasteItem() => false;

        /// <summary>Pastes the clipboard's item into the edit control; by default nothing is pasted.</summary>
        /// <returns>Whether the item was pasted.</returns>
        protected virtual bool PasteItem() => false;

        /// <summary>Identifies the routed event raised when the selection of a designer in the edit control changed (its
        /// arguments are a <see cref="SelectionGroupChangedEventArgs"/>).</summary>
        public static readonly RoutedEvent SelectionChangedEvent =
            EventManager.RegisterRoutedEvent("SelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DocumentEditControl));

        /// <summary>Adds a handler of <see cref="SelectionChangedEvent"/> to an element (other objects are skipped).</summary>
        public static void AddSelectionChangedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            (target as UIElement)?.AddHandler(SelectionChangedEvent, handler);
        }

        /// <summary>Removes a handler of <see cref="SelectionChangedEvent"/> from an element.</summary>
        public static void RemoveSelectionChangedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            (target as UIElement)?.RemoveHandler(SelectionChangedEvent, handler);
        }

        /// <summary>Adds a handler of <see cref="NewItemAddedEvent"/> to an element (other objects are skipped).</summary>
        public static void AddNewObjectAddedHandler(DependencyObject target, RoutedEventHandler handler)
        {
            (target as UIElement)?.AddHandler(NewItemAddedEvent, handler);
        }
    }
}
