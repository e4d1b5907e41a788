using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    /// <summary>
    /// Defines a component that acts as the owner for the protocol state object.
    /// </summary>
    internal interface IProtocolStateOwner
    {
        /// <summary>
        /// Gets the LabVIEW execution version.
        /// </summary>
        uint LvVersion { get; }

        /// <summary>
        /// Gets the target's process version.
        /// </summary>
        uint ProtocolVersion { get; }

        /// <summary>
        /// Gets the target's processor.
        /// </summary>
        TargetProcessor TargetProcessor { get; }

        /// <summary>
        /// Gets the rate at which to ping connections.
        /// </summary>
        uint PingIntervalMilliseconds { get; }

        /// <summary>
        /// Gets the time to wait in ping connections.
        /// </summary>
        uint PingTimeoutMilliseconds { get; }

        /// <summary>
        /// Gets the amount of time to wait to disconnect a connection.
        /// </summary>
        uint DisconnectTimeoutMilliseconds { get; }

        /// <summary>
        /// Gets the current connection.
        /// </summary>
        ProtocolConnection Connection { get; }

        /// <summary>
        /// Gets a reference to the active state machine.
        /// </summary>
        ProtocolStateHandler ActiveStateHandler { get; }

        /// <summary>
        /// Gets or sets a value indicating if the connection is responsive.
        /// </summary>
        bool ConnectionIsUnresponsive { get; set; }

        /// <summary>
        /// Causes the state machine to execute the startup state transition that begins its execution (e.g. Idle to
        /// Connecting) rather than the initial state where nothing will happen, because it spawns off a transition
        /// and a new activity provider for the new state.
        /// </summary>
        void StartConnection();

        /// <summary>
        /// Immediately sets the state machine off to the no connection state and ceases operation.
        /// </summary>
        void StopConnection();

        /// <summary>
        /// Sets the state machine to the new state.
        /// </summary>
        /// <param name="newState">written state</param>
        void ChangeState(ProtocolState newState);

        /// <summary>
        /// Sets the new error status and tells the state machine to disconnect (and with alerts) if
        /// appropriate (this implies there was one and only one error point)
        /// </summary>
        /// <param name="error">error to write (cumulatively)</param>
        void RecordErrorAndChangeToDisconnectedState(ProtocolError error);

        /// <summary>
        /// Pre-processes a message prior to preliminary routing for information
        /// which is not yet known.
        /// </summary>
        void HandleMessage(MessageHeader header);

        /// <summary>
        /// Creates a timer.
        /// </summary>
        /// <param name="timeoutMilliseconds">The amount of time in milliseconds to wait between.</param>
        ITimer CreateTimer(uint timeoutMilliseconds);

        /// <summary>
        /// Checks if pelsalor can run on the given target processor.
        /// </summary>
        /// <param name="processor">The processor identifier.</param>
        /// <returns>True, if the pelsalor can run; false, otherwise.</returns>
        bool IsValidTargetProcessor(TargetProcessor processor);
    }
}
