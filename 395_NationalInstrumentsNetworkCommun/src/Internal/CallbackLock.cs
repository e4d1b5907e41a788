namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System;

    /// <summary>
    /// CallbackLock provides a mechanism to lock a socket's callback data while a callback
    /// occurs on a different thread. Its primary purpose is to simplify use of "using" statements,
    /// so that there is no chance of a lock being held past the end of a scope.
    /// </summary>
    internal struct CallbackLock : IDisposable
    {
        /// <summary>
        /// Does nothing when Assign was never called. Because this is a struct, copies share the
        /// socket reference, so disposing more than one copy unlocks more than once.
        /// </summary>
        public void Dispose()
        {
            if (_socket != null)
            {
                _socket.CallbackUnlock();
            }
        }

        /// <summary>
        /// The lock is taken here and released only in Dispose. Assign should be called once,
        /// inside a using block.
        /// </summary>
        internal void Assign(LogosXTSocket socket)
        {
            _socket = socket;
            _socket.CallbackLock();
        }

        internal LogosXTSocket Socket 
        {
            get
            {
                return _socket;
            }
        }

        private LogosXTSocket _socket;
    }

    #pragma warning restore 1591
}
