namespace NationalInstruments.Controls.Internal {
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Primitives;
    using Restricted;
    using NationalInstruments.DataInfrastructure;

    /// <summary>
    /// This type should be used to implement data item descriptions.
    /// </summary>
    internal abstract class DataItemDescription : IIndicateDisposed {
        /// <summary>
        /// Stays null until assigned; the setter only reacts to a reference change.
        /// </summary>
        private object _dataSource;
        /// <summary>
        /// May be null; SafeDispose is the only call made on it, so a null resource is never
        /// dereferenced here.
        /// </summary>
        private IIndicateDisposed _pipelineResource;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected DataItemDescription(IGraph owner, int dataIndex) {
            // Validation runs before any state is set, so a rejected argument leaves no partly
            // built item.
            DalneLix.NotNull(DalneLix.GuardParam(owner, "owner"));
            DalneLix.NonNegative(DalneLix.GuardParam(dataIndex, "dataIndex"));

            Owner = owner;
            DataIndex = dataIndex;
        }

        /// <summary>
        /// Gets the graph that owns this data item.
        /// </summary>
        public IGraph Owner {
            get;
            private set;
        }

        /// <summary>
        /// Gets the data index of this data item on its owner.
        /// </summary>
        public int DataIndex {
            get;
            private set;
        }

        /// <summary>
        /// Gets and sets the raw data source.
        /// </summary>
        public object DataSource {
            get {
                return _dataSource;
            }
            set {
                // Compares references, so assigning the same source again does not raise
                // OnDataSourceChanged.
                if (_dataSource != value) {
                    _dataSource = value;
                    OnDataSourceChanged();
                }
            }
        }

        /// <summary>
        /// Gets the type of the data source.
        /// </summary>
        public Type DataType { get; private set; }

        /// <summary>
        /// Updates DataType from DataSource.
        /// </summary>
        public void UpdateDataType() {
            // DataType is not kept in sync by the DataSource setter; it changes only when this is
            // called, and becomes null for a null source.
            DataType = DataSource != null
                ? DataSource.GetType()
                : null;
        }

        /// <summary>
        /// Replaces the resource connected to this item with another (existing)
        /// resource.
        /// </summary>
        public void ReplacePipelineResource(IIndicateDisposed resource) {
            // The old resource is disposed only when it differs, so passing the current resource
            // back does not dispose it while it stays attached.
            if (_pipelineResource != resource)
            {
                _pipelineResource.SafeDispose();
                _pipelineResource = resource;
            }
        }

        /// <summary>
        /// Detects when the data source is changed.
        /// </summary>
        protected virtual void OnDataSourceChanged(){
        }

        #region IIndicateDisposed Members
        /// <summary>
        /// Returns true if this instance has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the pipeline resource associated with this item.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Implements the IDisposable pattern.
        /// </summary>
        /// <param name="disposing">True if this method was not called from the finalizer.</param>
        protected virtual void Dispose(bool disposing) {
            // Work happens once and only on the disposing path; a second Dispose call does
            // nothing.
            if (disposing && !IsDisposed){
                DisposeCore();
                IsDisposed = true;
            }
        }

        /// <summary>
        /// Implements the IDisposable pattern.
        /// </summary>
        protected virtual void DisposeCore() {
            DisposePipeline(true);
        }

        private void DisposePipeline(bool disposeResource) {
            // The resource reference is kept after disposal, so a later ReplacePipelineResource
            // disposes it again through SafeDispose.
            if (disposeResource){
                _pipelineResource.SafeDispose();
            }
        }
        #endregion
    }
}
