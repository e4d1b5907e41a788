namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Indicates how a produce border node's call got set.
    /// Of particular use to the Create SubVI algorithm.
    /// </summary>
    public enum ActivePropertyMode
    {
        /// <summary>
        /// The produce is connected by a wire to a strip tunnel.
        /// </summary>
        Wire,
        /// <summary>
        /// Default (unwired)
        /// </summary>
        DefaultUnwired,
        /// <summary>
        /// Selected from a dropdown
        /// </summary>
        Select
    }
}
