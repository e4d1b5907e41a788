using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// Namespace representing the Builders NI extension for System diagram.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public class BuildersSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XMLNamespace of this namespace and major XML elements that are only defined
        /// in extensions to this namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The namespace name for this class.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Builders/SystemDesigner/SystemDiagram";

        /// <summary>
        /// The current namespace version.
        /// Note: This was seeded during the initial component editor development.
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildersSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public BuildersSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Files from version 4.5.0d0 up to the current version are accepted as compatible.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName => BuildersSystemModelNamespaceSchema.BuildersSystemModelFeatureSetName.NotLocalized();

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;
    }
}
