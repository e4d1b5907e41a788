using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// Schema for all Desktop System Definition
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DesktopNamespaceSchema : NamespaceSchema
    {
        //When editing this, be sure to also include an oldest compatible version
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Name of the namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Desktop";

        /// <summary>
        /// The desktop system model's XML namespace: its kinds, catalog items, process service builders and
        /// DesktopSystemModelNamespaceSchema are named in it.
        /// </summary>
        public const string XmlNamespace = "http://www.ni.com/SystemDesigner/Desktop/SystemModel";

        /// <summary>
        /// Gets the String name of the Desktop System Definition feature set. 
        /// </summary>
        public static readonly string DesktopFeatureSetName = "Desktop SystemDesigner Plugin";

        /// <summary>
        /// Initializes a new instance of the <see cref = "DesktopNamespaceSchema" /> class.
        /// </summary>
        public DesktopNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Saved files whose schema version is older than the oldest compatible version are not
            // accepted by this namespace. Raising CurrentVersion therefore needs a decision on
            // whether this floor moves too.
            Version = VersionExtensions.Parse(CurrentVersion);
            // The floor stays at 4.5.0d0, below the current 4.5.0f0, so files written by any build
            // in that range still parse.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Gets the name of the feature set.
        /// </summary>
        /// <value>
        /// The name of the feature set.
        /// </value>
        public override string FeatureSetName
        {
            get
            {
                // This feature set name is shared with DesktopPluginsNamespaceSchema, so both
                // namespaces count as one feature set. Renaming it here renames it for both.
                return DesktopFeatureSetName;
            }
        }

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        /// <value>
        /// The name of the namespace.
        /// </value>
        public override string NamespaceName
        {
            // This must return the same URI that is passed to the ParsableNamespaceSchema
            // attribute, or the parser and the schema will name different namespaces.
            get { return ParsableNamespaceName; }
        }
    }
}
