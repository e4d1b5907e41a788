using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// The metadata view of an exported <see cref="IDistributionMemberContentTypeContentProvider"/>: the values that
    /// <see cref="ExportDistributionMemberContentTypeContentProviderAttribute"/> declares, with the content type id read
    /// back into an <see cref="XName"/> and the icons' serialized image strings into images.
    /// </summary>
    internal sealed class DistributionMemberContentTypeContentProviderMetadataView : MetadataViewBase, IDistributionMemberContentTypeContentProviderMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DistributionMemberContentTypeContentProviderMetadataView"/> class.
        /// </summary>
        /// <param name="metadataValues">Export metadata.</param>
        public DistributionMemberContentTypeContentProviderMetadataView(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetMemberContentTypeId))]
        public XName MemberContentTypeId { get; private set; }

        /// <inheritdoc />
        public string GroupId { get; private set; }

        /// <inheritdoc />
        public string DisplayName { get; private set; }

        /// <inheritdoc />
        public string AddDialogSearchCategory { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetSmallIcon))]
        public PlatformImage SmallIcon { get; private set; }

        /// <inheritdoc />
        [MetadataSetter(nameof(SetLargeIcon))]
        public PlatformImage LargeIcon { get; private set; }

        private void SetMemberContentTypeId(object value)
        {
            // The export stores the id in its string form, "{namespace}localname".
            var id = value as string;
            MemberContentTypeId = string.IsNullOrEmpty(id) ? value as XName : XName.Get(id);
        }

        private void SetSmallIcon(object value) => SmallIcon = ToImage(value);

        private void SetLargeIcon(object value) => LargeIcon = ToImage(value);

        private static PlatformImage ToImage(object value)
        {
            var serializedImage = value as string;
            return string.IsNullOrEmpty(serializedImage) ? PlatformImage.NullImage : ResourceHelpers.GetImageFromSerializedImageString(serializedImage);
        }
    }
}
