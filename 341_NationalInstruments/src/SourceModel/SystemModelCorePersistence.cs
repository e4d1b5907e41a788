using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the names the system model core's mapping manager is saved under, as the
    // file mutations read them (MoveChannelSuperimposeCommandsToEnd, MutateCommentToDocumentationNodeOnSystemDiagram
    // and the mapping classes name the same elements and attributes).

    /// <summary>
    /// The XML names of the system model core's saved mappings.
    /// </summary>
    internal static class SystemModelCorePersistence
    {
        /// <summary>The system model core namespace.</summary>
        public static readonly XNamespace Namespace = SystemModelCoreNamespaceSchema.XmlNamespace;

        /// <summary>The element that holds a facade's mappings.</summary>
        public const string MappingManagerName = "MappingManager";

        /// <summary>The root superimposition of a mapping manager.</summary>
        public const string SuperimpositionName = "Superimposition";

        /// <summary>A content instance of the mapping manager.</summary>
        public const string InstanceName = "Instance";

        /// <summary>The attribute of a superimpose that names its parent content.</summary>
        public const string SuperimpositionParentAttributeName = "Parent";

        /// <summary>The attribute of a superimpose that lists the endpoints it joins.</summary>
        public const string SuperimpositionEndpointsName = "Endpoints";
    }
}
