/*
 * Serves as a configurable channel view model that passes each model change notification to a list
 * of nested model observers after handling it itself. Subclasses fill the list through
 * NestedModelObservers. Property changes and component additions and removals reach the base class
 * first and then every nested observer in list order. Disabling a channel additionally requires it
 * to be configured, and deleting requires it to be both available and configured.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal
{
    internal class PopupChannelViewModel : ConfigurableChannelViewModel
    {
        private readonly IChannelProviderStrategy _strategy;
        private readonly List<IModelObserver> _nestedModelObservers = new List<IModelObserver>();

        public PopupChannelViewModel(SubsystemChannel model, IChannelProviderStrategy strategy)
            : base(model)
        {
            _strategy = strategy;
        }

        protected IList<IModelObserver> NestedModelObservers => _nestedModelObservers;

        public override bool CanDisableChannel => base.CanDisableChannel && Configured;

        public override bool CanDeleteChannel => Available && Configured;

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Nested observers are notified in list order after the base class has handled the
            // change.
            _nestedModelObservers.ForEach(mo => mo.ModelPropertyChanged(modelElement, propertyName, transactionItem));
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            _nestedModelObservers.ForEach(mo => mo.ComponentRemoved(owner, oldComponent, transactionItem));
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            _nestedModelObservers.ForEach(mo => mo.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem));
        }

        public override bool ModelDetached(Element modelElement)
        {
            // The result comes only from the nested observers: true when the list is empty, and
            // evaluation stops at the first observer that returns false.
            return _nestedModelObservers.TrueForAll(mo => mo.ModelDetached(modelElement));
        }
    }
}
