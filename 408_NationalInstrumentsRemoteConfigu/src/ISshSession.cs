using System;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration
{
    /// <summary>
    /// A shell session on the target over SSH.
    /// </summary>
    public interface ISshSession : IDisposable
    {
        /// <summary>Connects and logs in; a failure is an <see cref="SshSessionException"/> without a command.</summary>
        Task LoginAsync(int timeoutSeconds);

        /// <summary>Runs a command, logging in first when needed; with <paramref name="throwOnFailure"/> a non-zero exit is an <see cref="SshSessionException"/>.</summary>
        Task<SshCommandResult> RunSshCommandAsync(string command, int timeoutSeconds, bool captureOutput, bool throwOnFailure);

        /// <summary>Drops the connection; the next command logs in again with the same credentials.</summary>
        void Reinitialize();

        /// <summary>Drops the connection; the next command logs in with the target's factory credentials.</summary>
        void ReinitializeWithFactoryDefaults();
    }

    /// <summary>
    /// The exit code and output of a command run over SSH.
    /// </summary>
    public class SshCommandResult
    {
        public SshCommandResult(int exitCode, string standardOut, string standardError)
        {
            ExitCode = exitCode;
            StandardOut = standardOut;
            StandardError = standardError;
        }

        public int ExitCode { get; }

        public string StandardOut { get; }

        public string StandardError { get; }
    }

    /// <summary>
    /// An SSH login or command that failed; <see cref="Command"/> is empty when the login failed.
    /// </summary>
    [Serializable]
    public class SshSessionException : Exception
    {
        public SshSessionException(string message, string command, Exception innerException = null)
            : base(message, innerException)
        {
            Command = command;
        }

        public string Command { get; }
    }
}
