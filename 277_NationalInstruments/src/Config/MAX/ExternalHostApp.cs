using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.MAX
{
    /// <summary>
    /// The configuration pages' link to the program that hosts them: the System API framework and the address of
    /// the selected target, the host's requests (apply, revert, refresh, rename) and the target's state, and the
    /// page's notices back to the host, which go to the host's script object.
    /// </summary>
    /// <remarks>
    /// The host program itself is not in the tree: a host that loads a page calls the Request and
    /// <see cref="UpdateTargetState"/> members, and reads the page's notices through <see cref="External"/>.
    /// </remarks>
    public class ExternalHostApp
    {
        private static ExternalHostApp _current;
        private bool _isDirty;
        private bool _isValid = true;
        private bool _requiresReboot;

        public ExternalHostApp()
        {
            SysApiFramework = new mxSysFramework();
            Authenticator = new MaxAuthenticator(this, SysApiFramework.Authenticator);
            SysApiFramework.Authenticator = Authenticator;
            TargetHostUri = BrowserInteropHelper.IsBrowserHosted ? BrowserInteropHelper.Source : new Uri("http://localhost/");
            External = new HostScriptObject(null);
        }

        /// <summary>
        /// The link of this program's pages to their host.
        /// </summary>
        public static ExternalHostApp Current
        {
            get { return _current ?? (_current = new ExternalHostApp()); }
        }

        /// <summary>
        /// The System API framework through which the pages read and write the target's settings.
        /// </summary>
        public mxSysFramework SysApiFramework { get; private set; }

        public MaxAuthenticator Authenticator { get; private set; }

        /// <summary>
        /// The address of the target whose settings the pages show.
        /// </summary>
        public Uri TargetHostUri { get; set; }

        /// <summary>
        /// True when the host provides its own save and revert commands (the pages then hide theirs).
        /// </summary>
        public bool IsHostedOutsideWIF { get; set; }

        /// <summary>
        /// True when the host takes over when the link to the target fails over (set by the page before it starts
        /// the communication).
        /// </summary>
        public bool ExternalHostHandlesFailover { get; set; }

        /// <summary>
        /// The host's script object.
        /// </summary>
        public HostScriptObject External { get; private set; }

        /// <summary>
        /// Links the pages to the host's script: the page that hosts this program, when it runs in a browser.
        /// </summary>
        public void StartExternalCommunication()
        {
            object hostScript = BrowserInteropHelper.IsBrowserHosted ? (object)BrowserInteropHelper.HostScript : null;
            StartExternalCommunication(hostScript);
        }

        /// <summary>
        /// Links the pages to the given host script object; null leaves them without a host.
        /// </summary>
        public void StartExternalCommunication(object hostScript)
        {
            External = new HostScriptObject(hostScript);
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                InvokeHost("SetIsDirty", value);
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                InvokeHost("SetIsValid", value);
            }
        }

        public bool RequiresReboot
        {
            get { return _requiresReboot; }
            set
            {
                _requiresReboot = value;
                InvokeHost("SetRequiresReboot", value);
            }
        }

        public event EventHandler ApplyRequested;
        public event EventHandler RevertRequested;
        public event EventHandler RefreshRequested;
        public event EventHandler FocusRenameRequested;
        public event EventHandler RebootCompleted;
        public event EventHandler IsConnectedChanged;
        public event EventHandler IsSysWebServerRunningChanged;
        public event EventHandler IsSysWebServerKnownChanged;
        public event EventHandler<MessageEventArgs> WarningMessageRequested;

        public void RequestApply()
        {
            Raise(ApplyRequested);
        }

        public void RequestRevert()
        {
            Raise(RevertRequested);
        }

        public void RequestRefresh()
        {
            Raise(RefreshRequested);
        }

        public void RequestFocusRename()
        {
            Raise(FocusRenameRequested);
        }

        public void NotifyRebootCompleted()
        {
            Raise(RebootCompleted);
        }

        /// <summary>
        /// Takes the target's state from the host and tells the pages what changed.
        /// </summary>
        public void UpdateTargetState(bool isConnected, bool isWebServerKnown, bool isWebServerRunning)
        {
            bool connectedChanged = SysApiFramework.IsTargetConnected != isConnected;
            bool knownChanged = SysApiFramework.IsWebServerKnown != isWebServerKnown;
            bool runningChanged = SysApiFramework.IsWebServerRunning != isWebServerRunning;
            SysApiFramework.IsTargetConnected = isConnected;
            SysApiFramework.IsWebServerKnown = isWebServerKnown;
            SysApiFramework.IsWebServerRunning = isWebServerRunning;
            if (connectedChanged)
            {
                Raise(IsConnectedChanged);
            }
            if (knownChanged)
            {
                Raise(IsSysWebServerKnownChanged);
            }
            if (runningChanged)
            {
                Raise(IsSysWebServerRunningChanged);
            }
        }

        /// <summary>
        /// Shows a warning on the page; null hides the warning shown.
        /// </summary>
        public void DisplayWarningMessage(string message)
        {
            var handler = WarningMessageRequested;
            if (handler != null)
            {
                handler(this, new MessageEventArgs(message));
            }
        }

        public void NotifyApplyComplete(int code, string message)
        {
            InvokeHost("NotifyApplyComplete", code, message);
        }

        public void NotifyRevertComplete(int code, string message)
        {
            InvokeHost("NotifyRevertComplete", code, message);
        }

        /// <summary>
        /// Tells the host which setting the mouse is over (for its help pane).
        /// </summary>
        public void NotifyHoverOverControl(string propertyName)
        {
            InvokeHost("NotifyHoverOverControl", propertyName);
        }

        public MaxMessageBoxResult ShowMessageBox(string text, string caption, MaxMessageBoxButton button, MaxMessageBoxIcon icon)
        {
            return (MaxMessageBoxResult)MessageBox.Show(text, caption, (MessageBoxButton)button, (MessageBoxImage)icon);
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Notices go to the host only when one is linked.
        /// </summary>
        private void InvokeHost(string name, params object[] args)
        {
            if (External.IsLinked)
            {
                External.Invoke(name, args);
            }
        }
    }

    /// <summary>
    /// A script object of the host, whose methods are called by name.
    /// </summary>
    public class HostScriptObject
    {
        private readonly object _target;

        public HostScriptObject(object target)
        {
            _target = target;
        }

        public bool IsLinked
        {
            get { return _target != null; }
        }

        /// <summary>
        /// Calls the host's method of that name; throws InvalidOperationException when there is no host or the call
        /// fails.
        /// </summary>
        public object Invoke(string name, params object[] args)
        {
            if (_target == null)
            {
                throw new InvalidOperationException("No host script object is linked.");
            }
            try
            {
                return _target.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, _target, args);
            }
            catch (Exception e) when (e is MissingMemberException || e is TargetInvocationException || e is COMException)
            {
                throw new InvalidOperationException(e.Message, e);
            }
        }
    }
}
