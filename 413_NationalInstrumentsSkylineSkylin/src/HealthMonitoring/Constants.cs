namespace NationalInstruments.Skyline.SkylineUtilities.HealthMonitoring
{
    /// <summary>
    /// Contains constants for the health monitoring service.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// A constant for the system override property.
        /// </summary>
        public const string System = "system";

        /// <summary>
        /// Constant representing the system override display name.
        /// </summary>
        public const string SystemProperty = "<" + System + ">";

        /// <summary>
        /// A constant "localhost."
        /// </summary>
        public const string Localhost = "localhost";

        /// <summary>
        /// The constant "master."
        /// </summary>
        public const string Master = "master";

        /// <summary>
        /// The constant "SystemLink Server."
        /// </summary>
        public const string SystemLinkServer = "SystemLink Server";

        /// <summary>
        /// The constant for an unknown system.
        /// </summary>
        public const string UnknownSystem = "Unknown System";
    }
}
