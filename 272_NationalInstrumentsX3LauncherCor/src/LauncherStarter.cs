/*
 * Sets up and runs the launcher's local servers and the out-of-browser Silverlight front end. The
 * constructor picks two free loopback ports, or takes config overrides, and writes the ports, a
 * fresh shared secret, the root directory and a case-sensitivity flag into communication files. It
 * then builds the web server, launcher service, brick server service and socket server and wires
 * them together. Start must come after construction: it rebuilds the out-of-browser folder,
 * patches its index page, starts each server on its own thread and may watch for a marker file
 * from the Silverlight side. The other public methods broadcast messages to clients through the
 * socket server.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Communication.SocketServer;
using NationalInstruments.X3.LauncherBase;
using NationalInstruments.X3.LauncherCore;
using NationalInstruments.X3.LauncherService;
using NationalInstruments.X3.ServerInterfaces;
using NationalInstruments.X3.Shared;
using static NationalInstruments.X3.Shared.X3Log;
using NationalInstruments.X3.WebServer;

namespace NationalInstruments.X3.LauncherCore
{
    /// <summary>
    /// Owns the launcher's server objects from construction until Dispose and forwards the socket
    /// server's shutdown notification to its own subscribers.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification="TODO")]
    public class LauncherStarter : IDisposable
    {
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<ShutdownEventArgs> OnShutdown;
        
        /// <summary>
        /// Set by Dispose(bool) and checked by ThrowIfDisposed, which only Start calls; the
        /// message-sending methods do not check it.
        /// </summary>
        bool _disposed;

        Service _service;

        BrickServerService.Core.Service _brickServerService;

        SocketServer _socketServer;

        WebServerService _webServer;

        /// <summary>
        /// Ports are kept as strings because they are written into the XML config file and handed
        /// to the server constructors in that form.
        /// </summary>
        string _socketServerPort;
        string _webServerPort;

        /// <summary>
        /// Set by MonitorForSilverlightLaunchPrep on the calling thread before the monitor thread
        /// starts, and read afterwards by that thread.
        /// </summary>
        string _silverlightLaunchedPath;

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods", Justification="Go away")]
        public event EventHandler SilverlightFailedToLaunchEvent;

        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification="No, I really want lower")]
        public LauncherStarter(string crashReportPath)
        {
            // The web port scan excludes the socket port, so with no overrides the two ports
            // always differ. For example, if 58400 is free the socket server gets it and the web
            // server starts its scan at 58401.
            _socketServerPort = GetOpenPort();
            _webServerPort = GetOpenPort(_socketServerPort);

            // The overrides are applied after both scans, so a configured port replaces the
            // scanned one without being checked for availability.
            if (!string.IsNullOrEmpty(ConfigTokens.Singleton.SocketServerPortOverride))
            {
                _socketServerPort = ConfigTokens.Singleton.SocketServerPortOverride;
            }

            if (!string.IsNullOrEmpty(ConfigTokens.Singleton.WebServerPortOverride))
            {
                _webServerPort = ConfigTokens.Singleton.WebServerPortOverride;
            }

            
            var legacyConfigPath = Helpers.GetAndEnsurePathToPrefsFile("MindstormsEV3.ini");
            // Created only when missing, as a Tokens element with no attributes, so an existing
            // file and its settings are left alone.
            if (!File.Exists(legacyConfigPath))
            {
                File.WriteAllText(legacyConfigPath, "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\n/>");
            }

            var releaseIniPath = LauncherHelpers.IniFilePath;

            if (File.Exists(releaseIniPath))
            {
                // NOTE: HIGHLY BASH - the 40566762-4CB3-4726-AC48-40723862C499 is just an arbitrary guid that is needed in order to stop VBS from getting
                // options from the wrong x3ini file - due to multiple processes with the same name running
                var copyOfRelaseIniPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3ini_40566762-4CB3-4726-AC48-40723862C499");
                // The copy overwrites the previous launch's copy. The read-only flag is cleared
                // afterwards because File.Copy keeps the source's attributes, and overwriting a
                // read-only destination on the next launch would throw.
                File.Copy(releaseIniPath, copyOfRelaseIniPath, true);
                var attr = File.GetAttributes(copyOfRelaseIniPath);
                if (attr.HasFlag(FileAttributes.ReadOnly))
                {
                    File.SetAttributes(copyOfRelaseIniPath, attr & ~FileAttributes.ReadOnly);
                }
            }

            var configPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3config_40566762-4CB3-4726-AC48-40723862C499");
            
            // NOTE: HIGHLY BASH - the 40566762-4CB3-4726-AC48-40723862C499 is just an arbitrary guid that is needed in order to stop VBS from getting
            // options from the wrong x3config file - due to multiple processes with the same name running

            var caseSensitivity = false;

            // The executable path is probed in all upper case and all lower case. If either form
            // is not found, the file system is treated as case-sensitive; on a case-insensitive
            // volume both forms resolve to the same file.
            if (!File.Exists(Application.ExecutablePath.ToUpperInvariant()) || !File.Exists(Application.ExecutablePath.ToLowerInvariant()))
            {
                caseSensitivity = true;
            }

            // The same Guid is written into the config file and passed to the SocketServer
            // constructor below, and it is new on every construction.
            var sharedSecret = Guid.NewGuid();

            // SecurityElement.Escape turns quotes, ampersands and angle brackets into XML
            // entities, so paths or overrides containing them still form valid attribute values. A
            // null crash report path is written as an empty attribute. The Guid and bool need no
            // escaping, and the bool is written as True or False.
            var socketServerConfig = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n<Tokens\r\nSocketServerPort=\"" + System.Security.SecurityElement.Escape(_socketServerPort) + "\"\r\nSocketServerSharedSecret=\"" + sharedSecret + "\"\r\nWebServerPort=\"" + System.Security.SecurityElement.Escape(_webServerPort) + "\"\r\nRootDirectoryAbsolutePath=\"" + System.Security.SecurityElement.Escape(LauncherHelpers.RootDirectory) + "\"\r\nInstallationLocationIsCaseSensitive=\"" + caseSensitivity + "\"\r\nCrashReportPath=\"" + System.Security.SecurityElement.Escape(crashReportPath ?? string.Empty) + "\"\r\n/>";
            File.WriteAllText(configPath, socketServerConfig);

            // NOTE: HIGHLY BASH - the 40566762-4CB3-4726-AC48-40723862C499 is just an arbitrary guid that is needed in order to stop VBS from getting
            // options from the wrong x3config file - due to multiple processes with the same name running
            var rootDirectoryPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3rootDirectory_40566762-4CB3-4726-AC48-40723862C499");
            File.WriteAllText(rootDirectoryPath, LauncherHelpers.RootDirectory);

            _disposed = false;

            // The web server is built first because the launcher Service takes it as a constructor
            // argument and is later registered as one of its plugins.
            _webServer = new WebServerService(_webServerPort, LauncherHelpers.AbsolutizePath(Pseudopaths.WebServerDirectory));

            _service = new Service(_webServer);
            _service.WebServerPort = _webServerPort;

            _brickServerService = new BrickServerService.Core.Service();

            _socketServer = new SocketServer(_socketServerPort, sharedSecret);
            // Both services are registered before CreateSerializers, which runs once after all
            // registrations.
            _socketServer.RegisterServer(_service);
            _socketServer.RegisterServer(_brickServerService);

            _socketServer.CreateSerializers();

            _webServer.RegisterPlugin(_service);
            // Subscribed last, once every server is wired. Shutdown notifications are then relayed
            // through SocketServer_OnShutdown.
            _socketServer.OnShutdown += SocketServer_OnShutdown;
        }

        /// <summary>
        /// Scans upward from 58400, skipping ports listed in allocatedPorts and any port where
        /// starting a loopback TcpListener throws SocketException. With allocatedPorts {"58400"},
        /// 58400 is skipped and 58401 is tried first. The listener is stopped at once, so the port
        /// is only known to be free at the moment of the check. The loop has no upper bound.
        /// </summary>
        static string GetOpenPort(params string[] allocatedPorts)
        {
            int potentialPort = 58400;
            bool found = false;
            int asPort = potentialPort - 1;
            while (!found)
            {
                asPort++;
                if (allocatedPorts.Contains(asPort.ToString(CultureInfo.InvariantCulture)))
                {
                    continue;
                }

                try
                {
                    TcpListener tcplistener = new TcpListener(IPAddress.Loopback, asPort);
                    tcplistener.Start();
                    tcplistener.Stop();
                    found = true;
                }
                catch (SocketException)
                {
                }
            }

            return asPort.ToString(CultureInfo.InvariantCulture);
        }

        void SocketServer_OnShutdown(object sender, ShutdownEventArgs e)
        {
            // The delegate is copied to a local first so that an unsubscription on another thread
            // between the null check and the call cannot leave a null handler.
            var handler = OnShutdown;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        /// <summary>
        /// The path is recomputed on each read. On Mac it is under the personal folder's
        /// Library/Application Support; elsewhere it is under local application data. Both then
        /// continue through Microsoft/Silverlight/OutOfBrowser and the app folder, whose name
        /// matches the AppID in the metadata file.
        /// </summary>
        static string OOBDirectory
        {
            get
            {
                string path;
                if (Helpers.IsMac)
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    path = Path.Combine(path, "Library");
                    path = Path.Combine(path, "Application Support");
                }
                else
                {
                    path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }

                path = Path.Combine(path, "Microsoft");
                path = Path.Combine(path, "Silverlight");
                path = Path.Combine(path, "OutOfBrowser");
                path = Path.Combine(path, "___ev3.launcher.example");

                return path;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OOB", Justification = "TODO")]
        public static string OOBIndex
        {
            get
            {
                return Path.Combine(OOBDirectory, "index.html");
            }
        }

        /// <summary>
        /// Writes a key=value metadata file into the out-of-browser folder. It uses
        /// Encoding.Unicode, which is UTF-16 little-endian with a byte order mark, and replaces any
        /// existing file.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "No")]
        void CreateMetadataFile(string oobDirectory)
        {
            var metadataPath = Path.Combine(oobDirectory, "metadata");
            var appString = "LaunchPath=index.html\r\n" +
                "TrimmedSourceDomain=localhost\r\n" +
                "TrimmedTitle=X3 App...\r\n" +
                "TrimmedName=X3 App...\r\n" +
                "ElevatedPermissions=2147483647\r\n" +
                "EnableGPUAcceleration=False\r\n" +
                "WindowStyle=0\r\n" +
                "WindowStartupLocation=0\r\n" +
                "WindowTop=0\r\n" +
                "WindowLeft=0\r\n" +
                "WindowWidth=800\r\n" +
                "WindowHeight=600\r\n" +
                "SourceDomain=localhost\r\n" +
                "OriginalSourceUri=http://localhost/mindstorms/ev3.xap\r\n" +
                "FinalAppUri=http://localhost/mindstorms/ev3.xap\r\n" +
                "RuntimeVersion=4.0.50401.0\r\n" +
                "AppID=___ev3.launcher.example\r\n" +
                "Description=X3 Application\r\n" +
                "Title=X3 Application\r\n" +
                "Name=X3 Application\r\n";

            File.WriteAllText(metadataPath, appString, Encoding.Unicode);
        }

        public void Start()
        {
            ThrowIfDisposed();

            // This sets the variable for the current process only, and child processes started
            // afterwards inherit it.
            Environment.SetEnvironmentVariable("SLLAUNCHWINDOW", "1");

            if (!Directory.Exists(OOBDirectory))
            {
                Directory.CreateDirectory(OOBDirectory);
            }

            // The folder is emptied first because the File.Copy calls below do not overwrite and
            // would throw on files left from an earlier launch. Only top-level files are deleted;
            // subdirectories stay.
            var existingOOBFiles = Directory.EnumerateFiles(OOBDirectory).ToList();
            foreach (var file in existingOOBFiles)
            {
                File.Delete(file);
            }

            var sourceDirectory = LauncherHelpers.AbsolutizePath(Pseudopaths.OOBResourcesDirectory);
            var platformDirectory = Path.Combine(sourceDirectory, Helpers.IsMac ? Pseudopaths.MacFolderName : Pseudopaths.WindowsFolderName);
            var silverlightSourceDirectory = LauncherHelpers.AbsolutizePath(Pseudopaths.SilverlightOOBResourcesDirectory);

            // Files come from the shared resource directory, the Mac or Windows subfolder, and the
            // Silverlight resource directory, all flattened into one folder. A file name present
            // in two of them makes the second copy throw IOException. Mac .DS_Store files are
            // skipped.
            var files = Directory.GetFiles(sourceDirectory).ToList();
            files.AddRange(Directory.GetFiles(platformDirectory));
            files.AddRange(Directory.GetFiles(silverlightSourceDirectory));
            foreach (var file in files)
            {
                if (!Path.GetFileName(file).Equals(".DS_Store", StringComparison.Ordinal))
                {
                    var destinationFile = Path.Combine(OOBDirectory, Path.GetFileName(file));
                    File.Copy(file, destinationFile);
                }
            }

            // OOBIndex must already have been copied in from one of the resource directories.
            // Otherwise this read throws FileNotFoundException.
            var oobIndexHTML = File.ReadAllText(OOBIndex);
            var errorMessage = LauncherCrashManager.LaunchFailureErrorStringsAndWebpage;
            // Item1 supplies the message text, with newlines turned into br tags for HTML, and
            // Item3 is used both in the sentence and as the button label. The button calls
            // window.external.PluginFailed from the hosting page.
            var errorMessageLabel = "The message that would be here in an error message is shown on the next line.\n"
                + "<br/>"
                + "If you clicked on a project you may be able to play \n"
                + "in Offline Project Build Mode from the File Menu>Settings \n"
                + "while you use the " + errorMessage.Item3 + " buttons below\n"
                + "to try to resolve this issue<br/><br/><br/>"
                + errorMessage.Item1.Replace("\n", "<br/>")
                + "<br/><br/>"
                + "<input type=\"button\" value=\"    " + errorMessage.Item3 + "    \" onclick=\"window.external.PluginFailed()\" />";

            // Every occurrence of the placeholder token in the copied index page is replaced by
            // the generated error block, and the page is written back in place.
            oobIndexHTML = oobIndexHTML.Replace("{103C6846-495E-4FF3-B985-EDDD40FE4956}", errorMessageLabel);
            File.WriteAllText(OOBIndex, oobIndexHTML);

            CreateMetadataFile(OOBDirectory);

            // Any marker file left from an earlier run is removed before any server starts, so the
            // monitor thread cannot mistake it for a fresh launch.
            MonitorForSilverlightLaunchPrep();

            (new Thread(_service.Start)
            {
                Name = "Service"
            }).Start();

            (new Thread(_brickServerService.Start)
            {
                Name = "BrickServerService"
            }).Start();

            (new Thread(_socketServer.Start)
            {
                Name = "SocketServer"
            }).Start();

            (new Thread(_webServer.Start)
            {
                Name = "Webserver"
            }).Start();

            // A negative setting disables monitoring. With zero, the monitor thread's loop never
            // runs and the failure event is raised immediately.
            if (ConfigTokens.Singleton.SecondsToGiveSilverlightToLaunch >= 0)
            {
                (new Thread(MonitorForSilverlightLaunch)
                {
                    Name = "MonitorForSilverlightLaunch"
                }).Start();
            }
        }

        /// <summary>
        /// Resolves the marker file path once and deletes any existing file.
        /// </summary>
        void MonitorForSilverlightLaunchPrep()
        {
            _silverlightLaunchedPath = Helpers.GetAndEnsurePathToLauncherCommincationFile("x3silverlightLaunched_40566762-4CB3-4726-AC48-40723862C499");

            if (File.Exists(_silverlightLaunchedPath))
            {
                File.Delete(_silverlightLaunchedPath);
            }
        }

        /// <summary>
        /// Checks once per second, after each sleep, for the marker file. With a limit of 5 and the
        /// file appearing during the third sleep, it logs "within 3 seconds", deletes the file and
        /// returns without raising the event. If the limit passes, SilverlightFailedToLaunchEvent
        /// is raised with a null sender and null args on this background thread.
        /// </summary>
        void MonitorForSilverlightLaunch()
        {
            int sleptTimes = 0;
            for (sleptTimes = 0; sleptTimes < ConfigTokens.Singleton.SecondsToGiveSilverlightToLaunch; sleptTimes++)
            {                
                Thread.Sleep(1000);
                if (File.Exists(_silverlightLaunchedPath))
                {
                    DebugLog.WriteLine("Silverlight side launched within " + (sleptTimes + 1) + " seconds");
                    File.Delete(_silverlightLaunchedPath);
                    return;
                }
            }
            
            DebugLog.WriteLine("Silverlight side failed to launch within " + ConfigTokens.Singleton.SecondsToGiveSilverlightToLaunch + " seconds");

            var handler = SilverlightFailedToLaunchEvent;
            if (handler != null)
            {
                handler(null, null);
            }
        }

        public Service LauncherService
        {
            get
            {
                return _service;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "filename", Justification = "TODO")]
        public void OpenFileFromDisk(string filename)
        {
            // Each of these methods builds one message and broadcasts it through the socket server
            // to all connected clients. It returns without waiting for any reply.
            OpenFileFromShellMessage message = new OpenFileFromShellMessage();
            message.Filename = filename;
            _socketServer.SendMessageToClients(message);
        }

        public void FileDialogFinished(IEnumerable<string> files, bool canceled)
        {
            FileDialogFinishedMessage message = new FileDialogFinishedMessage();
            // A null file list sends an empty Files collection rather than failing.
            if (files != null)
            {
                message.Files.AddRange(files);
            }
            message.Canceled = canceled;
            _socketServer.SendMessageToClients(message);
        }

        public void ShutdownServer()
        {
            ServerShuttingDownMessage message = new ServerShuttingDownMessage();
            _socketServer.SendMessageToClients(message);
        }

        public void GetMainMenu()
        {
            GetMainMenuMessage message = new GetMainMenuMessage();
            _socketServer.SendMessageToClients(message);
        }

        public void NotifyMenuClicked(string menuTag)
        {
            MenuItemSelectedMessage message = new MenuItemSelectedMessage();
            message.SelectedItemTag = menuTag;
            _socketServer.SendMessageToClients(message);
        }

        ~LauncherStarter()
        {
            // On finalization only the flag is set; the managed services are not touched because
            // they may already have been finalized.
            Dispose(false); 
            return;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call with disposing true disposes both services and stops the web server.
        /// Later calls, or a call after finalization, skip that work. The socket server is not
        /// touched here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)    
                {
                    _service.Dispose();
                    _brickServerService.Dispose();
                    _webServer.Stop();     
                }       
            }
            _disposed = true;
        } 

        /// <summary>
        /// Checks to see if file that exists on disk when
        /// distributing the education version of the software.
        /// </summary>
        /// <returns>True if the education version of the software is running, otherwise false</returns>
        public static bool DetermineIfEducationBasedOnResourceFileExistence()
        {
            // The check is delegated entirely to LauncherHelpers.IsEducation.
            return LauncherHelpers.IsEducation;
        }        
    }

    /// <summary>
    /// A delegate taking an Action, for callers that need to pass work to be run.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "No")]
    public delegate void InvokeDelegate(Action action);
}
