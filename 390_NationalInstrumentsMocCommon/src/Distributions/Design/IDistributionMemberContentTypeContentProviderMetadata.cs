using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Describes metadata for interface DsitributionMemberContentTypeContentProvider
    /// </summary>
    [MetadataViewImplementation(typeof(DistributionMemberContentTypeContentProviderMetadataView))]
    public interface IDistributionMemberContentTypeContentProviderMetadata
    {
        /// <summary>
        /// The identifier of the distribution member type supported by the member.
        /// </summary>
        [DefaultValue(null)]
        XName MemberContentTypeId { get; }

        /// <summary>
        /// The identifier of the panel group provider type for the member content provider to be associated with.
        /// </summary>
        string GroupId { get; }

        /// <summary>
        /// The name of the category that this member provider should appear under in the add dialog.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// The name to use when searching for members in the add dialog.
        /// </summary>
        string AddDialogSearchCategory { get; }

        /// <summary>
        /// The small image resource to use for the member type's row icon.
        /// </summary>
        [DefaultValue("")]
        PlatformImage SmallIcon { get; }

        /// <summary>
        /// The large image resource to use for the member type's row icon.
        /// </summary>
        [DefaultValue("")]
        PlatformImage LargeIcon { get; }
    }
}
