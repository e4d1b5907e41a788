using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketClient;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.Menu;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;
using static NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.X3.LauncherClient
{
    /// <summary>
    /// Communicates with the Launcher Server.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [PartMetadata("ForRootCatalog", null)]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "False positive. SocketClientBase implements IDisposable that IClient requires.")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IClient))]
    public class Client : SocketClientBase, IPartImportsSatisfiedNotification, IClient
    {
        private event EventHandler<ServerShutdownArgs> _onServerShutdown;

        private event EventHandler<OpenFileFromShellArgs> _onOpenFileFromShell;

        private event EventHandler<GetMainMenuArgs> _onGetMainMenu;

        private ServerMessageProcessing _serverMessageProcessing;

        private List<EventArgs> _queuedEvents;

        /// <summary>
        /// Fired when the file dialog finishes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "Not needed or wanted")]
        public event EventHandler<FileDialogFinishedEventArgs> OnFileDialogFinished;

        /// <summary>
        /// Gets or sets the MeasurementStudioVIIWebClientBase configuration manager.
        /// </summary>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        /// <summary>
        /// Gets or sets the MenuManager.
        /// </summary>
        [Import]
        public MenuManager MenuManager { get; set; }

        /// <summary>
        /// Gets or sets the preferences manager.
        /// </summary>
        [Import]
        public PreferencesManager PreferencesManager { get; set; }

        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "URL", Justification = "TODO")]
        private string URLServiceBase { get; set; }

        Dictionary<string, bool> _fileExistsResult = new Dictionary<string, bool>();

        InteractionBlocker _interactionBlocker = new InteractionBlocker();

        /// <summary>
        /// constructor
        /// </summary>
        public Client()
        {
        }

        /// <summary>
        /// Fires when the Server shuts down.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<ServerShutdownArgs> OnServerShutdown
        {
            add
            {
                // Replays any shutdown that arrived before the first subscriber, then drops those
                // entries so a later subscriber does not see them again. The handler is called
                // inside the lock, so ProcessServerShuttingDownMessage cannot queue a new one
                // between the replay and the removal.
                _onServerShutdown = Delegate.Combine(_onServerShutdown, value) as EventHandler<ServerShutdownArgs>;
                lock (_queuedEvents)
                {
                    // Delivered items are collected first and removed afterwards, because removing
                    // from _queuedEvents while the Where query enumerates it would throw.
                    List<EventArgs> events = new List<EventArgs>();
                    foreach (EventArgs e in _queuedEvents.Where(ev => ev is ServerShutdownArgs))
                    {
                        ServerShutdownArgs args = e as ServerShutdownArgs;
                        _onServerShutdown(this, args);
                        events.Add(args);
                    }

                    foreach (EventArgs e in events)
                    {
                        _queuedEvents.Remove(e);
                    }
                }
            }

            remove
            {
                _onServerShutdown = Delegate.Remove(_onServerShutdown, value) as EventHandler<ServerShutdownArgs>;
            }
        }

        /// <summary>
        /// Fires when the Server has to open a file.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<OpenFileFromShellArgs> OnOpenFileFromShell
        {
            add
            {
                // Replays shell file-open requests queued before any subscriber existed, in
                // arrival order. This accessor reads and changes _queuedEvents without taking the
                // lock, unlike the shutdown accessor.
                _onOpenFileFromShell = Delegate.Combine(_onOpenFileFromShell, value) as EventHandler<OpenFileFromShellArgs>;

                List<EventArgs> events = new List<EventArgs>();
                foreach (EventArgs e in _queuedEvents.Where(ev => ev is OpenFileFromShellArgs))
                {
                    OpenFileFromShellArgs args = e as OpenFileFromShellArgs;
                    _onOpenFileFromShell(this, args);
                    events.Add(args);
                }

                foreach (EventArgs e in events)
                {
                    _queuedEvents.Remove(e);
                }
            }

            remove
            {
                _onOpenFileFromShell = Delegate.Remove(_onOpenFileFromShell, value) as EventHandler<OpenFileFromShellArgs>;
            }
        }

        /// <summary>
        /// Fires when the Server has to set the menu.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<GetMainMenuArgs> OnGetMainMenu
        {
            add
            {
                // Replays main-menu requests queued before any subscriber existed. It also works
                // on _queuedEvents without taking the lock.
                _onGetMainMenu = Delegate.Combine(_onGetMainMenu, value) as EventHandler<GetMainMenuArgs>;

                List<EventArgs> events = new List<EventArgs>();
                foreach (EventArgs e in _queuedEvents.Where(ev => ev is GetMainMenuArgs))
                {
                    GetMainMenuArgs args = e as GetMainMenuArgs;
                    _onGetMainMenu(this, args);
                    events.Add(args);
                }

                foreach (EventArgs e in events)
                {
                    _queuedEvents.Remove(e);
                }
            }

            remove
            {
                _onGetMainMenu = Delegate.Remove(_onGetMainMenu, value) as EventHandler<GetMainMenuArgs>;
            }
        }

        /// <summary>
        /// Initializes the client once all imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            Initialize(LauncherRequest.AllClasses, LauncherResponse.AllClasses, ServerMessage.AllClasses);
            // WebServerPort comes from the imported ConfigTokens, so this has to run after
            // composition. GetUriForWebserver builds every address from this base.
            URLServiceBase = "http://localhost:" + ConfigTokens.WebServerPort;
            // The app's one connection to the launcher (the shared SimpleSocketClient, which the brick
            // server's client sends on too), at the port and secret of the launcher's token file; the
            // launcher's messages come to this client.
            SimpleSocketClient.Initialize(int.Parse(ConfigTokens.SocketServerPort, CultureInfo.InvariantCulture), ConfigTokens.SocketServerSharedSecret, ReceiveServerMessage);
            SimpleSocketClient.Start();
        }

        /// <summary>
        /// Starts the shutdown as if the server had sent a shutdown message.
        /// </summary>
        public void StartShutdown()
        {
            // Goes through the same dispatcher path as a real server message, so listeners cannot
            // tell a local shutdown from a server-sent one.
            ProcessServerMessage(new ServerShuttingDownMessage());
        }

        /// <summary>
        /// Opcode.
        /// </summary>
        /// <param name="requestTypes">opcode</param>
        /// <param name="responseTypes">opcode</param>
        /// <param name="serverMessageTypes">opcode</param>
        protected override void Initialize(Type[] requestTypes, Type[] responseTypes, Type[] serverMessageTypes)
        {
            // _queuedEvents has to exist before the base initialization can deliver messages,
            // because every queuing callback and the event add accessors lock on it.
            _queuedEvents = new List<EventArgs>();
            _serverMessageProcessing = new ServerMessageProcessing();
            _serverMessageProcessing.RegisterCallback(typeof(ServerShuttingDownMessage), new ServerMessageCallback(ProcessServerShuttingDownMessage));
            _serverMessageProcessing.RegisterCallback(typeof(OpenFileFromShellMessage), new ServerMessageCallback(ProcessOpenFileFromShellMessage));
            _serverMessageProcessing.RegisterCallback(typeof(MenuItemSelectedMessage), new ServerMessageCallback(ProcessMenuItemSelectedMessage));
            _serverMessageProcessing.RegisterCallback(typeof(GetMainMenuMessage), new ServerMessageCallback(ProcessGetMainMenuMessage));
            _serverMessageProcessing.RegisterCallback(typeof(FileDialogFinishedMessage), new ServerMessageCallback(ProcessFileDialogFinishedMessage));
            // Callbacks are registered before the base initialization so that no message type is
            // left without a handler once messages start arriving.
            base.Initialize(requestTypes, responseTypes, serverMessageTypes);
        }

        private void ProcessFileDialogFinishedMessage(ServerMessage message)
        {
            // Only PromptForStorageName subscribes to this event, and it unsubscribes after the
            // first result. A result with no prompt pending therefore has no listener and is
            // dropped after the assert.
            if (OnFileDialogFinished != null)
            {
                FileDialogFinishedMessage callbackData = (FileDialogFinishedMessage)message;
                FileDialogFinishedEventArgs args = new FileDialogFinishedEventArgs { Files = callbackData.Files, Canceled = callbackData.Canceled };

                OnFileDialogFinished(this, args);
            }
            else
            {
                DebugLog.Assert(false, " No listener for file dialog result?");
            }
        }

        /// <summary>
        /// Processes the messages from the server.
        /// </summary>
        /// <param name="message">the server message</param>
        private void ProcessServerShuttingDownMessage(ServerMessage message)
        {
            lock (_queuedEvents)
            {
                var args = new ServerShutdownArgs();
                // With no subscriber yet, the event is queued instead of lost, and the add
                // accessor delivers it later.
                if (_onServerShutdown == null)
                {
                    _queuedEvents.Add(args);
                }
                else
                {
                    _onServerShutdown(this, args);
                }
            }
        }

        private void ProcessOpenFileFromShellMessage(ServerMessage message)
        {
            lock (_queuedEvents)
            {
                var args = new OpenFileFromShellArgs() { Filename = (message as OpenFileFromShellMessage).Filename };
                if (_onOpenFileFromShell == null)
                {
                    _queuedEvents.Add(args);
                }
                else
                {
                    _onOpenFileFromShell(this, args);
                }
            }
        }

        private void ProcessMenuItemSelectedMessage(ServerMessage message)
        {
            // Not queued. MenuManager is an import and is expected to be set before any server
            // message is dispatched.
            MenuManager.ExecuteCommand((message as MenuItemSelectedMessage).SelectedItemTag);
        }

        private void ProcessGetMainMenuMessage(ServerMessage message)
        {
            lock (_queuedEvents)
            {
                var args = new GetMainMenuArgs();
                if (_onGetMainMenu == null)
                {
                    _queuedEvents.Add(args);
                }
                else
                {
                    _onGetMainMenu(this, args);
                }
            }
        }

        /// <summary>
        /// Processes the server message associated with this client type.
        /// </summary>
        /// <param name="message">message from the server</param>
        protected override void ProcessServerMessage(ServerMessage message)
        {
            // All server messages are handled on the UI dispatcher thread, so callbacks may touch
            // UI and are serialized with other UI work.
            Application.Current.Dispatcher.BeginInvoke
                (System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
                {
                    _serverMessageProcessing.Execute(message);
                }));
        }

        /// <summary>
        /// gets a URI for a file relative to the webserver's store folder, which is 
        /// served up by the webserver iteself.
        /// </summary>
        /// <param name="path">the path, relative to the Webserver directory, of the file you want to read</param>
        /// <returns>a file URI for the path</returns>
        public Uri GetUriForFileRead(string path)
        {
            string absolutePath = AbsolutizePath(path);

            absolutePath = (Helpers.IsMac ? "file:///" : "file://") + absolutePath.Replace(Path.DirectorySeparatorChar, '/');

            return new Uri(absolutePath, UriKind.Absolute);
        }

        // used downstream like how web urls are used (since generated content wants to manage files served up from
        // the webserver directory
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Webserver", Justification = "TODO")]
        public Uri GetUriForWebserver(string path)
        {
            if (path.StartsWith(Pseudopaths.WebServerDirectory, StringComparison.OrdinalIgnoreCase))
            {
                path = path.Substring(Pseudopaths.WebServerDirectory.Length).TrimStart(Path.DirectorySeparatorChar);
                return new Uri(this.URLServiceBase + '/' + path.Replace('\\', '/'));
            }
            // Only pseudo-paths under the web server directory can be turned into web addresses.
            // Anything else is rejected.
            throw new ArgumentException("path must start with Pseudopaths.WebServerDirectory");
        }

        /// <summary>
        /// opens a file for read
        /// </summary>
        /// <param name="path">the path, relative to the Webserver directory, of the file you want to read</param>
        /// <returns>an opened stream to the file</returns>
        public Stream OpenRead(string path)
        {
            string absolutePath = AbsolutizePath(path);
            var s = File.OpenRead(absolutePath);

            return s;
        }

        /// <summary>
        /// Query if a file or directory exists.
        /// </summary>
        /// <param name="path">the path, relative to the Webserver directory, to check</param>
        /// <returns>true, if the path exists</returns>
        public bool FileExists(string path)
        {
            // Null or empty returns false before AbsolutizePath, so it is never passed a blank
            // path.
            if (string.IsNullOrEmpty(path))
                return false;

            string absolutePath = AbsolutizePath(path);
            return File.Exists(absolutePath);
        }

        /// <summary>
        /// A version of FileExists with static caching
        /// </summary>
        /// <param name="path">the path, relative to the Webserver directory, to check</param>
        /// <returns>true, if the path exists</returns>
        public bool FileExistsCached(string path)
        {
            if (path == null)
                return false;

            // Results are cached for the lifetime of this shared instance and never invalidated. A
            // file created or deleted later still reports its first result. Keys are compared
            // case-sensitively, and an empty path is cached as false.
            if (_fileExistsResult.ContainsKey(path))
                return _fileExistsResult[path];
            else
            {
                var result = this.FileExists(path);
                _fileExistsResult[path] = result;
                return result;
            }
        }

        /// <summary>
        /// Computes the absolute path based on the path passed in.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>An absolute path.</returns>
        public string AbsolutizePath(string path)
        {
            return Pseudopaths.AbsolutizePathCore(path, ConfigTokens.RootDirectoryAbsolutePath, ConfigTokens.EducationVersion);

            // In no case should we be passing a relative path given that at no point in the code 
            // will we want a relative path based on the code's current working directory.  In the
            // out-of-process model we ought to be pretty confident that the server CWD will be the
            // right (root) directory.
        }

        /// <summary>
        /// Launches the file storage dialog.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="promptComplete">An optional callback to be invoked when the prompt is complete.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No")]
        public void PromptForStorageName(X3PromptForStorageNameOptions options, X3PromptForStorageNameComplete promptComplete)
        {
            // Only one dialog may be open at a time. A second request completes at once with an
            // empty list instead of opening another dialog.
            if (_interactionBlocker.CurrentlyBlocking)
            {
                if (promptComplete != null)
                {
                    promptComplete(new List<string>());
                }
                return;
            }

            _interactionBlocker.StartBlocking();

            EventHandler<FileDialogFinishedEventArgs> onFileDialogFinished = null;

            // The handler is declared first and assigned afterwards so that the lambda can
            // unsubscribe itself.
            onFileDialogFinished = (sender, fileDialogFinishedArgs) =>
            {
                List<string> outFilenames = new List<string>();

                if (!fileDialogFinishedArgs.Canceled)
                {
                    // The folder of the first chosen file becomes the remembered starting folder
                    // for the next ComputeInitialDirectory call. On cancel, the remembered folder
                    // is left as it was.
                    if (fileDialogFinishedArgs.Files.Any())
                    {
                        string firstDirectory = Path.GetDirectoryName(fileDialogFinishedArgs.Files.First());
                        PreferencesManager.InitialDirectory = firstDirectory;
                    }

                    foreach (var file in fileDialogFinishedArgs.Files)
                    {
                        outFilenames.Add(file);
                    }
                }

                // Unsubscribes and stops blocking before the callback runs, so promptComplete can
                // start a new prompt right away.
                OnFileDialogFinished -= onFileDialogFinished;

                this._interactionBlocker.StopBlocking();
                if (promptComplete != null)
                {
                    promptComplete(outFilenames);
                }
            };

            // Subscribes before the request is issued so that a quick reply cannot arrive with no
            // listener.
            OnFileDialogFinished += onFileDialogFinished;

            string initialDirectory = options.InitialDirectory;
            initialDirectory = this.ComputeInitialDirectory(initialDirectory);

            var req = new X3StartPromptForStorageNameRequest() { Options = options };
            // This writes into the caller's options object, so the caller sees the computed folder
            // (possibly null) afterwards.
            req.Options.InitialDirectory = initialDirectory;

            // intentionally not setting a done handler since we have an event handler to manage it.
            this.IssueRequest(req, null);
        }

        /// <summary>
        /// Gets the initial directory.
        /// </summary>
        /// <param name="initialInitialDirectory">The initial in initial directory.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRR004:MethodReturnsPropertyTypeReference", Justification = "TODO")]
        public string ComputeInitialDirectory(string initialInitialDirectory)
        {
            string initialDirectory = initialInitialDirectory;
            // The fallback order is: the given folder, then the remembered preference, then
            // Documents\LEGO Creations\MINDSTORMS EV3 Projects. Each step is used only if that
            // folder exists.
            if (string.IsNullOrEmpty(initialDirectory) || !Directory.Exists(initialDirectory))
            {
                initialDirectory = this.PreferencesManager.InitialDirectory;
            }

            if (string.IsNullOrEmpty(initialDirectory) || !Directory.Exists(initialDirectory))
            {
                initialDirectory = Path.Combine
                      (Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), // MyDocuments == Documents
                       "LEGO Creations",
                       "MINDSTORMS EV3 Projects");
            }

            if (!Directory.Exists(initialDirectory))
            {
                // Null means no candidate exists, and the dialog receives no starting folder.
                initialDirectory = null;
            }

            return initialDirectory;
        }

        /// <summary>
        /// Gets the initial directory or a fallback that really exists.
        /// </summary>
        /// <param name="initialInitialDirectory">The initial in initial directory.</param>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRR004:MethodReturnsPropertyTypeReference", Justification = "TODO")]
        public string ComputeInitialDirectoryOrGuaranteedFallback(string initialInitialDirectory)
        {
            string dir = this.ComputeInitialDirectory(initialInitialDirectory);
            if (dir == null)
            {
                // Documents is returned without checking that it exists.
                return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            }
            else
            {
                return dir;
            }
        }

        private Stream OpenReadStream(string filePath)
        {
            string absolutePath = this.AbsolutizePath(filePath);

            if (System.IO.File.Exists(absolutePath))
            {
                return new FileStream
                    (absolutePath,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.Read);
            }
            else
            {
                // A missing file returns null instead of throwing, unlike OpenRead. FileShare.Read
                // lets other readers open the file at the same time.
                return null;
            }
        }
    }
}
