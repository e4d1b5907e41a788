using System.ComponentModel.Composition;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines the base namespace schema for the <see cref="http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram"/> namespace.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DecorationSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The version written into saved files. Files older than OldestCompatibleVersion are
        /// treated as incompatible.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The <see cref="http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram"/> <see cref="XNamespace"/>
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The official XML namespace for the Decoration SystemDiagram namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Common/Decoration/SystemDiagram";

        /// <summary>
        /// Initializes a new instance of the <see cref="DecorationSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public DecorationSystemDiagramNamespaceSchema() : base(typeof(DecorationSystemDiagramNamespaceSchema).Assembly)
        {
            // Both strings must stay in the format VersionExtensions.Parse accepts, and the oldest
            // compatible version must not be later than the current one.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// The name of the feature set which this namespace schema belongs to.
        /// </summary>
        public override string FeatureSetName { get { return DecorationSystemModelNamespaceSchema.DecorationSystemModelFeatureSetName; } }

        /// <summary>
        /// The XML namespace name for this namespace.
        /// </summary>
        public override string NamespaceName { get { return ParsableNamespaceName; } }
    }
}
