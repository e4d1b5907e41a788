/*
 * Provides metadata views for MEF exports of the distribution editor. Each class hands the
 * export's metadata dictionary to MetadataViewBase and exposes read-only string properties named
 * after keys that the export attributes set, such as GroupId, MemberContentTypeId, FileExtension
 * and the output type and build job fields.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    #region Distribution Member Item Group Binding

    /// <summary>
    /// Covers only the group id and content type id; the file extension that the member item group
    /// binding attribute also records is exposed by the view model info class below.
    /// </summary>
    public class DistributionMemberItemGroupBindingImplementation : MetadataViewBase, IDistributionMemberItemGroupBinding
    {
        public DistributionMemberItemGroupBindingImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc/>
        public string GroupId { get; private set; }

        /// <inheritdoc/>
        public string MemberContentTypeId { get; private set; }
    }

    #endregion

    #region Distribution Output Type Content Provider

    /// <summary>
    /// Carries the same three values as ExportDistributionOutputTypeContentProviderAttribute;
    /// DistributionOutputViewModel matches providers on the output type identifier.
    /// </summary>
    public class DistributionOutputTypeContentProviderInfoImplementation : MetadataViewBase, IDistributionOutputTypeContentProviderInfo
    {
        public DistributionOutputTypeContentProviderInfoImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc/>
        public string DistributionOutputTypeIdentifier { get; private set; }

        /// <inheritdoc/>
        public string BuildQueueJobIdentifier { get; private set; }

        /// <inheritdoc/>
        public string BuildQueueJobDisplayName { get; private set; }
    }

    #endregion

    #region Distribution Member Item View Model Info

    /// <summary>
    /// Implements both the view model info and group binding interfaces, so one metadata view
    /// answers lookups made through either.
    /// </summary>
    public class DistributionMemberItemViewModelInfoImplementation : MetadataViewBase, IDistributionMemberItemViewModelInfo, IDistributionMemberItemGroupBinding
    {
        public DistributionMemberItemViewModelInfoImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc/>
        public string FileExtension { get; private set; }

        /// <inheritdoc/>
        public string GroupId { get; private set; }

        /// <inheritdoc/>
        public string MemberContentTypeId { get; private set; }
    }
    #endregion
}
