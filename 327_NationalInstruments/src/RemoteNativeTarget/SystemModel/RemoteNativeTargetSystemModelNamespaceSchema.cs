using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.RemoteNativeTarget.SystemModel
{
    /// <summary>
    /// Handles upgrading v4.5 Remote Native Target model files to the latest version.
    /// </summary>
    [ParsableNamespaceSchemaAttribute(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class RemoteNativeTargetSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Name of the namespace that this schema will be parsing.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner";

        /// <summary>
        /// XML namespace for the Remote Native Target XML schema in the System Designer.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get("http://www.ni.com/LabVIEW.RemoteNativeTarget/SystemDesigner");

        /// <summary>
        /// Current version of the Remote Native Target XML schema in the System Designer.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteNativeTargetSystemModelNamespaceSchema"/> class.
        /// </summary>
        public RemoteNativeTargetSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Be sure to update the remote native files in the Diagram wizard as well.
            Version = CurrentVersion.Parse();
            // Files older than this version are not compatible; raising it rejects existing files.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// Gets the namespace name for this schema.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Gets the common name that represents the feature set that this namespace belongs to (e.g. "LabVIEW").
        /// </summary>
        public override string FeatureSetName => "Remote Native Target";
    }
}
