using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Globalization;
using System.IO;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Plugins;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base.Tests
{
    /// <summary>
    /// What the X3 editor's host hands the base, as the tests play it: an install folder (the launcher's root), the
    /// launcher's token file, the launcher client that resolves pseudopaths under that root, and the editor in English.
    /// The base's parts are composed as the app composes its root catalog.
    /// </summary>
    internal sealed class X3Host : IDisposable
    {
        private static readonly object _once = new object();
        private static bool _started;

        public X3Host()
        {
            lock (_once)
            {
                if (!_started)
                {
                    // The app starts its log and the localizer's culture once, before any part runs.
                    X3Log.Initialize();
                    X3Localizer.Culture = new CultureInfo("en-US");
                    _started = true;
                }
            }
            Root = Path.Combine(Path.GetTempPath(), "x3-install-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
        }

        public string Root { get; }

        /// <summary>Writes a file of the install at its pseudopath (the Retail edition's folders).</summary>
        public string Write(string pseudopath, string text)
        {
            string path = Pseudopaths.AbsolutizePathCore(pseudopath, Root);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Writes a launcher communication file (x3config, x3ini) holding the given token attributes.</summary>
        public static string WriteLauncherFile(string name, string attributes)
        {
            string path = Helpers.GetAndEnsurePathToLauncherCommincationFile(name + "_40566762-4CB3-4726-AC48-40723862C499");
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens " + attributes + " />");
            return path;
        }

        /// <summary>Starts the editor's parts of the base, as the launcher has started it: the token file names the root.</summary>
        public CompositionContainer Compose()
        {
            WriteLauncherFile("x3config", "RootDirectoryAbsolutePath=\"" + Root + "\" SocketServerPort=\"5123\"");
            var catalog = new TypeCatalog(typeof(ConfigTokens), typeof(VersionProvider), typeof(ConfigItemsManager), typeof(ConfigItems),
                typeof(ConfigUrls), typeof(PreferencesManager), typeof(ApplicationSettings), typeof(X3LanguageProvider));
            var container = new CompositionContainer(catalog);
            var batch = new CompositionBatch();
            batch.AddExportedValue<IClient>(new LauncherClient(Root));
            batch.AddExportedValue<IX3Editor>(new Editor());
            container.Compose(batch);
            return container;
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        /// <summary>The editor (the app's): English; other services are the helpers' stub's.</summary>
        private sealed class Editor : StubX3Localization, IX3Editor
        {
            string IX3Editor.LanguageString
            {
                get { return "en-US"; }
            }
        }

        /// <summary>The launcher client (092's, over the launcher's socket): only its file system side is asked.</summary>
        private sealed class LauncherClient : IClient
        {
            private readonly string _root;

            public LauncherClient(string root)
            {
                _root = root;
            }

            public string AbsolutizePath(string path)
            {
                return Pseudopaths.AbsolutizePathCore(path, _root);
            }

            public Stream OpenRead(string path)
            {
                return File.OpenRead(AbsolutizePath(path));
            }

            public bool FileExists(string path)
            {
                return File.Exists(AbsolutizePath(path));
            }

            public bool FileExistsCached(string path)
            {
                return FileExists(path);
            }

            public event EventHandler<ServerShutdownArgs> OnServerShutdown { add { } remove { } }
            public event EventHandler<GetMainMenuArgs> OnGetMainMenu { add { } remove { } }
            public event EventHandler<OpenFileFromShellArgs> OnOpenFileFromShell { add { } remove { } }
            public event EventHandler<FileDialogFinishedEventArgs> OnFileDialogFinished { add { } remove { } }
            public void StartShutdown() { }
            public void Dispose() { }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler) { throw new NotSupportedException(); }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) { throw new NotSupportedException(); }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState, bool responseCanBeOnAnyThread) { throw new NotSupportedException(); }
            public void CreatePollingRequest(string pollingRequestID, string ipAddress, TimeSpan interval, ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) { throw new NotSupportedException(); }
            public void RemovePollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public void StartPollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public void StopPollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public Uri GetUriForFileRead(string path) { throw new NotSupportedException(); }
            public Uri GetUriForWebserver(string path) { throw new NotSupportedException(); }
            public void PromptForStorageName(X3PromptForStorageNameOptions options, X3PromptForStorageNameComplete promptComplete) { throw new NotSupportedException(); }
            public string ComputeInitialDirectory(string initialInitialDirectory) { throw new NotSupportedException(); }
            public string ComputeInitialDirectoryOrGuaranteedFallback(string initialInitialDirectory) { throw new NotSupportedException(); }
        }
    }
}
