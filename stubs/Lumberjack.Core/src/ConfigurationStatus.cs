// Stand-in for the data-logging program's core (D21): the test session (the host exports it; it is absent here, so asking
// the composition for it stops with the composition's own error) and what a part of the system is told as a test session
// takes its configuration for logging and gives it back, written from the DAQmx provider's (371) calls and
// implementations only. Nothing in this tree calls the observers: the test session would.
using System.Threading.Tasks;

namespace NationalInstruments.Lumberjack.Core.Logging
{
    /// <summary>
    /// Told of each step of the configuration's state: committing to a test session and committed, locked while logging,
    /// decommitting and decommitted, editable again.
    /// </summary>
    public interface IConfigurationStatusObserver
    {
        Task OnConfigurationCommittingAsync();

        Task OnConfigurationCommittedAsync();

        Task OnConfigurationLockedAsync();

        Task OnConfigurationDecommittingAsync();

        Task OnConfigurationDecommittedAsync();

        Task OnConfigurationEditableAsync();
    }

    /// <summary>Whether a test session is logging.</summary>
    public enum TestSessionState
    {
        /// <summary>No test session is logging (the state before the first start).</summary>
        Stopped,

        Started,
    }

    /// <summary>The host's test session.</summary>
    public interface ITestSession
    {
        TestSessionState State { get; }
    }
}
