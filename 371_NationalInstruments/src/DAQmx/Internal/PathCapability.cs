namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Returns the signal route availability of two terminals on a device.
    /// </summary>
    internal enum PathCapability
    {
        /// <summary>
        /// NI-DAQmx can establish a valid, direct route between the two terminals.
        /// Although a route is available, this information does not mean the route is 
        /// reserved or that the signal is actually routed. This information means the 
        /// route is free for use and performing such a route is valid according to route 
        /// device specifications.
        /// </summary>
        PathAvailable = 10431,

        /// <summary>
        /// Route is already created.
        /// </summary>
        PathAlreadyExists = 10432,

        /// <summary>
        /// The requested connection is not supported.
        /// </summary>
        PathUnsupported = 10433,

        /// <summary>
        /// Either the source or destination terminal is being used by 
        /// another actively routed signal.
        /// </summary>
        ChannelInUse = 10434,

        /// <summary>
        /// The connection is unavailable because the destination terminal is 
        /// already routed from another terminal.
        /// </summary>
        ChannelSourceConflict = 10435,

        /// <summary>
        /// The channel is reserved for routing.
        /// </summary>
        ChannelReservedForRouting = 10436
    }
}
