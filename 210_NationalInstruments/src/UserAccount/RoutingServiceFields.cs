namespace NationalInstruments.UserAccount
{
    // Class to map the constants need to identify the routing service
    internal class RoutingServiceFields
    {
        /// <summary>
        /// Field names as they appear in routing service data; the casing differs and must match.
        /// </summary>
        public const string Service = "Service";
        public const string ServiceId = "serviceId";
        public const string Base = "base";
    }
}
