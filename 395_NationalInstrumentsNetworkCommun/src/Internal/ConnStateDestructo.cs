namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    //This class is mostly vestigial - its remaining purpose is to make sure the connection gets to the destructo
    //state before we free the memory associated with it.  The previous code did this by virtue of the postevent
    //back into the callback thread.
    //Class book-keeping is used to control state transitions.
    class ConnStateDestructo : ConnStateBase
    {
        #region Private Data
        //used to avoid sending a duplicate destroyself event
        bool _sentDestroySelfEvent = false;
        #endregion

        #region Constructors
        /// <summary>
        /// Entering this state releases the connection's resources; after that the only job left is
        /// to post DestroySelf once all sockets have closed.
        /// </summary>
        internal ConnStateDestructo(Connection connection)
            : base(connection, ConnectionStates.Destructo)
        {
        }
        #endregion

        #region ConnStateBase implementation

        internal override int OnEnter()
        {
            using (new DSC.OSDependencies.CriticalSection.Guard(_connection.TransmitMutex))
            {
                // The transmit timer is cancelled under the transmit lock so no send can start
                // during teardown.
                _connection.CancelXmitTimer();
            }
            _connection.Disconnect();
            _connection.SocketManager.InitiateShutdown();
            _connection.Dispose();
            return 0;
        }

        /// <summary>
        /// Returning false refuses every transition, so this state is final.
        /// </summary>
        internal override bool OnExit(ConnectionStates newConnState)
        {
            //should never exit this state
            return false;
        }

        internal override void ProcessEvent(EventTypes eventType, ConnectionEvent evt)
        {
            switch (eventType)
            {
                case EventTypes.AllSocketsClosed:
                    // DestroySelf is posted at most once, even if AllSocketsClosed arrives more
                    // than once.
                    if (!_sentDestroySelfEvent)
                    {
                        _connection.PostEvent("ConnStateDestructo.ProcessEvent", EventTypes.DestroySelf);
                        _sentDestroySelfEvent = true;
                    }
                    break;
                // Other events, such as socket-close notices, are dropped without logging an
                // error.
                default:
                    //suppress unexpected event warning for SocketClosed events
                    break;
            }
        }

        public override string ToString()
        {
            return "DESTRUCTO";
        }
        #endregion
    }
}
