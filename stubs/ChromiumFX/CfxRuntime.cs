// Stand-in for the ChromiumFX binding of the native browser engine (CEF): the runtime entry points and the
// application object. There is no engine behind it; see ChromiumFX.csproj.
using System;
using System.Collections.Generic;
using Chromium.Event;

namespace Chromium
{
    /// <summary>Base of the binding's objects: each wraps a native object that Dispose releases.</summary>
    public abstract class CfxObject : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Base of the handler objects whose events the engine raises.</summary>
    public abstract class CfxBaseClient : CfxObject
    {
        /// <summary>When set, the engine's callbacks no longer reach the handler's events.</summary>
        public bool CallbacksDisabled { get; set; }

        internal void Raise<T>(EventHandler<T> handler, T args) where T : EventArgs
        {
            if (!CallbacksDisabled)
            {
                handler?.Invoke(this, args);
            }
        }
    }

    /// <summary>An error reported by the binding.</summary>
    public class CfxException : Exception
    {
        public CfxException(string message) : base(message)
        {
        }
    }

    public delegate void CfxOnRegisterCustomSchemesEventHandler(object sender, CfxOnRegisterCustomSchemesEventArgs e);

    public delegate void CfxGetRenderProcessHandlerEventHandler(object sender, CfxGetRenderProcessHandlerEventArgs e);

    /// <summary>The application's hooks into a process of the engine.</summary>
    public class CfxApp : CfxBaseClient
    {
        public event CfxOnRegisterCustomSchemesEventHandler OnRegisterCustomSchemes;
        public event CfxGetRenderProcessHandlerEventHandler GetRenderProcessHandler;
        public event EventHandler<CfxOnBeforeCommandLineProcessingEventArgs> OnBeforeCommandLineProcessing;

        internal void RaiseOnRegisterCustomSchemes(CfxSchemeRegistrar registrar)
        {
            if (!CallbacksDisabled)
            {
                OnRegisterCustomSchemes?.Invoke(this, new CfxOnRegisterCustomSchemesEventArgs(registrar));
            }
        }

        internal CfxRenderProcessHandler RaiseGetRenderProcessHandler()
        {
            var args = new CfxGetRenderProcessHandlerEventArgs();
            if (!CallbacksDisabled)
            {
                GetRenderProcessHandler?.Invoke(this, args);
            }
            return args.ReturnValue;
        }

        internal void RaiseOnBeforeCommandLineProcessing(string processType, CfxCommandLine commandLine)
        {
            Raise(OnBeforeCommandLineProcessing, new CfxOnBeforeCommandLineProcessingEventArgs(processType, commandLine));
        }
    }

    /// <summary>The custom schemes an application registers with a process of the engine.</summary>
    public sealed class CfxSchemeRegistrar
    {
        private readonly Dictionary<string, bool[]> _schemes = new Dictionary<string, bool[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Registers a scheme once; a second registration of the same name is refused.</summary>
        public bool AddCustomScheme(string schemeName, bool isStandard, bool isLocal, bool isDisplayIsolated, bool isSecure, bool isCorsEnabled, bool isCspBypassing)
        {
            if (string.IsNullOrEmpty(schemeName) || _schemes.ContainsKey(schemeName))
            {
                return false;
            }
            _schemes.Add(schemeName, new[] { isStandard, isLocal, isDisplayIsolated, isSecure, isCorsEnabled, isCspBypassing });
            return true;
        }
    }

    /// <summary>The command line the engine hands to a process before it starts it.</summary>
    public sealed class CfxCommandLine
    {
        private readonly List<string> _switches = new List<string>();

        public void AppendSwitch(string name)
        {
            _switches.Add(name);
        }
    }

    public enum CfxLogSeverity
    {
        Default = 0,
        Verbose = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Disable = 99,
    }

    /// <summary>A color as the engine takes it: alpha, red, green, blue.</summary>
    public sealed class CfxColor
    {
        public CfxColor(byte alpha, byte red, byte green, byte blue)
        {
            Argb = (uint)(alpha << 24 | red << 16 | green << 8 | blue);
        }

        internal uint Argb { get; }
    }

