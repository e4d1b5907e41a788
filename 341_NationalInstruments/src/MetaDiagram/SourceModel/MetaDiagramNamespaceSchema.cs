using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// The schema for NationalInstruments.MetaDiagram.SourceModel.dll.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MetaDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace name for XML elements declared by implementations of this schema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/MetaDiagram";

        /// <summary>
        /// The save version; OldestCompatibleVersion below sets the lower bound of files this
        /// schema accepts.
        /// </summary>
        private const string CurrentVersion = "5.0.0f0";

        /// <summary>
        /// The Xml namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Initializes a new instance of the <see cref="MetaDiagramNamespaceSchema"/> class.
        /// </summary>
        public MetaDiagramNamespaceSchema() : base(typeof(MetaDiagramNamespaceSchema).Assembly)
        {
            // Version strings are parsed here, so a malformed constant fails when the schema is
            // constructed.
            Version = CurrentVersion.Parse();
            // Files older than this version are outside the compatible range.
            OldestCompatibleVersion = "5.0.0d0".Parse();
        }

        /// <summary>
        /// Gets the name of the feature set this namespace is enabled over.
        /// </summary>
        /// <value>
        /// The name of the feature set this namespace is enabled over.
        /// </value>
        public override string FeatureSetName => SystemModelNamespaceSchema.SystemModelFeatureSetName;

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        /// <value>
        /// The name of the namespace.
        /// </value>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
