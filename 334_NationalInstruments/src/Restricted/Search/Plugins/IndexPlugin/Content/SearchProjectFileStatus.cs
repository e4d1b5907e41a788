using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Envoy Service factory for the Search Project File Status Service
    /// </summary>
    [ExportEnvoyServiceFactory]
    [BindOnLoaded]
    [BindsToKeyword("DefinitionReference")]
    public class SearchProjectFileStatusServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Determine if this Evoy is valid for searching
        /// </summary>
        /// <param name="envoy">The envoy tied to this factory.</param>
        /// <returns>Does the service work for the given envoy.</returns>
        protected override bool VerifyBinding(Envoy envoy)
        {
            return SearchProjectHelper.IsValidEnvoyForSearch(envoy);
        }

        /// <summary>
        /// Create the Search Project File Status service
        /// </summary>
        /// <returns>Return new service</returns>
        protected override EnvoyService CreateService()
        {
            return new SearchProjectFileStatusService();
        }
    }

    /// <summary>
    /// Envoy Service for Search indexing project file status.
    /// </summary>
    public class SearchProjectFileStatusService : EnvoyService
    {
        private Definition _definition;

        internal SearchableDirtyFileInfo DirtyFileInfo
        {
            get { return Host.GetSharedExportedValue<SearchableDirtyFileInfo>(); }
        }

        #region Property Change Callbacks

        /// <summary>
        /// Register for change callbacks on this envoy service
        /// </summary>
        /// <param name="associatedEnvoy">The envoy this service is tied to.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);
            associatedEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
        }

        /// <summary>
        /// Unregister for change callbacks on this envoy service
        /// </summary>
        /// <param name="associatedEnvoy">The envoy this service is tied to.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            var envoyManager = associatedEnvoy.EnvoyManager;
            // When the envoy manager is closing, or already gone, detaching is part of a shutdown
            // rather than a removal, so the file is not recorded as deleted.
            if (envoyManager != null && !envoyManager.IsClosing)
            {
                DirtyFileInfo.AddDirtyEnvoyAsDeleted(AssociatedEnvoy, "OnDetach");
            }
            // The callback is unregistered on every detach, including shutdown, so a detached
            // service never receives rename events.
            AssociatedEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
            DisconnectFromDefinition();
            base.OnDetach(associatedEnvoy);
        }

        /// <summary>
        /// Called when the model is loaded.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            // Connecting before recording the load means edits committed right after loading are
            // already tracked as modifications.
            ConnectToDefinition();
            DirtyFileInfo.AddDirtyEnvoyAsLoaded(AssociatedEnvoy, "OnModelLoaded");
        }

        /// <summary>
        /// Called when the model is closing.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            // This drops the transaction subscription so a closing definition does not keep this
            // service alive or report changes after close.
            DisconnectFromDefinition();
            base.OnModelClosing(associatedEnvoy);
        }

        /// <summary>
        /// Called when the model has been saved.
        /// </summary>
        /// <param name="associatedEnvoy">The associated envoy.</param>
        protected override Task OnModelSavedAsync(Envoy associatedEnvoy)
        {
            // A save is recorded as a modification so the saved contents get indexed again.
            DirtyFileInfo.AddDirtyEnvoyAsModified(AssociatedEnvoy, "OnModelSavedAsync");
            return base.OnModelSavedAsync(associatedEnvoy);
        }

        private void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            // args.Envoy is recorded instead of AssociatedEnvoy, since the event reports which
            // envoy's name changed.
            DirtyFileInfo.AddDirtyEnvoyAsModified(args.Envoy, "OnAbsoluteNameChanged");
        }

        #endregion Property Change Callbacks

        #region Connection with Definition

        /// <summary>
        /// Connects this service to to its reference definitions if not done yet.
        /// </summary>
        private void ConnectToDefinition()
        {
            // A repeated model load with the same definition returns early, so the handler is
            // never added twice.
            if (_definition == AssociatedEnvoy.ReferenceDefinition)
            {
                return;
            }
            // A different definition may be in place after a reload, so the old subscription is
            // removed before the new one is added.
            DisconnectFromDefinition();
            _definition = AssociatedEnvoy.ReferenceDefinition;
            // A definition without a transaction manager stays stored but raises no change events.
            if (_definition?.TransactionManager != null)
            {
                _definition.TransactionManager.TransactionStateChanged += TransactionStateChanged;
            }
        }

        /// <summary>
        /// Disconnects the service from its associated definitions.
        /// </summary>
        private void DisconnectFromDefinition()
        {
            if (_definition?.TransactionManager != null)
            {
                _definition.TransactionManager.TransactionStateChanged -= TransactionStateChanged;
            }

            // Clearing the reference makes the next ConnectToDefinition subscribe again, even to
            // the same definition.
            _definition = null;
        }

        #endregion Connection with Definition

        #region Definition Change Tracking

        private void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // File system refactoring transactions are skipped; renames and moves are already
            // reported by OnAbsoluteNameChanged.
            if (e.TransactionInfo.Purpose != TransactionPurpose.RefactorFileSystem)
            {
                TransactionChangeReason reason = e.Reason;
                // Committed, undone and redone transactions change the model and mark the file
                // modified; a canceled one leaves the index as it is.
                if ((reason == TransactionChangeReason.Completed)
                    || (reason == TransactionChangeReason.Undone)
                    || (reason == TransactionChangeReason.Redone))
                {
                    DirtyFileInfo.AddDirtyEnvoyAsModified(AssociatedEnvoy, "TransactionStateChanged");
                }
            }
        }

        #endregion Definition Change Tracking

    }
}
