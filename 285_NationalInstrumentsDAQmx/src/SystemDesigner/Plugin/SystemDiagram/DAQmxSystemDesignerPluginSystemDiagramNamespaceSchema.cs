using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the NamespaceSchema for the system diagram namespace of this plugin.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemDiagram", "19.0.0d2")]
    public sealed class DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Parsable namespace name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemDiagram";

        /// <summary>
		/// Namespace schema layer name
		/// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/DAQmx.SystemDesigner.Plugin";

        /// <summary>
        /// Version of the schema.
        /// </summary>
        public const string CurrentVersion = "19.0.0d2";

        /// <summary>
        /// Initializes a new instance of <see cref="DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema"/>.
        /// </summary>
        public DAQmxSystemDesignerPluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // CurrentVersion must stay equal to the version string in the ParsableNamespaceSchema
            // attribute, and ParsableNamespaceName to its namespace string. The values are written
            // out twice, so changing one without the other leaves them out of step.
            Version = VersionExtensions.Parse(CurrentVersion);
            // Setting the oldest compatible version to the current one declares no earlier version
            // compatible. Raising CurrentVersion moves both bounds together.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Overridden; returns the name of the FeatureSet
        /// </summary>
        public override string FeatureSetName => LocalizedStrings.DAQmxSystemDesignerPluginSystemDiagramFeatureName;

        /// <summary>
        /// Overridden; returns the full namespace name of this namespace schema.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Returns the name of this namespace schema's layer.
        /// </summary>
        public string LayerName => NamespaceSchemaLayerName;
    }
}
