using System;
using System.Globalization;
using System.IO;
using NationalInstruments.Restricted.UserAccount;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// This class is triggered on client user sign in/out events. Whether a client user logs in or out, returns true, it calls CredentialStore.LoadCredential
    /// to read latest LasOperation and OperationInitiator value from physical storage. It it detects any difference, this class raises events to notify consumer clients
    /// users sign in or sign out. For more details please refer to comments in CredentialsStore class.
    /// </summary>
    internal class LoginLogoutEventsDetector : IDisposable
    {
        #region private data member

        static readonly internal string LoginOperation = @"Login";
        static readonly internal string LogoutOperation = @"Logout";

        private readonly UserCredentialsExt _userCredentialsExt;
        private readonly string _fullFilePath;
        private readonly string _directory;
        private readonly string _fileName;
        private FileSystemWatcher _fileMonitor;

        #endregion

        #region Public static methods

        /// <summary>
        /// Returns a timestamp built from the current date and the current ticks
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentTimestamp()
        {
            // The date part follows invariant formatting and includes a midnight time, for example
            // "01/02/2024 00:00:00-<ticks>".
            string currentTicks = DateTime.Now.Date.ToString(CultureInfo.InvariantCulture) + "-" + DateTime.Now.Ticks;

            return currentTicks;
        }

        #endregion

        #region Public event definition

        /// <summary>
        /// Login detected event. Consumer or subscriber should subscribe to this event to get notified
        /// on user logs in with OAuth client.
        /// </summary>
        public event EventHandler LoginDetected;

        /// <summary>
        /// logout detected event. Consumer or subscriber should subscribe to this event to get notified
        /// on user logs out with OAuth client.
        /// </summary>
        public event EventHandler LogoutDetected;

        #endregion
        /// <summary>
        /// Client Id to uniquely identify each client user. Client or subscriber wants to get notified fro login/logout events should have unique id.
        /// This Guid is long enough to guarantee each client user will have unique one.
        /// </summary>
        internal string ClientId { get; } = Guid.NewGuid().ToString();

        #region Constructor

        /// <summary>
        /// Save file path, operationStamp instance(from client user) for login and logout events checking.
        /// </summary>
        /// <param name="fullFilePath">Physical file path</param>
        /// <param name="userCredentialsExt">operationStamp instance from client user</param>
        public LoginLogoutEventsDetector(string fullFilePath, UserCredentialsExt userCredentialsExt)
        {
            _fullFilePath = fullFilePath;
            _directory = Path.GetDirectoryName(_fullFilePath);
            _fileName = Path.GetFileName(_fullFilePath);
            _userCredentialsExt = userCredentialsExt;
        }

        #endregion

        #region Public methods for monitoring file changes

        /// <summary>
        /// This method creates and installs file watcher to track file change events.
        /// </summary>
        public void StartMonitoring()
        {
            // BeginInit and EndInit put the property changes and enabling together into one
            // initialization.
            _fileMonitor = new FileSystemWatcher();
            _fileMonitor.BeginInit();
            _fileMonitor.Path = _directory;
            // The watcher covers the whole directory, so OnFileChanged filters events down to the
            // credential file.
            _fileMonitor.IncludeSubdirectories = false; // Directory but no sub-dirs

            _fileMonitor.Changed += OnFileChanged;
            // Created is watched too, because rewriting the file by replacing it raises Created
            // rather than Changed.
            _fileMonitor.Created += OnFileChanged;

            _fileMonitor.EnableRaisingEvents = true;

            _fileMonitor.EndInit();
        }

        /// <summary>
        /// Frees resources for objects of This class
        /// </summary>
        public void Dispose()
        {
            if (_fileMonitor != null)
            {
                _fileMonitor.Dispose();
                // The watcher is disposed only if StartMonitoring ran; the object itself has no
                // finalizer of its own.
                GC.SuppressFinalize(this);
            }
        }

        #endregion

        #region File change event handlers

        /// <summary>
        /// Event handler when credential file changes, which means user logs in or out, it calls LoginLogoutEventFilter method
        /// to read user operations (latest LasOperation and OperationInitiator value fro physical storage. The returned lastOp tell
        /// us user logs in to logs out, the LoginDetected and LogoutDetected event will be raised respectively.
        /// </summary>
        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            // The path comparison is exact and case-sensitive, so it depends on the same path form
            // the watcher reports.
            if (Path.Combine(_directory, _fileName) != e.FullPath)
            {
                return;
            }

            string lastOp;
            // A single write can raise several watcher events, and the filter stops repeats
            // because it compares against the stored last operation.
            if (!LoginLogoutEventFilter(out lastOp)) return;

            if (LoginDetected != null && lastOp == LoginOperation)
            {
                // The sender and arguments are null, so handlers must not use them.
                LoginDetected(null, null);
                return;
            }

            if (LogoutDetected != null && lastOp == LogoutOperation)
            {
                LogoutDetected(null, null);
            }
        }

        /// <summary>
        /// This method rules out unwanted operations, then update our client userOperation to detect login or logout operation.
        /// </summary>
        /// <param name="lastOp">user operation string, it could either logs in or logs out </param>
        /// <returns>true, if our client needs to raise login or logout events, otherwise false </returns>
        private bool LoginLogoutEventFilter(out string lastOp)
        {
            // Locking the shared credentials object keeps watcher threads from reading and
            // updating LastOperation at the same time.
            lock (_userCredentialsExt)
            {
                UserCredentialsExt userCreds = new UserCredentialsExt();

                // The previous operation is saved before reloading so that it can be compared with
                // the one just read from storage.
                lastOp = _userCredentialsExt.LastOperation;

                CredentialsStore.LoadCredential(_fullFilePath, userCreds.GetSharedClientName(), userCreds);

                // A file with no operation or no initiator, for example one still being written,
                // raises nothing and keeps the cached state as it was.
                if (string.IsNullOrEmpty(userCreds.LastOperation) ||
                    string.IsNullOrEmpty(userCreds.LastOperationClient))
                {
                    lastOp = string.Empty;
                    return false;
                }
                // The cached state is updated even for changes this client made itself, so a later
                // repeat from another client is compared against it.
                _userCredentialsExt.LastOperation = userCreds.LastOperation;
                _userCredentialsExt.LastOperationClient = userCreds.LastOperationClient;

                // we don't fire event for our client user, it is done by yourself
                if (_userCredentialsExt.LastOperationClient == ClientId)
                {
                    lastOp = string.Empty;
                    return false;
                }

                // The same operation repeated, such as two logins in a row, raises no event.
                if (lastOp == _userCredentialsExt.LastOperation)
                {
                    lastOp = string.Empty;
                    return false;
                }

                lastOp = _userCredentialsExt.LastOperation;

                return true;
            }
        }
        #endregion
    }
}
