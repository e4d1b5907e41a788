using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using Divelements.SandDock;
using NationalInstruments.ShellControls;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Core.Restricted;
using Divelements.SandRibbon;
using NationalInstruments.SourceModel.SilverlightSupport;
using RibbonGroup = NationalInstruments.ShellControls.Ribbon.RibbonGroup;
using RibbonTab = NationalInstruments.ShellControls.Ribbon.RibbonTab;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Interaction logic for DocumentEditor.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
    public partial class DocumentEditor : UserControl, INotifyPropertyChanged, ISignalPropertyChanged
    {
        private readonly StudioWindowEditSite _editSite;
        private StudioWindow _studioWindow;
        private DocumentEditorItem _activeItem;
        private Dictionary<Document, IEnumerable<Control>> _documentCommandBars;
        private bool _loaded;
        private bool _activated;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentEditor"/> class.
        /// </summary>
        /// <param name="studioWindow">The studio window.</param>
        internal DocumentEditor(StudioWindow studioWindow)
        {
            // Editors is a dependency property registered without a default, so the collection is
            // created here before anything reads it.
            Editors = new ObservableCollection<ICommandProvider>();
            EditorInfos = new ObservableCollection<IDocumentEditControlInfo>();
            _studioWindow = studioWindow;
            _editSite = new StudioWindowEditSite(this, studioWindow);
            _documentCommandBars = new Dictionary<Document, IEnumerable<Control>>();

            DocumentEditSite.SetEditSite(this, _editSite);
            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.NextDocumentEditor, OnNextEditor));
            this.GetInputBindings().Add(new InputBinding(DocumentCommands.AutoFitZoom, new KeyGesture(Key.F8, ModifierKeys.None)));
            Loaded += HandleLoaded;
            InitializeComponent();
            PlatformInit();
        }

        /// <summary>
        /// Must run after InitializeComponent, which creates the RootReference resource from the
        /// XAML. It lets bindings in the markup reach this control.
        /// </summary>
        private void PlatformInit()
        {
            (this.FindResource("RootReference") as BindingHelper).Value = this;
        }

        private void OnNextEditor(object sender, ExecutedRoutedEventArgs e)
        {
            // Focus moves to the window's active editor after the switch.
            EditNext(SelectedEditorIndex);
            _studioWindow.ActiveEditor.Focus();
        }

        internal void EditNext(int startIndex)
        {
            int indexToSelect = NextPrincipalEditorIndex(startIndex);
            // With a single principal editor the same index comes back, and nothing is selected.
            if (indexToSelect != SelectedEditorIndex)
                SelectEditor(Editors[indexToSelect] as DocumentEditorItem);
        }

        /// <summary>
        /// Returns the first principal editor after startIndex, otherwise the first principal
        /// editor in the list; the forward scan never picks startIndex itself. Example: with
        /// principals at 0 and 2, startIndex 0 gives 2 and startIndex 2 gives 0. With one principal
        /// at startIndex, startIndex comes back. A startIndex of -1 or past the end gives the first
        /// principal. Every item must be a DocumentEditorItem.
        /// </summary>
        private int NextPrincipalEditorIndex(int startIndex)
        {
            bool passedStartIndex = false;
            int index = 0;
            foreach (ICommandProvider item in Editors)
            {
                if (index == startIndex)
                    passedStartIndex = true;
                else
                    if (passedStartIndex)
                    {
                        DocumentEditorItem documentEditorItem = item as DocumentEditorItem;
                        if (documentEditorItem.IsPrincipal)
                            return index;
                    }

                ++index;
            }

            return FirstPrincipalEditorIndex();
        }

        private int FirstPrincipalEditorIndex()
        {
            int index = 0;
            foreach (ICommandProvider item in Editors)
            {
                DocumentEditorItem documentEditorItem = item as DocumentEditorItem;
                if (documentEditorItem.IsPrincipal)
                    return index;
                
                ++index;
            }

            // With no principal editor at all, index 0 is used.
            return 0;
        }

        private void HandleLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Loaded can fire more than once as the control re-enters the visual tree; the ribbon
            // is built only on the first.
            if (!_loaded)
            {
                UpdateDocumentRibbon();
                _loaded = true;
            }
        }

        /// <summary>
        /// Gets the editors.
        /// </summary>
        /// <value>The editors.</value>
        public ObservableCollection<ICommandProvider> Editors
        {
            get { return GetValue(EditorsProperty) as ObservableCollection<ICommandProvider>; }
            internal set { SetValue(EditorsProperty, value); }
        }

        /// <summary>
        /// Gets the editor infos.
        /// </summary>
        /// <value>The editor infos.</value>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Infos", Justification = "TODO")]
        public ObservableCollection<IDocumentEditControlInfo> EditorInfos { get; private set; }

        /// <summary>
        /// Gets or sets the index of the selected editor.
        /// </summary>
        /// <value>The index of the selected editor.</value>
        public int SelectedEditorIndex
        {
            get { return (int)GetValue(SelectedEditorIndexProperty); }
            internal set { SetValue(SelectedEditorIndexProperty, value); }
        }

        /// <summary>
        /// Negative indices, including the default of -1, are ignored. The check below stops the
        /// ActiveItem setter from re-entering SelectEditor when it sets the index itself.
        /// </summary>
        private static void StaticSelectedEditorIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var de = (DocumentEditor)d;
            var newEditorIndex = e.NewValue as int?;
            if (newEditorIndex != null && newEditorIndex >= 0)
            {
                // The ActiveItem might not have been set yet, so we make sure we only set the ActivEditControl if
                // it's different than what we want.
                if (de.ActiveItem != de.Editors[newEditorIndex.Value])
                    de.SelectEditor((DocumentEditorItem)de.Editors[newEditorIndex.Value]);
            }
        }

        /// <summary>
        /// Gets or sets the position of the cursor in document coordinates. The perfect home for this would
        /// really be in DocumentEditControl, something about how we set up the Document on the DocumentEditControl
        /// first before we open it made that difficult.
        /// </summary>
        /// <value>The position of the cursor in document coordinates.</value>
        public Point DocumentMousePosition
        {
            get { return DocumentEditSite.GetDocumentMousePosition(this); }
            set
            {
                DocumentEditSite.SetDocumentMousePosition(this, value);
                OnPropertyChanged("DocumentMousePosition");
            }
        }

        internal DocumentEditorItem ActiveItem
        {
            get { return _activeItem; }
            set
            {
                if (_activeItem != value)
                {
                    // _activeItem is assigned before the loop below sets SelectedEditorIndex. The
                    // index-changed callback then finds ActiveItem already equal to the selected
                    // editor and does not call SelectEditor again.
                    _activeItem = value;
                    foreach (ICommandProvider item in Editors)
                    {
                        DocumentEditorItem documentEditorItem = (DocumentEditorItem)item;
                        documentEditorItem.IsActive = (documentEditorItem == _activeItem);
                        if (documentEditorItem == _activeItem)
                            SelectedEditorIndex = Editors.IndexOf(documentEditorItem);
                    }

                    OnPropertyChanged("ActiveItem");

                    // This runs last because the control setter rebuilds the ribbon, and that
                    // needs exactly one editor flagged IsActive by the loop above.
                    ActiveDocumentEditControl = _activeItem.EditControl;
                }
            }
        }

        /// <summary>
        /// Activates editor by setting focus on its current edit control.
        /// </summary>
        public void Activate()
        {
            // Recorded so that Deactivate acts only after an Activate.
            _activated = true;
            if (ActiveDocumentEditControl != null)
            {
                ActiveDocumentEditControl.Activate();
            }
            else
            {
                // With no edit control the window is still notified, with null.
                _studioWindow.DocumentEditControlActivated(null);
            }

            IUserInterface userInterface = _studioWindow.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            // Do not set the project as the active editor if a Hosting\NestedStudioControl is hosting this editor.
            ShellInstance shellInstance = userInterface as ShellInstance;
            if (shellInstance != null && VisualTreeWalker.FindAncestorOfType<DocumentRootWindow>(this) != null)
                shellInstance.ActiveDocumentEditor = ActiveDocumentEditControl;
            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            // ReSharper disable HeuristicUnreachableCode
            if (Document.Envoy != null)
                Document.Envoy.Project.DefaultTarget = Document.Envoy.Target;
            // ReSharper restore HeuristicUnreachableCode
            // ReSharper restore ConditionIsAlwaysTrueOrFalse
        }

        /// <summary>
        /// Deactivates document.
        /// </summary>
        public void Deactivate()
        {
            // Repeated calls after one Activate deactivate the control only once.
            if (_activated)
            {
                _activated = false;
                if (ActiveDocumentEditControl != null)
                {
                    ActiveDocumentEditControl.Deactivate();
                }
            }
        }

        /// <summary>
        /// Gets the active document edit control.
        /// </summary>
        /// <value>The active document edit control.</value>
        public DocumentEditControl ActiveDocumentEditControl
        {
            // The grid holds one edit control, or two only while the setter swaps them; when there
            // are two, the second child is the newest.
            get
            {
                if (ContentGrid == null)
                    return null;
                else if (ContentGrid.Children.Count == 0)
                    return null;
                else if (ContentGrid.Children.Count == 2)
                    return (DocumentEditControl)ContentGrid.Children[1];
                else
                    return (DocumentEditControl)ContentGrid.Children[0];
            }
            private set
            {
                if (ActiveDocumentEditControl != null)
                    ActiveDocumentEditControl.Deactivate();
                Control oldControl = ActiveDocumentEditControl;
                // The new control is added before the old one is removed, so for a moment the grid
                // has two children. The getter then returns the newer one at index 1, and after
                // the removal it is the only child.
                ContentGrid.Children.Add(value);
                // On the first assignment there is no old control, so nothing is activated, the
                // ribbon is not rebuilt and no change is raised. HandleLoaded builds the ribbon
                // instead.
                if (oldControl != null)
                {
                    ContentGrid.Children.Remove(oldControl);
                    // Focus and activation are skipped when the control has no parent, but the
                    // ribbon is still rebuilt and the change still raised.
                    if (this.GetParent() != null) // this may be null if we are being unloaded
                    {
                        if (value.Designer != null)
                        {
                            value.Designer.Focus();
                        }

                        if (ActiveDocumentEditControl != null)
                        {
                            ActiveDocumentEditControl.Activate();
                        }
                        else
                        {
                            _studioWindow.DocumentEditControlActivated(null);
                        }
                    }
                    UpdateDocumentRibbon();
                    NotifyPropertyChanged("ActiveDocumentEditControl");
                }
            }
        }

        /// <summary>
        /// The documents being opened in the document manager's window.
        /// </summary>
        public Document Document
        {
            get { return (Document)this.GetInheritedValue(Document.DocumentProperty); }
        }

        /// <summary>
        /// Only providers whose ModelDefinitionType equals the document type contribute. The
        /// Contains check keeps a dictionary from being merged twice when a document is edited
        /// again.
        /// </summary>
        private void InitializeEditorResources(string modelDefinitionType)
        {
            foreach (Lazy<IProvidePresentationResources, IProvidePresentationResourcesInfo> item in ((DocumentManager)_studioWindow.DocumentManager).PresentationProviders)
            {
                if (item.Metadata.ModelDefinitionType == modelDefinitionType)
                {
                    ResourceDictionary resources = item.Value.GetResources();
                    if (resources != null && !Resources.MergedDictionaries.Contains(resources))
                        Resources.MergedDictionaries.Add(resources);
                }
            }
        }

        /// <param name="doc">The document.</param>
        /// <param name="editorType">The editor type.</param>
        /// <param name="usePrimaryEditor">if set to <c>true</c> [use primary editor].</param>
        /// <param name="hosted">Are we hosted in another control?</param>
        internal void EditDocument(Document doc, Type editorType, bool usePrimaryEditor, bool hosted)
        {
            string docTypeId = doc.Envoy.DocumentTypeIdentifier;
            InitializeEditorResources(docTypeId);

            // The Document getter reads this value, so it must be set before
            // CreateDefaultEditControls and the lookups below.
            SetValue(Document.DocumentProperty, doc);
            var editControlInfos = Document.CreateDefaultEditControls();
            // When the document offers no edit controls, the current editors and active item stay
            // as they are.
            if (editControlInfos.Count() != 0)
            {
                Editors.Clear();                    // We need to clear them here because the user may be changing editors.
                EditorInfos.Clear();                // For example, display diagram instead of listing the XML
                foreach(var editControlInfo in editControlInfos)
                {
                    DocumentEditorItem item = new DocumentEditorItem(this, editControlInfo, /*createEditControl*/ false);
                    Editors.Add(item);
                    EditorInfos.Add(editControlInfo);
                }

                // An editorType match wins; if none matches, InitialEditorIndex stays. With no
                // editorType and usePrimaryEditor false, the next principal editor after the
                // initial one is used. For example, initial 0 with principals at 0 and 2 gives 2.
                int editorIndex = Document.InitialEditorIndex;
                if(editorType != null)
                {
                    int idx = 0;
                    foreach(var editControlInfo in editControlInfos)
                    {
                        if (editControlInfo.EditorType == editorType)
                        {
                            editorIndex = idx;
                            break;
                        }
                        ++idx;
                    }
                }
                else if (!usePrimaryEditor)
                    editorIndex = NextPrincipalEditorIndex(editorIndex);

                // Setting ActiveItem swaps the shown edit control and, after the first time,
                // rebuilds the ribbon.
                ActiveItem = Editors[editorIndex] as DocumentEditorItem;
                var editControl = ActiveItem.EditControl;
                Document.SetDocument(editControl, Document);
            }

            OnPropertyChanged("Document");

            // A hosted editor leaves the window's active editor untouched.
            if (!hosted)
            {
                _studioWindow.UpdateActiveEditor(this, false);
            }
        }

        /// <summary>
        /// Event raised when one of this editor's properties changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnSelectEditor(object sender, RoutedEventArgs e)
        {
            DocumentEditorItem item = ((ToggleButton)sender).DataContext as DocumentEditorItem;
            if (item != null)
                SelectEditor(item);
        }

        public void SwitchToEditor(Type editorType)
        {
            foreach (DocumentEditorItem item in this.Editors)
            {
                // Only the first editor of the given type is selected; with no match nothing
                // changes.
                if (item.EditorInfo.EditorType == editorType)
                {
                    SelectEditor(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Nothing happens when the item's control is already the one shown.
        /// </summary>
        internal void SelectEditor(DocumentEditorItem item)
        {
            if (ActiveDocumentEditControl != item.EditControl)
                ActiveItem = item;
        }

        /// <summary>
        /// Gets the document attached to a dependency object.
        /// </summary>
        /// <param name="source">The dependency object from which to retrieve the document.</param>
        /// <returns>returns the document attached to the dependency object.</returns>
        public static Document GetDocument(DependencyObject source)
        {
            return source.GetInheritedValue(Document.DocumentProperty) as Document;
        }

        /// <summary>
        /// Called when one of our properties changes.
        /// </summary>
        /// <param name="name"></param>
        public void NotifyPropertyChanged(string name)
        {
            OnPropertyChanged(name);
        }

        /// <summary>
        /// Notify interested listeners that a value has been changed.
        /// </summary>
        /// <param name="propertyName">name of the property that has changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        internal void UpdateDocumentRibbon()
        {
            // Both tabs are cleared and refilled from scratch on every call.
            _studioWindow.DocumentRibbonTab.ClearGroups();
            _studioWindow.HomeRibbonTab.ClearGroups();

            List<Control> newCommandBars = new List<Control>();
            // Get the retained document ribbon control bars for this document
            IEnumerable<Control> commands;
            // Document-level content is created once per Document and reused on later rebuilds,
            // even when it was null. Document must be set, since the dictionary rejects a null
            // key.
            if (!_documentCommandBars.ContainsKey(Document))
            {
                commands = Document.CreateRibbonContent();
                _documentCommandBars.Add(Document, commands);
            }
            else
                commands = _documentCommandBars[Document];
            if (commands != null)
            {
                newCommandBars.AddRange(commands);
            }

            // Single throws unless exactly one editor has IsActive set, so this must run only
            // after ActiveItem has been assigned.
            DocumentEditorItem activeDocumentEditor = Editors.Single(t => ((DocumentEditorItem)t).IsActive) as DocumentEditorItem;
            ICollection<Control> activeRibbonContent = activeDocumentEditor.CommandBars;
            if (activeRibbonContent != null)
            {
                _studioWindow.DocumentRibbonTab.SetName(activeDocumentEditor.RibbonTabName);
                activeRibbonContent.ForEach(control => _studioWindow.DocumentRibbonTab.AddGroup((RibbonGroup)control));
            }

            // Ok let's add the retained global ribbon content
            if (_studioWindow.RibbonContentProviders != null)
            {
                // Provider content is requested again on every rebuild, unlike the cached document
                // content.
                foreach (Lazy<IPushRibbonContent> provider in _studioWindow.RibbonContentProviders)
                {
                    IEnumerable<Control> newContent = provider.Value.CreateRibbonContentForDocument(Document);
                    if (newContent != null)
                    {
                        newCommandBars.AddRange(newContent);
                    }
                }
            }

            if (newCommandBars.Count > 0)
            {
                foreach (Control control in newCommandBars)
                {
                    // Every control here must be a RibbonGroup. Those marked for the primary tab
                    // go to the Home tab, the rest to the document tab.
                    if (RibbonPlacementProperties.GetForPrimaryTab(control))
                        _studioWindow.HomeRibbonTab.AddGroup((RibbonGroup)control);
                    else
                        _studioWindow.DocumentRibbonTab.AddGroup((RibbonGroup)control);
                }
            }

            // Show or hide the document ribbon tab
            _studioWindow.ShowDocumentRibbonTab(!_studioWindow.DocumentRibbonTab.IsEmpty());
            // The Home tab is never left empty; StandardEditRibbonBar fills it when nothing else
            // did.
            if (_studioWindow.HomeRibbonTab.IsEmpty())
            {
                _studioWindow.HomeRibbonTab.AddGroup(new StandardEditRibbonBar());
            }
            //Reverting to tab0 being doc ribbon tab, tab1 being main tab
            if (_studioWindow.Ribbon.Tabs.Count > 0)
                ((RibbonTab)_studioWindow.Ribbon.Tabs[0]).Focus();
        }

        public static readonly DependencyProperty EditorsProperty = DependencyProperty.Register(
            "Editors", typeof(ObservableCollection<ICommandProvider>), typeof(DocumentEditor), null);

        /// <summary>
        /// -1 means no editor is selected, and the changed callback skips it.
        /// </summary>
        public static readonly DependencyProperty SelectedEditorIndexProperty = DependencyProperty.Register(
            "SelectedEditorIndex", typeof(int), typeof(DocumentEditor), new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.None, StaticSelectedEditorIndexChanged));

        /// <summary>
        /// Closes this instance.
        /// </summary>
        internal void Close()
        {
            // Once we close our ContentControl, the DocumentEditControl instances might get disposed, but
            // we'd also like to do a little more cleanup when we close the tab, so we are going to call
            // OnEditorClosed now and again when the DocumentEditControl actually gets released.
            var editControls = new List<DocumentEditControl>();
            foreach (var editor in this.Editors.OfType<DocumentEditorItem>())
            {
                // Only edit controls that were actually created are reported, but every item is
                // disposed either way.
                if (editor.EditControlCreated)
                    editControls.Add(editor.EditControl);
                editor.Dispose();
            }
            Document.EditorsClosed(editControls);

            // Added this because we were getting a huge memory leak after the dialog was closed 
            // because we were still holding onto the command bindings. Holding onto even a single command 
            // binding was causing an entire second Popup to never release (because the commands still held on
            // to references to the Popup). Since this commandbinding is the parent context, which is hooking 
            // into the routedEvent, we're clearing out the bindings to detach the references.
            this.GetCommandBindings().Clear();
        }
    }
}
