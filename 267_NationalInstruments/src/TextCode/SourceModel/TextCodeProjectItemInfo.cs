using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Base shared text code project item info class.
    /// </summary>
    public abstract class TextCodeProjectItemInfo : ProjectItemInfoSourceFileReferenceDefaultService
    {
        // Written new (declared nowhere): the referenced file service of the item's envoy, whose location names the item.
        private ReferencedFileService ReferencedFileService => AssociatedEnvoy?.GetReferencedFileService() as ReferencedFileService;

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // The base attaches first and the subscription follows. OnDetach undoes this in
            // reverse order.
            base.OnAttached(associatedEnvoy);
            associatedEnvoy.SelfOrAncestorReparented += OnEnvoySelfOrAncestorReparented;
        }

        /// <inheritdoc/>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // This unsubscribes through AssociatedEnvoy, which has to be the same envoy OnAttached
            // subscribed on.
            AssociatedEnvoy.SelfOrAncestorReparented -= OnEnvoySelfOrAncestorReparented;
            base.OnDetach(associatedEnvoy);
        }

        /// <inheritdoc/>
        public override string DisplayName
        {
            // The name follows the storage path, so a path ending in "a.txt" shows as "a.txt".
            // Until a location is set, the base name is used.
            get
            {
                // Return the display name of the associated referenced file service.
                if (ReferencedFileService is null || !ReferencedFileService.HasSetLocation())
                {
                    // This item has not been saved, use the default name.
                    return base.DisplayName;
                }

                // Always get the file name directly from the associated referenced file's storage path.
                return LongPath.GetFileName(ReferencedFileService.StoragePath);
            }
        }

        /// <inheritdoc/>
        public override bool CanRename => false;

        /// <inheritdoc/>
        protected virtual void OnEnvoySelfOrAncestorReparented(object sender, SelfOrAncestorReparentedEventArgs eventEventArgs)
        {
        }
    }
}
