using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// The content type of a plain file in a distribution: any file, copied to its install location. It weighs the
    /// most, so it is the last compatible type and the one a member falls back to when no other claims it. Written new
    /// in the form of the other support-file types (the older version's copy, over the older member content type base,
    /// stays out); the distribution editor and source model name its identifier.
    /// </summary>
    [ExportDistributionMemberContentType(Namespace, LocalName, true, null, false, null, null, 1.0)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SupportFileDistributionMemberContentType : CommonSupportFileDistributionMemberContentType
    {
        /// <summary>
        /// The namespace of the identifier.
        /// </summary>
        internal const string Namespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// The local name of the identifier.
        /// </summary>
        internal const string LocalName = "SupportFile";

        /// <summary>
        /// The identifier of this content type.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, Namespace);

        /// <inheritdoc/>
        public override XName MemberContentTypeId => Identifier;
    }
}
