using Foundation;
using NationalInstruments.DynamicProperties;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Digital.SystemDesign.Resources;

namespace NationalInstruments.Digital.SystemDesign.SystemModel
{
    /// <summary>
    /// Namespace schema that is initially used by this plug-in.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DigitalSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Kind names, catalog item names and the service builder all key off this string, so
        /// changing it breaks every name built from it.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Digital.SystemDesign.plugin/SystemModel";
        /// <summary>
        /// Bump this when the schema changes; it sets both the current and oldest compatible
        /// version.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Constructor for DigitalSystemModelNamespaceSchema
        /// </summary>
        public DigitalSystemModelNamespaceSchema()
            : base(typeof(DigitalSystemModelNamespaceSchema).Assembly)
        {
            // Setting both versions to the same value means content saved with any earlier schema
            // version is not treated as compatible.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the title for the schema feature set.
        /// </summary>
        public override string FeatureSetName
        {
            get { return LocalizedStrings.DigitalSystemDesignpluginSystemModelFeatureName; }
        }

        /// <summary>
        /// Gets the ParsableNamespaceName attribute value of the namespace.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
    }
}
