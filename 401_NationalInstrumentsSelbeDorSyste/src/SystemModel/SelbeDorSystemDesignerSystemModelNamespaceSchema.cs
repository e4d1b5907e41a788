using System;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Linking;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemModel
{
    /// <summary>
    /// Shared creation policy means one schema instance serves every importer, so it must hold no
    /// per-caller state.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class SelbeDorSystemDesignerSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name for the SELBEDOR instrument plugin.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SelbeDor.SystemDesigner/SystemModel";

        /// <summary>
        /// The schema layer name for the SELBEDOR instrument plugin.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/SelbeDor.SystemDesigner";

        /// <summary>
        /// The schema version for the SELBEDOR instrument plugin.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="SelbeDorSystemDesignerSystemModelNamespaceSchema"/> class.
        /// </summary>
        public SelbeDorSystemDesignerSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are both parsed from CurrentVersion, so content
            // written under any other schema version is treated as incompatible.
            Version = CurrentVersion.Parse();
            // Raise this only together with CurrentVersion when older saved content can no longer
            // be read.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the name of the feature set that this item belongs to.
        /// </summary>
        public override string FeatureSetName
        {
            // Localized text, so this name can differ between installations and must not be used
            // as a lookup key.
            get { return LocalizedStrings.SelbeDorSystemDesignerSystemModelFeatureName; }
        }

        /// <summary>
        /// Gets the name of the namespace that this item belongs to.
        /// </summary>
        public override string NamespaceName
        {
            // Must equal the namespace in the ParsableNamespaceSchema attribute and in every
            // catalog item XName, or those items will not resolve to this schema.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Gets the namespace schema layer name.
        /// </summary>
        public string LayerName => NamespaceSchemaLayerName;
    }
}
