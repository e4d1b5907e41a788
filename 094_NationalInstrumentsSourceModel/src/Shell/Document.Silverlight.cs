using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.ObjectModel;
using ICSharpCode.SharpZipLib.Zip;
using NationalInstruments.SourceModel.Resources;
using DependencyPropertyHelper = System.Windows.DependencyPropertyHelper;
using ValidateValueCallback = System.Windows.ValidateValueCallback;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Designer;
using System.Windows.Controls.Primitives;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.ShellControls;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Base for a document shown in one or more editor tabs. Envoy stays null until
    /// InitializeToEnvoy runs, so DocumentName, Delete, FinalizeClose and the remove-from-project
    /// callback all need that call first.
    /// </summary>
    public abstract class Document : INotifyPropertyChanged
    {
        // the dependency property to specify the document context
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.RegisterAttached("Document", typeof(Document), typeof(Document),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets the document attached to the specified element or one of its ancestors.
        /// </summary>
        /// <param name="source">The element to look up.</param>
        /// <returns>The document, or null if there is none.</returns>
        public static Document GetDocument(DependencyObject source)
        {
            // The 'as' cast yields null when nothing is found or the value found is not a
            // Document.
            return UIElementHelpers.GetPseudoInheritedValue(source, DocumentProperty) as Document;
        }

        /// <summary>
        /// Attaches the specified document to the element.
        /// </summary>
        /// <param name="source">The element.</param>
        /// <param name="document">The document to attach.</param>
        public static void SetDocument(DependencyObject source, Document document)
        {
            source.SetValue(DocumentProperty, document);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Document"/> class.
        /// </summary>
        protected Document()
        {
            // These bindings do nothing until ConnectCommands or ConnectProjectCommands attaches
            // them to a root element. Derived constructors run after this body and add their
            // bindings to the same collections, so every binding exists before any connect call.
            CommandBindings = new CommandBindingCollection();
            InputBindings = new InputBindingCollection();
            CommandBindings.Add(new CommandBinding(DocumentCommands.NewTab, OnNewTab));
            CommandBindings.Add(new CommandBinding(DocumentCommands.Download, OnDownload));

            // Project bindings are a separate set, attached through ConnectProjectCommands rather
            // than ConnectCommands.
            ProjectCommandBindings = new CommandBindingCollection();
            ProjectCommandBindings.Add(new CommandBinding(DocumentCommands.OpenDocument, OnEditDocument));
            ProjectCommandBindings.Add(new CommandBinding(DocumentCommands.DeleteDocument, OnDeleteDocument));
            ProjectCommandBindings.Add(new CommandBinding(DocumentCommands.RemoveFromProject, OnRemoveFromProject));

            // One entry per open editor tab. EditorsClosed removes entries, and FinalizeClose
            // requires the list to be empty.
            Editors = new ObservableCollection<DocumentEditControl>();
        }

        /// <summary>
        /// Gets or sets the document manager.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Name to be used in the UI (tabs)
        /// </summary>
        public virtual string DocumentName
        {
            get
            {
                // Envoy must already be set. An empty or null text result falls back to the
                // untitled document name.
                string name = Envoy.Name.ToString();
                if (string.IsNullOrEmpty(name))
                    name = FileStorageManager.UntitledDocument;
                return name;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields",
            Justification = "TODO")]
        private Stack<ActiveAsyncTransaction> _asyncTransactions = new Stack<ActiveAsyncTransaction>();

        /// <summary>
        /// Creates the primary edit control for the document.
        /// </summary>
        /// <returns>The primary edit control information.</returns>
        public abstract IDocumentEditControlInfo CreatePrimaryEditControl();

        /// <overloads>
        /// There are two overloads to create the ribbon bar: CreateRibbonContent and 
        /// CreateProjectRibbonContent.
        /// <para>The CreateRibbonContent overload creates the ribbon bar for the tab pages of
        /// the currently active document.  The ribbon appears directly above the tabbed
        /// pages, and below the document tabs.</para>
        /// <para>The CreateProjectRibbonContent overload creates the ribbon bar for the 
        /// docking panel that contains the document tabs.  The ribbon bar appears directly
        /// above the tabbed documents.</para>
        /// </overloads>
        /// <summary>
        /// This will contain the ribbon bar controls for the tab pages of the currently 
        /// active document.  The ribbon appears directly above the document tabs, and below
        /// the ribbon bar control create by CreateProjectRibbonContent.
        /// </summary>
        /// <seealso cref="CreateProjectRibbonContent"/>
        /// <returns>The ribbon bar controls for the tab pages of the currently active
        /// document.</returns>
        public virtual IEnumerable<Control> CreateRibbonContent()
        {
            // Null means no ribbon controls, so callers must accept null as well as an empty
            // sequence.
            return null;
        }

        /// <summary>
        /// This will contain the ribbon bar controls for the docking panel that contains
        /// the document tabs.  The ribbon bar appears directly above the tabbed documents.
        /// </summary>
        /// <returns>The ribbon bar controls for the docking panel that contains the 
        /// document tabs.</returns>
        /// <seealso cref="CreateRibbonContent"/>
        public virtual IEnumerable<Control> CreateProjectRibbonContent()
        {
            return null;
        }

        /// <summary>
        /// Indicates the controls that the document is exporting.
        /// These will be the document tabs.
        /// </summary>
        public ObservableCollection<DocumentEditControl> Editors { get; private set; }

        /// <summary>
        /// Indicates how to handle the specified editors for closing.
        /// </summary>
        /// <param name="editors">Specifies the editors that are being closed.</param>
        /// <param name="canCloseComplete">Async completion callback.</param>
        public virtual DocumentCloseEditorState CanCloseEditors(IEnumerable<DocumentEditControl> editors,
            SaveComplete canCloseComplete)
        {
            // By default any set of editors closes without asking, and canCloseComplete is never
            // invoked on this path.
            return DocumentCloseEditorState.CloseImmediately;
        }

        /// <summary>
        /// Asks for the document to be closed.
        /// </summary>
        /// <param name="promptToSave"><see langword="true"/> to prompt to save if dirty; otherwise,
        /// <see langword="false"/>.</param>
        public void Close(bool promptToSave)
        {
            // intercept close requests; call manager to clean-up the views of this document first
            DocumentManager.CloseDocument(this, promptToSave, null);
        }

        /// <summary>
        /// Indicates that the specified editors library closing has cancelled.
        /// </summary>
        /// <param name="editors">Specifies the editors that are being closed.</param>
        public void EditorsClosed(IEnumerable<DocumentEditControl> editors)
        {
            // Each editor leaves Editors before it is disposed. Handlers of the collection change
            // therefore still see a live control.
            foreach (var editor in editors)
            {
                Editors.Remove(editor);
                editor.Dispose();
            }

            // If editor is empty, call DocumentManager.close so that this document gets collected.
            // If this isn't called earlier, the output from a previous run will stick around until the
            // user starts a new run.
            if (Editors.Count == 0)
                DocumentManager.CloseDocument(this, false, null);
        }

        /// <summary>
        /// Indicates that the document has been closed from the document manager.
        /// </summary>
        public virtual void FinalizeClose()
        {
            // The manager must close every editor first, which EditorsClosed does. Otherwise this
            // throws before the Envoy handler is removed.
            if (Editors.Count > 0)
                throw new InvalidOperationException("Can't close with existing editors");

            // Removes the handler added in InitializeToEnvoy so the Envoy no longer references
            // this document.
            Envoy.PropertyChanged -= OnProjectItemPropertyChanged;
        }

        /// <summary>
        /// Subclasses should use this field to export their composition container. They will then have imports
        /// for all interfaces they export themselves as well as all services that are part of the
        /// composition container they are in. This is specifically useful for importing services that are exported
        /// on WPF elements (i.e. the selection provider). You can create <see cref="NationalInstruments.Composition.ContainerLocatorAttribute"/> proxies
        /// for such services.
        /// </summary>
        [Import]
        public NationalInstruments.Composition.ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the project item that we're exporting.
        /// </summary>
        public Envoy Envoy { get; private set; }

        /// <summary>
        /// Gets the type icon for the document.
        /// </summary>
        public ImageSource LargeDocumentIcon
        {
            get
            {
                // Resolves the manager from the composition container on each read, so Host must
                // already be composed.
                return Host.CompositionContainer.GetExportedValue<IDocumentManager>().GetIconForDocument(this, DocumentTypeIconKind.largeIcon);
            }
        }

        /// <summary>
        /// Gets the type icon for the document.
        /// </summary>
        public ImageSource SmallDocumentIcon
        {
            get
            {
                return Host.CompositionContainer.GetExportedValue<IDocumentManager>().GetIconForDocument(this, DocumentTypeIconKind.smallIcon);
            }
        }

        /// <summary>
        /// <para>Gets or sets the working folder of the project item object.</para>
        /// <para>Reads the working folder of the project item from the serialization component.
        /// Use only when the virtualFile and project item object
        /// are disconnected during read/write operation through same serialization component.</para>
        /// </summary>
        public virtual string WorkingFolder
        {
            get
            {
                // The base keeps no working folder: reads always return null and writes are
                // dropped. A subclass that needs one overrides both accessors.
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// This is called after the document has been read from disk.  Documents
        /// have their association loaded through projects, and then through 
        /// project items.
        /// </summary>
        /// <param name="item"></param>
        public virtual void InitializeToEnvoy(Envoy item)
        {
            // Call this once. Each call adds another PropertyChanged handler, and FinalizeClose
            // removes only one.
            Envoy = item;
            item.PropertyChanged += OnProjectItemPropertyChanged;
        }

        /// <summary>
        /// Both a rename and a dirty change alter the tab text, so both display names are raised.
        /// </summary>
        protected virtual void OnProjectItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name" || e.PropertyName == "IsDirty")
            {
                NotifyPropertyChanged("DocumentName");
                NotifyPropertyChanged("DirtyDocumentName");
            }
        }

        // Commands and bindings

        /// <summary>
        /// Contains the command bindings for the document.
        /// </summary>
        protected CommandBindingCollection CommandBindings { get; private set; }

        /// <summary>
        /// Gets the common input bindings for design view commands.
        /// </summary>
        protected InputBindingCollection InputBindings { get; private set; }
        
        /// <summary>
        /// Contains the document command bindings for the project item
        /// </summary>
        protected CommandBindingCollection ProjectCommandBindings { get; private set; }       
        
        /// <summary>
        /// Connects WPF and Silverlight commands to the root element.
        /// </summary>
        /// <param name="root">The root element.</param>
        public void ConnectCommands(UIElement root)
        {
            // Attaches command bindings and key gestures together. DisconnectCommands must be
            // given the same root to detach them.
            NationalInstruments.ShellControls.CommandHelpers.ConnectToUIElement(root, CommandBindings, InputBindings);
        }

        /// <summary>
        /// Disconnects WPF and Silverlight commands from the root element.
        /// </summary>
        /// <param name="root">The root element.</param>
        public void DisconnectCommands(UIElement root)
        {
            NationalInstruments.ShellControls.CommandHelpers.DisconnectFromUIElement(root, CommandBindings, InputBindings);
        }
        
        /// <summary>
        /// Connects input bindings to the root element.
        /// </summary>
        /// <param name="root">The root element.</param>
        public void ConnectInputBindings(UIElement root)
        {
            // Key gestures only, with command bindings passed as null. Pair this with
            // DisconnectInputBindings on the same root.
            NationalInstruments.ShellControls.CommandHelpers.ConnectToUIElement(root, null, InputBindings);
        }

        /// <summary>
        /// Disconnects input bindings from the root element.
        /// </summary>
        /// <param name="root">The root element.</param>
        public void DisconnectInputBindings(UIElement root)
        {
            NationalInstruments.ShellControls.CommandHelpers.DisconnectFromUIElement(root, null, InputBindings);
        }

        /// <summary>
        /// Project bindings go together with the document's key gestures, so the undo, redo and
        /// save shortcuts added by subclasses also reach this root.
        /// </summary>
        public void ConnectProjectCommands(UIElement root)
        {
            NationalInstruments.ShellControls.CommandHelpers.ConnectToUIElement(root, ProjectCommandBindings, InputBindings);
        }

        public void DisconnectProjectCommands(UIElement root)
        {
            NationalInstruments.ShellControls.CommandHelpers.DisconnectFromUIElement(root, ProjectCommandBindings, InputBindings);
        }

        /// <summary>
        /// Gets the initial editor that should be displayed when the document is opened.
        /// </summary>
        /// <remarks>
        /// By default, this is the first editor in the list.
        /// Subclasses can override this.
        /// </remarks>
        public virtual int InitialEditorIndex
        {
            get
            {
                // Index into the list returned by CreateDefaultEditControls. The base list has one
                // entry, so 0 is the only valid value unless a subclass adds editors.
                return 0;
            }
        }

        /// <summary>
        /// Creates the edit controls to use with the specified document.
        /// Subclasses can override this method or the <see cref="CreatePrimaryEditControl"/>
        /// method to customize the edit controls.
        /// </summary>
        /// <returns>The edit controls to use per tab</returns>
        public virtual IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // A single tab by default, built from CreatePrimaryEditControl.
            return new List<IDocumentEditControlInfo>()
            {
                CreatePrimaryEditControl(),
            };
        }

        /// <summary>
        /// Makes a request to delete the document.
        /// </summary>
        /// <param name="prompt"><see langword="true"/> to prompt to save if dirty; otherwise,
        /// <see langword="false"/>.</param>
        /// <param name="dispatcher">The dispatcher to use for tasks running on the main thread.  This can be
        /// null if the function is being called on the main thread.</param>
        /// <param name="deleteComplete">The callback for when the delete finishes.</param>
        public virtual void Delete(bool prompt, Dispatcher dispatcher, SaveComplete deleteComplete)
        {
            // The base ignores prompt and dispatcher, and never invokes deleteComplete.
            Envoy.Delete();
        }
        
        #region Commands
        /// <summary>
        /// Opens multiple instances of a file in new tab pages.
        /// </summary>
        public void NewTab()
        {
            // Passes false, where OnEditDocument passes true to the same call.
            DocumentManager.EditDocument(this, false);
        }
        #endregion

        #region Document Command Callbacks
        /// <summary>
        /// Opens multiple instances of a file in new tab pages.
        /// </summary>
        /// <param name="sender">Specifies the sender</param>
        /// <param name="e">Specifies the event argument</param>
        private void OnNewTab(object sender, ExecutedRoutedEventArgs e)
        {
            NewTab();
        }

        /// <summary>
        /// Edit the document in a document window.
        /// </summary>
        /// <param name="sender">Specifies the sender</param>
        /// <param name="e">Specifies the event argument</param>
        private void OnEditDocument(object sender, ExecutedRoutedEventArgs e)
        {
            DocumentManager.EditDocument(this, true);
        }

        /// <summary>
        /// Deletes this document.
        /// </summary>
        /// <param name="sender">Specifies the sender</param>
        /// <param name="e">Specifies the event argument</param>
        private void OnDeleteDocument(object sender, ExecutedRoutedEventArgs e)
        {
            // Prompts, runs with a null dispatcher (the main thread), and requests no completion
            // callback.
            Delete(true, null, null);
        }

        /// <summary>
        /// Removes this element
        /// </summary>
        /// <param name="sender">Specifies the sender</param>
        /// <param name="e">Specifies the event argument</param>
        private void OnRemoveFromProject(object sender, ExecutedRoutedEventArgs e)
        {
            // Removal waits for the close to finish. When success is false, the item stays in the
            // project.
            DocumentManager.CloseDocument(this, true, success =>
                {
                    if (success)
                        Envoy.RemoveFromProject();
                });
        }

        private void OnDownload(object sender, ExecutedRoutedEventArgs e)
        {
        }
        #endregion        

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="name">The name of the property that changed.</param>
        protected void NotifyPropertyChanged(string name)
        {
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot leave a null delegate.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }
    }
}
