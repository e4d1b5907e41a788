using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.MessageObjects
{
    /// <summary>
    /// Enumeration of Skyline launch states
    /// </summary>
    public enum LaunchState
    {
        /// <summary>
        /// The service or executable has not been started.
        /// </summary>
        [EnumMember(Value = "DISABLED")]
        Disabled,
        /// <summary>
        /// The service or executable is awaiting registration.
        /// </summary>
        [EnumMember(Value = "AWAIT_REGISTRATION")]
        AwaitRegistration,
        /// <summary>
        /// The service or executable is awaiting dependencies.
        /// </summary>
        [EnumMember(Value = "AWAITING_DEPENDENCIES")]
        AwaitingDependencies,
        /// <summary>
        /// The service or executable is ready to launch. 
        /// </summary>
        [EnumMember(Value = "READY_TO_LAUNCH")]
        ReadyToLaunch,
        /// <summary>
        /// The service or executable has registered with this service.
        /// </summary>
        [EnumMember(Value = "REGISTERED")]
        Registered,
        /// <summary>
        /// The service or executable is being launched by this service.
        /// </summary>
        [EnumMember(Value = "LAUNCHING")]
        Launching,
        /// <summary>
        /// The service or executable has launched and been attached to this service.
        /// </summary>
        [EnumMember(Value = "ATTACHING")]
        Attaching,
        /// <summary>
        /// The service or executable is running.
        /// </summary>
        [EnumMember(Value = "RUNNING")]
        Running,
        /// <summary>
        /// The service or executable has failed to start properly.
        /// </summary>
        [EnumMember(Value = "FAILED")]
        Failed,
    }
}
