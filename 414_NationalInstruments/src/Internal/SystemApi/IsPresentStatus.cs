namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Represents the enumeration states of a hardware resource
    /// </summary>
    public enum IsPresentStatus : int
    {
        /// <summary>
        /// Device detection is in progress, and has not yet completed enumeration
        /// </summary>
        Initializing = -2,

        /// <summary>
        /// Plug-in is not supplying this property
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// This resource is missing on the system
        /// </summary>
        NotPresent = 0,

        /// <summary>
        /// This resource is present on the system
        /// </summary>
        Present = 1
    }
}
