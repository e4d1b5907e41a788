/*
 * Runs the app's launcher client against a real launcher service, socket server and web server,
 * each test inside a fresh LauncherAndApp that the using disposes. Requests go through
 * run.Request, which blocks until the client's handler answers. Launcher messages are pushed with
 * SendMessageToClients, and the test's handlers put what arrives into BlockingCollections, which
 * LauncherAndApp.Take empties with a timeout. Handlers tag each entry with " on UI" when they run
 * on the app's UI thread, so the assertions also check which thread delivered it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Input;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Storage;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.LauncherShared;
using NationalInstruments.X3.Menu;
using NationalInstruments.X3.ServerInterfaces;
using Xunit;

namespace NationalInstruments.X3.LauncherClient.Tests
{
    /// <summary>
    /// The app's launcher client against the launcher's own server side: requests, the launcher's messages, the
    /// install's files through pseudopaths and the launcher's web server, the file dialog and the menu.
    /// </summary>
    public class LauncherClientTests
    {
        [Fact]
        public void TheAppsRequestsReachTheLaunchersServiceOverTheConnectionTheClientOpens()
        {
            using (var run = new LauncherAndApp())
            {
                ChangeResolutionEventArgs resolution = null;
                run.Service.ChangeResolutionEvent += (sender, e) => resolution = e;

                // The resolution is read only after Request returns. The test therefore relies on
                // the service raising its event before its answer reaches the client's handler; if
                // the event never fires, the Width check fails with a null reference.
                var completed = run.Request(new ChangeResolutionRequest { Width = 1024, Height = 768 });

                Assert.Null(completed.Error);
                Assert.IsType<ChangeResolutionResponse>(completed.Response);
                Assert.Equal(1024, resolution.Width);
                Assert.Equal(768, resolution.Height);
            }
        }

        [Fact]
        public void PseudopathsResolveUnderTheInstallOfTheLaunchersTokensForTheEditionAndTheFilesAreReadAndServed()
        {
            // The Education edition's file is written before the app starts, and the next
            // assertions expect the root's edition folder to resolve to "Education".
            using (var run = new LauncherAndApp(Pseudopaths.EducationFilePath))
            {
                var page = Path.Combine(Pseudopaths.WebServerDirectory, "help", "page.html");
                run.WriteInstallFile(page, "<p>help</p>");

                // The web content pseudopath maps to Resources/WebContent under the install root
                // named in the token file.
                Assert.Equal(Path.Combine(run.Root, "Resources", "WebContent", "help", "page.html"), run.Client.AbsolutizePath(page));
                Assert.Equal(Path.Combine(run.Root, "Education", "x"), run.Client.AbsolutizePath(Path.Combine(Pseudopaths.RootDirectory, Pseudopaths.EducationRetailFolderName, "x")));
                Assert.True(run.Client.FileExists(page));
                using (var reader = new StreamReader(run.Client.OpenRead(page)))
                {
                    Assert.Equal("<p>help</p>", reader.ReadToEnd());
                }

                var uri = run.Client.GetUriForWebserver(page);
                // The URL keeps only the part below the web content folder and points at the
                // launcher's web server port on localhost.
                Assert.Equal("http://localhost:" + run.WebServerPort + "/help/page.html", uri.ToString());
                // Download retries, because the web server starts on its own background thread.
                Assert.Equal("<p>help</p>", Download(uri));
            }
        }

        [Fact]
        public void TheLaunchersMessagesReachTheAppOnItsUIThreadAndOnesBeforeASubscriberWaitForIt()
        {
            using (var run = new LauncherAndApp())
            {
                var opened = new BlockingCollection<string>();
                var shutdowns = new BlockingCollection<string>();
                run.Client.OnOpenFileFromShell += (sender, e) => opened.Add(e.Filename + (LauncherAndApp.OnUiThread ? " on UI" : string.Empty));
                run.SocketServer.SendMessageToClients(new OpenFileFromShellMessage { Filename = "robot.ev3" });
                Assert.Equal("robot.ev3 on UI", LauncherAndApp.Take(opened));

                // A shutdown with no subscriber yet is kept for the first one, and given to it once.
                run.Client.StartShutdown();
                // Lets the UI thread handle the shutdown it was given, so the shutdown is already
                // pending before anyone subscribes.
                LauncherAndApp.WaitForUi();
                run.Client.OnServerShutdown += (sender, e) => shutdowns.Add("first");
                run.Client.OnServerShutdown += (sender, e) => shutdowns.Add("second");
                // The collection is read at once, without waiting, so the pending shutdown goes to
                // the first subscriber while it subscribes, and not to the second.
                Assert.Equal(new[] { "first" }, shutdowns.ToArray());
                // Removes "first" so that the next two takes see only the real message's
                // deliveries.
                shutdowns.Take();

                run.SocketServer.SendMessageToClients(new ServerShuttingDownMessage());
                Assert.Equal("first", LauncherAndApp.Take(shutdowns));
                // A real shutdown message reaches both subscribers, in the order they subscribed.
                Assert.Equal("second", LauncherAndApp.Take(shutdowns));
            }
        }

        /// <summary>
        /// PromptForStorageName first blocks the editor behind an invisible WPF window, which Mono can't show; its
        /// request and the launcher's answer are followed here as it sends and takes them.
        /// </summary>
        [Fact]
        public void TheFileDialogOpensInTheLauncherAtAFolderThatIsThereAndItsChoiceComesBackOnTheUIThread()
        {
            using (var run = new LauncherAndApp())
            {
                var projects = Directory.CreateDirectory(Path.Combine(run.Root, "Projects")).FullName;
                run.Client.PreferencesManager.InitialDirectory = projects;
                // A folder that exists is returned as given, and one that is missing falls back to
                // the preferences' initial directory.
                Assert.Equal(run.Root, run.Client.ComputeInitialDirectory(run.Root));
                Assert.Equal(projects, run.Client.ComputeInitialDirectory(Path.Combine(run.Root, "gone")));

                var asked = new BlockingCollection<X3PromptForStorageNameOptions>();
                run.Service.PromptForStorageNameEvent += (sender, e) => asked.Add(e.X3StartPromptForStorageNameRequest.Options);
                var options = new X3PromptForStorageNameOptions { InitialDirectory = projects, DefaultFileName = "robot.ev3", Filter = "*.ev3", PromptForOpen = true };
                // The start request is sent directly, instead of through PromptForStorageName, and
                // its options are checked as the service receives them.
                Assert.IsType<X3StartPromptForStorageNameResponse>(run.Request(new X3StartPromptForStorageNameRequest { Options = options }).Response);
                var seen = LauncherAndApp.Take(asked);
                Assert.Equal(new object[] { projects, "robot.ev3", "*.ev3", true }, new object[] { seen.InitialDirectory, seen.DefaultFileName, seen.Filter, seen.PromptForOpen });

                // The launcher's window answers as LauncherStarter.FileDialogFinished does.
                var finished = new BlockingCollection<string>();
                run.Client.OnFileDialogFinished += (sender, e) => finished.Add(string.Join(",", e.Files) + (e.Canceled ? " canceled" : string.Empty) + (LauncherAndApp.OnUiThread ? " on UI" : string.Empty));
                var file = Path.Combine(projects, "robot.ev3");
                // The collection initializer adds the file to the message's own Files list.
                run.SocketServer.SendMessageToClients(new FileDialogFinishedMessage { Files = { file } });
                Assert.Equal(file + " on UI", LauncherAndApp.Take(finished));
                run.SocketServer.SendMessageToClients(new FileDialogFinishedMessage { Canceled = true });
                // A canceled message carries no files, so the join is empty and the entry starts
                // with the space.
                Assert.Equal(" canceled on UI", LauncherAndApp.Take(finished));
            }
        }

        [Fact]
        public void TheLocalStorageSavesAndReadsTheInstallsFilesThroughTheClientAndLinksFilesRelativeToTheProject()
        {
            using (var run = new LauncherAndApp())
            {
                // The casts to the concrete types expose SynchronousIO, Client and StorageType,
                // which the assertions below use.
                var storageType = (LocalStorageType)run.Host.GetExportedValue<IStorageType>();
                var storage = (LocalStorageManager)storageType.CreateStorageManager();
                // Reads one after another: the asynchronous queue moves on through the host's dispatcher with an
                // overload Mono's dispatcher does not implement.
                storage.SynchronousIO = true;
                Assert.Same(run.Client, storage.Client);
                Assert.Same(storageType, storage.StorageType);

                var name = Path.Combine(Pseudopaths.ProjectsDirectory, "Robot", "Main.ev3p");
                var saved = new List<bool>();
                var stream = storage.BeginSave(null, name);
                // The 14 bytes are exactly the length of "<SourceFile />".
                stream.Write(Encoding.UTF8.GetBytes("<SourceFile />"), 0, 14);
                // Both callbacks are expected, and each one reports success.
                storage.EndSave(stream, null, (success, error) => saved.Add(success), (success, error) => saved.Add(success));
                Assert.Equal(new[] { true, true }, saved);
                Assert.Equal("<SourceFile />", File.ReadAllText(run.Client.AbsolutizePath(name)));
                Assert.Equal("<SourceFile />", Read(storage, name));

                var project = Path.Combine(run.Root, "Projects", "Robot", "Robot.x3p");
                // From here on, relative paths are made against the project file's folder,
                // Projects/Robot.
                storage.Initialize(new Project { StoragePath = project });
                Assert.Equal("Main.ev3p", storage.CreateRelativeStoragePath(Path.Combine(run.Root, "Projects", "Robot", "Main.ev3p")));
                // A file in a sibling folder is linked with "..".
                Assert.Equal(Path.Combine("..", "Sounds", "Hello.rsf"), storage.CreateRelativeStoragePath(Path.Combine(run.Root, "Projects", "Sounds", "Hello.rsf")));
                Assert.Equal(Path.Combine(run.Root, "Projects", "Robot", "Images", "Eyes.rgf"), storage.MakeFullStoragePath(Path.Combine("Images", "Eyes.rgf")));
                // An absolute path passes through unchanged.
                Assert.Equal(project, storage.MakeFullStoragePath(project));

                // A file that is not there reads as no stream and no error; bad names are refused.
                Assert.Null(Read(storage, Path.Combine(Pseudopaths.ProjectsDirectory, "missing.ev3p")));
                // Both the empty name and a name holding a NUL character are refused.
                Assert.Equal(StoragePathValidationResult.InvalidPath, storage.ValidateStoragePath(string.Empty));
                Assert.Equal(StoragePathValidationResult.InvalidPath, storage.ValidateStoragePath("a\0b"));
                Assert.Equal(StoragePathValidationResult.NoError, storage.ValidateStoragePath(project));
            }
        }

        [Fact]
        public void BeforeAProjectIsGivenTheLocalStorageLinksAFileByItsName()
        {
            using (var run = new LauncherAndApp())
            {
                var storage = run.Host.GetExportedValue<IStorageType>().CreateStorageManager();
                // With no project set, only the file name is kept.
                Assert.Equal("Main.ev3p", storage.CreateRelativeStoragePath(Path.Combine(run.Root, "Projects", "Robot", "Main.ev3p")));
            }
        }

        /// <summary>
        /// Opens the file through the storage and waits for its callback. Any error fails the test,
        /// a missing file comes back as null, and otherwise the whole stream is read as text.
        /// </summary>
        private static string Read(LocalStorageManager storage, string name)
        {
            var read = new BlockingCollection<Tuple<Stream, Exception>>();
            storage.OpenReadStream(name, null, (stream, error) => read.Add(Tuple.Create(stream, error)));
            var result = LauncherAndApp.Take(read);
            Assert.Null(result.Item2);
            if (result.Item1 == null)
            {
                return null;
            }
            using (var reader = new StreamReader(result.Item1))
            {
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void MenuStateChangesGoToTheLaunchersMenuInBatchesOfWhatChanged()
        {
            using (var run = new LauncherAndApp())
            {
                var batches = new BlockingCollection<List<UpdateMenuItem>>();
                run.Service.OnBatchUpdateMenuItemCallback += (sender, e) => batches.Add(e.BatchUpdateMenuItemRequest.Updates);
                var command = new MenuCommand { Enabled = false, Checked = true };
                run.Client.MenuManager.AddCommand("File.Save", command);

                // Changed raises CanExecuteChanged, and CanExecute then reports Enabled and writes
                // Checked into the parameter it is given.
                command.Changed();
                var first = Assert.Single(LauncherAndApp.Take(batches));
                // The first batch carries the whole state: disabled and checked.
                Assert.Equal(new object[] { "File.Save", false, true }, new object[] { first.Tag, first.IsEnabled, first.IsChecked });

                // This call changes nothing, so the next batch taken must already carry the
                // enabled change alone.
                command.Changed();
                command.Enabled = true;
                command.Changed();
                var second = Assert.Single(LauncherAndApp.Take(batches));
                // IsChecked is null because the checked state did not change, so each batch holds
                // only the state that changed.
                Assert.Equal(new object[] { "File.Save", true, null }, new object[] { second.Tag, second.IsEnabled, second.IsChecked });
            }
        }

        [Fact]
        public void TheLaunchersFailuresPathsOutsideTheWebContentAndMissingFilesReachTheAppAsErrors()
        {
            using (var run = new LauncherAndApp())
            {
                // The launcher's window fails on the request; asked to, the launcher sends the failure back, and the
                // connection still serves the next request.
                run.Service.ChangeResolutionEvent += (sender, e) => { throw new InvalidOperationException("no such resolution"); };
                // The request asks the launcher to catch the handler's exception and send it back,
                // so the handler's message arrives as the request's error.
                var failed = run.Request(new ChangeResolutionRequest { Width = 1, Height = 1, CatchExceptionAndSendBackAsExceptionResponse = true });
                Assert.Contains("no such resolution", failed.Error.Message);
                // A later request on the same connection still completes without error.
                Assert.Null(run.Request(new AppFullyLoadedRequest()).Error);

                // A path outside the web content folder cannot be given a web server URL.
                Assert.Throws<ArgumentException>(() => run.Client.GetUriForWebserver(Path.Combine(Pseudopaths.ResourcesDirectory, "a.txt")));

                var missing = Path.Combine(Pseudopaths.WebServerDirectory, "missing.txt");
                Assert.Throws<FileNotFoundException>(() => run.Client.OpenRead(missing));
                // Null and empty names answer false rather than throwing.
                Assert.False(run.Client.FileExists(null));
                Assert.False(run.Client.FileExists(string.Empty));

                // The cached answer stays the first one, even once the file is there.
                Assert.False(run.Client.FileExistsCached(missing));
                run.WriteInstallFile(missing, "now");
                Assert.True(run.Client.FileExists(missing));
                // The plain check sees the new file, while the cached one keeps its first false.
                Assert.False(run.Client.FileExistsCached(missing));
            }

            // Runs outside the using, with no launcher: registering a callback for string is
            // refused, and so is executing a message when no callback has been registered.
            var processing = new ServerMessageProcessing();
            Assert.Throws<ArgumentException>(() => processing.RegisterCallback(typeof(string), message => { }));
            Assert.Throws<ArgumentException>(() => processing.Execute(new GetMainMenuMessage()));
        }

        private static string Download(Uri uri)
        {
            // Up to 50 failed attempts, 100 ms apart, are retried; after that the filter no longer
            // matches and the WebException propagates.
            for (int attempt = 0; ; attempt++)
            {
                try
                {
                    // Proxy is set to null so the loopback request goes straight to the launcher's
                    // web server.
                    using (var client = new WebClient { Proxy = null })
                    {
                        return client.DownloadString(uri);
                    }
                }
                catch (WebException) when (attempt < 50)
                {
                    // The launcher's web server is not listening yet.
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>A command of the editor's menu: its state is what CanExecute reports.</summary>
        private sealed class MenuCommand : ICommand
        {
            public bool Enabled { get; set; }

            public bool Checked { get; set; }

            public event EventHandler CanExecuteChanged;

            public void Changed()
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }

            /// <summary>
            /// The menu side passes a CanExecuteParameter, and the command reports its checked
            /// state through it while the return value gives the enabled state.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                ((CanExecuteParameter)parameter).IsChecked = Checked;
                return Enabled;
            }

            public void Execute(object parameter)
            {
            }
        }
    }
}
