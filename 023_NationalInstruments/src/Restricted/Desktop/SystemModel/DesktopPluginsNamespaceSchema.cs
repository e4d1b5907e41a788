using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// Definition of the Desktop System Diagram Plugins Namespace Schema.
    /// </summary>
    [ParsableNamespaceSchema(NamespaceNameConstant, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class DesktopPluginsNamespaceSchema : NamespaceSchema
    {
        //When editing this, be sure to also include an oldest compatible version
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Desktop System Diagram Plugins Namespace
        /// </summary>
        public const string NamespaceNameConstant = "http://www.ni.com/SystemDiagram/SystemDiagramPlugins";

        /// <summary>
        /// XNamespace for Desktop System Diagram Plugins.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(NamespaceNameConstant);
        
        /// <summary>
        /// Initializes a new instance of the <see cref = "DesktopPluginsNamespaceSchema" /> class.
        /// </summary>
        public DesktopPluginsNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Files saved with a schema version older than the oldest compatible version are not
            // accepted. Keep this pair in step with DesktopNamespaceSchema, since both report the
            // same feature set.
            Version = VersionExtensions.Parse(CurrentVersion);
            // The floor of 4.5.0d0 sits below the current 4.5.0f0, so files from builds within
            // that range still load.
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
                // This reuses the desktop feature set name instead of defining its own, so the
                // plugins namespace and the desktop namespace are grouped under one feature set.
                return DesktopNamespaceSchema.DesktopFeatureSetName;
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
            // This must match the URI given in the ParsableNamespaceSchema attribute.
            get { return NamespaceNameConstant; }
        }
    }
}
