namespace NationalInstruments.Skyline.SkylineUtilities.Interfaces
{
    /// <summary>
    /// Interface used to give guid metadata info such as the Service name and command line option used to access it.
    /// </summary>
    public interface IManagedServiceMetadata
    {
        /// <summary>
        /// Gets the name of the service starting from Skyline* and ending in .service.
        /// </summary>
        string ServiceName { get; }

        /// <summary>
        /// Gets the option that is passed to the service via the command line to configure it (eg. "heartbeating").
        /// </summary>
        string Option { get; }
    }
}
