using NationalInstruments.Restricted.RealTime.EventTracing;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemsManagement.Sms;
using NationalInstruments.SystemsManagement.State;
using NationalInstruments.SystemsManagement;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.RemoteNativeTarget.Compiler;

namespace NationalInstruments.Restricted.RealTime.Compiler
{
    internal sealed class SaltIpkPackageManager : BaseIpkPackageManager
    {
        private const string SaltMasterRegistryKey = @"SOFTWARE\National Instruments\Salt\Master\CurrentVersion";
        private const string CommonAppDataPathValueName = "CommonAppDataPath";
        private const string PackageFileDropFolderRelativeToCommonAppDataPath = @"srv\salt\LabVIEW";
        private const string PackageFileDropFolderName = "LabVIEW";

        /// <summary>
        /// Used only when the SALT master registry key is absent.
        /// </summary>
        private static readonly string _defaultCommonAppDataPath = LongPath.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"National Instruments\salt\");

        private readonly object _sessionStatusLock = new object();
        /// <summary>
        /// Created in OnAttached and set to null in OnDetach; NotifySaltSessionStatusChange returns
        /// early while it is null.
        /// </summary>
        private Lazy<IRemoteSystemsManager> _lazyRemoteSystemsManager;
        /// <summary>
        /// The remote system matched to the target, or null when none matched.
        /// </summary>
        private IRemoteSystem _currentRemoteSystem;
        private bool _isConnected;
        /// <summary>
        /// Computed once and then reused; it stays null only when the registry value is not a
        /// string.
        /// </summary>
        private string _tempPackageFileDropFolder;

        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // The collection subscription happens on the first read of Value, not at attach time.
            _lazyRemoteSystemsManager = new Lazy<IRemoteSystemsManager>(
                () =>
                {
                    var remoteSystemsManager = associatedEnvoy.Host.GetSharedExportedValue<IRemoteSystemsManager>();
                    remoteSystemsManager.RemoteSystems.CollectionChanged += OnRemoteSystemCollectionChanged;
                    return remoteSystemsManager;
                });
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Done under the lock so that a concurrent collection notification sees the null
            // manager and returns without acting.
            lock (_sessionStatusLock)
            {
                _isConnected = false;
                _currentRemoteSystem = null;

                // Must run before the field is nulled, because UnregisterHandlers reads the lazy.
                UnregisterHandlers();
                _lazyRemoteSystemsManager = null;
            }

            base.OnDetach(associatedEnvoy);
        }

        private IRemoteSystem GetCurrentRemoteSystem()
        {
            // Uses the first target information service; First throws if the envoy has none.
            IRemoteNativeTargetInformation currentTargetInfo = AssociatedEnvoy.QueryService<IRemoteNativeTargetInformationService>().First().TargetInformation;

            return _lazyRemoteSystemsManager.Value
                .RemoteSystems
                .Where(remoteSystem => MatchesTargetInfo(remoteSystem, currentTargetInfo))
                .FirstOrDefault();
        }

