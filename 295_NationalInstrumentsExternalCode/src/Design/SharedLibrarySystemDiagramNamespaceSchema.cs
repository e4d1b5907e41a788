using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using DependencyType = System.Reflection.Assembly;
namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Object to export shared library System Diagram namespace schema
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    class SharedLibrarySystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/DllLibrary/SystemDiagram";

        /// <summary>
        /// Current version for Shared Library System Diagram
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// XML namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
        /// <summary>
        /// Public constructor for schema
        /// </summary>
        public SharedLibrarySystemDiagramNamespaceSchema() : base(DependencyType.GetExecutingAssembly())
        {
            // Parsed from the same constant the class attribute uses, so changing CurrentVersion
            // updates both the attribute and this value.
            Version = CurrentVersion.Parse();
            // Lower bound of the accepted version range, kept as a literal separate from
            // CurrentVersion; it should stay at or below Version.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// Feature set to reference
        /// </summary>
        public override string FeatureSetName
        {
            get { return "SharedLibrary SystemDesigner System Diagram Plugin"; }
        }

        /// <summary>
        /// Namespace name
        /// </summary>
        public override string NamespaceName
        {
            // Same constant as the attribute and XmlNamespace, so all three namespace strings
            // always match.
            get { return ParsableNamespaceName; }
        }
    }
}
