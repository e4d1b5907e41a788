using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents the structure of the MATLAB namespace.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MatlabNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The xml namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Matlab";

        /// <summary>
        /// The current version.
        /// </summary>
        public const string CurrentVersion = "5.3.1f0";

        /// <summary>
        /// The feature set name for this feature.
        /// </summary>
        public override string FeatureSetName
        {
            get { return Resources.LocalizedStrings.ParsableNamespaceFeatureName; }
        }

        /// <summary>
        /// Gets the namespace name represented by this namespace schema.
        /// </summary>
        public override string NamespaceName
        {
            // This must equal the namespace that every Matlab element passes to XName.Get and to
            // its parser attributes.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// Creates a new namespace schema.
        /// </summary>
        public MatlabNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both values are the current version, so the schema itself declares no older
            // compatible version. Elements that read older data list extra entries, as the
            // signature cache does with version zero.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }
    }
}
