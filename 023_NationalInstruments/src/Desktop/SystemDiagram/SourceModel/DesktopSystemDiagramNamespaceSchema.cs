using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Desktop.SystemDiagram.SourceModel
{
    /// <summary>
    /// A parsable namespace schema class to support schema mutations for this namespace as a class
    /// embedded into the target parsing plug-in.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DesktopSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// This schema has no mutations; it only declares the versions it accepts.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Desktop/SystemDiagram";
        /// <summary>
        /// The XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(DesktopSystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopSystemDiagramNamespaceSchema"/> class.
        /// </summary>
        public DesktopSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Files older than 4.5.0d0 in this namespace are outside the compatible range.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public sealed override string FeatureSetName { get { return DesktopNamespaceSchema.DesktopFeatureSetName; } }

        /// <inheritdoc />
        public sealed override string NamespaceName { get { return ParsableNamespaceName; } }
    }
}
