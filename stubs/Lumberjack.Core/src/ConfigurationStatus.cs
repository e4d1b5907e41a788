// Stand-in for the data-logging program's core: the test session (the host exports it; the stand-in's, stopped until
// the host starts it) and what a part of the system is told as a test session
// takes its configuration for logging and gives it back, written from the DAQmx provider's (371) calls and
// implementations only, with the test session's go-between the observers register with (the host exports it too; the
// stand-in's keeps them). Nothing in this tree calls the observers: the test session would.
using System.Threading.Tasks;
using NationalInstruments.Composition;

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

    /// <summary>The host's test session as the stand-in exports it: stopped until the host starts it.</summary>
    [System.ComponentModel.Composition.Export(typeof(ITestSession))]
    public sealed class TestSession : ITestSession
    {
        public TestSessionState State { get; set; }
    }

    /// <summary>Where the host's test session stands: none, loading its configuration, or holding one.</summary>
    public enum TestSessionStatus
    {
        NoSession,

        Loading,
    }

    /// <summary>
    /// The host's go-between of the test session and the parts of the system it configures: it keeps the observers told of
    /// each configuration step and says where the session stands. The host exports it.
    /// </summary>
    public interface ITestSessionConfigurationMediator
    {
        void AddConfigurationStatusObserver(IConfigurationStatusObserver observer);

        void RemoveConfigurationStatusObserver(IConfigurationStatusObserver observer);

        TestSessionStatus GetTestSessionStatus();

        /// <summary>Whether the configuration is locked (a test session runs).</summary>
        bool IsLocked { get; }
    }

    /// <summary>
    /// The host's test-session mediator as the stand-in exports it: it keeps the observers registered; the configuration is
    /// locked while the host's test session runs; no session is ever loading (the logging engine is absent).
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(ITestSessionConfigurationMediator))]
    public sealed class TestSessionConfigurationMediator : ITestSessionConfigurationMediator
    {
        private readonly System.Collections.Generic.List<IConfigurationStatusObserver> _observers = new System.Collections.Generic.List<IConfigurationStatusObserver>();
        private readonly ITestSession _testSession;

        [System.ComponentModel.Composition.ImportingConstructor]
        public TestSessionConfigurationMediator(ITestSession testSession)
        {
            _testSession = testSession;
        }

        public bool IsLocked => _testSession.State == TestSessionState.Started;

        public void AddConfigurationStatusObserver(IConfigurationStatusObserver observer)
        {
            lock (_observers)
            {
                if (!_observers.Contains(observer))
                {
                    _observers.Add(observer);
                }
            }
        }

        public void RemoveConfigurationStatusObserver(IConfigurationStatusObserver observer)
        {
            lock (_observers)
            {
                _observers.Remove(observer);
            }
        }

        public TestSessionStatus GetTestSessionStatus() => TestSessionStatus.NoSession;
    }

    /// <summary>The host's exported test-session mediator.</summary>
    public static class TestSessionConfigurationMediatorExtensions
    {
        public static ITestSessionConfigurationMediator GetTestSessionConfigurationMediator(this ICompositionHost host)
        {
            return host.GetSharedExportedValue<ITestSessionConfigurationMediator>();
        }
    }
}
