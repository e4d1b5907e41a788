/*
 * Declares this plugin's SystemDiagram namespace schema as a shared MEF export, so one instance
 * serves each container. It ties the namespace URI and version stamps to the executing assembly.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using System.Reflection;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemDiagram
{
    [PreserveAttribute(AllMembers = true),
    PartCreationPolicy(CreationPolicy.Shared),
    ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class dalnoToLabVIEWExtensionsSystemDiagramNamespaceSchema : NamespaceSchema
    {
        public const string ParsableNamespaceName = "http://www.ni.com/dalnoTo.LabVIEW.Extensions/SystemDiagram";
        public const string CurrentVersion = "4.5.0f0";
        public const string NamespaceSchemaLayerName = "http://www.ni.com/dalnoTo.LabVIEW.Extensions";

        public dalnoToLabVIEWExtensionsSystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // CurrentVersion 4.5.0f0 becomes the schema version and 4.5.0d0 the oldest compatible
            // one. The system-model schema uses the same floor.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        public override string FeatureSetName => LocalizedStrings.dalnoToLabVIEWExtensionsSystemDiagramFeatureName;

        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Returns the same layer string as NamespaceSchemaLayerName in the system-model schema.
        /// </summary>
        public string LayerName => NamespaceSchemaLayerName;
    }
}
