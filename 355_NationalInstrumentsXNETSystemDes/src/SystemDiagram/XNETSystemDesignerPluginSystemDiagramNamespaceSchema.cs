using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.XNET.SystemDesigner.Plugin;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Namespace schema for XNET system designer plugin on system diagram.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(XNETSystemDesignerPluginSystemDiagramNamespaceSchema.ParsableNamespaceName, XNETSystemDesignerPluginSystemDiagramNamespaceSchema.CurrentVersion)]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class XNETSystemDesignerPluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace name for XNET system designer plugin system diagram. This value must
        /// never change.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.vendor.example/XNET.SystemDesigner.Plugin/SystemDiagram";
        
        /// <summary>
        /// Namespace name for XNET system designer plugin.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.vendor.example/XNET.SystemDesigner.Plugin";

        /// <summary>
        /// Current version.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>Constructs a new instance</summary>
        public XNETSystemDesignerPluginSystemDiagramNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        { 
            // The version and the oldest compatible version are both the current version, so files
            // saved under an older schema version are not declared compatible.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

#region NamespaceSchema overrides

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return LocalizedStrings.XNETSystemDesignerPluginSystemDiagramFeatureName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            // The persisted namespace name must stay equal to the constant, because saved files
            // are matched against it.
            get { return ParsableNamespaceName; }
        }
#endregion
        /// <summary>
        /// This is not part of the overrides; it exposes the broader plugin layer namespace.
        /// </summary>
        public string LayerName
        {
            get { return NamespaceSchemaLayerName; }
        }
    }
}
