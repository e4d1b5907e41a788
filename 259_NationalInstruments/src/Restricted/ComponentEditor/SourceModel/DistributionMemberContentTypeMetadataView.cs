using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents the metadata values declared for the MemberContentTypeId export.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    internal sealed class DistributionMemberContentTypeMetadataView : MetadataViewBase, IDistributionMemberContentTypeMetadata
    {
        #region Construction

        /// <summary>
        /// Initialize a new instance of the <see cref="DistributionMemberContentTypeMetadataView"/> class.
        /// </summary>
        /// <param name="metadataValues">Export metadata.</param>
        public DistributionMemberContentTypeMetadataView(IDictionary<string, object> metadataValues)
            : base (metadataValues)
        {            
        }

        #endregion

        /// <inheritdoc />
        public XName MemberContentTypeId { get; private set; }

        /// <inheritdoc />
        public bool HasInstallableLocation { get; private set; }

        /// <inheritdoc />
        public IEnumerable<VelleviaRootLocation> SupportedRootLocations { get; private set; }

        /// <inheritdoc />
        public bool DisallowsSupportFileContentType { get; private set; }

        /// <inheritdoc />
        public IEnumerable<BindingKeyword> BindingKeywords { get; private set; }

        /// <inheritdoc />
        public IEnumerable<string> FileExtensions { get; private set; }

        /// <inheritdoc />
        public double Weight { get; private set; }
    }
}
