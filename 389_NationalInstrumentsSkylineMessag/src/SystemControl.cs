#define CODE_ANALYSIS
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using NationalInstruments.Skyline.MessageBus.Errors;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    ///     Provides control over functionality relevant to all code in the process.
    /// </summary>
    public static class SystemControl
    {
        /// <summary>
        /// All changes to this list and to _shuttingDown are made under a lock on the list itself.
        /// </summary>
        private static readonly List<Action> ShutdownActions = new List<Action>();
        /// <summary>
        /// The delegate is kept in a static field so the garbage collector cannot collect it while
        /// native code still holds the callback.
        /// </summary>
        private static NativeMethods.HandlerRoutine _handler;
        private static object _refCountLock = new object();
        private static long _refCount;
        private static bool _shuttingDown;
        private static readonly HashSet<string> AssemblyProbingDirectories = new HashSet<string>();

        /// <summary>
        ///     Registers an action to take when performing Skyline system control shutdown.
        /// </summary>
        /// <param name="action">Action to be taken at shutdown.</param>
        /// <remarks>All static objects that own connections to some external resource should call this method so
        /// that bus-level shutdown will gracefully clean up these resources.</remarks>
        public static void RegisterShutdownAction(Action action)
        {
            lock (ShutdownActions)
            {
                ShutdownActions.Add(action);
            }
        }

        /// <summary>
        ///     Install a custom Assembly Resolver.
        /// </summary>
        /// <remarks>
        ///     This method installs a custom Assembly Resolver that makes the startup path for Skyline services
        ///     is more like a .NET CoreCLR configuration. The Assembly Resolver will search for assemblies first in the same
        ///     working directory (like legacy Skyline services do) and then fallback to searching in the application directory
        ///     and then other probing directories that have also been previously defined by calling
        ///     <see cref="AddAssemblyProbingDirectory(string)" />.
        ///     This method probably should not be called by most users, instead see the Main() method of ServiceDriver.cs in the
        ///     Service Engine, or the unit tests for the Core libraries in Selenium for examples.
        /// </remarks>
        public static void InstallAssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomainOnAssemblyResolve;
            // The unhook is queued as a shutdown action, so it runs during PerformShutdownActions
            // in reverse order.
            RegisterShutdownAction(() => { AppDomain.CurrentDomain.AssemblyResolve -= CurrentDomainOnAssemblyResolve; });
        }

        /// <summary>
        ///     Initializes all static components needed for the Skyline system.
        /// </summary>
        /// <remarks>
        ///     This method should be called in all main() methods, once a setup file has been determined if needed.
        ///     Therefore, this method will setup the configuration needed to access a bus instance. This configuration may be
        ///     copied over, a machine id may be checked, a local bus instance may be started, etc. Subsequent calls to
        ///     SystemInit() may be made, and such calls should only alter the configuration in specific ways.
        /// </remarks>
        public static void Initialize()
        {
            Initialize(null, true);
        }

        /// <summary>
        ///     Initializes all static components needed for the Skyline system.
        /// </summary>
        /// <param name="id">Identification file for the connection that should be used to store the Configuration data.</param>
        /// <param name="enableFallbacks">
        ///     Indicates whether to include fallback configurations for scenarios where the configuration
        ///     is not yet ready.
        /// </param>
        /// <remarks>
        ///     This method should be called in all main() methods, once a setup file has been determined if needed.
        ///     Therefore, this method will setup the configuration needed to access a bus instance. This configuration may be
        ///     copied over, a machine id may be checked, a local bus instance may be started, etc. Subsequent calls to
        ///     SystemInit() may be made, and such calls should only alter the configuration in specific ways.
        /// </remarks>
        public static void Initialize(string id, bool enableFallbacks)
        {
            lock (_refCountLock)
            {
                // Each call adds one reference. Only the first call does the setup, and each call
                // must be matched by one Shutdown call.
                _refCount++;
                if (_refCount > 1)
                {
                    // already called once, nothing else to do
                    return;
                }

                lock (ShutdownActions)
                {
                    _shuttingDown = false;

                    _handler = ConsoleCtrlCheck;
                    if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                    {
                        NativeMethods.SetConsoleCtrlHandler(_handler, true);
                    }

                    AmqpConfigurationManager.Initialize(id, enableFallbacks);

                    // Because actions run in reverse, the connection shutdown registered here runs
                    // after anything registered later.
                    RegisterShutdownAction(AmqpConnectionManager.Shutdown);
                }
            }
        }

        /// <summary>
        ///     Called at the end of process execution to shutdown any components that are statically kept within shared
        ///     components.
        /// </summary>
        /// <remarks>
        ///     There is a bug with main thread shutdown. If no actions have yet been taken on the main thread in an Amqp
        ///     connection then main thread shutdown will not work correctly and instead a random background thread will
        ///     be used for shutdown.
        /// </remarks>
        public static void Shutdown()
        {
            lock (_refCountLock)
            {
                _refCount--;
                if (_refCount > 0)
                {
                    // still other active users, so don't shut down
                    return;
                }

                // The count is already decremented when this throws, so it stays negative and
                // later calls throw as well.
                if (_refCount < 0)
                {
                    throw new SkylineException("Shutdown called too many times",
                        SkylineErrorCodes.UnexpectedException);
                }

                PerformShutdownActions();
            }
        }

        /// <summary>
        ///     This unilaterally shuts down Skyline without checking for usages
        ///     This is here because there is an unfortunate bug where the Main thread is shut down instead of the correct thread.
        /// </summary>
        private static void PerformShutdownActions()
        {
            // The _shuttingDown check inside the lock makes sure the actions run once, even if
            // Shutdown and the console handler race.
            lock (ShutdownActions)
            {
                if (_shuttingDown)
                {
                    return;
                }

                _shuttingDown = true;
                // reverse actions to be done in opposite setup order
                ShutdownActions.Reverse();
                foreach (Action action in ShutdownActions)
                {
                    action();
                }

                ShutdownActions.Clear();

                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // remove handler
                    NativeMethods.SetConsoleCtrlHandler(null, false);
                }

                _handler = null;
            }
        }

        private static bool ConsoleCtrlCheck(NativeMethods.CtrlTypes ctrlType)
        {
            // This check is read without the lock; PerformShutdownActions checks again under the
            // lock.
            if (!_shuttingDown)
            {
                PerformShutdownActions();
            }

            // don't let exiting exit the process because we may cause an exception before orderly shutdown can complete
            return false;
        }

        /// <summary>
        ///     Sends a <see cref="NativeMethods.CtrlTypes.CTRL_C_EVENT" /> to the process specified by
        ///     its process id. This is useful when you start a console process and want to send it a CTRL_C_event for test
        ///     cleanup.
        /// </summary>
        /// <param name="processId">process id of process to send ctrl_c to</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", Justification = "for commented out code")]
        public static void FreeConsoleAndSendCtrlC(int processId)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // The calling process is detached from its own console and attached to the
                // target's, then ignores Ctrl+C itself. Group 0 sends the event to every process
                // on that console.
                NativeMethods.FreeConsole();
                NativeMethods.AttachConsole((uint) processId);
                NativeMethods.SetConsoleCtrlHandler(null, true);
                NativeMethods.GenerateConsoleCtrlEvent(NativeMethods.CtrlTypes.CTRL_C_EVENT, 0);
            }
        }

        /// <summary>
        ///     Adds a probing directory for Skyline managed assemblies.
        /// </summary>
        /// <param name="directory">Directory to add for probing Skyline managed assemblies in.</param>
        public static void AddAssemblyProbingDirectory(string directory)
        {
            // This set is not locked, so adding directories while an assembly resolve is running
            // can fail. A duplicate directory is silently ignored.
            AssemblyProbingDirectories.Add(directory);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization", "CA1305:Specify IFormatProvider", Justification = "Suppressed to enable code analysis ruleset.  Evaluate and potentially fix.")]
        private static Assembly CurrentDomainOnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Just grab the first part of the Assembly name to keep it succinct (otherwise it includes up to the Public Key Token)
            string assemblyDllName = args.Name.Split(',').First() + ".dll";

            // Look in the resolve event's requesting assembly's directory
            if (args.RequestingAssembly != null)
            {
                string requestingAssemblyPath = Path.GetDirectoryName(args.RequestingAssembly.Location);
                if (requestingAssemblyPath != null)
                {
                    string requestingAssemblyDirectory = Path.Combine(requestingAssemblyPath, assemblyDllName);
                    if (File.Exists(requestingAssemblyDirectory))
                    {
                        return Assembly.LoadFile(requestingAssemblyDirectory);
                    }
                }
            }

            // Look in the shared Skyline Application Directory
            string applicationDirectory = Path.Combine(SkylinePathConstants.ApplicationDirectory, assemblyDllName);
            // The search order is the requesting assembly's folder, then the application folder,
            // then the added probing directories in set order.
            if (File.Exists(applicationDirectory))
            {
                return Assembly.LoadFile(applicationDirectory);
            }

            // Look in any other directories, like the one used for testing
            foreach (string other in AssemblyProbingDirectories)
            {
                string path = Path.Combine(other, assemblyDllName);
                if (File.Exists(path))
                {
                    return Assembly.LoadFile(path);
                }
            }

            // Unable to manually load this assembly
            string assemblyResolveErrorMessage = string.Format("Unable to manually locate Assembly '{0}'", args.Name);
            if (args.RequestingAssembly != null)
            {
                assemblyResolveErrorMessage += string.Format(" referenced by {0}", args.RequestingAssembly.FullName);
            }

            // A failed resolve is written to the console and never thrown.
            Console.WriteLine(assemblyResolveErrorMessage);

            // AssemblyResolve intentionally returns null here and depends on the default resolver to continue failing to load this assembly.
            // If we fail to return the assembly gracefully it will throw an AssemblyResolveException here which can NOT be caught inside its own resolver.
            // Basically be careful not to throw here since we can't catch
            return null;
        }
    }
}
