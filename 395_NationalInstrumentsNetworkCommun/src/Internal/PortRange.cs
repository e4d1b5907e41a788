namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    /// <summary>
    /// Represents a range of ports.
    /// </summary>
    internal struct PortRange
    {
        private int _firstPort;
        private int _lastPort;

        /// <summary>
        /// Construct a port range from a low and high port.
        /// </summary>
        /// <param name="firstPort">the low port in the range</param>
        /// <param name="lastPort">the high port in the range</param>
        internal PortRange(int firstPort, int lastPort)
        {
            _firstPort = firstPort;
            _lastPort = lastPort;
        }

        /// <summary>
        /// The first (lowest) port in the range.
        /// </summary>
        internal int FirstPort
        {
            get
            {
                return _firstPort;
            }
        }

        /// <summary>
        /// The last (highest) port in the range.
        /// </summary>
        internal int LastPort
        {
            get
            {
                return _lastPort;
            }
        }
    }

}
