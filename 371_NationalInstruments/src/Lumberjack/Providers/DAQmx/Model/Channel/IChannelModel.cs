using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.CBSCommon;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    /// <summary>
    /// Channel contract that is also queryable as a service, so callers can ask a channel for extra
    /// capabilities beyond these members.
    /// </summary>
    public interface IChannelModel : IQueryService
    {
        /// <summary>
        /// Fully qualified channel name that the channel model represents
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "DAQmx fully qualified channel names are represented as strings")]
        string FullName { get; }

        /// <summary>
        /// Source the channel represents, does not include deviceName
        /// </summary>
        string Source { get; }

        /// <summary>
        /// Module information for given channel model
        /// </summary>
        DAQmxModuleModel ModuleModel { get; }

        /// <summary>
        /// Flag for if the channel is configured or not.
        /// </summary>
        bool Configured { get; }

        /// <summary>
        /// Flag for if the channel is disabled or not.
        /// </summary>
        bool Disabled { get; }

        /// <summary>
        /// Flag for if the channel is available to acquire or not.
        /// </summary>
        bool Available { get; set; }

        /// <summary>
        /// Device name the channel resides on
        /// </summary>
        string DeviceName { get; }

        /// <summary>
        /// Channel name of channel
        /// </summary>
        string ChannelName { get; }

        /// <summary>
        /// Row path data for tables
        /// </summary>
        GroupRowPathData RowPath { get; }

        /// <summary>
        /// Channel adapter for channel.
        /// </summary>
        ChannelAdapter ChannelAdapter { get; }

        /// <summary>
        /// Connector number of channel.
        /// </summary>
        uint ConnectorNumber { get; }

        /// <summary>
        /// Connector of channel.
        /// </summary>
        ConnectorModel Connector { get; }

        /// <summary>
        /// Verifies that the channelModel passed is described by the same subsystem element. Also gets the reasons
        /// why they wouldn't be described by the same subsystem element, when only displayable statuses have been changed. 
        /// Flag checkElectricalRanges determines if the electrical ranges of the channels are checked for compatibility as well.
        /// </summary>
        /// <param name="source">sourceChannel to check compatibility with</param>
        /// <param name="checkElectricalRanges">if electrical ranges should be checked for compatibility</param>
        /// <returns>configuration status with the reasons for compatibility if not compatible.</returns>
        ConfigurationStatus VerifyChannelsCompatible(IChannelModel source, bool checkElectricalRanges);
    }
}
