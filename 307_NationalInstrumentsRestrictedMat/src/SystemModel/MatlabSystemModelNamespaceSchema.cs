using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;

namespace NationalInstruments.Restricted.Matlab.SystemModel
{
    /// <summary>
    /// A namespace schema for NationalInstruments.Restricted.Matlab
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MatlabSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Matlab/SystemModel";

        /// <summary>
        /// The current version.
        /// </summary>
        public const string CurrentVersion = "5.3.1f0";

        /// <summary>
        /// Gets the name of the feature set.
        /// </summary>
        /// <value>
        /// The name of the feature set.
        /// </value>
        public override string FeatureSetName => LocalizedStrings.ParsableNamespaceFeatureName;

        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabSystemModelNamespaceSchema"/> class.
        /// </summary>
        public MatlabSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both bounds are parsed from CurrentVersion, so the compatible range is one version
            // wide. Changing CurrentVersion moves the newest and oldest versions together.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <summary>
        /// Gets the namespace name.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