    /// <summary>The settings the engine starts with.</summary>
    public sealed class CfxSettings
    {
        public bool WindowlessRenderingEnabled { get; set; }
        public bool MultiThreadedMessageLoop { get; set; }
        public bool ExternalMessagePump { get; set; }
        public CfxColor BackgroundColor { get; set; }
        public bool NoSandbox { get; set; }
        public string BrowserSubprocessPath { get; set; }
        public int RemoteDebuggingPort { get; set; }
        public string ResourcesDirPath { get; set; }
        public string LocalesDirPath { get; set; }
        public CfxLogSeverity LogSeverity { get; set; }
        public string LogFile { get; set; }
    }

    /// <summary>The settings a browser is created with.</summary>
    public sealed class CfxBrowserSettings : CfxObject
    {
        public CfxColor BackgroundColor { get; set; }
        public int WindowlessFrameRate { get; set; }
    }

    /// <summary>
    /// The engine's process-wide entry points. Without the native engine, a process is never started; what the
    /// engine answers from the command line and the application's hooks is answered here.
    /// </summary>
    public static class CfxRuntime
    {
        private const string ProcessTypeSwitch = "--type=";
        private static readonly Dictionary<string, CfxSchemeHandlerFactory> _schemeHandlerFactories = new Dictionary<string, CfxSchemeHandlerFactory>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The folder of the native engine library.</summary>
        public static string LibCefDirPath { get; set; }

        /// <summary>The folder of the binding's native library.</summary>
        public static string LibCfxDirPath { get; set; }

        private static CfxSettings _settings;

        /// <summary>Runs a secondary process of the engine when the command line names one; see the overload.</summary>
        public static int ExecuteProcess()
        {
            return ExecuteProcess(null);
        }

        /// <summary>
        /// As the engine does: the browser process (a command line without <c>--type=</c>) gets -1 at once. A
        /// secondary process registers its custom schemes, a renderer asks the application for its render-process
        /// handler, and the process's exit code comes back: 0, as there is nothing here for it to run.
        /// </summary>
        public static int ExecuteProcess(CfxApp application)
        {
            string processType = GetProcessType(Environment.GetCommandLineArgs());
            if (processType == null)
            {
                return -1;
            }
            if (application != null)
            {
                application.RaiseOnRegisterCustomSchemes(new CfxSchemeRegistrar());
                if (processType == "renderer")
                {
                    application.RaiseGetRenderProcessHandler();
                }
            }
            return 0;
        }

        private static string GetProcessType(string[] commandLine)
        {
            // The first entry is the program itself.
            for (int i = 1; i < commandLine.Length; i++)
            {
                if (commandLine[i].StartsWith(ProcessTypeSwitch, StringComparison.Ordinal))
                {
                    return commandLine[i].Substring(ProcessTypeSwitch.Length);
                }
            }
            return null;
        }

        /// <summary>The engine's high-DPI awareness is a native process setting; nothing to set here.</summary>
        public static void EnableHighDpiSupport()
        {
        }

        /// <summary>
        /// Starts the engine in the browser process: the application sees the command line and registers its
        /// schemes, as the engine asks it to.
        /// </summary>
        public static bool Initialize(CfxSettings settings, CfxApp application)
        {
            _settings = settings;
            if (application != null)
            {
                application.RaiseOnBeforeCommandLineProcessing(string.Empty, new CfxCommandLine());
                application.RaiseOnRegisterCustomSchemes(new CfxSchemeRegistrar());
            }
            return true;
        }

        public static void Shutdown()
        {
            _schemeHandlerFactories.Clear();
            _settings = null;
        }

        public static bool RegisterSchemeHandlerFactory(string schemeName, string domainName, CfxSchemeHandlerFactory factory)
        {
            string key = string.IsNullOrEmpty(domainName) ? schemeName : schemeName + "://" + domainName;
            if (factory == null)
            {
                return _schemeHandlerFactories.Remove(key);
            }
            _schemeHandlerFactories[key] = factory;
            return true;
        }

        public static bool ClearSchemeHandlerFactories()
        {
            _schemeHandlerFactories.Clear();
            return true;
        }
    }
}
