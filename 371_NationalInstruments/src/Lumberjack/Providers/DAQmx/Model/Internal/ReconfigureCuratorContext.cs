/*
 * Collects the work queued for a pending reconfiguration: channels to modify, add, remove and
 * calibrate, plus requesters that want a TEDS scan. Each Add method only places items into its own
 * set, and the matching property returns that set for reading, so whoever applies the change reads
 * all five after the additions are done. Because every store is a HashSet, adding the same object
 * twice keeps a single entry, and nothing here checks whether one channel sits in both the add and
 * remove sets.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Class that holds the context of things needed to perform a pending
    /// modification.
    /// </summary>
    internal class ReconfigureCuratorContext : IReconfigureCuratorContext
    {
        /// <summary>
        /// The sets compare items with their own Equals and GetHashCode, so repeated requests for
        /// one channel collapse to one entry.
        /// </summary>
        private readonly HashSet<IChannelModel> _channelsToModify = new HashSet<IChannelModel>();
        private readonly HashSet<IChannelModel> _channelsToAdd = new HashSet<IChannelModel>();
        private readonly HashSet<IChannelModel> _channelsToRemove = new HashSet<IChannelModel>();
        private readonly HashSet<ICalibrationRequester> _channelsToCalibrate = new HashSet<ICalibrationRequester>();
        private readonly HashSet<ITedsScanRequester> _tedsScanRequesters = new HashSet<ITedsScanRequester>();

        /// <inheritdoc />
        public IEnumerable<IChannelModel> ChannelsToModify
        {
            get
            {
                // The live set is returned rather than a copy, so a caller enumerating it while
                // another Add runs gets an InvalidOperationException from the set's enumerator.
                return _channelsToModify;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IChannelModel> ChannelsToAdd
        {
            get
            {
                return _channelsToAdd;
            }
        }

        /// <inheritdoc />
        public IEnumerable<IChannelModel> ChannelsToRemove
        {
            get
            {
                return _channelsToRemove;
            }
        }

        /// <inheritdoc />
        public IEnumerable<ICalibrationRequester> ChannelsToCalibrate
        {
            get
            {
                return _channelsToCalibrate;
            }
        }

        /// <inheritdoc />
        public IEnumerable<ITedsScanRequester> TedsScanRequesters
        {
            get
            {
                return _tedsScanRequesters;
            }
        }

        /// <inheritdoc />
        public void AddPendingChannelToModifyRange(IEnumerable<IChannelModel> channelsToModify)
        {
            _channelsToModify.AddRange(channelsToModify);
        }

        /// <inheritdoc />
        public void AddPendingChannelToModify(IChannelModel channelToModify)
        {
            // HashSet.Add returns false for a channel already present; the result is dropped, so
            // repeat calls are harmless.
            _channelsToModify.Add(channelToModify);
        }

        /// <inheritdoc />
        public void AddPendingChannelToAddRange(IEnumerable<IChannelModel> channelsToAdd)
        {
            _channelsToAdd.AddRange(channelsToAdd);
        }

        /// <inheritdoc />
        public void AddPendingChannelToAdd(IChannelModel channelToAdd)
        {
            _channelsToAdd.Add(channelToAdd);
        }

        /// <inheritdoc />
        public void AddPendingChannelToRemoveRange(IEnumerable<IChannelModel> channelsToRemove)
        {
            _channelsToRemove.AddRange(channelsToRemove);
        }

        /// <inheritdoc />
        public void AddPendingChannelToRemove(IChannelModel channelToRemove)
        {
            _channelsToRemove.Add(channelToRemove);
        }

        /// <inheritdoc />
        public void AddPendingChannelToCalibrateRange(IEnumerable<ICalibrationRequester> channelsToCalibrate)
        {
            _channelsToCalibrate.AddRange(channelsToCalibrate);
        }

        /// <inheritdoc />
        public void AddPendingChannelToCalibrate(ICalibrationRequester channelToCalibrate)
        {
            _channelsToCalibrate.Add(channelToCalibrate);
        }

        /// <inheritdoc />
        public void AddPendingRequestersToScanForTeds(ITedsScanRequester tedsScanRequester)
        {
            // A requester passed more than once is kept once, and the set's enumeration order need
            // not follow the order of the calls.
            _tedsScanRequesters.Add(tedsScanRequester);
        }
    }
}
