using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// The Matlab XML namespace schema definition
    /// </summary>
    [ParsableNamespaceSchema(MatlabNamespaceSchema.ParsableNamespaceName, MatlabNamespaceSchema.CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class MatlabNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The parsable namespace name for Matlab.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Matlab";

        /// <summary>
        /// The current version of the Matlab schema.
        /// </summary>
        public const string CurrentVersion = "5.3.1f0";

        /// <inheritdoc/>
        public override string FeatureSetName => "Interface for MATLAB®";

        /// <inheritdoc/>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// The Matlab XML namespace schema definition
        /// </summary>
        public MatlabNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Any version other than CurrentVersion falls outside the compatible range, as this
            // schema's oldest compatible version is the current one.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }
    }
}
