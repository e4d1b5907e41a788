using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094 holds the older generation's namesakes): the shell's
    // document bookkeeping that the commands, tool windows and view models of this assembly call. A document is an
    // envoy opened in an editor; the document manager keeps one document per envoy and the active project; an edit
    // site is where an editor and its tool windows live, and is found from any visual inside them.

    /// <summary>An envoy opened for editing.</summary>
    public partial class Document
    {
        /// <summary>Initializes a new instance of the <see cref="Document"/> class.</summary>
        public Document(Envoy envoy, IDocumentManager documentManager)
        {
            Envoy = envoy;
            DocumentManager = documentManager;
        }

        /// <summary>Initializes a new instance of the <see cref="Document"/> class made by a document type
        /// (<see cref="SourceFileDocumentType.CreateDocument"/>) for the envoy it is opened for.</summary>
        protected Document()
        {
        }

        /// <summary>Gets or sets the composition host of the document.</summary>
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the envoy of the document.</summary>
        public Envoy Envoy { get; private set; }

        /// <summary>Gets the referenced file service of the document's envoy (where its file is stored), or null.</summary>
        public IReferencedFileService ReferencedFileService => Envoy.GetReferencedFileService();

        /// <summary>Gets the document manager that opened the document.</summary>
        public IDocumentManager DocumentManager { get; internal set; }

        /// <summary>Gets the document's title, the last part of its envoy's name.</summary>
        public string Title => Envoy?.Name.Last;

        /// <summary>Gets or sets the editor that shows the document (set by the editor), or null.</summary>
        internal DocumentEditor Editor { get; set; }
    }

    /// <summary>Keeps the open documents and the active project.</summary>
    public interface IDocumentManager : INotifyPropertyChanged
    {
        /// <summary>Gets whether a window shows the documents (false in a session without a user interface, where 325's
        /// remote target disconnects instead of asking).</summary>
        bool HasAttachedUI { get; }

        /// <summary>Gets the active project.</summary>
        Project ActiveProject { get; }

        /// <summary>Gets the open documents.</summary>
        IEnumerable<Document> OpenDocuments { get; }

        /// <summary>Gets the document of an envoy, opening it when it is not open yet; null for no envoy.</summary>
        Document BindDocument(Envoy envoy);

        /// <summary>Closes a document.</summary>
        void CloseDocument(Document document);

        /// <summary>Gets the document edited last.</summary>
        Document ActiveDocument { get; }

        /// <summary>Opens a document for editing: it becomes the active document.</summary>
        /// <returns>The edit control that shows it (for a document with no edit control of its own, its active one, or null).</returns>
        DocumentEditControl EditDocument(Document document, EditDocumentInfo info);

        /// <summary>Saves the active project; <paramref name="saveComplete"/> gets whether it saved and the error.</summary>
        void SaveProject(Action<bool, Exception> saveComplete);

        /// <summary>Makes a new project, runs the exported project initializations on it and makes it the active project;
        /// gives the composition host it is open in.</summary>
        System.Threading.Tasks.Task<ICompositionHost> NewProjectAsync(ProjectCreateInfo projectCreateInfo);

        /// <summary>Opens a project file as the active project: the file is read with the source file parser, the project that
        /// was active closes, and the new project stands in the file beside the file's definitions (its information among
        /// them); the file joins the recent projects when the options ask for it.</summary>
        /// <param name="openInMemory">Whether the project counts as unsaved though it has a file (a copy the user is asked
        /// where to keep: <see cref="Project.MarkAsConsiderUnsaved"/>).</param>
        /// <param name="storageType">Where the file is stored, or null for the file system.</param>
        /// <param name="options">The file, and whether it joins the recent projects.</param>
        /// <returns>The project opened.</returns>
        System.Threading.Tasks.Task<Project> OpenProjectAsync(bool openInMemory, IStorageType storageType, OpenProjectOptions options);

        /// <summary>Gets the file-type manager of the documents' file types.</summary>
        IFileTypeManager FileTypeManager { get; }

        /// <summary>Gets the icon of an envoy of the kind asked for, or <see cref="PlatformImage.NullImage"/>.</summary>
        PlatformImage GetIconForEnvoy(Envoy envoy, DocumentTypeIconKind kind);

        /// <summary>Gets the filter of a file dialog for the documents' files: one entry per document type that has a
        /// file extension, with the entries the options add.</summary>
        string GetOpenDocumentFilter(OpenDocumentFilterOptions options);

        /// <summary>Raised when documents open or close (the changes of <see cref="OpenDocuments"/>).</summary>
        event System.Collections.Specialized.NotifyCollectionChangedEventHandler OpenDocumentsCollectionChanged;

        /// <summary>
        /// Closes the active project: its open documents close, it stops being the active project, and it is closed for
        /// good (<see cref="Project.IsDisposed"/>). Nothing is saved.
        /// </summary>
        /// <param name="forceCloseNonDirtyProject">Whether the close goes on without asking the user; this document
        /// manager never asks, so it closes either way.</param>
        /// <returns>The task of the close.</returns>
        System.Threading.Tasks.Task CloseProjectAsync(bool forceCloseNonDirtyProject = false);
    }

    /// <summary>How a project file is opened (<see cref="IDocumentManager.OpenProjectAsync"/>).</summary>
    public class OpenProjectOptions
    {
        /// <summary>Gets or sets the path of the project file in its storage.</summary>
        public string ProjectStorageName { get; set; }

        /// <summary>Gets or sets whether the file joins the recent projects (a temporary copy is kept out of them).</summary>
        public bool AddToRecentProjects { get; set; } = true;
    }

    /// <summary>What a document file dialog's filter holds besides one entry per document type.</summary>
    [Flags]
    public enum OpenDocumentFilterOptions
    {
        /// <summary>An entry of all the document types' extensions together.</summary>
        IncludeAllDocuments = 1,

        /// <summary>The entry of all documents comes first, so that the dialog shows it first.</summary>
        SetAllDocumentsAsDefault = 2,

        /// <summary>An entry of all files, last.</summary>
        IncludeAllFiles = 4,

        /// <summary>The name 390's file dialogs use: the entry of all the document types' extensions, first.</summary>
        AllSupportedSourceModel = IncludeAllDocuments | SetAllDocumentsAsDefault,
    }

    /// <summary>Which icon of a document's type is asked for.</summary>
    public enum DocumentTypeIconKind
    {
        /// <summary>The small (16x16) icon.</summary>
        SmallIcon,

        /// <summary>The large (32x32) icon.</summary>
        LargeIcon,

        /// <summary>The name 259's document types use for <see cref="SmallIcon"/>.</summary>
        Small = SmallIcon,

        /// <summary>The name 259's document types use for <see cref="LargeIcon"/>.</summary>
        Large = LargeIcon,

        /// <summary>The icon a file dialog lists a file with (212's file selection): the small one.</summary>
        FileDialog = SmallIcon,
    }

    /// <summary>The document manager of the application.</summary>
    [Export(typeof(IDocumentManager))]
    [Export(typeof(IActiveProjectProvider))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DocumentManager : IDocumentManager, IActiveProjectProvider
    {
        /// <inheritdoc />
        /// <remarks>Set by the shell when it shows a studio window of the host.</remarks>
        public bool HasAttachedUI { get; set; }

        private readonly ObservableCollection<Document> _documents = new ObservableCollection<Document>();
        private Project _activeProject;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <inheritdoc />
        public Project ActiveProject
        {
            get { return _activeProject; }
            set
            {
                if (_activeProject != value)
                {
                    // The documents of the project that is left are closed with it.
                    foreach (var document in _documents.Where(d => d.Envoy.Project == _activeProject).ToList())
                    {
                        CloseDocument(document);
                    }
                    _activeProject = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveProject)));
                }
            }
        }

        /// <inheritdoc />
        public IEnumerable<Document> OpenDocuments => _documents;

        /// <inheritdoc />
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler OpenDocumentsCollectionChanged
        {
            add { _documents.CollectionChanged += value; }
            remove { _documents.CollectionChanged -= value; }
        }

        /// <inheritdoc />
        public System.Threading.Tasks.Task CloseProjectAsync(bool forceCloseNonDirtyProject = false)
        {
            var project = ActiveProject;
            if (project != null)
            {
                // Leaving the project closes its documents (ActiveProject's setter).
                ActiveProject = null;
                project.Close();
            }
            return System.Threading.Tasks.Task.FromResult(0);
        }

        /// <inheritdoc />
        [Import(AllowDefault = true)]
        public IFileTypeManager FileTypeManager { get; set; }

        /// <summary>Gets or sets the exported document and file types, with their metadata (the model definition type
        /// of the items each opens).</summary>
        [ImportMany(NationalInstruments.SourceModel.Envoys.FileTypeManager.ExportDocumentAndFileTypeKey, AllowRecomposition = true)]
        public IEnumerable<Lazy<object, IDictionary<string, object>>> DocumentTypes { get; set; }

        /// <inheritdoc />
        public Document BindDocument(Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            // An envoy whose kind is overridden (a web VI is a VI of the HTML VI's kind) opens in its overriding kind's document.
            var documentType = FindDocumentType(envoy.OverridingModelDefinitionType) ?? FindDocumentType(envoy.ModelDefinitionType);
            envoy = documentType?.SelectAlternateEnvoyForDocument(envoy) ?? envoy;
            var document = _documents.FirstOrDefault(d => d.Envoy == envoy);
            if (document == null)
            {
                // The document type of the envoy's kind makes its document; an envoy of no type gets a plain one.
                document = documentType?.CreateDocument(envoy) ?? new Document(envoy, this);
                document.DocumentManager = this;
                document.InitializeToEnvoy(envoy);
                _documents.Add(document);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OpenDocuments)));
                PropertyChanged?.Invoke(this, new OpenCloseDocumentPropertyChangedEventArgs(OpenCloseDocumentPropertyChangedEventArgs.DocumentOpened, envoy));
                foreach (var alertService in envoy.QueryService<IPushDocumentAlert>())
                {
                    alertService.OnDocumentOpened(document);
                }
            }
            return document;
        }

        /// <inheritdoc />
        public Document ActiveDocument { get; private set; }

        /// <inheritdoc />
        public PlatformImage GetIconForEnvoy(Envoy envoy, DocumentTypeIconKind kind)
        {
            // The icon the envoy's project item shows; one image serves both kinds.
            return envoy?.QueryService<ProjectExplorer.IProjectItemInfo>().FirstOrDefault()?.Icon ?? PlatformImage.NullImage;
        }

        /// <inheritdoc />
        public string GetOpenDocumentFilter(OpenDocumentFilterOptions options)
        {
            object name, extension;
            var types = (DocumentTypes ?? Enumerable.Empty<Lazy<object, IDictionary<string, object>>>())
                .Where(export => export.Metadata.TryGetValue("FileExtension", out extension) && !string.IsNullOrEmpty(extension as string))
                .Select(export => new
                {
                    Name = export.Metadata.TryGetValue("Name", out name) ? name as string : null,
                    Extension = (string)export.Metadata["FileExtension"]
                })
                .ToList();
            var filters = types.Select(type => StringUtilities.MakeFileNameFilter(type.Name, type.Extension)).ToList();
            if (options.HasFlag(OpenDocumentFilterOptions.IncludeAllDocuments) && types.Count > 0)
            {
                var allDocuments = StringUtilities.MakeFileNameFilter(
                    PlatformFramework.Resources.LocalizedStrings.DocumentManager_AllDocumentsFilterDescription,
                    types.Select(type => type.Extension).Distinct(StringComparer.OrdinalIgnoreCase).ToArray());
                filters.Insert(options.HasFlag(OpenDocumentFilterOptions.SetAllDocumentsAsDefault) ? 0 : filters.Count, allDocuments);
            }
            if (options.HasFlag(OpenDocumentFilterOptions.IncludeAllFiles))
            {
                filters.Add(DocumentManagerExtensions.AllFilesOpenDocumentFilter);
            }
            return string.Join("|", filters);
        }

        /// <inheritdoc />
        public DocumentEditControl EditDocument(Document document, EditDocumentInfo info)
        {
            if (document == null || (document == ActiveDocument && info?.EditorType == null && info?.MatchPredicate == null))
            {
                return document?.ActiveEditControl;
            }
            if (!_documents.Contains(document))
            {
                _documents.Add(document);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OpenDocuments)));
            }
            ActiveDocument = document;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveDocument)));

            // A source file's document shows its edit control in the editor of the edit site asked for, else of the one the user works in.
            var site = document is SourceFileDocument ? info?.EditSite ?? DocumentEditSite.GuessEditSite(document.Host) : null;
            if (site != null)
            {
                // The editor of the type asked for, else the document's default one.
                var sourceFileDocument = (SourceFileDocument)document;
                var editorInfo = info?.EditorType == null ? null : sourceFileDocument.EditControlInfos.FirstOrDefault(candidate => candidate.EditorType == info.EditorType);
                var editControl = sourceFileDocument.OpenEditControl(site, editorInfo, info?.CreationInfo, info?.MatchPredicate);
                var editor = site.DocumentEditor as DocumentEditor;
                if (editor == null)
                {
                    site.DocumentEditor = editor = new DocumentEditor(document);
                }
                // The edit control the site showed before stops being active.
                var shownBefore = editor.Content as DocumentEditControl;
                if (shownBefore != null && shownBefore != editControl)
                {
                    shownBefore.Deactivate();
                }
                editor.Document = document;
                editor.Content = editControl;
                return editControl;
            }
            return document.ActiveEditControl;
        }

        /// <inheritdoc />
        public void CloseDocument(Document document)
        {
            if (document != null && document == ActiveDocument)
            {
                ActiveDocument = null;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveDocument)));
            }
            if (_documents.Remove(document))
            {
                foreach (var alertService in document.Envoy?.QueryService<IPushDocumentAlert>() ?? Enumerable.Empty<IPushDocumentAlert>())
                {
                    alertService.OnDocumentClosed();
                }
                document.FinalizeClose();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OpenDocuments)));
                PropertyChanged?.Invoke(this, new OpenCloseDocumentPropertyChangedEventArgs(OpenCloseDocumentPropertyChangedEventArgs.DocumentClosed, document.Envoy));
            }
        }

        /// <summary>Gets whether an open document is bound to the envoy.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether one of the open documents is the envoy's.</returns>
        public bool IsAlreadyBoundToDocument(Envoy envoy)
        {
            return _documents.Any(document => document.Envoy == envoy);
        }

        /// <summary>Counts a document bound elsewhere (a compare document's side) among the open documents again.</summary>
        /// <param name="document">The document.</param>
        public void AddOpenDocument(Document document)
        {
            if (document != null && !_documents.Contains(document))
            {
                _documents.Add(document);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OpenDocuments)));
            }
        }

        /// <summary>Stops counting a document among the open documents without closing it (a compare document holds its
        /// sides as documents of its own).</summary>
        /// <param name="document">The document.</param>
        public void RemoveOpenDocument(Document document)
        {
            if (document != null && _documents.Remove(document))
            {
                if (document == ActiveDocument)
                {
                    ActiveDocument = null;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ActiveDocument)));
                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OpenDocuments)));
            }
        }

        private IDocumentType FindDocumentType(BindingKeyword modelDefinitionType)
        {
            if (DocumentTypes == null || modelDefinitionType.IsEmpty())
            {
                return null;
            }
            object value;
            return DocumentTypes
                .Where(export => export.Metadata.TryGetValue("ModelDefinitionType", out value) && (BindingKeyword)(value as string) == modelDefinitionType)
                .Select(export => export.Value as IDocumentType)
                .FirstOrDefault(documentType => documentType != null);
        }

        /// <summary>Gets or sets the composition host the projects are made in.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the exported project initializations, with their weights.</summary>
        [ImportMany(AllowRecomposition = true)]
        public IEnumerable<Lazy<IProjectInitialization, IDictionary<string, object>>> ProjectInitializations { get; set; }

        /// <inheritdoc />
        public async System.Threading.Tasks.Task<ICompositionHost> NewProjectAsync(ProjectCreateInfo projectCreateInfo)
        {
            var participants = Host.GetSharedExportedValues<IProjectCreationParticipant>().ToList();
            foreach (var participant in participants)
            {
                await participant.PrepareForNewProjectAsync(Host, projectCreateInfo).ConfigureAwait(true);
            }
            var project = new Project(Host, projectCreateInfo.StorageType?.CreateStorageManager(), null);
            object weight;
            // The initializations run lighter first (their export's weight, 0.5 when it gives none).
            foreach (var initialization in ProjectInitializations.OrderBy(export => export.Metadata.TryGetValue("Weight", out weight) ? Convert.ToSingle(weight) : 0.5f))
            {
                initialization.Value.InitializeNewProject(project, projectCreateInfo);
            }
            (project.FeatureSet as ApplicationFeatureSet)?.InitializeNewProject(project, projectCreateInfo);
            foreach (var participant in participants)
            {
                await participant.PrepareNewProjectAsync(project, projectCreateInfo).ConfigureAwait(true);
            }
            ActiveProject = project;
            return Host;
        }

        /// <inheritdoc />
        public async System.Threading.Tasks.Task<Project> OpenProjectAsync(bool openInMemory, IStorageType storageType, OpenProjectOptions options)
        {
            var storageManager = storageType?.CreateStorageManager() ?? new FileStorageManager { Host = Host };
            Project project;
            using (var stream = await storageManager.OpenReadStreamAsync(options.ProjectStorageName, AsyncTaskPriority.Normal, System.Threading.CancellationToken.None).ConfigureAwait(true))
            {
                project = (await ProjectSourceFile.LoadProjectAndUserSettingsAsync(new ProjectLoadOptions(Host, storageManager, stream, options.ProjectStorageName)).ConfigureAwait(true)).Project;
            }
            await CloseProjectAsync(true).ConfigureAwait(true);
            if (openInMemory)
            {
                project.MarkAsConsiderUnsaved();
            }
            if (options.AddToRecentProjects)
            {
                Host.GetSharedExportedValueOrDefault<SourceModel.IRecentProjectsManager>()?.Add(options.ProjectStorageName, Host);
            }
            ActiveProject = project;
            return project;
        }

        /// <inheritdoc />
        public async void SaveProject(Action<bool, Exception> saveComplete)
        {
            var project = ActiveProject;
            if (project == null)
            {
                saveComplete?.Invoke(false, null);
                return;
            }
            try
            {
                // Its services save what they hold, then its items' files and the project file are written.
                await project.SaveAsync().ConfigureAwait(true);
                saveComplete?.Invoke(true, null);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                saveComplete?.Invoke(false, e);
            }
        }
    }

    /// <summary>The tool bar of a document editor.</summary>
    public class DocumentToolBar : Control
    {
        /// <summary>Gets or sets the view model of the tool bar.</summary>
        public object ViewModel
        {
            get { return DataContext; }
            set { DataContext = value; }
        }
    }

    /// <summary>
    /// The change a document manager tells when it opens or closes a document (property name "DocumentOpened" or
    /// "DocumentClosed"), with the document's envoy (341's and 351's palettes follow their own document's).
    /// </summary>
    public class OpenCloseDocumentPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>The property name told when a document opens.</summary>
        public const string DocumentOpened = "DocumentOpened";

        /// <summary>The property name told when a document closes.</summary>
        public const string DocumentClosed = "DocumentClosed";

        /// <summary>Initializes a new instance of the <see cref="OpenCloseDocumentPropertyChangedEventArgs"/> class.</summary>
        /// <param name="propertyName"><see cref="DocumentOpened"/> or <see cref="DocumentClosed"/>.</param>
        /// <param name="associatedEnvoy">The envoy of the document.</param>
        public OpenCloseDocumentPropertyChangedEventArgs(string propertyName, Envoy associatedEnvoy)
            : base(propertyName)
        {
            AssociatedEnvoy = associatedEnvoy;
        }

        /// <summary>Gets the envoy of the document opened or closed.</summary>
        public Envoy AssociatedEnvoy { get; }
    }

    /// <summary>The view model of a document editor's tool bar.</summary>
    public class DocumentToolBarViewModel : ViewModelBase
    {
        private bool _showTargetSelector = true;
        private bool _showZoomControl = true;
        private ShellToolBar _toolBar;

        /// <summary>Gets the tool bar control of the view model (made on first use, with the view model as its data context);
        /// 341's live system document styles it.</summary>
        public ShellToolBar ToolBar => _toolBar ??= new ShellToolBar { DataContext = this };

        /// <summary>Gets or sets whether the tool bar shows the zoom control.</summary>
        public bool ShowZoomControl
        {
            get { return _showZoomControl; }
            set
            {
                _showZoomControl = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>Gets or sets whether the tool bar shows the target selector.</summary>
        public bool ShowTargetSelector
        {
            get { return _showTargetSelector; }
            set
            {
                _showTargetSelector = value;
                NotifyPropertyChanged();
            }
        }
    }

    /// <summary>The editor of a document.</summary>
    public partial class DocumentEditor : ContentControl
    {
        private Document _document;

        /// <summary>Initializes a new instance of the <see cref="DocumentEditor"/> class.</summary>
        public DocumentEditor(Document document)
        {
            _document = document;
            if (document != null)
            {
                document.Editor = this;
            }
            TakeOverInputBindings(null, document);
            ToolBar = new DocumentToolBar { ViewModel = new DocumentToolBarViewModel() };
        }

        /// <summary>Raised when the editor shows another document.</summary>
        public event EventHandler DocumentChanged;

        /// <summary>Gets or sets the document edited.</summary>
        public Document Document
        {
            get { return _document; }
            set
            {
                if (_document != value)
                {
                    if (_document?.Editor == this)
                    {
                        _document.Editor = null;
                    }
                    TakeOverInputBindings(_document, value);
                    _document = value;
                    if (value != null)
                    {
                        value.Editor = this;
                    }
                    DocumentChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Gets the editor's tool bar.</summary>
        public DocumentToolBar ToolBar { get; }
    }

    /// <summary>A tool window type: creates the content of the tool windows of its unique id.</summary>
    public interface IToolWindowType
    {
        /// <summary>Creates the content of a tool window.</summary>
        PlatformVisual CreateToolWindow(ToolWindowEditSite editSite);
    }

    /// <summary>The well-known ids of the standard tool windows.</summary>
    public static partial class StandardToolWindowIDs
    {
        /// <summary>The output window.</summary>
        public const string OutputWindowID = "{9D4DCD08-3D0A-4A0E-A5D1-0A1C6E6F6E2B}";

        /// <summary>The project explorer (the id its tool window type has in the tree's older generation too).</summary>
        public const string ProjectExplorerWindowID = "{93F86101-6C34-42ED-8688-9D7C421B8A81}";

        /// <summary>The data pane (the export identifier of 288's data pane window type).</summary>
        public const string DataPaneWindowID = "{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}";
    }

    /// <summary>When a tool window is created.</summary>
    public enum ToolWindowCreationTime
    {
        /// <summary>When the user asks for it.</summary>
        UserRequested,

        /// <summary>When the application starts.</summary>
        OnApplicationStartup,

        /// <summary>When a selection or double click asks for it.</summary>
        SelectionOrDoubleClick,

        /// <summary>When the properties it shows change (309's debugging window).</summary>
        WhenPropertiesChanged,

        /// <summary>After the main window is shown (259's build queue).</summary>
        AfterMainWindowShow,

        /// <summary>While the application starts (259's package references window).</summary>
        DuringApplicationStartup,

        /// <summary>When a view is opened (248's cache of 223's C resources window).</summary>
        OnViewOpen,

        /// <summary>After the startup integration has run (322's Diagnostics window).</summary>
        AfterStartupIntegration,

        /// <summary>After a project is created (133's conversion report window).</summary>
        AfterProjectCreated,
    }

    /// <summary>How a tool window is created.</summary>
    public enum ToolWindowCreationMode
    {
        /// <summary>Pinned open.</summary>
        Pinned,

        /// <summary>Hidden until it is activated.</summary>
        OnActivation,

        /// <summary>As the shell decides.</summary>
        Auto,

        /// <summary>Only by its owner's own code (309's debugging window).</summary>
        Manual,

        /// <summary>When it is first shown (259's build queue).</summary>
        Lazy,

        /// <summary>Always available (259's package references window).</summary>
        AlwaysAvailable,

        /// <summary>One window of the type at a time (162's cache).</summary>
        SingleInstance,

        /// <summary>A window of the type for each request (162's cache).</summary>
        MultipleInstances,

        /// <summary>Its content floats over the main window (162's cache).</summary>
        FloatingContent,

        /// <summary>Created when it is first asked for (248's cache of 223's C resources window).</summary>
        Create,

        /// <summary>Created at startup where the saved layout puts it (322's Diagnostics window).</summary>
        AtStartupInSavedLocation,
    }

    /// <summary>Where a tool window is docked.</summary>
    public enum ToolWindowLocation
    {
        /// <summary>On the left.</summary>
        Left,

        /// <summary>On the right.</summary>
        Right,

        /// <summary>At the bottom.</summary>
        Bottom,

        /// <summary>At the top.</summary>
        Top,

        /// <summary>Where the error list is docked (259's build queue).</summary>
        Error,

        /// <summary>Docked where the shell decides (259's package references window).</summary>
        Docked,

        /// <summary>In a floating window of its own (162's cache).</summary>
        FloatingWindow,

        /// <summary>In the tab well group at the bottom (248's cache of 223's C resources window).</summary>
        BottomTabWellGroup,

        /// <summary>Floating, at the middle of the right edge (322's Diagnostics window).</summary>
        FloatingMiddleRight,
    }

    /// <summary>Where a floating tool window first opens (its metadata's InitialFloatingLocation, with X and Y offsets).</summary>
    public enum ToolWindowInitialFloatingLocation
    {
        /// <summary>At the offsets from the main window.</summary>
        RelativeToWindow,
    }

    /// <summary>Whether an item is visible in a menu.</summary>
    public enum VisibilityOption
    {
        /// <summary>Not shown.</summary>
        None,

        /// <summary>Shown.</summary>
        Visible,

        /// <summary>Shown and selected.</summary>
        Show,

        /// <summary>Shown (259's build queue).</summary>
        Yes,

        /// <summary>Always shown (259's package references window).</summary>
        Always,

        /// <summary>Hidden unless the user shows it (248's cache of 223's C resources window).</summary>
        HideByDefault,
    }

    /// <summary>
    /// Where a document editor and its tool windows live. Visuals find their edit site through the inherited
    /// <see cref="EditSiteProperty"/>.
    /// </summary>
    public partial class DocumentEditSite
    {
        /// <summary>The attached, inherited property that holds the edit site of a visual.</summary>
        public static readonly DependencyProperty EditSiteProperty = DependencyProperty.RegisterAttached(
            "EditSite", typeof(DocumentEditSite), typeof(DocumentEditSite), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private readonly Dictionary<string, PlatformVisual> _toolWindows = new Dictionary<string, PlatformVisual>(StringComparer.OrdinalIgnoreCase);
        private object _documentEditor;
        private ICommandContentManager _commandContentManager;

        /// <summary>Initializes a new instance of the <see cref="DocumentEditSite"/> class.</summary>
        public DocumentEditSite(ICompositionHost host)
        {
            Host = host;
        }

        /// <summary>Raised when the active document changes (its arguments name the new active document).</summary>
        public event EventHandler<ActiveDocumentChangedEventArgs> ActiveDocumentChanged;

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Gets or sets the root visual of the window the site lives in (set by that window).</summary>
        public PlatformVisual RootVisual { get; set; }

        /// <summary>Gets the command content of the site's window, made on first use.</summary>
        public ICommandContentManager CommandContentManager => _commandContentManager ?? (_commandContentManager = new CommandContentManager(this));

        /// <summary>Gets the root edit site (edit sites are not nested here: the edit site itself).</summary>
        public DocumentEditSite RootEditSite => this;

        /// <summary>Gets whether the site can still be edited in: its host is alive.</summary>
        public bool IsValid => Host != null && !Host.IsDisposed;

        /// <summary>Draws the eye to where a command is shown in the site's window: its visual is shown and flashed,
        /// then handed to <paramref name="highlighted"/>; nothing happens when no visual shows the command.</summary>
        public void HighlightCommand(ICommandEx command, Action<PlatformVisual> highlighted = null)
        {
            var visual = PlatformVisual.CastToVisual(CommandContentManager.FindCommandSource(command, true));
            if (visual.IsEmpty)
            {
                return;
            }
            NationalInstruments.Design.DesignerNodeHelpers.FlashFrameworkElement(visual);
            highlighted?.Invoke(visual);
        }

        /// <summary>Guesses the edit site the user works in for a composition: the edit site of the application's main
        /// window when it is the host's; null when there is none (no window, or another composition's).</summary>
        public static DocumentEditSite GuessEditSite(ICompositionHost host)
        {
            var site = UIHelpers.HasRootVisual ? GetEditSite(UIHelpers.RootVisual) : null;
            return site != null && site.Host == host ? site : null;
        }

        /// <summary>Gets or sets the editor of the site.</summary>
        public object DocumentEditor
        {
            get { return _documentEditor; }
            set
            {
                if (_documentEditor != value)
                {
                    _documentEditor = value;
                    if (value is DependencyObject visual)
                    {
                        SetEditSite(visual, this);
                    }
                    ActiveDocumentChanged?.Invoke(this, new ActiveDocumentChangedEventArgs(ActiveDocument));
                }
            }
        }

        /// <summary>Gets the document of the site's editor.</summary>
        public Document ActiveDocument => (DocumentEditor as DocumentEditor)?.Document;

        /// <summary>Gets the active edit control: the content of the site's editor.</summary>
        public DocumentEditControl EditControl => (DocumentEditor as ContentControl)?.Content as DocumentEditControl;

        /// <summary>Shows an editor of the active document in the site: its edit control becomes the document editor's
        /// content.</summary>
        /// <param name="editorInfo">The editor, one of the active document's.</param>
        public void SwitchToEditor(IDocumentEditControlInfo editorInfo)
        {
            var document = ActiveDocument as SourceFileDocument;
            var editor = DocumentEditor as ContentControl;
            if (document != null && editor != null)
            {
                editor.Content = document.OpenEditControl(this, editorInfo);
                var configurationPane = (editorInfo as IEditControlFactory)?.DefaultConfigurationPane;
                if (!string.IsNullOrEmpty(configurationPane))
                {
                    ShowToolWindow(configurationPane, false);
                }
            }
        }

        /// <summary>Shows the active document's editor whose edit control is of a type (a script's recorded switch); none
        /// when the document offers no such editor.</summary>
        /// <param name="editorType">The edit control's type.</param>
        public void SwitchToEditor(Type editorType)
        {
            var editorInfo = ActiveDocument?.EditorInfos.FirstOrDefault(info => info.EditorType == editorType);
            if (editorInfo != null)
            {
                SwitchToEditor(editorInfo);
            }
        }

        /// <summary>Gets the active edit control (the document editor's content), or null.</summary>
        public DocumentEditControl ActiveDocumentEditor => EditControl;

        /// <summary>Gets the selection of the active edit control: what its designer's selection tool holds.</summary>
        public IEnumerable<IViewModel> ActiveSelection
            => NationalInstruments.Design.SelectionToolViewModel.GetSelectionTool(EditControl)?.SelectedItems ?? Enumerable.Empty<IViewModel>();

        /// <summary>Gets the edit site of a visual, or null when it is in none.</summary>
        public static DocumentEditSite GetEditSite(DependencyObject visual)
        {
            return visual?.GetValue(EditSiteProperty) as DocumentEditSite;
        }

        /// <summary>Sets the edit site of a visual and its descendants.</summary>
        public static void SetEditSite(DependencyObject visual, DocumentEditSite site)
        {
            visual.SetValue(EditSiteProperty, site);
        }

        /// <summary>Shows a document linked to the active one (the same source in another target) in the site's
        /// editor.</summary>
        public void SwitchToLinkedDocument(Document document)
        {
            var editor = DocumentEditor as DocumentEditor;
            if (editor != null && document != null && editor.Document != document)
            {
                editor.Document = document;
                ActiveDocumentChanged?.Invoke(this, new ActiveDocumentChangedEventArgs(ActiveDocument));
            }
        }

        /// <summary>Gets whether a tool window type of the id is registered or a tool window of the id is open.</summary>
        public bool ToolWindowExists(string id)
        {
            return _toolWindows.ContainsKey(id) || FindToolWindowType(id) != null;
        }

        /// <summary>Shows the tool window of an id, creating it on first use; an empty visual when no tool window type
        /// has the id.</summary>
        public PlatformVisual ShowToolWindow(string id, bool activate)
        {
            PlatformVisual visual;
            if (!_toolWindows.TryGetValue(id, out visual))
            {
                var type = FindToolWindowType(id);
                if (type == null)
                {
                    return PlatformVisual.NullVisual;
                }
                var toolWindowSite = new ToolWindowEditSite(this, id);
                visual = type.CreateToolWindow(toolWindowSite);
                toolWindowSite.RootVisual = visual;
                ToolWindowEditSite.SetEditSite(visual, toolWindowSite);
                if (visual.Visual != null)
                {
                    SetEditSite(visual.Visual, this);
                }
                DockToolWindow(visual);
                _toolWindows[id] = visual;
            }
            if (activate && visual.Visual != null)
            {
                visual.Focus();
            }
            return visual;
        }

        // Each new tool window is docked in a window of its own group (the shell's docking layout).
        private static void DockToolWindow(PlatformVisual visual)
        {
            NationalInstruments.Controls.Dock.DockableWindow.Dock(visual);
        }

        /// <summary>Shows the tool window of an id.</summary>
        public PlatformVisual ShowToolWindow(Guid id, bool activate)
        {
            return ShowToolWindow(id.ToString(), activate);
        }

        /// <summary>Forgets the tool window of an id, so the next <see cref="ShowToolWindow(string, bool)"/>
        /// creates it again; the tool window's view model (its view's data context) is disposed.</summary>
        public void CloseToolWindow(string id)
        {
            PlatformVisual visual;
            if (_toolWindows.TryGetValue(id, out visual))
            {
                ((visual.Visual as FrameworkElement)?.DataContext as IToolWindowViewModel as IDisposable)?.Dispose();
            }
            _toolWindows.Remove(id);
        }

        /// <summary>Closes the tool window of an id and disposes its view model (<see cref="CloseToolWindow"/>; 133's conversion report).</summary>
        public void CloseAndDisposeToolWindow(Guid id)
        {
            CloseToolWindow(id.ToString());
        }

        private IToolWindowType FindToolWindowType(string id)
        {
            if (Host == null)
            {
                return null;
            }
            Guid guid;
            var isGuid = Guid.TryParse(id, out guid);
            return Host.GetExports<IToolWindowType, IDictionary<string, object>>()
                .FirstOrDefault(export =>
                {
                    object uniqueId;
                    if (!export.Metadata.TryGetValue("UniqueID", out uniqueId) || uniqueId == null)
                    {
                        return false;
                    }
                    Guid other;
                    return string.Equals(uniqueId.ToString(), id, StringComparison.OrdinalIgnoreCase)
                        || (isGuid && Guid.TryParse(uniqueId.ToString(), out other) && other == guid);
                })?.Value;
        }
    }

    /// <summary>The site of a tool window: its id, its content and the edit site it belongs to.</summary>
    public partial class ToolWindowEditSite
    {
        /// <summary>Initializes a new instance of the <see cref="ToolWindowEditSite"/> class.</summary>
        public ToolWindowEditSite(DocumentEditSite editSite, string id)
        {
            EditSite = editSite;
            Id = id;
        }

        /// <summary>Gets the edit site the tool window belongs to.</summary>
        public DocumentEditSite EditSite { get; }

        /// <summary>Gets the root edit site of the tool window's window (the edit site it belongs to).</summary>
        public DocumentEditSite RootEditSite => EditSite;

        /// <summary>Gets the tool window's id.</summary>
        public string Id { get; }

        /// <summary>Gets the composition host.</summary>
        public ICompositionHost Host => EditSite?.Host;

        /// <summary>Gets the content of the tool window.</summary>
        public PlatformVisual RootVisual { get; internal set; }

        /// <summary>Closes the tool window.</summary>
        public void Close()
        {
            EditSite?.CloseToolWindow(Id);
        }
    }

    /// <summary>What committing a user preferences page needs of the application.</summary>
    [Flags]
    public enum UserPreferencesChangeResults
    {
        /// <summary>Nothing.</summary>
        None = 0,

        /// <summary>The open editors must be refreshed.</summary>
        RefreshEditors = 1,

        /// <summary>The application must restart for the changes to take effect.</summary>
        RestartRequired = 2,
    }

    /// <summary>A control that observes the selection of an edit site.</summary>
    public interface ISelectionChangedObserver
    {
        /// <summary>Attaches to a new selection.</summary>
        void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site);

        /// <summary>Detaches from the selection.</summary>
        void Detach();
    }

    /// <summary>Finds the command source that shows a command.</summary>
    public interface ICommandSourceLocator
    {
        /// <summary>Gets the command source of a command, or null.</summary>
        ICommandSourceEx FindCommandSource(ICommandEx command, DocumentEditSite editSite, bool show);
    }

    /// <summary>Creates the activities that warm up the application after it starts.</summary>
    public interface IApplicationWarmUp
    {
        /// <summary>Creates the warm-up activity, or null when there is none (any more).</summary>
        ScheduledActivity CreateWarmUpActivity(ICompositionHost host);
    }
}
