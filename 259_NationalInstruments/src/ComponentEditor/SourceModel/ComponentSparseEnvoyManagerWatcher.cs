using System;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// SparseEnvoyManager callbacks when the root envoy changes.
    /// </summary>
    /// <param name="newRootEnvoy">The new root envoy.</param>
    public delegate void ComponentEnvoyChangedHandler(Envoy newRootEnvoy);

    /// <summary>
    /// Allows hooking onto a SparseEnvoyManager when the root envoy changes.
    /// </summary>
    public sealed class ComponentSparseEnvoyManagerWatcher : IDisposable
    {
        private readonly ComponentEnvoyChangedHandler _componentEnvoyChangedHandler;
        private readonly SparseEnvoyManager _sparseEnvoyManager;

        /// <summary>
        /// Creates a new instance of the ComponentSparseEnvoyManagerWatcher.
        /// </summary>
        /// <param name="sparseEnvoyManagerEnvoy">An envoy which references a SparseEnvoyManager that should be watched.</param>
        /// <param name="componentEnvoyChangedHandler">This handler will be invoked when the associated root envoy of the SparseEnvoyManager changes (null or a loaded component).</param>
        public ComponentSparseEnvoyManagerWatcher(
            Envoy sparseEnvoyManagerEnvoy,
            ComponentEnvoyChangedHandler componentEnvoyChangedHandler)
        {
            // The cast throws when the envoy does not reference a SparseEnvoyManager.
            _sparseEnvoyManager = (SparseEnvoyManager)sparseEnvoyManagerEnvoy.ReferenceDefinition;
            _componentEnvoyChangedHandler = componentEnvoyChangedHandler;

            _sparseEnvoyManager.AssociatedRootEnvoyChanged += HandleAssociatedRootEnvoyChanged;
            // Fires once on construction, so the handler receives the current root envoy, which
            // may be null, without waiting for a change.
            FireComponentEnvoyChanged();
        }

        /// <summary>
        /// Disposes the object for processing.
        /// </summary>
        public void Dispose()
        {
            // Does not call the handler. Disposing twice is harmless because removing a handler
            // that is not attached does nothing.
            if (_sparseEnvoyManager != null)
            {
                _sparseEnvoyManager.AssociatedRootEnvoyChanged -= HandleAssociatedRootEnvoyChanged;
            }
        }

        private void HandleAssociatedRootEnvoyChanged(object sender, EventArgs eventArgs)
        {
            FireComponentEnvoyChanged();
        }

        private void FireComponentEnvoyChanged()
        {
            _componentEnvoyChangedHandler(_sparseEnvoyManager.AssociatedRootEnvoy);
        }
    }
}
