using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.DataManagement.SourceModel
{

    /// <summary>
    /// Event args containing envoys to allow for attaching other services.
    /// </summary>
    public class DataEventArgs : EventArgs
    {
        /// <summary>
        /// A <see cref="DataEventArgs"/> object.
        /// </summary>
        public DataEventArgs(Envoy envoy)
        {
            DataEnvoy = envoy;
        }

        /// <summary>
        /// The data envoy.
        /// </summary>
        public Envoy DataEnvoy { get; }
    }

    /// <summary>
    /// Shared across the composition host, so one observer receives notifications from every data
    /// scope being watched.
    /// </summary>
    [Export]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class DataPaneObserver : IModelObserver, IWeakEventListener
    {
        /// <summary>
        /// Raised when new data item added.
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemAdded;

        /// <summary>
        /// Raised when data item is removed.
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemRemoved;

        /// <summary>
        /// Raised when data item changed.
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemChanged;

        /// <summary>
        /// Raised when a transaction is committed.
        /// </summary>
        public event EventHandler<TransactionEventArgs> TransactionCommitted;

        /// <summary>
        /// Raised when the data environment is unloaded.
        /// </summary>
        public event EventHandler<DataEventArgs> DataUnloaded;

        /// <summary>
        /// Raised when the data environment is loaded.
        /// </summary>
        public event EventHandler<DataEventArgs> DataLoaded;

        /// <summary>
        /// Raised when an error loading the data environment.
        /// </summary>
        public event EventHandler<DataEventArgs> ErrorLoadingData;

        #region IModelObserver Implementation

        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // For TDMS items, check the definition to see what property was changed
            if (propertyName == "ItemInfo")
            {
                if (modelElement is Envoy envoy && envoy.IsDataPaneItem())
                {
                    OnDataItemChanged(envoy);
                }
            }
            else if (propertyName == "DataName")
            {
                if (modelElement is Definition definition && definition.ReferencingEnvoy.IsDataPaneItem())
                {
                    OnDataItemChanged(definition.ReferencingEnvoy);
                }
            }
            else if (propertyName == "GroupName")
            {
                if (modelElement is Definition definition && definition.ReferencingEnvoy.IsDataPaneGroupItem())
                {
                    OnDataItemChanged(definition.ReferencingEnvoy);
                }
            }
        }
        #endregion

        internal void StartObserving(Envoy dataScope)
        {
            // A null first argument registers the observer for the whole scope rather than for one
            // element.
            dataScope.GetModelNotificationManager().AddObserver(null, this);
            // This is a weak listener, so the transaction manager does not keep the observer
            // alive.
            TransactionStateChangedEventManager.AddListener(dataScope.TransactionManager, this);
            // Subscribers hear DataLoaded only after both subscriptions are in place.
            DataLoaded?.Invoke(this, new DataEventArgs(dataScope));
        }

        internal void StopObserving(Envoy dataScope)
        {
            dataScope.GetModelNotificationManager().RemoveObserver(null, this);
            TransactionStateChangedEventManager.RemoveListener(dataScope.TransactionManager, this);
            DataUnloaded?.Invoke(this, new DataEventArgs(dataScope));
        }

        private void OnDataItemAdded(Envoy envoy)
        {
            DataItemAdded?.Invoke(this, new DataEventArgs(envoy));
        }

        private void OnDataItemChanged(Envoy envoy)
        {
            DataItemChanged?.Invoke(this, new DataEventArgs(envoy));
        }

        private void OnDataItemRemoved(Envoy envoy)
        {
            DataItemRemoved?.Invoke(this, new DataEventArgs(envoy));
        }

        internal void OnDataLoadError(Envoy envoy)
        {
            ErrorLoadingData?.Invoke(this, new DataEventArgs(envoy));
        }

        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is Envoy envoy && envoy.IsAnyDataPaneItem())
            {
                OnDataItemAdded(envoy);
            }
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is Envoy envoy && envoy.IsAnyDataPaneItem())
            {
                OnDataItemRemoved(envoy);
            }
        }

        public bool ModelDetached(Element modelElement)
        {
            // Returning true keeps the observer registered after a model detaches.
            return true;
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(TransactionStateChangedEventManager))
            {
                var args = (TransactionEventArgs)e;
                // Only commits count; begin, rollback and other states are ignored.
                if (args.TransactionInfo.State == TransactionState.Committed)
                {
                    TransactionCommitted?.Invoke(this, args);

                    // This fires any time a transaction is begun such as during data logging. That only affects the DataIndexDefinition.
                    // Note: we don't want to save default data.xml to disk, so check the state of the envoy
                    if (((args.TransactionManager.Owner as SourceFileBase)?.MainDefinition is DataIndexDefinition definition) && !definition.ReferencingEnvoy.Project.IsNewAndUnsaved)
                    {
                        // The reason we use auto save instead of a batch save manager transaction is because this isn't persistent, but it does need saved.
                        var service = (DataIndexDefinitionReferencedFileService)definition.ReferencingEnvoy.GetReferencedFileService();
                        // The cast assumes the data index envoy's referenced file service is
                        // DataIndexDefinitionReferencedFileService, which the weighted factory
                        // supplies.
                        service.TriggerAutoSave();
                    }
                }
            }

            return true;
        }
    }
}
