using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// A type that curates pending channels to reconfigure for a given reconfigure context.
    /// </summary>
    public interface IReconfigureCurator
    {
        /// <summary>
        /// Curates pending channels to reconfigure based off of a given property.
        /// </summary>
        void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context);

        /// <summary>
        /// Curates pending channels to reconfigure based off a given element's component added.
        /// </summary>
        void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context);

        /// <summary>
        /// Curates pending channels to reconfigure based off a given element's component removed.
        /// </summary>
        void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context);
    }

    /// <summary>
    /// Builder for describing which channels need to be reconfigured along with what scenarios.
    /// </summary>
    public interface IReconfigureCuratorContext
    {
        /// <summary>
        /// Add channels that need to be re-configured.
        /// </summary>
        void AddPendingChannelToModifyRange(IEnumerable<IChannelModel> channelsToModify);

        /// <summary>
        /// Adds a channel that needs to be re-configured.
        /// </summary>
        void AddPendingChannelToModify(IChannelModel channelToModify);

        /// <summary>
        /// Adds channels that were added to the model.
        /// </summary>
        void AddPendingChannelToAddRange(IEnumerable<IChannelModel> channelsToAdd);

        /// <summary>
        /// Add a channel that was added to the model.
        /// </summary>
        void AddPendingChannelToAdd(IChannelModel channelToAdd);

        /// <summary>
        /// Add channels that were removed from the model.
        /// </summary>
        void AddPendingChannelToRemoveRange(IEnumerable<IChannelModel> channelsToRemove);

        /// <summary>
        /// Add a channel that was removed from the model.
        /// </summary>
        void AddPendingChannelToRemove(IChannelModel channelToRemove);

        /// <summary>
        /// Associates calibration requestors to be calibrated, which is used
        /// by the DAQmx calibration API.
        /// </summary>
        void AddPendingChannelToCalibrateRange(IEnumerable<ICalibrationRequester> channelsToCalibrate);

        /// <summary>
        /// Associates a calibration requestor to be calibrated, which is used
        /// by the DAQmx calibration API.
        /// </summary>
        void AddPendingChannelToCalibrate(ICalibrationRequester channelToCalibrate);

        /// <summary>
        /// Adds requesters that will start a TEDS scan.
        /// </summary>
        void AddPendingRequestersToScanForTeds(ITedsScanRequester tedsScanRequester);
    }
}
