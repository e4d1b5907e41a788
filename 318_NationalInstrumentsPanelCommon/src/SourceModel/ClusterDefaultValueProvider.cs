using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A provider of default values for properties of native Panel controls that are exposed on the cluster shim.
    /// </summary>
    public class ClusterDefaultValueProvider : IDefaultValueProvider
    {
        private readonly IDefaultValueProvider _parentProvider;
        private readonly int _fieldIndex;
        private readonly ClusterModel _clusterModel;
        private ClusterOwnerObserver _ownerObserver;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentProvider">default value provider of the parent element</param>
        /// <param name="fieldIndex">index of the field</param>
        /// <param name="clusterModel">cluster owning the data and name fields</param>
        public ClusterDefaultValueProvider(IDefaultValueProvider parentProvider, int fieldIndex, ClusterModel clusterModel)
        {
            _parentProvider = parentProvider;
            _fieldIndex = fieldIndex;
            _clusterModel = clusterModel;
        }

        /// <inheritdoc/>
        public object DefaultValue
        {
            // The parent's default must be an ICluster with at least _fieldIndex + 1 fields;
            // otherwise the cast yields null and the indexer throws.
            get => (_parentProvider.DefaultValue as ICluster)[_fieldIndex];
            set
            {
                // The parent's default cluster is copied, never changed in place, so anything
                // holding the old default value keeps it intact.
                var newCluster = (ICluster)(_parentProvider.DefaultValue as ICluster).DeepCopy();
                newCluster[_fieldIndex] = value;
                // The whole cluster is assigned back, so the parent provider sees one change even
                // when only one field differs.
                _parentProvider.DefaultValue = newCluster;
            }
        }

        /// <inheritdoc/>
        public bool CanResetToDefault => true;

        /// <inheritdoc/>
        public void ResetToDefault() => CurrentValue = DefaultValue;

        /// <inheritdoc/>
        public object CurrentValue
        {
            get => (_parentProvider.CurrentValue as ICluster)[_fieldIndex];
            private set
            {
                // The setter is private and only reached through ResetToDefault, which writes this
                // field's default into a copy of the current cluster.
                var newCluster = (ICluster)(_parentProvider.CurrentValue as ICluster).DeepCopy();
                newCluster[_fieldIndex] = value;
                // The copy goes to the cluster model, not to the parent provider, so the change is
                // applied through the model's Value property.
                _clusterModel.Value = newCluster;
            }
        }

        /// <inheritdoc/>
        public void RegisterForDefaultValueChanges(IModelObserver observer)
        {
            // Each call replaces the stored observer, so only the most recently created
            // ClusterOwnerObserver is held in this field.
            _ownerObserver = new ClusterOwnerObserver(_clusterModel, observer);
            _clusterModel.AddObserver(_ownerObserver);
            // The same observer is also registered with the parent provider, so changes to the
            // whole cluster's default reach it too.
            _parentProvider.RegisterForDefaultValueChanges(observer);
        }

        /// <inheritdoc/>
        public bool CurrentValueIsSet => _parentProvider.CurrentValueIsSet;

        /// <summary>
        /// Observer on the Value and Owner properties of the ClusterModel.
        /// When a field takes ownership at the cluster level, we want the default value provider to be notified so its consumers can stop caring about changes to its CurrentValue
        /// </summary>
        private sealed class ClusterOwnerObserver : IModelObserver
        {
            private readonly Element _owner;
            private readonly IModelObserver _childObserver;

            public ClusterOwnerObserver(ClusterModel cluster, IModelObserver childObserver)
            {
                // The owner is captured once, when the observer is built; later comparisons are
                // made against this snapshot.
                _owner = cluster.Owner;
                _childObserver = childObserver;
            }

            /// <inheritdoc/>
            public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                // A Value change is forwarded only when the element's owner no longer matches the
                // snapshot, and it is reported as an Owner change.
                if (propertyName == nameof(ClusterModel.Value) && modelElement.Owner != _owner)
                {
                    _childObserver.ModelPropertyChanged(modelElement, nameof(ClusterModel.Owner), transactionItem);
                }
            }

            /// <inheritdoc/>
            public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem) { }

            /// <inheritdoc/>
            public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem) { }

            /// <inheritdoc/>
            public Boolean ModelDetached(Element modelElement) => true;
        }
    }
}
