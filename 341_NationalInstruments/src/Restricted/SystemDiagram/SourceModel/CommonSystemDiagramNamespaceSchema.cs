using System.ComponentModel.Composition;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines the base namespace schema for the <see cref="http://www.ni.com/SystemDesigner/Common/SystemDiagram"/> namespace.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class CommonSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The version written into saved files. Files older than OldestCompatibleVersion are
        /// treated as incompatible.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The <see cref="http://www.ni.com/SystemDesigner/Common/SystemDiagram"/> <see cref="XNamespace"/>
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The official XML namespace for the Common SystemDiagram namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Common/SystemDiagram";

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public CommonSystemDiagramNamespaceSchema() : base(typeof(CommonSystemDiagramNamespaceSchema).Assembly)
        {
            // Both strings must stay in the format VersionExtensions.Parse accepts, and the oldest
            // compatible version must not be later than the current one.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// The name of the feature set which this namespace schema belongs to.
        /// </summary>
        public override string FeatureSetName { get { return CommonSystemModelNamespaceSchema.CommonSystemModelFeatureSetName; } }

        /// <summary>
        /// The XML namespace name for this namespace.
        /// </summary>
        public override string NamespaceName { get { return ParsableNamespaceName; } }
    }
}
