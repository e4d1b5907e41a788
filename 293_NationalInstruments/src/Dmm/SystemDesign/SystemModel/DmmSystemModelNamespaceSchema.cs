/*
 * Declares the plugin's system-model XML namespace schema and binds its namespace URI to a parsed
 * version through the ParsableNamespaceSchema attribute. The constructor uses one version string
 * for both the current and the oldest compatible version. PartCreationPolicy NonShared makes each
 * MEF import get its own instance.
 */
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using static NationalInstruments.Dmm.SystemDesign.Resources.LocalizedStrings;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    /// <summary>
    /// Dmm.SystemDesign.plugin system model namespace schema.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class DmmSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Parsed twice in the constructor, so changing it moves Version and
        /// OldestCompatibleVersion together.
        /// </summary>
        private const string CurrentVersion = "5.1.0f0";
        /// <summary>
        /// Every KindName and catalog item XName in these files repeats this URI as a literal
        /// rather than referencing this constant.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/DMM.SystemDesign.plugin/SystemModel";

        public DmmSystemModelNamespaceSchema()
            : base(typeof(DmmSystemModelNamespaceSchema).Assembly)
        {
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// The feature set name comes from the localized string resources, not a literal.
        /// </summary>
        public override string FeatureSetName => DmmSystemDesignPluginSystemModelFeatureName;

        public override string NamespaceName => ParsableNamespaceName;
    }
}
