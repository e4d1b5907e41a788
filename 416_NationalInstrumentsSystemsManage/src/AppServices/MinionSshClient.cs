/*
 * Runs fixed shell commands on a Salt minion over SSH and turns their output into results or
 * wrapped errors. The constructor builds an SSH.NET client for port 22 with password and
 * keyboard-interactive login, and both answer from the stored credentials. Connect must complete
 * before any command method, since every command runs on the one shared client. Each command goes
 * through ExecuteAsync, which moves the blocking call onto the thread pool and wraps any failure
 * as RemoteExecutionCommandException. GetMinionInfo parses the JSON printed by salt-call into
 * MinionInfoModel.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.WebApi.Errors;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.Text.Json;

namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    internal class MinionSshClient : IDisposable, IMinionRemoteExecutionClient
    {
        private const string StopSaltMinionCommand = "/etc/init.d/salt-minion stop";
        private const string StartSaltMinionCommand = "/etc/init.d/salt-minion start";
        private const string DeleteMasterKeysCommand = "rm /etc/salt/pki/minion/minion_master.pub";
        private const string DeleteMasterHttpConfigurationCommand = "rm /etc/natinst/niskyline/HttpConfigurations/http_master.json";
        private const string DeleteMasterAmqpConfigurationCommand = "rm /etc/natinst/niskyline/SkylineConfigurations/skyline_master.json";
        /// <summary>
        /// The {0} placeholder is filled by string.Format with a value passed through
        /// EscapeSingleQuoted, so the text stays inside the single-quoted echo argument.
        /// </summary>
        private const string DeployPrivateMinionKeyCommand = "echo '{0}' > /etc/salt/pki/minion/minion.pem";
        private const string DeployPublicMinionKeyCommand = "echo '{0}' > /etc/salt/pki/minion/minion.pub";
        private const string DeployMasterConfCommand = "echo '{0}' > /etc/salt/minion.d/master.conf";
        private const string ReadMinionIdCommand = "cat /etc/salt/minion_id";
        private const string GetMinionInfoCommand = "salt-call --local --log-level=quiet --out-indent=-1 --out=json nisysmgmt.get_info";
        /// <summary>
        /// Created once in the constructor and shared by every command method; released by Dispose.
        /// </summary>
        private SshClient _sshClient;
        /// <summary>
        /// Kept after construction because the keyboard-interactive prompt handler reads the
        /// password when authentication happens.
        /// </summary>
        private MinionCredentials _credentials;

        #region Classes
        // classes used to deserialize minion response
        private class MinionInfoResponse
        {
            /// <summary>
            /// Matches the outer JSON shape {"local": {"info": {...}}} printed by the get_info
            /// call; whether key case must match depends on JsonUtilities.Deserialize.
            /// </summary>
            public MinionInfoLocalResponse Local { get; set; }
        }

        private class MinionInfoLocalResponse
        {
            public MinionInfo Info { get; set; }
        }

        private class MinionInfo
        {
            /// <summary>
            /// Snake-case names mirror the JSON keys so that deserialization can map them without
            /// attributes.
            /// </summary>
            public string cpu_arch { get; set; }
            public string comments { get; set; }
            public string device_class { get; set; }
            public string ip_address { get; set; }
            public string hostname { get; set; }
            public DateTime last_updated_timestamp { get; set; }
            public string master { get; set; }
            public string minion_id { get; set; }
            public string model_name { get; set; }
            public string model_number { get; set; }
            public string os_family { get; set; }
            public string os_release { get; set; }
            public string serial_number { get; set; }
            public string vendor_name { get; set; }
            public string version { get; set; }
        }
        #endregion

        public MinionSshClient(MinionCredentials credentials)
        {
            _credentials = credentials;
            // GetAllowedAuthenticationMethods reads _credentials, so the assignment above must
            // come first. The array order is password first, then keyboard-interactive.
            ConnectionInfo connectionInfo = new ConnectionInfo(credentials.Address, 22, credentials.Username, GetAllowedAuthenticationMethods());
            _sshClient = new SshClient(connectionInfo);
            _sshClient.HostKeyReceived += HandleHostKeyReceived;
        }

        private void HandleHostKeyReceived(object? sender, HostKeyEventArgs e)
        {
            // Accepts every host key the server presents, so the connection goes ahead without
            // comparing the key to a known value.
            e.CanTrust = true;
        }

        private AuthenticationMethod[] GetAllowedAuthenticationMethods()
        {
            // A null password becomes an empty string so that the method can still be built.
            PasswordAuthenticationMethod passwordAuthentication = new PasswordAuthenticationMethod(_credentials.Username, _credentials.Password ?? string.Empty);
            KeyboardInteractiveAuthenticationMethod keyboardInteractiveAuth = new KeyboardInteractiveAuthenticationMethod(_credentials.Username);
            keyboardInteractiveAuth.AuthenticationPrompt += HandleKeyEvent;
            return new AuthenticationMethod[] { passwordAuthentication, keyboardInteractiveAuth };
        }

        private void HandleKeyEvent(object? sender, AuthenticationPromptEventArgs e)
        {
            foreach (AuthenticationPrompt prompt in e.Prompts)
            {                
                // Matches any prompt that contains "Password:" in any case, for example "password:
                // " or "User Password:". Other prompts are left unanswered.
                if (prompt.Request.IndexOf("Password:", StringComparison.InvariantCultureIgnoreCase) != -1)
                {
                    prompt.Response = _credentials.Password ?? string.Empty;
                }
            }
        }

        public async Task Connect()
        {
            try
            {
                // SshClient.Connect blocks, so it runs on the thread pool to keep the caller's
                // thread free.
                await Task.Run(() => _sshClient.Connect()).ConfigureAwait(false);
            }
            catch (SshAuthenticationException ex)
            {
                 // A failed login becomes the MinionConnectionRefused API error, kept apart from
                 // network failures.
                 throw new ConnectionRefusedException("Connection actively refued while trying to connect to minion using ssh.", (int)ApiErrorCodes.MinionConnectionRefused, ex);
            }
            catch (Exception ex) when(ex is SshConnectionException || ex is SocketException)
            {
                // Network-level failures map to MinionExecutionFailed. Exceptions of any other
                // type pass up unwrapped.
                throw new RemoteExecutionCommandException("An error occured while trying to connect to minion using ssh.", (int)ApiErrorCodes.MinionExecutionFailed, ex);
            }          
        }
        #region IDisposable Support
        private bool _disposedValue = false;

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeat calls to Dispose do nothing, so the SSH client is disposed at
            // most once.
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _sshClient.Dispose();
                }
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        private static string EscapeSingleQuoted(string value)
        {
            // Closes the quote, adds an escaped quote, then reopens it: it's becomes it'\''s,
            // which the shell reads back as it's. A null value stays null, and string.Format then
            // inserts nothing.
            return value?.Replace("'", "'\\''");
        }

        /// <summary>
        /// The command is passed as a delegate so that RunCommand runs inside Task.Run and inside
        /// the try block. Any exception it throws is rewrapped with the MinionExecutionFailed code.
        /// </summary>
        private async Task<string> ExecuteAsync(Func<SshCommand> command, bool waitForResult = false)
        {
            try
            {
                SshCommand commandResult = await Task.Run(() => command.Invoke()).ConfigureAwait(false);
                
                if (waitForResult)
                {
                    // Result holds the command's standard output text, for example the contents of
                    // /etc/salt/minion_id.
                    return commandResult.Result;
                }

                // Callers that ignore output get an empty string rather than the command's text.
                return string.Empty;
            }
            catch (Exception ex)
            {
                throw new RemoteExecutionCommandException("An error occured while trying to execute a command to the minion using ssh.", (int)ApiErrorCodes.MinionExecutionFailed, ex);
            }
        }

        public async Task<string> GetMinionId()
        {
            return await ExecuteAsync(() => _sshClient.RunCommand(ReadMinionIdCommand), true).ConfigureAwait(false);
        }

        public async Task<MinionInfoModel> GetMinionInfo(MinionCredentials credentials)
        {
            var result = await ExecuteAsync(() => _sshClient.RunCommand(GetMinionInfoCommand), true).ConfigureAwait(false);
            // Any null along Local.Info leaves minionInfo null. The model is then built with null
            // strings and a timestamp of DateTime.MinValue instead of throwing.
            MinionInfoResponse? resultDeserialized = JsonUtilities.Deserialize<MinionInfoResponse>(result);
            MinionInfo? minionInfo = resultDeserialized?.Local?.Info;

            MinionInfoModel model = new()
            {
                CpuArch = minionInfo?.cpu_arch,
                Comments = minionInfo?.comments,
                DeviceClass = minionInfo?.device_class,
                IpAddress = minionInfo?.ip_address,
                Hostname = minionInfo?.hostname,
                LastUpdatedTimestamp = minionInfo == null ? DateTime.MinValue : minionInfo.last_updated_timestamp,
                Master = minionInfo?.master,
                MinionId = minionInfo?.minion_id,
                ModelName = minionInfo?.model_name,
                ModelNumber = minionInfo?.model_number,
                OsFamily = minionInfo?.os_family,
                OsRelease = minionInfo?.os_release,
                SerialNumber = minionInfo?.serial_number,
                VendorName = minionInfo?.vendor_name,
                Version = minionInfo?.version
            };

            return model;
        }

        public async Task StopMinion()
        {
            // Output is discarded, and only exceptions raised while running the command reach the
            // caller.
            _ = await ExecuteAsync(() => _sshClient.RunCommand(StopSaltMinionCommand), false).ConfigureAwait(false);
        }

        public async Task StartMinion()
        {
            _ = await ExecuteAsync(() => _sshClient.RunCommand(StartSaltMinionCommand), false).ConfigureAwait(false);
        }

        public async Task DeployMasterConf(string masterConf)
        {
            _ = await ExecuteAsync(() => _sshClient.RunCommand(string.Format(DeployMasterConfCommand, EscapeSingleQuoted(masterConf))), false).ConfigureAwait(false);
        }

        public async Task DeployKeys(string privateKey, string publicKey)
        {
            // The private key is written first. If that call throws, the public key is not
            // written.
            _ = await ExecuteAsync(() => _sshClient.RunCommand(string.Format(DeployPrivateMinionKeyCommand, EscapeSingleQuoted(privateKey))), false).ConfigureAwait(false);            
            _ = await ExecuteAsync(() => _sshClient.RunCommand(string.Format(DeployPublicMinionKeyCommand, EscapeSingleQuoted(publicKey))), false).ConfigureAwait(false);
        }

        public async Task DeleteMasterKey()
        {
            _ = await ExecuteAsync(() => _sshClient.RunCommand(DeleteMasterKeysCommand), false).ConfigureAwait(false);
        }

        public async Task DeleteMasterHttpConfiguration()
        {
            _ = await ExecuteAsync(() => _sshClient.RunCommand(DeleteMasterHttpConfigurationCommand), false).ConfigureAwait(false);
        }

        public async Task DeleteMasterAmqpConfiguration()
        {
            _ = await ExecuteAsync(() => _sshClient.RunCommand(DeleteMasterAmqpConfigurationCommand), false).ConfigureAwait(false);
        }
    }
}
