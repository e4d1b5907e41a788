using System.Xml.Linq;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Restricted.Builders.SourceModel;
using System.Reflection;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// Namespace schema for Envoy Management namespace.
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class BuildersEnvoyManagementNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace constant.
        /// </summary>
        public const string XmlNamespaceName = "http://www.ni.com/Builders/SystemDesigner/EnvoyManagement";

        /// <summary>
        /// Namespace as XNamespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <summary>
        /// Current Schema Version for this namespace
        /// </summary>
        public const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Constructor. Sets the current and the oldest compatible schema versions.
        /// </summary>
        public BuildersEnvoyManagementNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Data written at versions from 4.5.0d0 up to the current version can be read.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Specifies the feature set this namespace schema belongs to.
        /// </summary>
        public override string FeatureSetName
        {
            get { return BuildersSystemModelNamespaceSchema.BuildersSystemModelFeatureSetName; }
        }

        /// <summary>
        /// Specifies the URI of the XML namespace for this file.
        /// </summary>
        public override string NamespaceName
        {
            get { return XmlNamespaceName; }
        }
    }
}
