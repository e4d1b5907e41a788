using System.Collections.Concurrent;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    /// <summary>
    /// Envoy service that is bound to the specification of the run in order to pre-cache channel services for merge scripts.
    /// </summary>
    public class MergeScriptCachingChannelServiceInitializationService : EnvoyService, IModelObserver
    {
        private SourceModelSubsystemOwner _subsystemOwner;
        private IModelNotificationManager _modelNotificationManager;

        /// <summary>
        /// Called when the model is loaded.
        /// We use this opportunity to find the DAQmx subsystem owner and notify every channel in it of its first attach,
        /// so that the channel services are cached before merge scripts access them.  We wait to do this when the model is
        /// loaded because DAQmx specifically needs to setup the channel adapters and associated channels first.
        /// </summary>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);

            // The read lock is released before the null check, so the subsystem owner is found
            // under one lock and its channels are walked under a second lock taken on the owner
            // itself.
            using (associatedEnvoy.ReferenceDefinition.AcquireModelReadLock())
            {
                _subsystemOwner = associatedEnvoy.ReferenceDefinition.GetDescendantsBreadthFirst().FirstOrDefault(child => child is SourceModelSubsystemOwner) as SourceModelSubsystemOwner;
            }
            // With no subsystem owner in the definition, the observer is never registered and no
            // channel gets a first-attach notice; closing then skips removal because the manager
            // stays null.
            if (_subsystemOwner == null)
            {
                return;
            }

            _modelNotificationManager = _subsystemOwner.GetModelNotificationManager();
            // The observer is registered before existing channels are notified, so channels added
            // afterwards arrive through ComponentAdded and are not missed.
            _modelNotificationManager.AddObserver(this);

            using (_subsystemOwner.AcquireModelReadLock())
            {
                var channels = _subsystemOwner.GetDescendantsBreadthFirst().OfType<IChannelModel>();
                foreach (var channel in channels)
                {
                    NotifyFirstAttach(channel);
                }
            }
        }

        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            _modelNotificationManager?.RemoveObserver(this);
            base.OnModelClosing(associatedEnvoy);
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Notifies each channel model in the added component of its first attach.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The added component itself is checked as well as its descendants, so adding a single
            // channel and adding a whole module both reach every channel model.
            newComponent.ForSelfAndEachDescendantOfType<IChannelModel>(null, NotifyFirstAttach);
        }

        private static void NotifyFirstAttach(IChannelModel channelModel)
        {
            // First throws when a channel model exposes no IChannelService, so each channel is
            // expected to carry at least one.
            var channelService = channelModel.QueryService<IChannelService>().First();

            // Only channel services that opt in by implementing this interface are notified; the
            // others are left untouched.
            if (channelService is IFirstAttachNotificationService firstAttachService)
            {
                firstAttachService.OnFirstAttach();
            }
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            // Returning true on every detach places no condition on the detach from this observer.
            return true;
        }
    }
}
