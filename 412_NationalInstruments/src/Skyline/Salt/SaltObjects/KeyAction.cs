using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    /// <summary>
    /// Actions on a managed client's key, sent as the upper-case strings below; Accept and
    /// ActivateAccept differ only when the master already holds a certificate.
    /// </summary>
    public enum KeyAction
    {
        /// <summary>
        /// Accepts the client's certificate if the master does not have one yet, otherwise responds with
        /// disconnected.
        /// </summary>
        [EnumMember(Value = "ACCEPT")]
        Accept,
        /// <summary>
        /// Stops the master from listening to the client.
        /// </summary>
        [EnumMember(Value = "REJECT")]
        Reject,
        /// <summary>
        /// Attempts to delete the client's key on the master and responds with approved or unapproved.
        /// </summary>
        [EnumMember(Value = "DELETE")]
        Delete,
        /// <summary>
        /// Accepts the client's certificate regardless of whether the master already has one or not.
        /// </summary>
        [EnumMember(Value = "ACTIVATE_ACCEPT")]
        ActivateAccept,
    }
}
