using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects
{
    /// <summary>
    /// Enumeration of Skyline service process execution states
    /// </summary>
    public enum ServiceState
    {
        /// <summary>
        /// A Windows service that has Unknown by the Skyline Tag Engine service status monitor
        /// </summary>
        [EnumMember(Value = "UNKNOWN")]
        Unknown = 0,
        /// <summary>
        /// Disabled services do not start on Windows reboot
        /// </summary>
        [EnumMember(Value = "DISABLED")]
        Disabled = 1,
        /// <summary>
        /// Service is set to manual and will not be started automatically by the Skyline Tag Engine service
        /// </summary>
        [EnumMember(Value = "MANUAL")]
        Manual = 2,
        /// <summary>
        /// Waiting for service dependencies to start
        /// </summary>
        [EnumMember(Value = "AWAITING_DEPS")]
        AwaitingDeps = 3,
        /// <summary>
        /// Service is starting
        /// </summary>
        [EnumMember(Value = "STARTING")]
        Starting = 4,
        /// <summary>
        /// Service is running and registered with the message bus.
        /// </summary>
        [EnumMember(Value = "REGISTERED")]
        Registered = 5,
        /// <summary>
        /// Service is running but is not participating in time critical tasks.  This state usually
        /// indicates that the service is waiting for other services on the TER to initialize.
        /// </summary>
        [EnumMember(Value = "IDLE")]
        Idle = 6,
        /// <summary>
        /// Service is live and running.
        /// </summary>
        [EnumMember(Value = "LIVE")]
        Live = 7,
        /// <summary>
        /// Service has set the error status flag.
        /// </summary>
        [EnumMember(Value = "ERROR")]
        Error = 8,
        /// <summary>
        /// Service is not responding to time critical heart beat requests.
        /// </summary>
        [EnumMember(Value = "UNRESPONSIVE")]
        Unresponsive = 9,
        /// <summary>
        /// Service has failed to respond to time critical heart beat requests.
        /// </summary>
        [EnumMember(Value = "DEAD")]
        Dead = 10,
        /// <summary>
        /// Service has been sent a shutdown request.
        /// </summary>
        [EnumMember(Value = "SHUTTING_DOWN")]
        ShuttingDown = 11,
        /// <summary>
        /// Service has shut down.
        /// </summary>
        [EnumMember(Value = "STOPPED")]
        Stopped = 12,
        /// <summary>
        /// Service is running an onLaunch data migration.
        /// </summary>
        [EnumMember(Value = "MIGRATING_DATA")]
        MigratingData = 13,
        /// <summary>
        /// Service is initializing.
        /// </summary>
        [EnumMember(Value = "INITIALIZING")]
        Initializing = 14,
        /// <summary>
        /// Service is unconfigured
        /// </summary>
        [EnumMember(Value = "UNCONFIGURED")]
        Unconfigured = 15,
    }
}
