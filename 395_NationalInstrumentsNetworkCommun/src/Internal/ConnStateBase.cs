namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    /// <summary>
    /// Backing class for connection state.
    /// </summary>
    /// <remarks>
    /// The Logos XT library uses state machines (not the development pattern) to manage state.  This class
    /// is the base for state classes in the Logos XT connection state machine.  Each state (derived from this class)
    /// is given a chance to initialize on enter (through OnEnter), handle events (through ProcessEvent) and perform
    /// cleanup on exit (through OnExit).  The state object itself is deallocated by the framework which may occur 'soon'
    /// following entrance to the next state.
    /// 
    /// <seealso cref="Node.QueryService"/>
    /// <seealso cref="Connection"/>
    /// <seealso cref="ConnectionMessage"/>
    /// <seealso cref="ConnectionTimer"/>
    /// <seealso cref="ConnectionTimerQueue"/>
    /// <seealso cref="ConnectionTimerThread"/>
    /// <seealso cref="DatagramReceiveThread"/>
    /// <seealso cref="LogosXTMessageProcessor"/>
    ///
    /// </remarks>
    internal abstract class ConnStateBase
    {
        protected ConnectionStates _state;

        internal ConnectionStates State { get { return _state; } }

        protected ConnStateBase(Connection connection, ConnectionStates state)
        {
            _state      = state;
            _connection = connection;
        }

        /// <summary>
        /// A non-zero return presumably signals failure to the framework; the shown states always
        /// return 0.
        /// </summary>
        internal virtual int OnEnter()
        {
            return 0; //!< Only descendants need to override
        }

        /// <summary>
        /// Called before the switch to newConnState. States that own a timer release it here.
        /// </summary>
        internal virtual bool OnExit(ConnectionStates newConnState)
        {
            return true; //!< Only descendants need to override
        }

        internal virtual void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            return; //!< Only descendants need to override
        }

        public override string ToString()
        {
            return ">> UNKNOWN STATE <<";
        }

        protected Connection _connection;
    }

    #pragma warning restore 1591
}
