using NationalInstruments.DynamicProperties;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.Resources;

namespace NationalInstruments.Visa.SystemDesign.SystemModel
{
    /// <summary>
    /// Represents the namespace schema of the VISA system model.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    [ParsableNamespaceSchema(VisaSystemModelNamespaceSchema.ParsableNamespaceName, VisaSystemModelNamespaceSchema.CurrentVersion)]
    public sealed class VisaSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Represents the parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Visa.SystemDesigner/SystemModel";

        /// <summary>
        /// Represents the current version of the namespace schema.
        /// </summary>
        public const string CurrentVersion = "1.0.0d0";

        /// <summary>
        /// Initializes an instance of the VisaSystemModelNamespaceSchema class.
        /// </summary>
        public VisaSystemModelNamespaceSchema()
            : base(typeof(VisaSystemModelNamespaceSchema).Assembly)
        {
            // Version and OldestCompatibleVersion are the same, so any change to CurrentVersion
            // also raises the oldest version this schema accepts.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritDoc />
        public override string FeatureSetName => LocalizedStrings.VisaSystemDesignerSystemModelFeatureName;

        /// <inheritDoc />
        public override string NamespaceName => ParsableNamespaceName;
    }
}
