using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

#nullable enable

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    /// <summary>
    /// Reference-counts each source alias across statistics producers, creating the consumer when
    /// the first producer references an alias and removing it when the last one leaves.
    /// </summary>
    internal class StatisticsSourceChannelManager : ITransactedRenameSubscriber
    {
        public IReadOnlyCollection<string> AllSourceAliases => _sourceMap.Keys;

        /// <summary>
        /// Assigned only by Initialize; every other member assumes Initialize has already run.
        /// </summary>
        private Dictionary<string, SourceChannel> _sourceMap = null!;
        private readonly Action<object> _removeSource;
        private readonly Func<string, object> _addSource;
        private bool _isRenaming;

        public IEnumerable<IStatisticsChannelDescription> GetChannelsForSource(string mappingAlias)
        {
            return _sourceMap.ContainsKey(mappingAlias)
                ? _sourceMap[mappingAlias].ReferencingProducers
                : Enumerable.Empty<IStatisticsChannelDescription>();
        }

        public object? GetAssociatedConsumer(string mappingAlias)
        {
            return _sourceMap.ContainsKey(mappingAlias)
                ? _sourceMap[mappingAlias].AssociatedConsumer
                : null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StatisticsSourceChannelManager"/> class.
        /// </summary>
        public StatisticsSourceChannelManager(Func<string, object> addSource, Action<object> removeSource)
        {
            _addSource = addSource;
            _removeSource = removeSource;
        }

        /// <summary>
        /// Synchronizes the manager to the provided consumer and producer list.
        /// </summary>
        /// <param name="consumers">The consumer list.</param>
        /// <param name="producers">The producer list.</param>
        public void Initialize(IList<ConsumerSubsystemChannel> consumers, IList<IStatisticsChannelDescription> producers)
        {
            _sourceMap = new Dictionary<string, SourceChannel>();
            foreach (ConsumerSubsystemChannel consumer in consumers)
            {
                // Each existing consumer must be referenced by at least one producer below, or
                // CheckConsistency throws.
                _sourceMap.Add(consumer.MappingFullName, new SourceChannel(consumer.MappingFullName) { AssociatedConsumer = consumer });
            }

            foreach (IStatisticsChannelDescription producer in producers)
            {
                TrackSourceAdd(producer, false);
            }

            // Producers with an empty or null Source are not tracked, so they are left out of the
            // expected total.
            CheckConsistency(producers.Count(o => !IsDefaultSourceValue(o.Source)));
            return;

            // Example: three producers, two on "A" and one on "B", give a total of 3 with no entry
            // at zero.
            void CheckConsistency(int expectedReferenceCount)
            {
                int referenceCount = 0;
                foreach (KeyValuePair<string, SourceChannel> entry in _sourceMap)
                {
                    string consumerName = entry.Key;
                    int newRefCount = entry.Value.ReferenceCount;
                    referenceCount += newRefCount;
                    if (newRefCount == 0)
                    {
                        throw new InvalidOperationException(
                            $"Consumer {consumerName} is not referenced by any statistics calculation.");
                    }
                }

                if (referenceCount != expectedReferenceCount)
                {
                    throw new InvalidOperationException(
                        $"There are {expectedReferenceCount} statistics calculations, but only {referenceCount} referenced source channels.");
                }
            }
        }

        /// <summary>
        /// Tracks source being added and handles executing callbacks.
        /// </summary>
        /// <param name="channel">The new channel being added.</param>
        /// <param name="executeCallbacks">Whether the callbacks should be executed.</param>
        public void TrackSourceAdd(
            IStatisticsChannelDescription channel,
            bool executeCallbacks)
        {
            string mappingAlias = channel.Source;

            TrackSourceAddInternal(channel, mappingAlias, executeCallbacks);
        }

        /// <summary>
        /// Tracks source being added and handles executing callbacks.
        /// </summary>
        /// <param name="channel">The new channel being added.</param>
        /// <param name="mappingAlias">The mapping alias to track.</param>
        /// <param name="executeCallbacks">Whether the callbacks should be executed.</param>
        private void TrackSourceAddInternal(
            IStatisticsChannelDescription channel,
            string mappingAlias,
            bool executeCallbacks)
        {
            // An empty or null alias means no source, so nothing is counted.
            if (IsDefaultSourceValue(mappingAlias))
            {
                return;
            }
            
            if (!_sourceMap.TryGetValue(mappingAlias, out SourceChannel? sourceChannel))
            {
                sourceChannel = new SourceChannel(mappingAlias);
                _sourceMap.Add(mappingAlias, sourceChannel);
            }

            sourceChannel.ReferencingProducers.Add(channel);
            // The post-increment passes the count from before the add, so UpdateChannel can
            // recognise a move from 0 to 1.
            UpdateChannel(sourceChannel, sourceChannel.ReferenceCount++, executeCallbacks);
        }

        private static bool IsDefaultSourceValue(string mappingAlias) => string.IsNullOrEmpty(mappingAlias);

        /// <summary>
        /// Tracks source being removed and handles executing callbacks.
        /// </summary>
        /// <param name="channel">The channel being removed.</param>
        /// <param name="executeCallbacks">Whether the callbacks should be executed.</param>
        public void TrackSourceRemove(IStatisticsChannelDescription channel, bool executeCallbacks)
        {
            string mappingAlias = channel.Source;
            if (IsDefaultSourceValue(mappingAlias))
            {
                return;
            }

            // Throws if the alias is not tracked, so removals must mirror earlier adds.
            SourceChannel sourceChannel = _sourceMap[mappingAlias];
            sourceChannel.ReferencingProducers.Remove(channel);
            // The post-decrement passes the count from before the removal, so a move from 1 to 0
            // can be recognised.
            UpdateChannel(sourceChannel, sourceChannel.ReferenceCount--, executeCallbacks);
        }

        /// <summary>
        /// Tracks source being replaced and handles executing callbacks.
        /// </summary>
        /// <param name="channel">The channel.</param>
        /// <param name="oldMappingAlias">The old mapping alias.</param>
        /// <param name="newMappingAlias">The new mapping alias.</param>
        /// <param name="executeCallbacks">Whether the callbacks should be executed.</param>
        public void TrackSourceReplace(IStatisticsChannelDescription channel, string? oldMappingAlias, string newMappingAlias, bool executeCallbacks)
        {
            // We will be in a rename callback, avoid re-triggering it by setting the source on the producers
            if (_isRenaming)
            {
                return;
            }

            // A previously empty source has no reference to release, so only the add below runs.
            if (!IsDefaultSourceValue(oldMappingAlias))
            {
                var oldSourceChannel = _sourceMap[oldMappingAlias];
                oldSourceChannel.ReferencingProducers.Remove(channel);
                UpdateChannel(oldSourceChannel, oldSourceChannel.ReferenceCount--, executeCallbacks);
            }

            // The new value must already be on the producer when callbacks run, because the source
            // model reads it from there.
            Log.Assert(3648626264, !executeCallbacks || channel.Source == newMappingAlias, "New source must be set on producer when executing callbacks");
            TrackSourceAddInternal(channel, newMappingAlias, executeCallbacks);
        }

        private void UpdateChannel(SourceChannel channel, int oldCount, bool modifySourceModel)
        {
            Log.Assert(2665564728, channel.ReferenceCount >= 0, "Cannot have negative refcount");
            // Removes the map entry as well, so a later add of the same alias starts again at
            // zero.
            if (channel.ReferenceCount == 0 && oldCount == 1)
            {
                // In this case, we are actually removing the consumer. Since we want the consumer destroyed, we will
                // know in the batch rule to not re-add the source, and when we disown the most recently owned consumer,
                // it will become unrooted, so no need to manually call disown here.
                if (modifySourceModel)
                {
                    // The consumer must already be associated at this point, either through
                    // Initialize or through NotifyConsumerAdd.
                    _removeSource(channel.AssociatedConsumer!);
                }

                channel.AssociatedConsumer = null;
                _sourceMap.Remove(channel.MappingAlias);
            }
            else if (channel.ReferenceCount == 1 && oldCount == 0)
            {
                if (modifySourceModel)
                {
                    // Make sure this is executed when an old channel is being added. When a new production is being added,
                    // the rename rule and a batch rule handling add/remove of producer will handle this case, and we
                    // do not want to add a duplicate source.
                    channel.AssociatedConsumer = _addSource(channel.MappingAlias);
                }
            }
        }

        /// <summary>
        /// Gets the current active source channels.
        /// </summary>
        /// <returns>A list of rename-able aliases of each source currently referenced by a statistics calculation producer.</returns>
        public IList<string> GetWatchedAliases()
        {
            return AllSourceAliases.ToList();
        }

        /// <summary>
        /// Source is being renamed (at the top of the full-name, for hierarchical consumers.) Synchronize the rename to all statistics producers holding the source as a reference.
        /// </summary>
        public void AliasRenamed(string oldUserAlias, string newUserAlias)
        {
            // The map is re-keyed first so the lookup by the new alias below succeeds.
            NotifySourceRenamed(oldUserAlias, newUserAlias);

            SourceChannel sourceChannel = _sourceMap[newUserAlias];
            // The finally block clears the flag even if a setter throws, otherwise every later
            // replace would be skipped.
            try
            {
                _isRenaming = true;

                // This will cause the batch rule to execute, and the tracking replace function to do nothing, since _isRenaming is true.
                foreach (var source in sourceChannel.ReferencingProducers)
                {
                    // Each setter raises a Source change, which TrackSourceReplace ignores while
                    // _isRenaming is set, so the counts stay unchanged.
                    source.Source = newUserAlias;
                }
            }
            finally
            {
                _isRenaming = false;
            }
        }

        /// <summary>
        /// Moves the entry along with its count and producers to the new key; this throws if the
        /// old alias is missing or the new one already exists.
        /// </summary>
        internal void NotifySourceRenamed(string oldMappingAlias, string newMappingAlias)
        {
            SourceChannel sourceChannel = _sourceMap[oldMappingAlias];
            _sourceMap.Remove(oldMappingAlias);

            sourceChannel.MappingAlias = newMappingAlias;

            _sourceMap.Add(newMappingAlias, sourceChannel);
        }

        internal void NotifyConsumerAdd(string mappingAlias, object consumer)
        {
            // Since the manager technically owns all of the producers, and the producers own the consumers inside the source model,
            // the manager has to have the first look at what consumers are added so that the consumer synchronization rule
            // does not incorrectly think it needs to remove the consumers. We also use this logic to look up which consumer corresponds
            // to a given manager.
            if (_sourceMap.TryGetValue(mappingAlias, out SourceChannel sourceChannel))
            {
                // Two consumers for a single alias would break the one-consumer-per-alias mapping.
                if (sourceChannel.AssociatedConsumer != null)
                {
                    throw new InvalidOperationException("Channel already exists and has a known consumer, logic error");
                }
            }
            else
            {
                sourceChannel = _sourceMap[mappingAlias] = new SourceChannel(mappingAlias);
            }

            sourceChannel.AssociatedConsumer = consumer;
        }

        private class SourceChannel
        {
            public int ReferenceCount { get; set; }

            public object? AssociatedConsumer { get; set; }

            public string MappingAlias { get; set; }

            public HashSet<IStatisticsChannelDescription> ReferencingProducers { get; } = new HashSet<IStatisticsChannelDescription>();

            public SourceChannel(string mappingAlias)
            {
                MappingAlias = mappingAlias;
            }
        }
    }
}
