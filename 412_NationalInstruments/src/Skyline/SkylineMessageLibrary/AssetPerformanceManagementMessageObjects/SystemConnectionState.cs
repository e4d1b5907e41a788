/*
 * Declares system connection states with EnumMember wire names; values follow declared order, from
 * Approved at 0 through Activated at 6.
 */
using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.SkylineMessageLibrary.AssetPerformanceManagementMessageObjects
{
    public enum SystemConnectionState
    {
        [EnumMember(Value = "APPROVED")]
        Approved,
        [EnumMember(Value = "DISCONNECTED")]
        Disconnected,
        [EnumMember(Value = "CONNECTED_UPDATE_PENDING")]
        ConnectedUpdatePending,
        [EnumMember(Value = "CONNECTED_UPDATE_SUCCESSFUL")]
        ConnectedUpdateSuccessful,
        [EnumMember(Value = "CONNECTED_UPDATE_FAILED")]
        ConnectedUpdateFailed,
        [EnumMember(Value = "UNSUPPORTED")]
        Unsupported,
        /// <summary>
        /// Inserting a member before Activated would move it from 6 to 7 for any code that stores
        /// the number.
        /// </summary>
        [EnumMember(Value = "ACTIVATED")]
        Activated,
    }
}
