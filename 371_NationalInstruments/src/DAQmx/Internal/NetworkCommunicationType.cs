namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the network communication type.
    /// </summary>
    internal enum NetworkCommunicationType
    {
        /// <summary>
        /// The codes are not contiguous: mDNS sits ten above the other two. Keep each value exactly
        /// as the driver defines it.
        /// </summary>
        Ethernet = 15947,
        Wireless802_11 = 15948,
        NetworkCommunicationType_mDNS = 15958
    }
}
