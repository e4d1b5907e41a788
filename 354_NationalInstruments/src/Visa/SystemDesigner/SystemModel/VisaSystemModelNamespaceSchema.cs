using System.Reflection;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;

namespace NationalInstruments.Visa.SystemDesigner.SystemModel
{
    /// <summary>
    /// Namespace schema for the VISA System Model.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParseableNamespaceName, CurrentVersion)]
    public sealed class VisaSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// System model package name.
        /// </summary>
        public const string ParseableNamespaceName = "http://www.ni.com/Visa.SystemDesigner/SystemModel";

        /// <summary>
        /// System model package version.
        /// </summary>
        public const string CurrentVersion = "1.0.0d0";

        /// <summary>
        /// System model schema.
        /// </summary>
        public VisaSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion both come from CurrentVersion, so only documents
            // written at this exact version count as compatible.
            Version = CurrentVersion.Parse();
            // Raising CurrentVersion without setting this separately makes files saved at the old
            // version no longer count as compatible.
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Returns the feature set display name.
        /// </summary>
        public override string FeatureSetName
        {
            // The display name is a localized resource and varies by UI culture; NamespaceName
            // does not.
            get { return LocalizedStrings.VisaSystemDesignerSystemModelFeatureName; }
        }

        /// <summary>
        /// Retuns the namespace name.
        /// </summary>
        public override string NamespaceName
        {
            // Returns the same constant used in every XName and KindName of this plugin; changing
            // it orphans all persisted VISA items.
            get { return ParseableNamespaceName; }
        }
    }
}