        private void OnRemoteSystemCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifySaltSessionStatusChange();
        }

        /// <summary>
        /// Fills _currentRemoteSystem only while it is null, so an already chosen system is kept;
        /// switching targets is left to SwitchTargetIfNeeded. Only a change of the flag fires a
        /// callback: false to true calls OnConnectedToTarget, and true to false calls
        /// OnDisconnectedFromTarget.
        /// </summary>
        private void NotifySaltSessionStatusChange()
        {
            lock (_sessionStatusLock)
            {
                if (_lazyRemoteSystemsManager == null)
                {
                    return;
                }
                bool lastIsConnected = _isConnected;
                if (_currentRemoteSystem == null)
                {
                    _currentRemoteSystem = GetCurrentRemoteSystem();
                }

                _isConnected = IsTargetConnectedToCurrentSystem();
                if (lastIsConnected != _isConnected)
                {
                    RealTimeEventSource.Log.SaltSessionStatusChange(lastIsConnected, _isConnected);
                    if (_isConnected)
                    {
                        OnConnectedToTarget();
                    }
                    else
                    {
                        OnDisconnectedFromTarget();
                    }
                }
            }
        }

        private bool IsTargetConnectedToCurrentSystem()
        {
            if (_currentRemoteSystem == null)
            {
                return false;
            }

            // Rechecks the current list by persistent id, so a system that left the collection or
            // dropped its connection counts as disconnected.
            return _lazyRemoteSystemsManager
                   .Value
                   .RemoteSystems
                   .Any(s => s.PersistentSystemId == _currentRemoteSystem.PersistentSystemId && s.IsConnected());
        }

        private void SwitchTargetIfNeeded()
        {
            lock (_sessionStatusLock)
            {
                // If the target moved from connected system A to system B, A is disconnected
                // first, then B is stored and checked, and OnConnectedToTarget runs only if B is
                // connected. When both are the same, nothing changes, even if the connection state
                // differs.
                var lastTargetRemoteSystem = _currentRemoteSystem;
                var currentRemoteSystem = GetCurrentRemoteSystem();
                if (!AreSameRemoteSystem(lastTargetRemoteSystem, currentRemoteSystem))
                {
                    // Disconnect from the last system first if we are connected.
                    if (lastTargetRemoteSystem != null && _isConnected)
                    {
                        OnDisconnectedFromTarget();
                    }

                    _currentRemoteSystem = currentRemoteSystem;
                    _isConnected = IsTargetConnectedToCurrentSystem();

                    if (_currentRemoteSystem != null && _isConnected)
                    {
                        OnConnectedToTarget();
                    }
                }
            }
        }

        private static bool MatchesTargetInfo(IRemoteSystem remoteSystem, IRemoteNativeTargetInformation targetInfo)
        {
            // Matches when the hostname equals the first target address or any IP address string
            // appears among the target addresses. First throws if the target has no addresses.
            return remoteSystem.Hostname.Equals(targetInfo.Addresses.First())
                   || remoteSystem.IPAddresses.Any(address => targetInfo.Addresses.Contains(address.ToString()));
        }

        private static bool AreSameRemoteSystem(IRemoteSystem remoteSystem1, IRemoteSystem remoteSystem2)
        {
            // Two nulls count as the same system, and a single null counts as different.
            if (remoteSystem1 == null || remoteSystem2 == null)
            {
                return remoteSystem1 == remoteSystem2;
            }

            return remoteSystem1.PersistentSystemId == remoteSystem2.PersistentSystemId;
        }

        /// <summary>
        /// Initializes a local systems manager server instance on each call and releases it in
        /// finally, but only if initialization returned. The state runs as a queued job against the
        /// current system's persistent id, with the given timeout. Caught exceptions are rethrown
        /// as RemoteTargetPackageManagerException, carrying the message and the state string.
        /// </summary>
        private async Task<ApplyStateStringFunctionResult> ApplySaltStateAsync(string jsonStateString, int timeoutSeconds)
        {
            ISystemsManager localSystemsManager = null;
            try
            {
                localSystemsManager = SystemsManager.InitializeLocalServerInstance();
                string minionId = _currentRemoteSystem.PersistentSystemId;

                RealTimeEventSource.Log.ApplyStateStringStart(minionId, jsonStateString);
                var jobOptions = new JobOptions()
                {
                    UseQueue = true,
                    Timeout = timeoutSeconds
                };
                ApplyStateStringFunctionResult result = await localSystemsManager.ApplyStateStringAsync(minionId, jsonStateString, true, jobOptions);
                RealTimeEventSource.Log.ApplyStateStringStop(minionId, jsonStateString);
                return result;
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException(FormattableString.Invariant($"A SALT state function failed to execute: \"{ex.Message}\". JSON state string: \"{jsonStateString}\""), ex);
            }
            finally
            {
                if (localSystemsManager != null)
                {
                    SystemsManager.ReleaseLocalServerInstance();
                }
            }
        }

        private static void ThrowIfFunctionResultBad(FunctionResult functionResult)
        {
            RealTimeEventSource.Log.ReceivedFunctionResult(functionResult);
            if (!functionResult.Success)
            {
                // The serialized return data becomes the exception message.
                throw new RemoteTargetPackageManagerException(functionResult.SerializedReturnData);
            }
        }

        private static string GetRawStdErr(ApplyStateStringFunctionResult result)
        {
            return GetResultField<string>(result, "stderr");
        }

        private static string GetRawStdout(ApplyStateStringFunctionResult result)
        {
            return GetResultField<string>(result, "stdout");
        }

        private static int GetReturnCode(ApplyStateStringFunctionResult result)
        {
            return GetResultField<int>(result, "retcode");
        }

        private static T GetResultField<T>(ApplyStateStringFunctionResult result, string fieldName)
        {
            // Valid only for a single cmd.run state; the field is read from the "changes" entry of
            // that state's result and cast to T.
            Log.Assert(0x62283e68, ((Dictionary<string, object>)result.ReturnedData).HasExactly(1), LocalizationHelpers.NotLocalized(
                "This helper should only be used for results from cmd.run, which means there could be only 1 returned data."));

            // The actual return value are stored as the state id's value for cmd.run
            // e.g. the actual return for "hello" is:
            // { "salt_|-hello_|-echo hello_|-run":
            // changes        dynamic: Count = 2
            // (key)          string  = "stdout"
            // (value)        string  = "hello"
            //
            // (key)          string  = "retcode"
            // (value)        double  = 0
            // }
            dynamic value = ((Dictionary<string, object>)result.ReturnedData).Values.First();
            return (T)value["changes"][fieldName];
        }

        private static async Task CopyFileAsync(string sourcePath, string destinationPath)
        {
            // The source is opened read-only with read sharing, and the trace events bracket only
            // the stream copy.
            using (var source = LongPathFile.Open(sourcePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (var destination = LongPathFile.Create(destinationPath))
                {
                    RealTimeEventSource.Log.CopyFileStart(sourcePath, destinationPath);
                    await source.CopyToAsync(destination);
                    RealTimeEventSource.Log.CopyFileStop(sourcePath, destinationPath);
                }
            }
        }

        private void UnregisterHandlers()
        {
            if (_lazyRemoteSystemsManager.IsValueCreated && _lazyRemoteSystemsManager.Value != null)
            {
                _lazyRemoteSystemsManager.Value.RemoteSystems.CollectionChanged -= OnRemoteSystemCollectionChanged;
            }
        }

        protected override bool IsConnectedCore()
        {
            return _isConnected;
        }

        protected override async Task CopyFileToTargetCoreAsync(string sourcePath, string destinationPath)
        {
            // we do a file copy from the source Path to dest Path.
            // we first copy the file into a shared folder that salt can then query
            var fileName = LongPath.GetFileName(sourcePath);
            // A file.managed state: the name argument sets the destination on the target, and the
            // source points at the staged copy by file name only. Two files with the same name in
            // a single drop would therefore collide.
            var jsonStateString = FormattableString.Invariant($@"
            {{
                ""/opt/code/flask"": 
                {{
                    ""file"":
                    [
                        ""managed"",
                        {{
                            ""name"": ""{destinationPath}"",
                            ""source"": ""salt://{PackageFileDropFolderName}/{fileName}""
                        }}
                    ]
                }}
            }}");
            await CopyPackageFileToTargetCoreAsync(sourcePath, jsonStateString);
        }

        protected override async Task DoInstallAsync(string packageName, string localPackageFilePath)
        {
            // we do a package install from the package file pointed to by source
            // the package install looks in the shared folder for the file to install
            var fileName = LongPath.GetFileName(localPackageFilePath);
            // A pkg.installed state that maps the package name to the staged file. reinstall is
            // true, so the same version is installed again, and refresh is false.
            var jsonStateString = FormattableString.Invariant($@"
                {{
                    ""{packageName}"": {{
                        ""pkg"": [
                            ""installed"",
                            {{
                                ""sources"": [ {{""{packageName}"": ""salt://{PackageFileDropFolderName}/{fileName}""}} ],
                                ""reinstall"": true,
                                ""refresh"": false
                            }}
                        ]
                    }}
                }}");
            await CopyPackageFileToTargetCoreAsync(localPackageFilePath, jsonStateString);
        }

        /// <summary>
        /// Shared by copy and install. The file is staged in the drop folder, the state is applied
        /// with a 60-second timeout, and the result is checked. The DisposeAction deletes the
        /// staged copy on both success and failure.
        /// </summary>
        private async Task CopyPackageFileToTargetCoreAsync(string sourcePackageFilePath, string jsonStateString)
        {
            var fileName = LongPath.GetFileName(sourcePackageFilePath);

            // We first copy the package to a remote folder that salt admin can access
            var tempPackageFilePath = LongPath.Combine(GetTempPackageFileDropFolder(), fileName);

            // In order to keep things simple we will delete the file after we copy to salt.  This is because we have not seen the need to keep it after the initial copy.  Can be changed.
            using (new DisposeAction(() => LongPathFile.Delete(tempPackageFilePath)))
            {
                await CopyFileAsync(sourcePackageFilePath, tempPackageFilePath);
                ApplyStateStringFunctionResult result = await ApplySaltStateAsync(jsonStateString, 60);
                ThrowIfFunctionResultBad(result);
            }
        }

        private string GetTempPackageFileDropFolder()
        {
            // There are three outcomes. A missing key logs an error, caches the default path and
            // returns it. A string value such as C:\Data\ caches C:\Data\srv\salt\LabVIEW. Any
            // other value logs an error and returns null without caching, so the next call reads
            // the registry again.
            if (_tempPackageFileDropFolder == null)
            {
                using (RegistryKey lmKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey saltKey = lmKey.OpenSubKey(SaltMasterRegistryKey))
                {
                    if (saltKey == null)
                    {
                        Log.ReportErrorInternal(0xf41eaafd, $@"Could not find SALT master registry key {SaltMasterRegistryKey}.");
                        _tempPackageFileDropFolder = LongPath.Combine(_defaultCommonAppDataPath, PackageFileDropFolderRelativeToCommonAppDataPath);
                        return _tempPackageFileDropFolder;
                    }

                    var commonAppData = saltKey.GetValue(CommonAppDataPathValueName);
                    if (commonAppData is string)
                    {
                        _tempPackageFileDropFolder = LongPath.Combine((string)commonAppData, PackageFileDropFolderRelativeToCommonAppDataPath);
                    }
                    else
                    {
                        Log.ReportError(0xad8ce291, $@"CommonAppDataPath is of type {commonAppData?.GetType()} while it should be a string.");
                    }
                }
            }

            return _tempPackageFileDropFolder;
        }

        protected override async Task DoUninstallAsync(string packageName)
        {
            // A pkg.removed state for the named package, with a 60-second timeout.
            var jsonStateString = FormattableString.Invariant($@"
                {{
                    ""{packageName}"": {{
                        ""pkg"": [""removed""]
                    }}
                }}");
            ApplyStateStringFunctionResult result = await ApplySaltStateAsync(jsonStateString, 60);
            ThrowIfFunctionResultBad(result);
        }

        protected override async Task<BashCommandResult> DoApplyBashCommandAsync(string commandString, int timeoutSeconds)
        {
            // A cmd.run state with no arguments, so the command string itself is the state id and
            // the command run.
            var jsonStateString = FormattableString.Invariant($@"
                {{
                    ""{commandString}"": {{
                        ""cmd"": [""run""]
                    }}
                }}");
            ApplyStateStringFunctionResult saltResult = await ApplySaltStateAsync(jsonStateString, timeoutSeconds);
            // The command's output and return code are read only after this check, through
            // GetResultField.
            ThrowIfCommandFailed(commandString, saltResult);
            return new BashCommandResult()
            {
                StdOut = GetRawStdout(saltResult),
                StdErr = GetRawStdErr(saltResult),
                ReturnCode = GetReturnCode(saltResult)
            };
        }

        private void ThrowIfCommandFailed(string commandString, ApplyStateStringFunctionResult saltResult)
        {
            // Throws only when the job failed and returned no data. A command that ran with a
            // nonzero return code still returns normally, with that code in ReturnCode.
            if (!saltResult.Success && !((Dictionary<string, object>)saltResult.ReturnedData).Any())
            {
                throw new RemoteTargetPackageManagerException(FormattableString.Invariant($"A SALT cmd.run state returned with bad status: \"{saltResult.StatusCode}\". JSON state string: \"{commandString}\""));
            }
        }

        /// <summary>
        /// Running the application is done by restarting the SALT minion system. The minion id is
        /// read before the try block, and the restart result is checked only after the server
        /// instance has been released.
        /// </summary>
        protected override async Task DoRunApplicationAsync(string packageName)
        {
            ISystemsManager localSystemsManager = null;
            string minionId = _currentRemoteSystem.PersistentSystemId;
            FunctionResult result;
            try
            {
                localSystemsManager = SystemsManager.InitializeLocalServerInstance();
                RealTimeEventSource.Log.RunApplicationStart(packageName, minionId);
                result = await localSystemsManager.RestartSystemAsync(minionId, null);
                RealTimeEventSource.Log.RunApplicationStop(packageName, minionId);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                throw new RemoteTargetPackageManagerException($"Failed to restart SALT minion \"{minionId}\".  Error: \"{ex.Message}\"", ex);
            }
            finally
            {
                if (localSystemsManager != null)
                {
                    SystemsManager.ReleaseLocalServerInstance();
                }
            }

            ThrowIfFunctionResultBad(result);
        }

        /// <summary>
        /// Connecting only re-evaluates which remote system matches the target; it does not open a
        /// session.
        /// </summary>
        protected override void TryConnect()
        {
            SwitchTargetIfNeeded();
        }
    }
}
