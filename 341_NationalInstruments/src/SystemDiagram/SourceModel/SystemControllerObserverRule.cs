using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class SystemControllerObserverRule : FilteredRule
    {
        private readonly SystemControllerObserver _controllerObserver;

        public SystemControllerObserverRule(SystemControllerObserver controllerObserver)
        {
            Verifier.VerifyArgumentIsNotNull(controllerObserver, nameof(controllerObserver));

            _controllerObserver = controllerObserver;
        }
        
        /// <summary>
        /// Walks owner changes from the last transaction: removing a subtree stops observing
        /// every observed element within it, and adding a system
        /// controller starts observing it.
        /// </summary>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var changes = provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes;

            foreach (var change in changes)
            {
                if (change.Kind == OwnerChangeKind.Remove)
                {
                    // Stops observing each observed element in the whole removed subtree.
                    foreach (var element in change.Target.SelfAndDescendantContent.Cast<Element>().Where(_controllerObserver.IsObserving).ToList())
                        _controllerObserver.StopObserving(element);
                }
                else if (DiscoveryUtilities.IsSystemController(change.Target))
                {
                    _controllerObserver.StartObserving((Element)change.Target);
                }
            }
        }
    }
}
