using System.ComponentModel.Composition;
using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.TelveRex.SystemDesigner.SystemModel
{
    /// <summary>
    /// NamespaceSchema for the http://www.ni.com/TelveRex.SystemDesigner/SystemModel namespace.
    /// </summary>
    [ParsableNamespaceSchema("http://www.ni.com/TelveRex.SystemDesigner/SystemModel", CurrentVersion)]    
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class TelveRexSystemDesignerSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace string for the TelveRexSystemDesignerSystemModel parsable namespace
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/TelveRex.SystemDesigner/SystemModel";

        /// <summary>
        /// The layer name of the TelveRexSystemDesignerSystemModel namespace schema if specified.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/TelveRex.SystemDesigner";

        /// <summary>
        /// The namespace schema version for the TelveRexSystemDesignerSystemModel namespace
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Constructor of the TelveRexSystemDesignerSystemModelNamespaceSchema instance
        /// </summary>
        public TelveRexSystemDesignerSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and oldest compatible version both come from CurrentVersion, so files
            // written under any other schema version are not accepted as compatible.
            Version = CurrentVersion.Parse();
            // Raising CurrentVersion without lowering this drops compatibility with files saved
            // under the previous version.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// The name of the user visible FeatureSet this namespace belongs to if any
        /// </summary>
        public override string FeatureSetName
        {
            // Shown to users as the feature set grouping this namespace.
            get { return LocalizedStrings.TelveRexSystemDesignerSystemModelFeatureName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // Returns the same constant passed to the attribute, keeping the registered name and
            // reported name identical.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// The layer name of this namespace schema.
        /// </summary>
        public string LayerName
        {
            // Not an override; it only exposes the layer constant.
            get { return NamespaceSchemaLayerName; }
        }
    }
}
