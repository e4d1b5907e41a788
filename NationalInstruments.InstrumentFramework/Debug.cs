// Written for the tree: the framework's debug (monitor/control) modes and the state machine a task's driver
// operations keep them in.
using System;

namespace NationalInstruments.InstrumentFramework.Converters
{
    /// <summary>
    /// Idle: the panel runs its own (standalone) sessions. MonitorMode: it observes sessions another program holds,
    /// read-only. ControlMode: it takes control of them. On and Off name monitoring switched on or off (to control).
    /// </summary>
    public enum MonitorMode
    {
        Idle,
        MonitorMode,
        ControlMode,
        ReadOnly = MonitorMode,
        On = MonitorMode,
        Off = ControlMode,
    }

    /// <summary>Oos: not debugging (out of session). WaitingForSessions: a debug mode whose sessions are not there yet.</summary>
    public enum DebugStatus
    {
        Oos,
        WaitingForSessions,
        Active,
    }

    public static class MonitorModeExtensions
    {
        public static bool IsStandaloneMode(this MonitorMode monitorMode, DebugStatus debugStatus)
        {
            return monitorMode == MonitorMode.Idle;
        }

        public static bool IsWaitingForSessions(this MonitorMode monitorMode, DebugStatus debugStatus)
        {
            return monitorMode != MonitorMode.Idle && debugStatus == DebugStatus.WaitingForSessions;
        }

        public static bool IsMonitorMode(this MonitorMode monitorMode, DebugStatus debugStatus)
        {
            return monitorMode == MonitorMode.MonitorMode && debugStatus == DebugStatus.Active;
        }

        public static bool IsControlMode(this MonitorMode monitorMode, DebugStatus debugStatus)
        {
            return monitorMode == MonitorMode.ControlMode && debugStatus == DebugStatus.Active;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.Debug
{
    using NationalInstruments.InstrumentFramework.Converters;

    /// <summary>How a driver error met while monitoring is handled.</summary>
    [Flags]
    public enum MonitorModeExceptionFlags
    {
        NoFlags = 0,
        SuppressException = 1,
        ChangeMonitorModeToSimulated = 2,
        None = NoFlags,
        ExceptionSuppressed = SuppressException,
        DoNotRethrow = SuppressException,
        RequiresMonitorModeChange = ChangeMonitorModeToSimulated,
    }

    /// <summary>The debug operations of a task's driver operations, the state machine's among them.</summary>
    public interface IDriverOperations : IDebugStateOperations
    {
    }

    /// <summary>What the debug state machine asks of the driver operations whose mode it keeps.</summary>
    public interface IDebugStateOperations
    {
        bool TryRequestDebuggingPrivilege(MonitorMode debugPrivilege);
    }

    public interface IDebugStateMachine
    {
        MonitorMode MonitorMode { get; }

        DebugStatus DebugStatus { get; }

        void ChangeMonitorMode(MonitorMode newMonitorMode);
    }

    public static class DebugStateMachineExtensions
    {
        public static bool IsMonitorMode(this IDebugStateMachine debugStateMachine)
        {
            return debugStateMachine.MonitorMode.IsMonitorMode(debugStateMachine.DebugStatus);
        }

        public static bool IsControlMode(this IDebugStateMachine debugStateMachine)
        {
            return debugStateMachine.MonitorMode.IsControlMode(debugStateMachine.DebugStatus);
        }
    }

    /// <summary>Reads and writes the debug attributes a device's driver keeps.</summary>
    public interface IRemoteDebugAttributeAccessor
    {
    }

    /// <summary>
    /// Keeps a task's monitor mode and debug status. Entering (or re-entering) a debug mode asks for its privilege on
    /// the debug sessions: granted, the status is Active; else the task waits for sessions. Idle is standalone.
    /// </summary>
    public sealed class DebugStateMachine : IDebugStateMachine
    {
        private readonly IDebugStateOperations operations;

        public DebugStateMachine(IDebugStateOperations operations)
        {
            this.operations = operations;
            MonitorMode = MonitorMode.Idle;
            DebugStatus = DebugStatus.Oos;
        }

        public MonitorMode MonitorMode { get; private set; }

        public DebugStatus DebugStatus { get; private set; }

        public void ChangeMonitorMode(MonitorMode newMonitorMode)
        {
            MonitorMode = newMonitorMode;
            if (newMonitorMode == MonitorMode.Idle)
            {
                DebugStatus = DebugStatus.Oos;
                return;
            }
            DebugStatus = operations.TryRequestDebuggingPrivilege(newMonitorMode) ? DebugStatus.Active : DebugStatus.WaitingForSessions;
        }
    }
}

namespace NationalInstruments.InstrumentFramework.Resources
{
    public static class Strings
    {
        public static string Simulated => "Simulated ";

        public static string NewDriverVersionErrorMessage => "The installed driver reports its sessions in a newer format than this software reads. Install a newer version of this software.";
    }
}
