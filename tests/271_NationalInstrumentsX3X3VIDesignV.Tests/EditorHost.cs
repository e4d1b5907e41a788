/*
 * Builds a composition host for the design views' tests. Each instance copies the assembly that
 * defines MEFPerformanceCache into its own temporary component folder and starts a new host over
 * that folder. It then composes a FolderClient as IClient and a stub Editor as IX3Editor in one
 * batch, and only after that takes the MEFPerformanceCache export. A second temporary folder holds
 * the test's files: Write puts text there and returns full paths, which the client passes through
 * unchanged. Dispose tears down the host and then deletes both folders.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.PluginInterfaces;
using NationalInstruments.X3.Plugins;
using NationalInstruments.X3.Shared;
using NationalInstruments.X3.X3VI.Design;

namespace NationalInstruments.X3.X3VI.Design.Tests
{
    /// <summary>
    /// The X3 editor's composition host as the tests play it: the design views' assembly is installed in a component
    /// folder, the editor hands in its launcher client (over a folder of the test's files) and itself, and the views
    /// take their exports from the host's cache as the editor's views do.
    /// </summary>
    internal sealed class EditorHost : IDisposable
    {
        /// <summary>
        /// Shared by every EditorHost in the process, so the log is initialized once even when
        /// hosts are built on several threads at the same time.
        /// </summary>
        private static readonly object _once = new object();
        private static bool _started;
        /// <summary>
        /// A fresh GUID per host keeps hosts in parallel tests from sharing, or deleting, each
        /// other's copy of the assembly.
        /// </summary>
        private readonly string _components = Path.Combine(Path.GetTempPath(), "x3vi-components-" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;

        public EditorHost()
        {
            // The lock makes the check and the set of _started one step, so two hosts built at
            // once cannot both initialize the log.
            lock (_once)
            {
                if (!_started)
                {
                    // The app starts its log once, before any part runs.
                    X3Log.Initialize();
                    _started = true;
                }
            }

            // Kept apart from the component folder, so the files a test writes are not in the
            // folder the host loads components from.
            Files = Path.Combine(Path.GetTempPath(), "x3vi-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Files);
            Directory.CreateDirectory(_components);
            // The design assembly is located through a type it defines. Copying it into the
            // component folder is how the host's only component location gets its exports.
            var design = typeof(MEFPerformanceCache).Assembly.Location;
            File.Copy(design, Path.Combine(_components, Path.GetFileName(design)));

            Client = new FolderClient();
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_components, true, false)) });
            // Both values go in before the cache is asked for. The tests check that the cache's
            // Client is this same FolderClient instance.
            var batch = new CompositionBatch();
            batch.AddExportedValue<IClient>(Client);
            batch.AddExportedValue<IX3Editor>(new Editor());
            _host.Compose(batch);
            Cache = _host.GetExportedValue<MEFPerformanceCache>();
        }

        public string Files { get; }

        public IClient Client { get; }

        public MEFPerformanceCache Cache { get; }

        /// <summary>
        /// WriteAllText replaces an existing file, so writing the same name twice leaves only the
        /// second text. The returned path is the full one the parser is given.
        /// </summary>
        public string Write(string name, string text)
        {
            string path = Path.Combine(Files, name);
            File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            _host.Dispose();
            // Each folder is deleted on its own. An IOException or UnauthorizedAccessException,
            // for example from a file still held open, is swallowed, so a failed delete neither
            // fails the test nor skips the other folder.
            foreach (var directory in new[] { Files, _components })
            {
                try
                {
                    Directory.Delete(directory, true);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        /// <summary>The editor: its "Motor" table names the first port; other services are the helpers' stub's.</summary>
        private sealed class Editor : StubX3Localization, IX3Editor
        {
            /// <summary>
            /// Only resource "Motor" with key "PortOne" has text, "Port 1"; every other lookup
            /// returns null.
            /// </summary>
            string IX3Editor.GetLocalizedString(string resource, string key)
            {
                return resource == "Motor" && key == "PortOne" ? "Port 1" : null;
            }
        }

        /// <summary>The launcher client (092's): only its file system side is asked, over plain paths.</summary>
        private sealed class FolderClient : IClient
        {
            /// <summary>
            /// Paths come back as given, so the full paths from Write are used directly.
            /// </summary>
            public string AbsolutizePath(string path) { return path; }
            public Stream OpenRead(string path) { return File.OpenRead(path); }
            public bool FileExists(string path) { return File.Exists(path); }
            /// <summary>
            /// The cached check is a fresh File.Exists as well, so a file written after an earlier
            /// check is seen.
            /// </summary>
            public bool FileExistsCached(string path) { return File.Exists(path); }
            /// <summary>
            /// new Uri needs an absolute path here; a relative one throws UriFormatException.
            /// </summary>
            public Uri GetUriForFileRead(string path) { return new Uri(path); }
            /// <summary>
            /// Handlers are accepted and dropped, so none of these events ever fires.
            /// </summary>
            public event EventHandler<ServerShutdownArgs> OnServerShutdown { add { } remove { } }
            public event EventHandler<GetMainMenuArgs> OnGetMainMenu { add { } remove { } }
            public event EventHandler<OpenFileFromShellArgs> OnOpenFileFromShell { add { } remove { } }
            public event EventHandler<FileDialogFinishedEventArgs> OnFileDialogFinished { add { } remove { } }
            public void StartShutdown() { }
            public void Dispose() { }
            /// <summary>
            /// Requests, polling, the web server and the dialogs throw NotSupportedException, so a
            /// view that reaches them fails the test at once instead of waiting for a reply.
            /// </summary>
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler) { throw new NotSupportedException(); }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) { throw new NotSupportedException(); }
            public void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState, bool responseCanBeOnAnyThread) { throw new NotSupportedException(); }
            public void CreatePollingRequest(string pollingRequestID, string ipAddress, TimeSpan interval, ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState) { throw new NotSupportedException(); }
            public void RemovePollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public void StartPollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public void StopPollingRequest(string pollingRequestID) { throw new NotSupportedException(); }
            public Uri GetUriForWebserver(string path) { throw new NotSupportedException(); }
            public void PromptForStorageName(X3PromptForStorageNameOptions options, X3PromptForStorageNameComplete promptComplete) { throw new NotSupportedException(); }
            public string ComputeInitialDirectory(string initialInitialDirectory) { throw new NotSupportedException(); }
            public string ComputeInitialDirectoryOrGuaranteedFallback(string initialInitialDirectory) { throw new NotSupportedException(); }
        }
    }
}
