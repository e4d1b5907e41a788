using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Provide meta-data about an envoy, used by the shell to decide how to localize the envoy, when
    /// this resource is disclosed
    /// </summary>
    /// <remarks>
    /// The document manager implementation can use this information to determine how to localize the envoy for the user.
    /// </remarks>
    public abstract class DiscloseDocumentResource : ProjectService,  IDiscloseUserResource
    {
        /// <inheritdoc />
        public PlatformImage SmallIcon
        {
            // Icons are resolved on every read through the document manager, not cached.
            get { return GetIcon(DocumentTypeIconKind.SmallIcon); }
        }

        /// <inheritdoc />
        public PlatformImage LargeIcon
        {
            get { return GetIcon(DocumentTypeIconKind.LargeIcon); }
        }

        /// <inheritdoc />
        public virtual bool IsDisclosed
        {
            // Disclosed by default; subclasses override this to hide the resource.
            get { return true; }
        }

        /// <summary>
        /// Requires the service to be attached, because AssociatedItem is null before Attach and
        /// after Detach.
        /// </summary>
        private PlatformImage GetIcon(DocumentTypeIconKind iconKind)
        {
            return AssociatedItem.Host.GetSharedExportedValue<IDocumentManager>().GetIconForEnvoy(AssociatedItem, iconKind);
        }
    }
}
