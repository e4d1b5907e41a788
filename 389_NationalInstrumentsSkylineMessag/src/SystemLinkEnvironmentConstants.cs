namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Constants used for environment variables. They should be used when setting
    /// and getting environment variables.
    /// </summary>
    public static class SystemLinkEnvironmentConstants
    {
        /// <summary>
        /// These hold only the variable names for the AMQP connection settings. The values
        /// themselves are read and written elsewhere.
        /// </summary>
        public static readonly string Host = "SYSTEMLINK_AMQP_HOST";
        public static readonly string Port = "SYSTEMLINK_AMQP_PORT";
        public static readonly string Exchange = "SYSTEMLINK_AMQP_EXCHANGE";
        public static readonly string User = "SYSTEMLINK_AMQP_USER";
        public static readonly string Password = "SYSTEMLINK_AMQP_PASSWORD";
        public static readonly string Certificate = "SYSTEMLINK_AMQP_CERT";
        public static readonly string CertificatePath = "SYSTEMLINK_AMQP_CERT_PATH";
    }
}
