using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    /// <summary>
    /// This class contains extension methods to allow for simplified querying of
    /// common information required in the <see cref="IChannelService"/>.
    /// </summary>
    internal static class ChannelServiceExtensions
    {
        /// <summary>
        /// Gets the <see cref="GroupPathData"/> for the module on which the device being represented
        /// by this channel service resides.
        /// </summary>
        /// <param name="channelService"> The channel service to query. </param>
        /// <returns> The <see cref="GroupPathData"/> for the device represented by this channel. </returns>
        public static GroupPathData GetModuleGroupPath(this IChannelService channelService)
        {
            // With no module, this returns a path with a single empty segment instead of null, so
            // callers always get a path back.
            return channelService.ModuleModel?.Path ?? new GroupPathData(new[] { "" });
        }

        /// <summary>
        /// Gets the <see cref="GroupPathData"/> for the <see cref="ConnectorModel"/> associated
        /// with the channel represented by this channel service.
        /// </summary>
        /// <param name="channelService"> The channel service to query. </param>
        /// <param name="connectorNumber"> The connector number to get the path for. </param>
        /// <returns> the <see cref="GroupPathData"/> for the module channel represented by this channel. </returns>
        public static GroupPathData GetConnectorGroupPath(this IChannelService channelService, uint connectorNumber)
        {
            // This can return null when there is no module or no connector with that number,
            // unlike GetModuleGroupPath.
            return channelService.ModuleModel?.GetConnector(connectorNumber)?.Path;
        }

        /// <summary>
        /// Gets the <see cref="GroupPathData"/> for the channel subsystem associated
        /// with the channel represented by this channel service.
        /// </summary>
        /// <param name="channelService"> The channel service to query. </param>
        /// <returns> The <see cref="GroupPathData"/> for the channel subsystem represented by this channel. </returns>
        public static GroupPathData GetChannelSubsystemGroupPath(this IChannelService channelService)
        {
            // This returns null when the service has no channel subsystem.
            return channelService.ChannelSubsystemModel?.Path;
        }
    }
}
