/*
 * Declares managed system states, each tied by EnumMember to an upper-snake wire name.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    /// <summary>
    /// Values are implicit, so ActivatedWithoutConnection is 0 and ConnectedRefreshFailed is 5;
    /// inserting or reordering members shifts any stored number.
    /// </summary>
    public enum ManagedSystemState
    {
        [EnumMember(Value = "ACTIVATED_WITHOUT_CONNECTION")]
        ActivatedWithoutConnection,
        [EnumMember(Value = "APPROVED")]
        Approved,
        [EnumMember(Value = "DISCONNECTED")]
        Disconnected,
        [EnumMember(Value = "CONNECTED_REFRESH_PENDING")]
        ConnectedRefreshPending,
        [EnumMember(Value = "CONNECTED")]
        Connected,
        [EnumMember(Value = "CONNECTED_REFRESH_FAILED")]
        ConnectedRefreshFailed,
    }
}
