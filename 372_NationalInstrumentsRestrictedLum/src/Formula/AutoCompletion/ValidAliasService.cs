/*
 * Maintains a set of public names whose producers pass a validity predicate supplied by the
 * caller. The constructor seeds the set from every node name in the active system reflector, then
 * registers the service as a system manager observer. After that, SystemManagerStateChanged adds,
 * removes or swaps names as producers are added, removed, renamed or change valid state. With a
 * null host the set stays empty and no observer is registered.
 */
using NationalInstruments.Composition;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    internal sealed class ValidAliasService : ISystemManagerObserver
    {
        private readonly ICompositionHost _host;
        private readonly Func<ProducerChannelController, bool> _producerIsValid;
        /// <summary>
        /// A HashSet makes repeated adds harmless and makes removing an absent name a no-op, which
        /// the event handlers below rely on.
        /// </summary>
        private readonly HashSet<string> _validPublicNames = new HashSet<string>();

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="ValidAliasService"/> class.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <param name="producerPublicNameIsValid">Function that determines whether a <see cref="ProducerChannelController"/> is valid.</param>
        public ValidAliasService(ICompositionHost host, Func<ProducerChannelController, bool> producerPublicNameIsValid)
        {
            this._host = host;
            this._producerIsValid = producerPublicNameIsValid;
            // The predicate must be stored before this call, because seeding invokes it through
            // VisibleAndValidProducerExists.
            this.InitializeWithHost(this._host);
        }

        #endregion

        /// <summary>
        /// Gets all valid public names within the current LJSC.
        /// </summary>
        public IEnumerable<string> ValidPublicNames
        {
            // Returns the backing set itself rather than a snapshot, so callers see every later
            // update made by SystemManagerStateChanged.
            get { return this._validPublicNames; }
        }

        private void InitializeWithHost(ICompositionHost host)
        {
            if (host != null)
            {
                var systemReflector = host.ActiveSystemReflector();
                // Each node name is mapped to its public name. It is kept only when a visible
                // producer with that name exists and its controller passes the predicate.
                this._validPublicNames.AddRange(systemReflector.GetAllNodeNames().Select(n => n.GetPublicName()).Where(this.VisibleAndValidProducerExists));
                host.ActivePefSystemManager().AddSystemManagerObserver(this);
            }
        }

        /// <summary>
        /// Checks whether a public name has a valid producer.
        /// </summary>
        /// <param name="publicName">Public name to check.</param>
        /// <returns>True if the given public name is a visible producer and has a valid producer, otherwise false.</returns>
        private bool VisibleAndValidProducerExists(string publicName)
        {
            // When the host is null or no visible producer has this name, the controller is null
            // and the predicate receives null, so the result then depends entirely on the supplied
            // function.
            var producerController = this._host?.ActivePefSystemManager().GetVisibleProducerWithPublicName(publicName)?.GetProducerController();
            return this.ProducerIsValid(producerController);
        }

        private bool ProducerIsValid(ProducerChannelController processingElementProducerInfo)
        {
            return this._producerIsValid(processingElementProducerInfo);
        }

        #region ISystemManagerObserver Members

        /// <summary>
        /// Handles new producer added to the system.
        /// </summary>
        /// <param name="producer">The added producer.</param>
        internal void NewProducerAdded(IProducerSubsystemChannel producer)
        {
            // Unlike the rename path, this does not look up a visible producer by name; it tests
            // the added producer's own controller.
            var valid = this.ProducerIsValid(producer.GetProducerController());
            if (valid)
            {
                this._validPublicNames.Add(producer.FullName.GetPublicName());
            }
        }

        public void SystemManagerStateChanged(IList<SystemManagerAction> actions)
        {
            foreach (var action in actions)
            {
                switch (action.ActionType)
                {
                    case SystemManagerActionType.ProducerAdded:
                        foreach (var producerAction in action.GetProducersAction().ProducerActions)
                        {
                            this.NewProducerAdded(producerAction.ProducerChannel);
                        }
                        break;
                    case SystemManagerActionType.ProducerRemoved:
                        foreach (var producerAction in action.GetProducersAction().ProducerActions)
                        {
                            // Removal is unconditional, whether or not the name was ever added.
                            this._validPublicNames.Remove(producerAction.ProducerChannel.FullName.GetPublicName());
                        }
                        break;
                    case SystemManagerActionType.ProducerRenamed:
                        var producerRenamedAction = action.GetProducerRenamedAction();
                        // The old name is always dropped. The new name is added only if a visible,
                        // valid producer has it. For example, renaming A to B when B fails the
                        // predicate leaves neither name in the set.
                        this._validPublicNames.Remove(producerRenamedAction.OldFullName.GetPublicName());
                        if (this.VisibleAndValidProducerExists(producerRenamedAction.NewFullName.GetPublicName()))
                        {
                            this._validPublicNames.Add(producerRenamedAction.NewFullName.GetPublicName());
                        }
                        break;
                    case SystemManagerActionType.ProducerValidStateChanged:
                        foreach (var producerAction in action.GetProducersValidStateChangedAction().Actions)
                        {
                            // The predicate is re-evaluated for each controller, so a producer
                            // moves into or out of the set to match its current state. Action
                            // types not listed in the switch are ignored.
                            if (this.ProducerIsValid(producerAction.ProducerController))
                            {
                                this._validPublicNames.Add(producerAction.ProducerController.FullName.GetPublicName());
                            }
                            else
                            {
                                this._validPublicNames.Remove(producerAction.ProducerController.FullName.GetPublicName());
                            }
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
