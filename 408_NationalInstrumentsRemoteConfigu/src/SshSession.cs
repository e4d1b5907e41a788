/*
 * Runs shell commands on the target over one SSH connection, opened on first use and reused while
 * it stays up. LoginAsync and RunSshCommandAsync both go through Connect on a thread-pool thread,
 * and Connect hands back the live client or builds a new one from the current credentials.
 * Reinitialize, ReinitializeWithFactoryDefaults and Dispose drop the client, so the next call
 * connects again. All use of the client and the credentials passes through one lock.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using Renci.SshNet;
using Renci.SshNet.Common;

namespace NationalInstruments.RemoteConfiguration
{
    /// <summary>
    /// A shell session on the target over SSH (through the served SSH.NET client).
    /// </summary>
    public class SshSession : ISshSession
    {
        /// <summary>The login of a target fresh from formatting: the administrator with an empty password.</summary>
        private const string FactoryUsername = "admin";

        private readonly string _systemAddress;
        /// <summary>
        /// Guards _client, _username and _password, so concurrent commands share one connection and
        /// a credential change can't land halfway through a connect.
        /// </summary>
        private readonly object _lock = new object();
        private string _username;
        private string _password;
        /// <summary>
        /// Null before the first Connect, after Disconnect, and after a connect that failed.
        /// </summary>
        private SshClient _client;

        public SshSession(string systemAddress, string username, string password)
        {
            _systemAddress = systemAddress;
            _username = username;
            _password = password;
        }

        public Task LoginAsync(int timeoutSeconds)
        {
            return Task.Run(() => Connect(timeoutSeconds));
        }

        public Task<SshCommandResult> RunSshCommandAsync(string command, int timeoutSeconds, bool captureOutput, bool throwOnFailure)
        {
            return Task.Run(() =>
            {
                // Opens the connection or reuses the live one, so a command never needs LoginAsync
                // to run first.
                var client = Connect(timeoutSeconds);
                SshCommand sshCommand;
                try
                {
                    sshCommand = client.CreateCommand(command);
                    // The same timeoutSeconds limits the command run as well as any connect it
                    // triggered.
                    sshCommand.CommandTimeout = TimeSpan.FromSeconds(timeoutSeconds);
                    sshCommand.Execute();
                }
                catch (Exception e) when (e is SshException || e is SocketException || e is InvalidOperationException)
                {
                    // Wraps the error with the command text, so the caller can tell which command
                    // failed.
                    throw new SshSessionException(e.Message, command, e);
                }

                // A nonzero exit status is an error only when throwOnFailure is set; for example,
                // exit status 1 with throwOnFailure false comes back as SshCommandResult(1, ...).
                if (throwOnFailure && sshCommand.ExitStatus != 0)
                {
                    throw new SshSessionException(sshCommand.Error, command);
                }
                // The output is kept only when captureOutput is set; the error text is always
                // returned.
                return new SshCommandResult(sshCommand.ExitStatus, captureOutput ? sshCommand.Result : null, sshCommand.Error);
            });
        }

        public void Reinitialize()
        {
            Disconnect();
        }

        public void ReinitializeWithFactoryDefaults()
        {
            lock (_lock)
            {
                // The credentials change under the lock before the disconnect, so the next Connect
                // logs in with them.
                _username = FactoryUsername;
                _password = string.Empty;
            }
            Disconnect();
        }

        public void Dispose()
        {
            Disconnect();
        }

        private SshClient Connect(int timeoutSeconds)
        {
            lock (_lock)
            {
                // Only a connected client is reused; a dropped one is disposed below and replaced.
                if (_client?.IsConnected == true)
                {
                    return _client;
                }
                _client?.Dispose();
                // Null credentials fall back to the factory login.
                _client = new SshClient(_systemAddress, _username ?? FactoryUsername, _password ?? string.Empty);
                // A reused client keeps the timeout of the call that created it; only a new client
                // takes this call's value.
                _client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
                try
                {
                    _client.Connect();
                }
                catch (Exception e) when (e is SshException || e is SocketException || e is InvalidOperationException)
                {
                    // The failed client is discarded so the next call tries a fresh connect; no
                    // command ran yet, so the command is null.
                    _client.Dispose();
                    _client = null;
                    throw new SshSessionException(e.Message, null, e);
                }
                return _client;
            }
        }

        private void Disconnect()
        {
            lock (_lock)
            {
                _client?.Dispose();
                _client = null;
            }
        }
    }
}
