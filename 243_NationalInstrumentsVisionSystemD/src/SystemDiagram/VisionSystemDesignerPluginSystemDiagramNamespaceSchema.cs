using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Wrapper for the Namespace schema defining the parsable structure of this namespace
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PreserveAttribute(AllMembers = true)]
    public sealed class VisionSystemDesignerPluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace for this module.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Vision.SystemDesigner.Plugin/SystemDiagram";

        /// <summary>
        /// Module namespace for Vision
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/Vision.SystemDesigner.Plugin";

        /// <summary>
        /// The current version number for Vision
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Creates an instance of the Vision system diagram namespace schema class
        /// </summary>
        public VisionSystemDesignerPluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are both parsed from CurrentVersion, so only
            // files written at this exact schema version count as compatible; raising
            // CurrentVersion moves both bounds together.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Feature set name which is exclusive to this schema.
        /// </summary>
        public override string FeatureSetName
        {
            get
            {
                // The feature set name is localized, so the text shown depends on the current UI
                // culture.
                return LocalizedStrings.VisionSystemDesignerPluginSystemDiagramFeatureName;
            }
        }

        /// <summary>
        /// Parsable namespace URI
        /// </summary>
        public override string NamespaceName
        {
            get
            {
                // Returns the same constant passed to ParsableNamespaceSchema, so the attribute
                // and this property always name one namespace.
                return ParsableNamespaceName;
            }
        }

        /// <summary>
        /// Layer name
        /// </summary>
        public string LayerName
        {
            get
            {
                // The layer name is the namespace URI without the trailing "/SystemDiagram"
                // segment that ParsableNamespaceName carries.
                return NamespaceSchemaLayerName;
            }
        }
    }
}
