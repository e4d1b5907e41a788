/*
 * Watches one connector model and refreshes the IO table when its accessory changes. Changes to
 * the accessory identifier or state only set a flag, and the refresh runs once when the atomic
 * action completes. Accessory warning or disconnection messages entering or leaving the message
 * scope refresh the table at once. CleanUp detaches all three subscriptions.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ConnectorViewModel : ConfigurationViewModel, IModelObserver
    {
        /// <summary>
        /// Set by accessory property changes and cleared in AtomicActionComplete, so several
        /// changes in one atomic action give one refresh.
        /// </summary>
        private bool _refreshTable;

        /// <summary>
        /// Both handlers go through weak event managers, so neither the transaction manager nor the
        /// message collection keeps this view model alive.
        /// </summary>
        public ConnectorViewModel(ConnectorModel model)
            : base(model)
        {
            Model.AddObserver(this);
            WeakEventManager<ITransactionManager, AtomicActionCompleteEventArgs>
                .AddHandler(Model.TransactionManager, nameof(Model.TransactionManager.AtomicActionComplete), AtomicActionComplete);
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
                .AddHandler(Model.MessageScope.AllMessages, nameof(Model.MessageScope.AllMessages.CollectionChanged), OnMessageStateChanged);
        }

        public new ConnectorModel Model => (ConnectorModel)base.Model;

        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// Connectors add no commands to the IO table header.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
        }

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName != nameof(ConnectorModel.AccessoryIdentifier) &&
                propertyName != nameof(ConnectorModel.AccessoryState))
            {
                return;
            }

            _refreshTable = true;
        }

        private void OnMessageStateChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // For Add actions the new items are checked, and for every other action the old items.
            // A Reset action has null OldItems, so it refreshes the table directly.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                RefreshTable();
                return;
            }
            var newItems = (e.Action == NotifyCollectionChangedAction.Add ? e.NewItems : e.OldItems).Cast<MessageInfo>();
            // Matches by substring, so any category containing either name counts. The cast above
            // assumes every changed item is a MessageInfo, and Cast throws on the first item that
            // is not.
            var changedTeds = newItems.Where(m =>
                m.Message.Category.Contains("DAQmxAccessoryWarningCategory") || m.Message.Category.Contains("DAQmxAccessoryDisconnectedCategory"));
            if (!changedTeds.Any())
            {
                return;
            }

            RefreshTable();
        }

        /// <summary>
        /// Added and removed components need no handling here; only properties and messages trigger
        /// a refresh.
        /// </summary>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex,
                TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <summary>
        /// The base clean-up runs first, then the weak handlers and observer are removed, so no
        /// refresh starts after this returns.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
            WeakEventManager<ITransactionManager, AtomicActionCompleteEventArgs>
                .RemoveHandler(Model.TransactionManager, nameof(Model.TransactionManager.AtomicActionComplete), AtomicActionComplete);
            WeakEventManager<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>
                .RemoveHandler(Model.MessageScope.AllMessages, nameof(Model.MessageScope.AllMessages.CollectionChanged), OnMessageStateChanged);
            Model.RemoveObserver(this);
        }

        private void AtomicActionComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            if (!_refreshTable)
                return;

            _refreshTable = false;
            RefreshTable();
        }

        /// <summary>
        /// A missing or disposed host, shared provider or presentation context skips the refresh
        /// without error.
        /// </summary>
        private void RefreshTable()
        {
            var host = Model.Host;
            if (host is not null && !(host.IsDisposed))
            {
                host.GetSharedExportedValue<ProcessingElementChannelProvider>()?
                    .ChannelPresentationContext?.RefreshIOTable();
            }
        }
    }
}
