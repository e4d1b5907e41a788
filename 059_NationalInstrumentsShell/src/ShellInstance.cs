namespace NationalInstruments.Shell
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Divelements.SandDock;
    using Divelements.SandRibbon;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Shell;
    using NationalInstruments.Web.RalmeMex;
    using System.Deployment.Application;
    using System.Windows.Interop;
    using Window = System.Windows.Window;

    /// <summary>
    /// A user interface instance.
    /// </summary>
    [Export(typeof(IUserInterface))]
    public sealed class ShellInstance : IUserInterface
    {
        private string _rootDirectory;

        private DocumentEditControl _activeDocumentEditor;

        /// <summary>
        /// Raised when the selection within the active editor is changed.
        /// </summary>
        public event EventHandler<SelectedChangedArgs> SelectedChanged;

        /// <summary>
        /// Raised when a new document becomes the active document.
        /// </summary>
        public event EventHandler<ActiveDocumentChangedArgs> ActiveDocumentChanged;

        /// <summary>
        /// Occurs when the active editor changes.
        /// </summary>
        public event EventHandler<ActiveEditorChangedArgs> ActiveEditorChanged;

        private List<IDesignerItem> _activeSelection = new List<IDesignerItem>();

        // _addedProviders was reseeded by the Fuselight team, in Fuselight
        // the values were visuals
        // we store the resource dictionaries now.
        private Dictionary<IProvidePresentationResources, ResourceDictionary> _addedProviders;

        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private static Window _mainWindow;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellInstance" /> class. 
        /// This should only be instantiated by the MEF infrastructure.
        /// </summary>
        public ShellInstance()
        {
            this.PlatformInit();
        }

        /// <summary>
        /// Forwards to SelectedChanged subscribers with the original sender, so handlers see
        /// whoever raised the change rather than always this shell.
        /// </summary>
        internal void OnSelectionChanged(object sender, SelectedChangedArgs e)
        {
            if (this.SelectedChanged != null)
            {
                this.SelectedChanged(sender, e);
            }
        }

        /// <summary>
        /// Only raises ActiveDocumentChanged; it does not change which document the document
        /// manager considers active.
        /// </summary>
        internal void OnDocumentActivated(object sender, ActiveDocumentChangedArgs e)
        {
            if (this.ActiveDocumentChanged != null)
            {
                this.ActiveDocumentChanged(sender, e);
            }
        }

        /// <summary>
        /// Gets the import document manager.
        /// </summary>
        [Import]
        public IDocumentManager DocumentManager
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the root directory.
        /// </summary>
        public string RootDirectory
        {
            get { return this._rootDirectory; }
        }

        /// <summary>
        /// Gets or sets the active document.
        /// </summary>
        public Document ActiveDocument
        {
            get
            {
                if (this.DocumentManager != null)
                {
                    // The cast assumes the imported manager is the concrete DocumentManager,
                    // because ActiveAde is not exposed through IDocumentManager.
                    var manager = (DocumentManager)this.DocumentManager;
                    if (manager.ActiveAde != null)
                    {
                        return manager.ActiveAde.ActiveDocument;
                    }
                }

                return null;
            }

            // Setting does not store anything. The getter still reads from the document manager,
            // and the set value only travels in the event args.
            set
            {
                this.OnDocumentActivated(this, new ActiveDocumentChangedArgs(value));
            }
        }

        /// <summary>
        /// Gets the active document editor.
        /// </summary>
        public DocumentEditControl ActiveDocumentEditor
        {
            get
            {
                return this._activeDocumentEditor;
            }

            // Nothing happens when the same editor is assigned again, so ActiveEditorChanged fires
            // only on a real change.
            internal set
            {
                if (this._activeDocumentEditor != value)
                {
                    this._activeDocumentEditor = value;
                    // Losing the editor empties the selection first, so ActiveEditorChanged
                    // handlers already see an empty selection.
                    if (this._activeDocumentEditor == null)
                    {
                        this.ActiveSelection = null;
                    }

                    if (this.ActiveEditorChanged != null)
                    {
                        this.ActiveEditorChanged(this, new ActiveEditorChangedArgs(this._activeDocumentEditor));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the active root visual which used to be the WindowHost.
        /// This doesn't exists in Silverlight so reseeded the concept as the DocumentEditor.
        /// </summary>
        public DependencyObject ActiveRootVisual
        {
            get
            {
                if (this.DocumentManager != null)
                {
                    // The active editor host stands in as the root visual, so this is null until
                    // the document manager has an active editor.
                    return ((DocumentManager)this.DocumentManager).ActiveAde;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the user interface.
        /// </summary>
        public IUserInterface UserInterface
        {
            get { return this; }
        }

        /// <summary>
        /// Gets or sets the active selection.
        /// </summary>
        public IEnumerable<IDesignerItem> ActiveSelection
        {
            get
            {
                // Returns the live backing list, so callers see later changes to the selection.
                return this._activeSelection;
            }

            // Replaces the contents instead of the list instance, and null means empty.
            // SelectedChanged is raised even when the new items match the old ones.
            internal set
            {
                List<IDesignerItem> items = value != null ? new List<IDesignerItem>(value) : null;
                this._activeSelection.Clear();

                if (items != null)
                {
                    this._activeSelection.AddRange(items);
                }

                this.OnSelectionChanged(this, new SelectedChangedArgs(this._activeSelection));
            }
        }

        /// <summary>
        /// Adds an object that provides application resources to the application.
        /// </summary>
        /// <param name="resourceProvider">The resource provider.</param>
        /// resource
        public void AddApplicationResources(IProvidePresentationResources resourceProvider)
        {
            // The map is created lazily on the first add. RemoveApplicationResources handles a map
            // that was never created.
            if (this._addedProviders == null)
            {
                this._addedProviders = new Dictionary<IProvidePresentationResources, ResourceDictionary>();
            }

            // A provider is merged at most once. Re-adding the same provider is silently ignored
            // rather than merging its dictionary twice.
            if (resourceProvider == null || this._addedProviders.ContainsKey(resourceProvider))
            {
                return;
            }

            // Silverlight doesn't allow you to insert a visual control into two trees.
            // Since the intent of this function is to add styling (i.e. resources) to
            // the application (i.e. everywhere) we'll "forgive" re-adding so foundation
            // researchers writing a standalone mode tool are not required to call
            // RemoveApplicationResources, but in Fuselight where we have a central shell
            // this is still an error since more than one provider should never have he
            // same visual.
            ResourceDictionary resource = resourceProvider.GetApplicationResources();
            if (resource != null && Application.Current != null)
            {
                Application.Current.Resources.MergedDictionaries.Add(resource);
            }

            // The provider is recorded even when it returned no dictionary or no application
            // exists yet. That still blocks duplicates, and removal of such an entry has nothing
            // to unmerge.
            this._addedProviders.Add(resourceProvider, resource);
        }

        /// <summary>
        /// Removes an object that provides application resources from the application.
        /// </summary>
        /// <param name="resourceProvider">The resource provider.</param>
        /// resource
        public void RemoveApplicationResources(IProvidePresentationResources resourceProvider)
        {
            if (this._addedProviders == null || resourceProvider == null || !this._addedProviders.ContainsKey(resourceProvider))
            {
                return;
            }

            // The dictionary that was merged is looked up here rather than asking the provider
            // again, so the same instance is the one taken out.
            ResourceDictionary resource = this._addedProviders[resourceProvider];
            this._addedProviders.Remove(resourceProvider);

            if (resource != null && Application.Current != null)
            {
                Application.Current.Resources.MergedDictionaries.Remove(resource);
            }
        }

        /// <summary>
        /// Adds resources to the application.
        /// </summary>
        /// <param name="resources">The application resources.</param>
        public void AddApplicationResources(ResourceDictionary resources)
        {
            if (resources == null)
            {
                return;
            }

            // Silverlight doesn't allow you to insert a visual control into two trees.
            // Since the intent of this function is to add styling (i.e. resources) to
            // the application (i.e. everywhere) we'll "forgive" re-adding so foundation
            // researchers writing a standalone mode tool are not required to call
            // RemoveApplicationResources, but in Fuselight where we have a central shell
            // this is still an error since more than one provider should never have he
            // same visual.
            if (resources != null && Application.Current != null && !Application.Current.Resources.MergedDictionaries.Contains(resources))
            {
                Application.Current.Resources.MergedDictionaries.Add(resources);
            }
        }

        /// <summary>
        /// Removes resources from the application.
        /// </summary>
        /// <param name="resources">The application resources.</param>
        public void RemoveApplicationResources(ResourceDictionary resources)
        {
            if (resources == null)
            {
                return;
            }

            // Removing a dictionary that was never merged is tolerated and changes nothing.
            if (resources != null && Application.Current != null)
            {
                Application.Current.Resources.MergedDictionaries.Remove(resources);
            }
        }

        /// <summary>
        /// When creating the page, this gets the KeyValue pairs from the InitParams of the param tag.
        /// WPF recognized the Initparams a static property on the application.
        /// Since this is now shared code between workbench and in-browser, the initparams will be saved
        /// in the shell instance. 
        /// They can be accessed in the same way:
        /// (System.Windows.UIHelpers.RootVisual.Content as ShellInstance).InitParams.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Params", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Params", Justification = "TODO")]
        public IDictionary<string, string> InitParams
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates the page.
        /// </summary>
        /// <param name="productName">Name of the product.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "OK to fail and go on")]
        public static void CreatePage(string productName)
        {
            FrameworkElement page = null;
            // Both branches build the same page. Only the out-of-browser branch restores window
            // bounds and hooks exit to save them.
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                page = new InBrowserPage(productName);
                try
                {
                    Point position = PreferencesHelper.GetPreference(
                        null,
                        "OOBPosition",
                        new Point(0.0, 0.0));
                    // Both coordinates must be non-zero, so a saved position such as (0, 120) is
                    // treated as unset and not restored.
                    if (position.X != 0.0 && position.Y != 0.0)
                    {
                        Application.Current.MainWindow.Left = position.X;
                        Application.Current.MainWindow.Top = position.Y;
                    }

                    Size size = PreferencesHelper.GetPreference(
                        null,
                        "OOBSize",
                        new Size(0.0, 0.0));
                    // A zero width or height, as in the default (0, 0), means no saved size, and
                    // the window keeps its startup size.
                    if (size.Width != 0.0 && size.Height != 0.0)
                    {
                        Application.Current.MainWindow.Width = size.Width;
                        Application.Current.MainWindow.Height = size.Height;
                    }

                    bool maximized = PreferencesHelper.GetPreference(
                        null,
                        "OOBMaximized",
                        false);
                    if (maximized)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Maximized;
                    }
                }
                catch (Exception)
                {
                    // The sizing stuffs above does not work for standalone mode buildup 
                    // (security issue), working on how to make it work.
                    // Just ignore all exceptions here.
                }

                // Save window position and size info
                Application.Current.Exit += ApplicationExit;
            }
            else
            {
                page = new InBrowserPage(productName);
            }

            if (Application.Current.MainWindow == null)
            {
                Application.Current.MainWindow = new Window();
            }
            Application.Current.MainWindow.Content = page;

            // Focus is given to the page body and then to the plug-in so keyboard input reaches
            // the application without a click first.
            if (BrowserInteropHelper.IsBrowserHosted)
            {
                try
                {
                    page.Focus();
                }
                catch (System.InvalidOperationException)
                {
                    // Ignore if can't call Focus(), - example if tag is not visible
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "CreatePage", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "RootVisual", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "RootVisual", Justification = "TODO")]
        /// <summary>
        /// Initializes the page.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="onInitialized">The callback when the page is initialized.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM007:DoNotThrowExceptionsDirectly", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "CreatePage", Justification = "TODO")]
        public static void InitializePage(ICompositionHost host, Action onInitialized)
        {
            // CreatePage must run first. Composition below relies on RootVisual being the page it
            // created.
            IApplicationPage page = UIHelpers.RootVisual.Content as IApplicationPage;
            if (page == null)
            {
                throw new InvalidOperationException("The current RootVisual was not created by CreatePage()");
            }

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                // The update check runs only for an installed out-of-browser app. Its completion
                // handler unhooks itself, so it fires once.
                ApplicationDeployment.CurrentDeployment.CheckForUpdateCompleted += OnCheckAndDownloadUpdateCompleted;
                ApplicationDeployment.CurrentDeployment.CheckForUpdateAsync();
            }

            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                _mainWindow = Application.Current.MainWindow;
            }

            // Composes the page itself so its imports are satisfied before ShowShell uses them.
            CompositionBatch batch = new CompositionBatch();
            batch.AddPart(UIHelpers.RootVisual.Content as InBrowserPage);
            host.CompositionContainer.Compose(batch);

            page.ShowShell();

            WaitForInitializationComplete(page, host, onInitialized);
        }

        private static void WaitForInitializationComplete(IApplicationPage page, ICompositionHost host, Action onInitialized)
        {
            IUserInterface shell = host.GetExportedValue<IUserInterface>();
            // Re-queues itself on the dispatcher until the active editor host has an edit site.
            // Each pass yields so layout and loading can make progress, and the callbacks below
            // run only after that.
            if (shell.ActiveRootVisual == null || DocumentEditSite.GetEditSite(shell.ActiveRootVisual) == null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action<IApplicationPage, ICompositionHost, Action>(WaitForInitializationComplete), page, host, onInitialized);
                return;
            }

            // If no default document was set, then SelectedChanged will publish
            // a SelectionModel which will update logic in the visual tree.
            // This should come after since the properties of the visual tree bind
            // to DataContext of dependency properties which are updated in that
            // callback.
            page.HandleShellInitialized();

            if (onInitialized != null)
            {
                onInitialized();
            }
        }

        private static void OnCheckAndDownloadUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
        {
            ApplicationDeployment.CurrentDeployment.CheckForUpdateCompleted -= OnCheckAndDownloadUpdateCompleted;
            // Update failures are ignored. The page is told only when an update downloaded without
            // error.
            if (e.UpdateAvailable && e.Error == null)
            {
                ((IApplicationPage)UIHelpers.RootVisual.Content).HandleUpdateAvailable();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "OK to fail and go on")]
        private static void ApplicationExit(object sender, EventArgs e)
        {
            if (!BrowserInteropHelper.IsBrowserHosted)
            {
                try
                {
                    // Save window position and size info
                    bool maximized = Application.Current.MainWindow.WindowState == WindowState.Maximized;
                    PreferencesHelper.SetPreference(null, "OOBMaximized", maximized);

                    // Size and position are saved only in the Normal state, so a window closed
                    // while maximized keeps its earlier restored bounds for next time.
                    if (Application.Current.MainWindow.WindowState == WindowState.Normal)
                    {
                        Size size = new Size(
                            Application.Current.MainWindow.Width,
                            Application.Current.MainWindow.Height);
                        PreferencesHelper.SetPreference(null, "OOBSize", size);

                        Point position = new Point(
                            Application.Current.MainWindow.Left,
                            Application.Current.MainWindow.Top);
                        PreferencesHelper.SetPreference(null, "OOBPosition", position);
                    }
                }
                catch (Exception)
                {
                    // The sizing stuffs above do not work for standalone mode buildup 
                    // (security issue), working on how to make it work.
                    // Just ignore all exceptions here.
                }
            }

            _mainWindow = null;
        }

        /// <summary>
        /// Initializes a new instance of a composition host that is initialized to the most
        /// common base used for MEF composition in Fuselight.
        /// </summary>
        /// <returns>
        /// The new composition host. This is inialialized to the <see cref="DeploymentCatalog" />.
        /// and other built in resources.
        /// </returns>
        /// <remarks>
        /// If you are running in standalone mode your host need not inheret from
        /// this class, but should provide as much of this functionality as possbile.
        /// </remarks>
        public static ICompositionHost InitializeNew()
        {
            // Creates a host with no argument and then applies the shared setup, the same setup a
            // caller-provided host gets.
            CompositionHost host = CompositionHost.InitializeNew(null);
            InitializeNew(host);

            return host;
        }

        /// <summary>
        /// Initialize a composition host to the set of common Fuselight
        /// components and services.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <remarks>
        /// If you are running in standalone mode your host need not inheret from
        /// this class, but should provide as much of this functionality as possbile.
        /// </remarks>
        public static void InitializeNew(ICompositionHost host)
        {
            // The docking and ribbon controls are activated before anything is composed that could
            // create them.
            DockSite.ActivateProduct("SANDDOCK_LICENSE_KEY_PLACEHOLDER");
            Ribbon.ActivateProduct("SANDRIBBON_LICENSE_KEY_PLACEHOLDER");

            CompositionBatch batch = new CompositionBatch();

            // ServiceState is composed in its own batch first, because the link provider created
            // next imports it during CreateInstance.
            ServiceState serviceState = InitializeServiceState(host);
            batch.AddExportedValue<ServiceState>(serviceState);
            host.CompositionContainer.Compose(batch);

            // The service state must be imported by link handling services instantiated
            // below.
            batch = new CompositionBatch();
            batch.AddExportedValue<IProvideLinks>(host.CreateInstance<LinkServiceLinkProvider>());
            host.CompositionContainer.Compose(batch);

            // We don't actually need a reference to it, but we do want it to be
            // composed.
            host.CompositionContainer.GetExportedValue<IUserInterface>();
        }

        /// <summary>
        /// Initialize a composition host to the set of common Fuselight
        /// components and services.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="initParams">The param tags dictionary.
        /// </param>
        /// <remarks>
        /// If you are running in standalone mode your host need not inheret from
        /// this class, but should provide as much of this functionality as possbile.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Params", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Params", Justification = "TODO")]
        public static void InitializeNew(ICompositionHost host, IDictionary<string, string> initParams)
        {
            InitializeNew(host);
            // InitParams is set after composition, so it stays null while the shell is constructed
            // and composed.
            ShellInstance shell = host.CompositionContainer.GetExportedValue<IUserInterface>() as ShellInstance;
            shell.InitParams = initParams;
        }

        private static ServiceState InitializeServiceState(ICompositionHost host)
        {
            // By default, assume we are running in production.
            Uri serviceEndpoint = new Uri("https://services.example/webuibuilder/api/uibuilder-eap.xml");

            // The makexap tool should place an endpoint file with custom content in the root directory of the
            // application.  Read from it to determine where to point the service state.
            var resourceInfo = Application.GetResourceStream(new Uri("ServiceEndpoint.txt", UriKind.Relative));
            // An endpoint file packaged with the application overrides the default. If the file is
            // missing, unreadable or not an absolute URI, the default endpoint stays.
            if (resourceInfo != null && resourceInfo.Stream != null)
            {
                using (StreamReader streamReader = new StreamReader(resourceInfo.Stream))
                {
                    try
                    {
                        // Trim drops surrounding whitespace such as a trailing newline, which
                        // would otherwise break the absolute URI parse.
                        string content = streamReader.ReadToEnd().Trim();
                        serviceEndpoint = new Uri(content, UriKind.Absolute);
                    }
                    catch (IOException)
                    {
                    }
                    catch (UriFormatException)
                    {
                    }
                }
            }

            IProvideCredentials credentialProvider = host.CreateInstance<LoginDialogCredentialProvider>();

            return new ServiceState(serviceEndpoint, "uibuilder-eap", null, credentialProvider);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void PlatformInit()
        {
        }
    }
}
