/*
 * Runs a Vivado Tcl shell as a child process and exchanges line-based commands with it over a
 * loopback TCP socket. Start opens a listener on a system-chosen port, launches the shell with a
 * client script and that port as arguments, waits up to TcpTimeout for the script to connect back,
 * and then sources the script for the given core type; SendCommand works only after that. Each
 * command is one ASCII line, and its reply is one socket read, which TclProtocolHelpers checks for
 * the error and OK tokens. Start, Shutdown and IsConnected serialize on one lock. Teardown closes
 * client, listener and process, optionally deleting the per-run working directory. ProcessHelper
 * launches the shell and can kill its process tree through a batch file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using Directory = System.IO.Directory;

using LongPath = NationalInstruments.Core.IO.LongPath;
using LongPathDirectory = NationalInstruments.Core.IO.LongPathDirectory;
using System.Threading;
using NationalInstruments.Fpga.IP;
using NationalInstruments.Fpga.Platform;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    internal class CoreGenTclProcess : ICoreGenTclProcess
    {
        /// <summary>
        /// TCP timeout value in milliseconds.
        /// </summary>
        public const Int32 TcpTimeout = 360000;

        /// <summary>
        /// TCP buffer size in bytes.
        /// </summary>
        public const Int32 BufferSize = 4096;

        /// <summary>
        /// String EOL used for messaging.
        /// </summary>
        private const String EOL = "\n";

        /// <summary>
        /// Reused by every SendCommand read, so each reply is limited to BufferSize bytes; it is
        /// decoded into a new string before SendCommand returns.
        /// </summary>
        private readonly Byte[] _readBuffer = new Byte[BufferSize];

        private readonly String _deviceFamily;

        private readonly String _coreTypeId;

        /// <summary>
        /// Guards Start, Shutdown and IsConnected so that setup and teardown of the listener,
        /// process and client do not interleave.
        /// </summary>
        private readonly Object _processLock = new object();

        private ProcessHelper _process;

        private String _workingDirectory;

        /// <summary>
        /// Set only after the process has started, so ShutdownProcess waits on or kills only a
        /// process that was actually launched.
        /// </summary>
        private Boolean _processStarted;

        private TcpListener _listener;
        /// <summary>
        /// Port chosen by the listener in Start; ShellArguments hands it to the Tcl script, so it
        /// must be assigned before the process is created.
        /// </summary>
        private Int32 _port;
   
        private TcpClient _client;
        private readonly CompileCancellationToken _cancellationToken;

        /// <summary>
        /// Gets the program files directory in which the IP support files are installed.
        /// </summary>
        public static string GetXilinxIPSupportFilesPath()
        {
            // Root folder for the client script, each core's Tcl file and the kill batch file.
            return LongPath.Combine(EnvironmentServices.Instance.InstallationDir, "DspDiagram", "CoreGenSupport");
        }

        /// <summary>
        /// Constructs a new instance.
        /// </summary>
        /// <param name="deviceFamily">The part family of the target device (from targetInfo).</param>
        /// <param name="coreTypeId">The type ID of the core to connect.</param>
        /// <param name="cancellationToken">The token used to cancel the compile.</param>
        public static CoreGenTclProcess CreateCoreGenTclProcess(String deviceFamily, String coreTypeId, CompileCancellationToken cancellationToken)
        {
            return new CoreGenTclProcess(deviceFamily, coreTypeId, cancellationToken);
        }

        private CoreGenTclProcess(String deviceFamily, String coreTypeId, CompileCancellationToken cancellationToken)
        {
            _coreTypeId = coreTypeId;
            _cancellationToken = cancellationToken;
            _deviceFamily = deviceFamily;
        }

        /// <summary>
        /// Errors from stopping the listener are swallowed so that teardown can go on to the
        /// process.
        /// </summary>
        private void ShutdownListener()
        {
            if (_listener != null)
            {
                try
                {
                    _listener.Stop();
                }
                catch (SocketException)
                {
                }
                _listener = null;
            }
        }

        /// <summary>
        /// Gives a started process five seconds to exit on its own, then kills its whole tree with
        /// a 60-second limit, and only then releases the Process object.
        /// </summary>
        private void ShutdownProcess()
        {
            if (_process != null)
            {
                if (_processStarted)
                {
                    if (!_process.WaitForExit(5000))
                    {
                        _process.KillProcessTree(60000);
                    }
                    _processStarted = false;
                }
                _process.Close();
                _process = null;
            }
        }

        private void ShutdownClient()
        {
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
        }

        private String ShellPath
        {
            get { return VivadoToolchainServiceProvider.Service.TclShellExePath; }
        }

        private String ShellArguments
        {
            get
            {
                var args = "-mode tcl -source";
                var portStr = _port.ToString(System.Globalization.CultureInfo.InvariantCulture);

                // Produces -mode tcl -source "<script>" -tclargs <port>, for example ending in
                // -tclargs 50123; the script path is quoted so that spaces in it survive.
                args = String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} \"{1}\"", args, ScriptPath);
                args += (" -tclargs " + portStr);

                return (args);
            }
        }

        private String ScriptPath
        {
            get { return LongPath.Combine(GetXilinxIPSupportFilesPath(), "common", "tcl", @"CoreGenTclProtocolClientVivado.tcl"); }
        }

        public void Start()
        {
            TclLog.Print("Start");
            lock (_processLock)
            {
                TclLog.Print("TclProcess.Start; ENTER LOCK");
                try
                {
                    if (!VivadoToolchainServiceProvider.Service.IsXilinxToolChainInstalled)
                    {
                        throw new InvalidOperationException(
                            "Can't find local Xilinx tool chain. Check your Xilinx tools installation.");
                    }

                    // Port 0 lets the system pick a free loopback port, which is read back from
                    // LocalEndpoint; the backlog of 1 admits the single script connection.
                    _listener = new TcpListener(IPAddress.Loopback, 0);
                    _listener.Start(1);
                    _port = ((IPEndPoint)_listener.LocalEndpoint).Port;

                    // Each run gets its own directory with a random name prefixed by the core type
                    // id, so concurrent processes do not share working files; ShutdownCore deletes
                    // it when logs are not kept.
                    _workingDirectory = LongPath.Combine(
                        EnvironmentServices.Instance.LabVIEWFpgaWorkingDirectory,
                        "iptemp", "GMRD_TCL", _coreTypeId + "_" + LongPath.GetRandomFileName());

                    LongPathDirectory.CreateDirectory(_workingDirectory);

                    // ShellArguments is read here and embeds _port, so this line must come after
                    // the listener setup.
                    _process = new ProcessHelper(ShellPath, ShellArguments) { StartInfo = { WorkingDirectory = _workingDirectory } };
                    _process.StartInfo.EnvironmentVariables["XILINX_LOCAL_USER_DATA"] = "no";
                    _process.Start();
                    _processStarted = true;

                    // wait for a connection to be made
                    Int32 timeout = TcpTimeout;
                    // Polls every 250 ms and checks for cancellation after each sleep. Starting
                    // from 360000, the loop runs until timeout reaches -250, about 1441 sleeps. A
                    // pending connection breaks out early with timeout still non-negative, which
                    // selects the accept branch.
                    while (timeout >= 0)
                    {
                        if (_listener.Pending())
                        {
                            break;
                        }

                        Thread.Sleep(250);
                        timeout -= 250;

                        _cancellationToken.ThrowIfCanceled();
                    }

                    if (timeout >= 0)
                    {
                        _client = _listener.AcceptTcpClient();
                    }
                    else
                    {
                        throw new TimeoutException(
                            "Timed out while connecting to Xilinx TCL process. Check that all support scripts are installed/deployed.");
                    }

                    // Matches the socket buffers to BufferSize, the most that SendCommand writes
                    // or reads at once.
                    _client.ReceiveBufferSize = BufferSize;
                    _client.SendBufferSize = BufferSize;

                    var path = LongPath.Combine(GetXilinxIPSupportFilesPath(), "Actors", _coreTypeId, "tcl", _coreTypeId + ".tcl");
                    // Loads the per-core script, for example Actors\FIR7\tcl\FIR7.tcl for core
                    // type FIR7. The braces stop Tcl from substituting inside the path. An error
                    // or a non-OK reply throws, which runs the cleanup in the catch below.
                    TclProtocolHelpers.ThrowIfError(SendCommand("EVAL source {" + path + "}"));
                }
                catch (Exception e)
                when(e.ShouldExceptionBeCaught())
                {
                    TclLog.Print("TclProcess.Start; EXCEPTION\r\nTHREAD: {0}\r\n\r\nEXCEPTION: {1}",
						Thread.CurrentThread.ManagedThreadId,
                        e);

                    // If this is a cancellation exception, we should clear log files, otherwise they can interfere with future compiles
                    var keepLogFiles = !(e is OperationCanceledException);
                    // Calls ShutdownCore directly because the lock is already held, tearing down
                    // whatever was created before the exception is rethrown.
                    ShutdownCore(keepLogFiles);
                    throw;
                }
                finally
                {
                    TclLog.Print("TclProcess.Start; EXIT LOCK");
                }
            }
        }

        /// <summary>
        /// Closes the client first, then the listener, then the process; a failure to delete the
        /// working directory is logged and not rethrown.
        /// </summary>
        private void ShutdownCore(Boolean keepLogFiles)
        {
            TclLog.Print("TclProcess.ShutdownCore;\r\nTHREAD: {0}\r\nKEEP LOG FILES: {1}", 
				Thread.CurrentThread.ManagedThreadId, 
				keepLogFiles);

            ShutdownClient();
            ShutdownListener();
            ShutdownProcess();

            if (!keepLogFiles)
            {
                try
                {
                    LongPathDirectory.Delete(_workingDirectory, true);
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    TclLog.Print("TclProcess.ShutdownCore; ERROR\r\nTHREAD: {0}\r\nEXCEPTION:\r\n\r\n{1}",
						Thread.CurrentThread.ManagedThreadId,
						e);
                }
            }
        }

        public void Shutdown(Boolean keepLogFiles)
        {
            lock (_processLock)
            {
                TclLog.Print("TclProcess.Shutdown; ENTER LOCK\r\nTHREAD: {0}", Thread.CurrentThread.ManagedThreadId);
                ShutdownCore(keepLogFiles);
            }
            TclLog.Print("TclProcess.Shutdown; EXIT LOCK\r\nTHREAD: {0}", Thread.CurrentThread.ManagedThreadId);
        }

        public Boolean IsConnected
        {
            get
            {
                lock (_processLock)
                {
                    // Reports connected only when the process, listener and client all exist and
                    // the client socket still says it is connected; SendCommand checks this before
                    // each command.
                    return (_process != null && _listener != null && _client != null && _client.Connected);
                }
            }
        }

        public String SendCommand(String command)
        {
            TclLog.Print("SendCommand({0})", command);

            if (!IsConnected)
            {
                TclLog.Print("SendCommand THROW Not connected");
                throw new InvalidOperationException("Illegal TCL API call: must connect before trying to send command.");
            }

            // The command is sent as one ASCII line ending in a newline, and the size limit counts
            // that newline, so a 4095-character command fits and a 4096-character one throws.
            var buffer = Encoding.ASCII.GetBytes(command + EOL);

            if (buffer.Length > BufferSize)
            {
                TclLog.Print("SendCommand THROW command too long");
                throw new ArgumentException(
                    "TCL command must not exceed " + BufferSize.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                    " bytes.");
            }

            // Cancellation is checked after the write and after the read, not during either
            // blocking call, each of which can wait up to TcpTimeout.
            var stream = _client.GetStream();
            stream.WriteTimeout = TcpTimeout;
            stream.Write(buffer, 0, buffer.Length);
            _cancellationToken.ThrowIfCanceled();

            stream.ReadTimeout = TcpTimeout;
            // A single Read returns whatever arrived in that call, up to 4096 bytes; zero bytes
            // give an empty string, which ThrowIfError rejects.
            var bytesRead = stream.Read(_readBuffer, 0, BufferSize);
            _cancellationToken.ThrowIfCanceled();

            return ((bytesRead > 0) ? Encoding.ASCII.GetString(_readBuffer, 0, bytesRead) : String.Empty);
        }
    }

    /// <summary>
    /// Process subclass that fixes hidden, non-shell start settings and adds a process-tree kill
    /// through a batch file.
    /// </summary>
    internal class ProcessHelper : Process
    {
        private readonly String _killBatchFile;

        public ProcessHelper(String exePath, String arguments)
        {
            _killBatchFile = LongPath.Combine(CoreGenTclProcess.GetXilinxIPSupportFilesPath(), "common",
                                             @"KillCoreGenProcess.bat");

            StartInfo.FileName = exePath;
            StartInfo.Arguments = arguments;
            // UseShellExecute must be false for the environment-variable edits made here and in
            // Start to reach the child process.
            StartInfo.UseShellExecute = false;
            StartInfo.CreateNoWindow = true;
            // Prevent Core Gen process from launching the user's XILINX.EXE in the %PATH%.
            StartInfo.EnvironmentVariables.Remove("XILINX");
        }

        /// <summary>
        /// Runs cmd /C "&lt;batch file&gt;" &lt;pid&gt; only while the process is still running,
        /// waits up to killTimeout for that command and kills the cmd process if it overruns.
        /// Returns whether the target process has exited.
        /// </summary>
        public Boolean KillProcessTree(Int32 killTimeout)
        {
            if (!HasExited)
            {
                var processIDString = Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
                var killStartInfo = new ProcessStartInfo("cmd", "/C " + '"' + _killBatchFile + '"' + " " + processIDString)
                {
                    UseShellExecute = false,
                    CreateNoWindow = true
                };

                TclLog.Print(String.Join(" ", "KillProcessTree()", "Name:", ProcessName, "Kill Command:", killStartInfo.FileName,
                    killStartInfo.Arguments));

                using (var killProcess = Process.Start(killStartInfo))
                {
                    // Process.Start can return null, in which case nothing is waited on.
                    if (killProcess != null)
                    {
                        killProcess.WaitForExit(killTimeout);
                        if (!killProcess.HasExited)
                        {
                            killProcess.Kill();
                        }
                    }
                }
            }

            return (HasExited);
        }
    }

    /// <summary>
    /// Parses replies from the Tcl client script, where an error line begins with ErrorToken and a
    /// success line begins with OkToken followed by " RESULT: ".
    /// </summary>
    public static class TclProtocolHelpers
    {
        public const String ErrorToken = @"***ERROR***";
        public const String OkToken = @"***OK***";
        public const String CallProcOpCode = @"CALLPROC";
        public const String EvalOpCode = @"EVAL";

        private static readonly String OkResultPrefix = OkToken + " " + "RESULT: ";

        /// <summary>
        /// Checks in order for a blank reply, an error line and a success line. An error line wins
        /// even when a success line is also present, and a reply with neither throws.
        /// </summary>
        public static void ThrowIfError(String response)
        {
            if (String.IsNullOrWhiteSpace(response))
            {
                throw new ArgumentException("Empty TCL proc response string.", nameof(response));
            }

            var error = ExtractError(response);
            if (!String.IsNullOrEmpty(error))
            {
                throw new ArgumentException("Error returned by TCL proc call: " + error, nameof(response));
            }

            Boolean isOk;
            ExtractResult(response, out isOk);
            if (!isOk)
            {
                throw new ArgumentException("Invalid TCL proc response string: " + response, nameof(response));
            }
        }

        public static String ExtractError(String response)
        {
            // In Multiline mode the line must start with the token and end with a carriage return
            // before its newline; for example, "***ERROR*** bad\r\n" yields " bad", leading space
            // included.
            var match = Regex.Match(response,
                                    @"^" + Regex.Escape(ErrorToken) + @"(.*)\r$",
								    RegexOptions.Multiline | RegexOptions.CultureInvariant);

            return (!match.Success ? String.Empty : match.Groups[1].Value);
        }

        public static String ExtractResult(String response, out Boolean isOk)
        {
			// Returns the text after the prefix on the first matching line, with trailing
			// whitespace, including a carriage return, trimmed; for example, "***OK*** RESULT:
			// 42\r\n" yields "42".
			var match = Regex.Match(response,
				@"^" + Regex.Escape(OkResultPrefix) + @"(.*)$",
				RegexOptions.Multiline | RegexOptions.CultureInvariant);

            isOk = match.Success;
            return (!isOk ? String.Empty : match.Groups[1].Value.TrimEnd());
        }

        /// <summary>
        /// Discards the success flag, so a missing result and an empty result both come back as an
        /// empty string.
        /// </summary>
        public static String ExtractResult(String response)
        {
            Boolean isOk;
            return (ExtractResult(response, out isOk));
        }
    }
}
