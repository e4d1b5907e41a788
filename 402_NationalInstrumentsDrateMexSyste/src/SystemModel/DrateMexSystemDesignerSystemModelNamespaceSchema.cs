using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Foundation;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    /// <summary>
    /// Represents the DrateMex.SystemDesigner System Model Feature schema.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DrateMexSystemDesignerSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DrateMex.SystemDesigner/SystemModel";

        /// <summary>
        /// Namespace schema layer name.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/DrateMex.SystemDesigner";

        /// <summary>
        /// Namespace schema current version.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="DrateMexSystemDesignerSystemModelNamespaceSchema"/> class.
        /// </summary>
        public DrateMexSystemDesignerSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // The version comes from the same constant the attribute declares, so the attribute
            // and the runtime value cannot drift apart.
            Version = VersionExtensions.Parse(CurrentVersion);
            // With the oldest compatible version equal to the current one, content saved under any
            // earlier version of this namespace is not treated as compatible; raising
            // CurrentVersion also raises this floor.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This is an override and thus we cannot validate arguments.")]
        public override string FeatureSetName
        {
            // The feature name is localized, while the namespace name below stays a fixed string.
            get { return LocalizedStrings.DrateMexSystemDesignerSystemModelFeatureName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // Returns the same constant that qualifies every catalog item Name, which is what ties
            // those items to this schema.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the namespace schema layer name. .
        /// </summary>
        public string LayerName
        {
            // The layer name is the namespace name with the trailing SystemModel segment dropped.
            get { return NamespaceSchemaLayerName; }
        }
    }
}
