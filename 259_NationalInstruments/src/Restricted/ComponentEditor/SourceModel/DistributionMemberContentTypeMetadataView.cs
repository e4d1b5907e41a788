using System.Collections.Generic;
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
        public string MemberContentTypeId { get; private set; }
    }
}
