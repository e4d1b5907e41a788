using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Divelements.SandDock;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Common;
using NationalInstruments.SourceModel.Shell;
using Ribbon = NationalInstruments.ShellControls.Ribbon.Ribbon;
using RibbonGroup = NationalInstruments.ShellControls.Ribbon.RibbonGroup;
using RibbonTab = NationalInstruments.ShellControls.Ribbon.RibbonTab;

// Written new: the tree holds no StudioWindow, only its string table (Resources/StudioWindow.Designer.cs). The
// pages (InBrowserPage, OutOfBrowserPage) place it, the document manager hands documents to it (ActiveAde), and the
// editors, edit sites, document and tool windows call back into it; its members are the ones they call.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// The shell's main window: the ribbon (home, document and tool-window tabs) over a dock site holding the document
    /// windows and the tool windows, with an overlay layer for popups and window overlays.
    /// </summary>
    public class StudioWindow : UserControl, IPartImportsSatisfiedNotification
    {
        private readonly DockSite _dockSite = new DockSite();
        private readonly Grid _overlayLayer = new Grid();
        private readonly Grid _contentRoot = new Grid();
        private readonly RibbonTab _toolWindowRibbonTab = new RibbonTab();
        private readonly List<DocumentRootWindow> _activationHistory = new List<DocumentRootWindow>();
        private readonly List<DocumentRootHostedWindow> _hostedEditors = new List<DocumentRootHostedWindow>();
        private readonly List<PopupOverlay> _popups = new List<PopupOverlay>();
        private FrameworkElement _windowOverlay;
        private DocumentEditor _activeEditor;
        private int _busyCount;
        private int _modalWindowCount;

        /// <summary>Initializes a new instance, with its ribbon and dock site.</summary>
        public StudioWindow()
        {
            Ribbon = new Ribbon();
            HomeRibbonTab = new RibbonTab();
            DocumentRibbonTab = new ActiveDocumentRibbonTab();
            Ribbon.Items.Add(HomeRibbonTab);
            Ribbon.Items.Add(DocumentRibbonTab);
            Ribbon.Items.Add(_toolWindowRibbonTab);
            _toolWindowRibbonTab.Visibility = Visibility.Collapsed;

            _contentRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            _contentRoot.RowDefinitions.Add(new RowDefinition());
            Grid.SetRow(_dockSite, 1);
            _contentRoot.Children.Add(Ribbon);
            _contentRoot.Children.Add(_dockSite);
            var root = new Grid();
            root.Children.Add(_contentRoot);
            root.Children.Add(_overlayLayer);
            Content = root;

            _dockSite.ActiveWindowChanged += HandleActiveWindowChanged;
            DocumentEditSite.SetEditSite(this, new StudioWindowEditSite(null, this));
            this.GetCommandBindings().Add(new CommandBinding(ShellCommands.Options, OnOptions));
        }

        /// <summary>Gets or sets the composition host of the shell.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the document manager; it hands the documents it opens and closes to this window.</summary>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>Gets or sets the application's feature set (none when the application gives none).</summary>
        [Import(AllowDefault = true)]
        public IApplicationFeatureSet FeatureSet { get; set; }

        /// <summary>Gets or sets the tool windows the plug-ins export.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IToolWindowType, IToolWindowTypeInfo>> ToolWindowTypes { get; set; }

        /// <summary>Gets or sets the plug-ins that add ribbon groups to every document's ribbon.</summary>
        [ImportMany]
        public IEnumerable<Lazy<IPushRibbonContent>> RibbonContentProviders { get; set; }

        /// <summary>Gets the ribbon.</summary>
        public Ribbon Ribbon { get; private set; }

        /// <summary>Gets the home tab of the ribbon.</summary>
        public RibbonTab HomeRibbonTab { get; private set; }

        /// <summary>Gets the tab of the active document's own ribbon groups.</summary>
        public RibbonTab DocumentRibbonTab { get; private set; }

        /// <summary>Gets the active document editor (null when no document is edited).</summary>
        public DocumentEditor ActiveEditor
        {
            get { return _activeEditor; }
        }

        /// <summary>Gets the document of the active editor.</summary>
        public Document ActiveDocument
        {
            get { return _activeEditor != null ? _activeEditor.Document : null; }
        }

        /// <summary>Gets whether a <see cref="SetBusy"/> lock is held.</summary>
        public bool IsBusy
        {
            get { return _busyCount > 0; }
        }

        private ShellInstance Shell
        {
            get { return Host != null ? Host.GetExportedValueOrDefault<IUserInterface>() as ShellInstance : null; }
        }

        private IEnumerable<DocumentRootWindow> DocumentWindows
        {
            get { return _dockSite.Windows.OfType<DocumentRootWindow>().Where(window => window.IsOpen).ToList(); }
        }

        private IEnumerable<PluginToolWindowWrapper> ToolWindows
        {
            get { return _dockSite.Windows.OfType<PluginToolWindowWrapper>(); }
        }

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            var documentManager = DocumentManager as DocumentManager;
            if (documentManager != null)
            {
                documentManager.ActiveAde = this;
            }
            if (!Ribbon.Items.OfType<ViewRibbonTab>().Any())
            {
                Ribbon.Items.Add(Host.CreateInstance<ViewRibbonTab>());
                OpenStartupToolWindows();
            }
        }

        // The tool windows whose types ask to be made at startup, unpinned when they ask for it.
        private void OpenStartupToolWindows()
        {
            var startupTypes = (ToolWindowTypes ?? Enumerable.Empty<Lazy<IToolWindowType, IToolWindowTypeInfo>>())
                .Where(item => item.Metadata.DefaultCreationTime == ToolWindowCreationTime.Startup).ToList();
            foreach (Lazy<IToolWindowType, IToolWindowTypeInfo> type in startupTypes)
            {
                var id = new Guid(type.Metadata.UniqueID);
                if (ShowToolWindow(id, false) != null && type.Metadata.DefaultCreationMode == ToolWindowCreationMode.Unpinned && !type.Metadata.ForceOpenPinned)
                {
                    ToolWindows.First(window => window.UniqueID == id).Pinned = false;
                }
            }
        }

        /// <summary>Shows the user preferences (ShellCommands.Options, the application menu's Options item).</summary>
        private void OnOptions(object sender, ExecutedRoutedEventArgs e)
        {
            new UserPreferencesDialog(this).ShowModal(this, null, null);
        }

        /// <summary>Edits the document in its primary editor.</summary>
        public void EditDocument(Document document, bool activateExisting, ActivationFocusMode focusMode)
        {
            EditDocument(document, null, activateExisting, focusMode);
        }

        /// <summary>
        /// Edits the document: an open window of it is activated when <paramref name="activateExisting"/> is set,
        /// else a new document window shows it in the editor of <paramref name="initialEditorType"/> (null: the primary).
        /// </summary>
        public void EditDocument(Document document, Type initialEditorType, bool activateExisting, ActivationFocusMode focusMode)
        {
            DocumentRootWindow window = activateExisting ? DocumentWindows.FirstOrDefault(w => w.Document == document) : null;
            if (window == null)
            {
                var editor = new DocumentEditor(this);
                window = new DocumentRootWindow(this, _dockSite);
                window.Editor = editor;
                editor.EditDocument(document, initialEditorType, true, false);
            }
            else if (initialEditorType != null)
            {
                window.Editor.SwitchToEditor(initialEditorType);
            }
            window.Open();
            UpdateActiveEditor(window.Editor, false);
            if (focusMode == ActivationFocusMode.AlwaysFocus)
            {
                window.Editor.Focus();
            }
        }

        /// <summary>
        /// Closes the windows of the document, after asking to save it when <paramref name="promptToSave"/> is set;
        /// <paramref name="closeComplete"/> gets whether they were closed.
        /// </summary>
        public void CloseDocument(Document document, bool promptToSave, Action<bool> closeComplete)
        {
            var windows = DocumentWindows.Where(window => window.Document == document).ToList();
            Action close = () =>
            {
                foreach (DocumentRootWindow window in windows)
                {
                    window.SilentClose = true;
                    window.Close();
                }
            };
            if (windows.Count == 0 || !promptToSave)
            {
                close();
                closeComplete?.Invoke(true);
                return;
            }
            DocumentManager.PromptToSaveOnClose(document, true, (success, error) =>
            {
                if (success)
                {
                    close();
                }
                closeComplete?.Invoke(success);
            });
        }

        /// <summary>Closes every document window one after another, stopping at the first that is not closed.</summary>
        public void CloseAllDocuments(bool promptToSave, Action<bool> closeComplete)
        {
            CloseNext(DocumentWindows.Select(window => window.Document).Distinct().ToList(), 0, promptToSave, closeComplete);
        }

        private void CloseNext(IList<Document> documents, int index, bool promptToSave, Action<bool> closeComplete)
        {
            if (index == documents.Count)
            {
                closeComplete?.Invoke(true);
                return;
            }
            CloseDocument(documents[index], promptToSave, closed =>
            {
                if (closed)
                {
                    CloseNext(documents, index + 1, promptToSave, closeComplete);
                }
                else
                {
                    closeComplete?.Invoke(false);
                }
            });
        }

        /// <summary>
        /// Makes <paramref name="editor"/> the active editor (null: none): the active document and the active edit
        /// control of the shell follow it, and the ribbon shows its groups.
        /// </summary>
        public void UpdateActiveEditor(DocumentEditor editor, bool force)
        {
            if (editor == _activeEditor && !force)
            {
                return;
            }
            if (_activeEditor != null && _activeEditor != editor)
            {
                _activeEditor.Deactivate();
            }
            _activeEditor = editor;
            var window = editor != null ? VisualTreeWalker.FindAncestorOfType<DocumentRootWindow>(editor) ?? DocumentWindows.FirstOrDefault(w => w.Editor == editor) : null;
            if (window != null)
            {
                _activationHistory.Remove(window);
                _activationHistory.Add(window);
            }
            var shell = Shell;
            if (shell != null)
            {
                shell.ActiveDocument = ActiveDocument;
            }
            if (editor != null)
            {
                editor.Activate();
                editor.UpdateDocumentRibbon();
            }
            else
            {
                DocumentEditControlActivated(null);
                DocumentRibbonTab.ClearGroups();
                ShowDocumentRibbonTab(false);
            }
        }

        /// <summary>
        /// Activates the editor of the window that was active before <paramref name="closingWindow"/>; false when there
        /// is none.
        /// </summary>
        public bool SwitchToPreviousEditor(DocumentRootWindow closingWindow)
        {
            _activationHistory.Remove(closingWindow);
            var previous = _activationHistory.LastOrDefault(window => window.IsOpen && window.Editor != null);
            if (previous == null)
            {
                return false;
            }
            previous.Open();
            UpdateActiveEditor(previous.Editor, false);
            return true;
        }

        /// <summary>Tells the shell which edit control is active (null: none).</summary>
        public void DocumentEditControlActivated(DocumentEditControl editControl)
        {
            var shell = Shell;
            if (shell != null)
            {
                shell.ActiveDocumentEditor = editControl;
            }
        }

        /// <summary>Shows or hides the active document's ribbon tab.</summary>
        public void ShowDocumentRibbonTab(bool show)
        {
            DocumentRibbonTab.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the tool window of <paramref name="toolWindowID"/>, creating it from its exported type the first time;
        /// returns its control (null when no tool window type has the id).
        /// </summary>
        public Control ShowToolWindow(Guid toolWindowID, bool activate)
        {
            PluginToolWindowWrapper wrapper = ToolWindows.FirstOrDefault(window => window.UniqueID == toolWindowID);
            if (wrapper == null)
            {
                var type = (ToolWindowTypes ?? Enumerable.Empty<Lazy<IToolWindowType, IToolWindowTypeInfo>>())
                    .FirstOrDefault(item => new Guid(item.Metadata.UniqueID) == toolWindowID);
                if (type == null || (FeatureSet != null && !FeatureSet.AllowToolWindow(type.Metadata)))
                {
                    return null;
                }
                wrapper = new PluginToolWindowWrapper(type.Metadata, _dockSite, type.Metadata.Name);
                wrapper.UniqueID = toolWindowID;
                wrapper.InitializeImage(type.Metadata.SmallImagePath, Host);
                wrapper.ToolWindow = type.Value.CreateToolWindow();
                ToolWindowEditSite.SetEditSite(wrapper.ToolWindow, new StudioWindowToolEditSite(wrapper, this));
            }
            wrapper.Open();
            if (activate)
            {
                wrapper.ToolWindow.Focus();
            }
            UpdateToolWindowRibbonGroup();
            return wrapper.ToolWindow;
        }

        /// <summary>Gets a command that shows the window of <paramref name="windowID"/> (a tool window or the welcome window).</summary>
        public ICommand GetCommandForWindow(Guid windowID)
        {
            return new RelayCommand(parameter =>
            {
                if (windowID == WelcomeRootWindow.WelcomeWindowID)
                {
                    ShowWelcomeWindow();
                }
                else
                {
                    ShowToolWindow(windowID, true);
                }
            });
        }

        private void ShowWelcomeWindow()
        {
            var welcome = _dockSite.Windows.OfType<WelcomeRootWindow>().FirstOrDefault();
            if (welcome == null)
            {
                var content = FeatureSet != null ? FeatureSet.GetWelcomeWindowContent() : null;
                if (content == null)
                {
                    return;
                }
                welcome = new WelcomeRootWindow(_dockSite, content);
            }
            welcome.Open();
        }

        /// <summary>Puts the ribbon groups of the active tool window on the tool-window tab (hidden when it gives none).</summary>
        public void UpdateToolWindowRibbonGroup()
        {
            _toolWindowRibbonTab.ClearGroups();
            var toolWindow = _dockSite.ActiveWindow as PluginToolWindowWrapper;
            IEnumerable<Control> content = toolWindow != null ? toolWindow.CreateRibbonContent() : null;
            if (content != null)
            {
                _toolWindowRibbonTab.SetName(toolWindow.Title);
                foreach (RibbonGroup group in content.OfType<RibbonGroup>())
                {
                    _toolWindowRibbonTab.AddGroup(group);
                }
            }
            _toolWindowRibbonTab.Visibility = _toolWindowRibbonTab.IsEmpty() ? Visibility.Collapsed : Visibility.Visible;
        }

        private void HandleActiveWindowChanged(object sender, EventArgs e)
        {
            var documentWindow = _dockSite.ActiveWindow as DocumentRootWindow;
            if (documentWindow != null && documentWindow.Editor != null)
            {
                UpdateActiveEditor(documentWindow.Editor, false);
            }
            UpdateToolWindowRibbonGroup();
        }

        /// <summary>Shows a popup placed against <paramref name="relativeTo"/> on the overlay layer.</summary>
        public PopupOverlay ShowPopup(UIElement popup, UIElement relativeTo, Placement preferredPlacement)
        {
            var overlay = new PopupOverlay();
            _overlayLayer.Children.Add(overlay);
            _popups.Add(overlay);
            overlay.PopupClosed += (sender, e) =>
            {
                _popups.Remove(overlay);
                _overlayLayer.Children.Remove(overlay);
            };
            overlay.ShowPopup(popup, relativeTo, preferredPlacement);
            return overlay;
        }

        /// <summary>Closes the open popups.</summary>
        public void ClosePopup()
        {
            foreach (PopupOverlay overlay in _popups.ToList())
            {
                overlay.ClosePopup();
            }
        }

        /// <summary>Covers the window's content with <paramref name="overlay"/> until <see cref="CloseWindowContentOverlay"/>.</summary>
        public void OverlayWindowContent(FrameworkElement overlay)
        {
            CloseWindowContentOverlay();
            _windowOverlay = overlay;
            _overlayLayer.Children.Add(overlay);
        }

        /// <summary>Removes the overlay of <see cref="OverlayWindowContent"/>.</summary>
        public void CloseWindowContentOverlay()
        {
            if (_windowOverlay != null)
            {
                _overlayLayer.Children.Remove(_windowOverlay);
                _windowOverlay = null;
            }
        }

        /// <summary>Marks the window busy (no input, wait cursor) until the returned lock is disposed.</summary>
        public IDisposable SetBusy()
        {
            if (Interlocked.Increment(ref _busyCount) == 1)
            {
                Dispatcher.BeginInvoke(new Action(UpdateBusyState));
            }
            return new SetBusyLock(this);
        }

        /// <summary>Releases one <see cref="SetBusy"/> lock (also from a finalizer thread).</summary>
        internal void UnsetBusy()
        {
            if (Interlocked.Decrement(ref _busyCount) == 0)
            {
                Dispatcher.BeginInvoke(new Action(UpdateBusyState));
            }
        }

        private void UpdateBusyState()
        {
            _contentRoot.IsHitTestVisible = _busyCount == 0 && _modalWindowCount == 0;
            Cursor = _busyCount > 0 ? Cursors.Wait : null;
        }

        /// <summary>Called when a modal window opens over the window: its content takes no input meanwhile.</summary>
        public void OnModalWindowOpened()
        {
            _modalWindowCount++;
            UpdateBusyState();
        }

        /// <summary>Called when a modal window of <see cref="OnModalWindowOpened"/> closes.</summary>
        public void OnModalWindowClosed()
        {
            _modalWindowCount = Math.Max(0, _modalWindowCount - 1);
            UpdateBusyState();
        }

        /// <summary>Gives the keyboard focus back to the active editor, else to the window.</summary>
        public void TakeFocus()
        {
            if (_activeEditor != null)
            {
                _activeEditor.Focus();
            }
            else
            {
                Focus();
            }
        }

        /// <summary>Registers an editor hosted outside the dock site (DocumentManager.CreateHostedEditor).</summary>
        public void RegisterHostedDocumentEditor(DocumentRootHostedWindow hostedWindow)
        {
            if (!_hostedEditors.Contains(hostedWindow))
            {
                _hostedEditors.Add(hostedWindow);
            }
        }

        /// <summary>Forgets a hosted editor of <see cref="RegisterHostedDocumentEditor"/>.</summary>
        public void UnRegisterHostedDocumentEditor(DocumentRootHostedWindow hostedWindow)
        {
            _hostedEditors.Remove(hostedWindow);
        }
    }
}
