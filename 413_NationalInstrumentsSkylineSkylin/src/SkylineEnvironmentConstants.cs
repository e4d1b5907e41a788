namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// The environment values used by the Skyline Service Launcher for use within service and application processes.
    /// </summary>
    public static class SkylineEnvironmentConstants
    {
        /// <summary>
        /// The node name environment variable.
        /// </summary>
        public static readonly string NodeName = "SKYLINE_NODENAME";

        /// <summary>
        /// The service guid environment variable.
        /// </summary>
        public static readonly string ServiceGuid = "SKYLINE_SERVICEGUID";

        /// <summary>
        /// The service group name environment variable.
        /// </summary>
        public static readonly string ServiceGroupName = "SKYLINE_SERVICE_GROUP_NAME";

        /// <summary>
        /// The file name launch command for a service.
        /// </summary>
        public static readonly string LauncherFileName = "SKYLINE_LAUNCHER_FILE_NAME";

        /// <summary>
        /// The command arguments for a service.
        /// </summary>
        public static readonly string LauncherArguments = "SKYLINE_LAUNCHER_ARGUMENTS";

        /// <summary>
        /// The uri for the HTTP up function
        /// </summary>
        public static readonly string LauncherUpUri = "SKYLINE_LAUNCHER_UP_URI";

        /// <summary>
        /// The command for the process up function
        /// </summary>
        public static readonly string LauncherUpCommandPath = "SKYLINE_LAUNCHER_UP_COMMAND_PATH";

        /// <summary>
        ///  The command arguments for the process up function
        /// </summary>
        public static readonly string LauncherUpCommandArguments = "SKYLINE_LAUNCHER_UP_COMMAND_ARGUMENTS";

        /// <summary>
        /// The TCP port for the TCP up function
        /// </summary>
        public static readonly string LauncherUpPort = "SKYLINE_LAUNCHER_UP_TCP_PORT";

        /// <summary>
        /// The timeout in ms for a given process up function.
        /// </summary>
        public static readonly string LauncherUpTimeout = "SKYLINE_LAUNCHER_UP_TIMEOUT";

        /// <summary>
        /// The flag for the Launcher Service to provide for THIS service AMQP configuration
        /// </summary>
        public static readonly string LauncherProvideAmqpConfiguration = "SKYLINE_LAUNCHER_PROVIDE_AMQP_CONFIGURATION";

        /// <summary>
        /// A list of other services that need to get configuration from the Launcher Service.
        /// </summary>
        public static readonly string LauncherProvideConfigurationForServices = "SKYLINE_LAUNCHER_PROVIDE_SERVICES_CONFIGURATION";

        /// <summary>
        /// The flag that disables the LauncherService from sending process logging to the LoggingService.
        /// </summary>
        public static readonly string LauncherDisableLogging = "SKYLINE_LAUNCHER_DISABLE_LOGGING";

        /// <summary>
        /// A list of initializer processes that the launcher should execute each time before the related service is launched.
        /// </summary>
        public static readonly string LauncherInitializerProcesses = "SKYLINE_LAUNCHER_INIT_PROCESSES";

        /// <summary>
        /// The name of the default service group.
        /// </summary>
        public static readonly string DefaultServiceGroupName = "Default";
    }
}
