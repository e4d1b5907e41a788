/*
 * Caches, per channel, the merge script produced when copying its configuration, plus two maps of
 * configuration status keyed by configuration string, and discards all three whenever the observed
 * model changes. The service registers itself as a recursive observer of the channel: at
 * construction if the channel is already rooted, otherwise on the first-attach notification. Every
 * property change, added component or removed component clears all caches. Added components are
 * also observed and removed ones released. Subclasses read and fill the status maps through the
 * protected helpers.
 */
using System.Collections.Concurrent;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.CBSCommon;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class MergeScriptCachingChannelService<T> : IModelObserver, IFirstAttachNotificationService
        where T : SubsystemChannel
    {
        private string _mergeScriptCache;
        /// <summary>
        /// Keyed by configuration string; an entry lasts until the next model change clears the
        /// whole map.
        /// </summary>
        private ConcurrentDictionary<string, ConfigurationStatus> _canReceiveConfigurationCache
            = new ConcurrentDictionary<string, ConfigurationStatus>();

        private ConcurrentDictionary<string, ConfigurationStatus> _canReassignConfigurationCache
            = new ConcurrentDictionary<string, ConfigurationStatus>();

        private T _channel;

        protected MergeScriptCachingChannelService(T channel)
        {
            _channel = channel;

            if (_channel.Rooted)
            {
                channel.AddObserverRecursive(this);
            }
        }

        /// <summary>
        /// A miss returns false, leaving the caller to compute the status and store it with
        /// UpdateCanReceiveCache.
        /// </summary>
        protected bool TryGetCanReceiveFromCache(string configuration, out ConfigurationStatus canReceive)
            => _canReceiveConfigurationCache.TryGetValue(configuration, out canReceive);

        /// <summary>
        /// Indexer assignment overwrites any earlier status for the same configuration instead of
        /// failing on a duplicate key.
        /// </summary>
        protected void UpdateCanReceiveCache(string configuration, ConfigurationStatus status)
            => _canReceiveConfigurationCache[configuration] = status;

        protected bool TryGetCanReassignFromCache(string configuration, out ConfigurationStatus canReceive)
            => _canReassignConfigurationCache.TryGetValue(configuration, out canReceive);

        protected void UpdateCanReassignCache(string configuration, ConfigurationStatus status)
            => _canReassignConfigurationCache[configuration] = status;

        /// <inheritdoc/>
        public string CopyChannelConfiguration()
        {
            // Null or empty means either no script was made yet or a change cleared it, so
            // generation happens lazily here. An empty script from CreateMergeScript is
            // regenerated on every call.
            if (string.IsNullOrEmpty(_mergeScriptCache))
            {
                _mergeScriptCache = _channel.CreateMergeScript(true);
            }
            return _mergeScriptCache;
        }

        /// <inheritdoc/>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            _mergeScriptCache = null;
            _canReceiveConfigurationCache.Clear();
            _canReassignConfigurationCache.Clear();
        }

        /// <inheritdoc/>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            _mergeScriptCache = null;
            _canReceiveConfigurationCache.Clear();
            _canReassignConfigurationCache.Clear();
            // Components without a transaction manager are not observed, but the caches above have
            // already been cleared.
            if (newComponent.TransactionManager == null)
            {
                return;
            }
            newComponent.AddObserverRecursive(this);
        }

        /// <inheritdoc/>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            _mergeScriptCache = null;
            _canReceiveConfigurationCache.Clear();
            _canReassignConfigurationCache.Clear();
            oldComponent.RemoveObserverRecursive(this);
        }

        /// <inheritdoc/>
        public bool ModelDetached(Element modelElement) => true;


        /// <inheritdoc/>
        public virtual void OnFirstAttach()
        {
            _channel.AddObserverRecursive(this);
        }
    }
}
