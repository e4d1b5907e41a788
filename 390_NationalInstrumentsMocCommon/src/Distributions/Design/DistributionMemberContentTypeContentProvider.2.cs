using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Component code for the distribution member content type content provider.
    /// </summary>
    public abstract class DistributionMemberContentTypeContentProvider : IDistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc />
        public abstract XName MemberContentTypeId { get; }

        /// <summary>
        /// The host for MEF imports.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns the metadata for the content provider.
        /// </summary>
        public IDistributionMemberContentTypeContentProviderMetadata Metadata =>
            Host.GetDistributionMemberContentTypeContentProvider(MemberContentTypeId.ToString())?.Metadata;

        /// <summary>
        /// Returns the member content type for this content provider.
        /// </summary>
        public IDistributionMemberContentType MemberContentType => Host.GetDistributionMemberContentType(MemberContentTypeId.ToString()).Value;

        /// <summary>
        /// Returns the metadata for the member content type.
        /// </summary>
        public IDistributionMemberContentTypeMetadata MemberContentTypeMetadata =>
            Host.GetDistributionMemberContentType(MemberContentTypeId.ToString())?.Metadata;

        /// <inheritdoc />
        public virtual void AddDialogItems(IDistributionGroupAddDialogBuilder builder, DistributionViewModel distributionViewModel, QualifiedName buildTargetName)
        {
        }

        /// <inheritdoc />
        public virtual string GetAddDialogSearchCategory(IDistributionMemberContent member, object hint) =>
            member?.GetDistributionMemberContentTypeContentProvider(Host)?.Metadata?.AddDialogSearchCategory;

        /// <inheritdoc />
        public virtual PlatformImage GetIcon(IDistributionMemberContent member, DocumentEditSite editSite, object hint, bool largeIcon)
        {
            // The icon lookup falls back in a fixed order: project item view model, document
            // manager, provider metadata, then the generic external document image. Each step runs
            // only while the icon is still PlatformImage.NullImage, so the result is never the
            // null image.
            var envoy = hint as Envoy;
            // The project item view model is asked only for small icons; a large icon request
            // starts at the document manager.
            var icon = largeIcon ? PlatformImage.NullImage : GetIconFromProjectItemViewModel(editSite, envoy);
            if (icon == PlatformImage.NullImage)
            {
                icon = GetIconFromDocumentManager(envoy, largeIcon);
            }

            if (icon == PlatformImage.NullImage)
            {
                // A member's own content type ID takes precedence, so a shared provider can still
                // show the icon registered for the member's type; with no member this provider's
                // own ID is used.
                icon = GetIconFromMetadata(Host, member?.MemberContentTypeId ?? MemberContentTypeId, largeIcon);
            }

            if (icon == PlatformImage.NullImage)
            {
                // The last resort uses the standard suffix, so a large request loads the
                // _32x32.png image and a small one the _16x16.png image.
                var suffix = GetStandardPngSuffix(largeIcon);

                icon = ResourceHelpers.LoadImage(typeof(ProjectItemViewModel), "ProjectExplorer/Images/ExternalDocument" + suffix);
            }

            return icon;
        }

        /// <summary>
        /// Returns a string containing the suffix for standard XML icons.
        /// </summary>
        protected static string GetStandardXmlSuffix(bool large) => large
            ? "_32x32.xml"
            : "_16x16.xml";

        /// <summary>
        /// Returns a string containing the suffix for standard PNG icons.
        /// </summary>
        protected static string GetStandardPngSuffix(bool large) =>
            large
                ? "_32x32.png"
                : "_16x16.png";

        /// <summary>
        /// Returns the project item model icon reference.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Code is from DistributionContentMemberEditControl and should not be changed.")]
        protected static PlatformImage GetIconFromProjectItemViewModel(DocumentEditSite editSite, Envoy envoy) =>
            editSite != null
                ? envoy?.GetProjectItemViewModel(editSite)?.Icon ?? PlatformImage.NullImage
                : PlatformImage.NullImage;

        /// <summary>
        /// Returns the icon from the document manager.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Code is from DistributionContentMemberEditControl and should not be changed.")]
        protected static PlatformImage GetIconFromDocumentManager(Envoy envoy, bool largeIcon) =>
            envoy?.Host.GetSharedExportedValue<IDocumentManager>()
                .GetIconForEnvoy(envoy, largeIcon ? DocumentTypeIconKind.Large : DocumentTypeIconKind.Small) ?? PlatformImage.NullImage;

        /// <summary>
        /// Returns the icon from the metadata for the given member content type.
        /// </summary>
        protected static PlatformImage GetIconFromMetadata(ICompositionHost host, XName memberContentTypeId, bool largeIcon) =>
            host.GetExports<IDistributionMemberContentTypeContentProvider, IDistributionMemberContentTypeContentProviderMetadata>()
                .FirstOrDefault(p => p.Metadata.MemberContentTypeId == memberContentTypeId)?.Metadata.Map(
                    metadata => largeIcon
                        ? metadata.LargeIcon
                        : metadata.SmallIcon) ??
            PlatformImage.NullImage;
    }
}
