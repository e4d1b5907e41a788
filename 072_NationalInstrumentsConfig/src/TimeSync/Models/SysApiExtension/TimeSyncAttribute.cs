using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.TimeSync.Models.SysApiExtension
{
    /// <summary>
    /// Represents the attributes determined in properties.txt of the target,
    /// here these attributes are restricted related to TSF and several network
    /// properties used in time synchronization solution.
    /// Value of each enum member define the uniq PE Id for PE.
    /// </summary>
    public enum TimeSyncAttribute
    {
        // timestamp
        netCfgTag_SystemCurrentTime   =  0x0D11F000,
        // TimeZone
        netCfgTag_SystemTimeZone    =  0x0D120000,
        // Current time offset
        netCfgTag_SystemCurrentTimeOffset=  0x0D12B000,
        // Time source name
        tsfTags_TimeSourceName      =  0x0D211000,
        // Status of Time source - Enabled or not
        tsfTags_TimeSourceEnable    =  0x0D212000,
        // Time source priority
        tsfTags_TimeSourcePriority  =  0x0D213000
    }
}
