using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using Foundation;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The metadata attribute to use when exporting the member type.
    /// </summary>
    [Preserve(AllMembers = true)]
    [MetadataAttribute]
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class ExportDistributionMemberContentTypeAttribute : ExportAttribute,
        IDistributionMemberContentTypeMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportDistributionMemberContentTypeAttribute"/> class.
        /// </summary>
        /// <param name="memberContentTypeId">The member content type id.</param>
        public ExportDistributionMemberContentTypeAttribute(string memberContentTypeId) : base(typeof(DistributionMemberContentType))
        {
            // This id is exposed as MEF metadata. Lookups match it against each member's
            // MemberContentTypeId.
            MemberContentTypeId = memberContentTypeId;
        }

        /// <inheritdoc />
        /// <summary>
        /// Exports a member content type in the newer form: its identifier (namespace and local name) and the metadata
        /// that <see cref="IDistributionMemberContentTypeMetadata"/> reads (root locations and binding keywords by name).
        /// </summary>
        public ExportDistributionMemberContentTypeAttribute(string namespaceName, string localName, bool hasInstallableLocation,
            string[] supportedRootLocations, bool disallowsSupportFileContentType, string[] bindingKeywords, string[] fileExtensions,
            double weight)
            : base(typeof(IDistributionMemberContentType))
        {
            MemberContentTypeId = XName.Get(localName, namespaceName ?? string.Empty);
            HasInstallableLocation = hasInstallableLocation;
            SupportedRootLocations = supportedRootLocations?
                .Select(name => Enum.TryParse(name, out VelleviaRootLocation location) ? (VelleviaRootLocation?)location : null)
                .Where(location => location.HasValue).Select(location => location.Value).ToArray();
            DisallowsSupportFileContentType = disallowsSupportFileContentType;
            BindingKeywords = bindingKeywords?.Select(BindingKeyword.Parse).ToArray();
            FileExtensions = fileExtensions;
            Weight = weight;
        }

        public XName MemberContentTypeId { get; private set; }

        public bool HasInstallableLocation { get; private set; } = true;

        public IEnumerable<VelleviaRootLocation> SupportedRootLocations { get; private set; }

        public bool DisallowsSupportFileContentType { get; private set; }

        public IEnumerable<BindingKeyword> BindingKeywords { get; private set; }

        public IEnumerable<string> FileExtensions { get; private set; }

        public double Weight { get; private set; } = 0.5;
    }
}
