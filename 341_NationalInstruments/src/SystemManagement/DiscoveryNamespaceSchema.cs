using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// NamespaceSchema for the discovery symbols (what discovery records on the system model's content). The version
    /// is the one the composition caches give this namespace's schema export.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class DiscoveryNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace of the discovery symbols.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Discovery";

        /// <summary>
        /// The namespace of the discovery symbols, as attributes name it.
        /// </summary>
        public const string XmlNamespaceString = ParsableNamespaceName;

        /// <summary>
        /// XmlNamespace of the discovery symbols.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        private const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryNamespaceSchema"/> class.
        /// </summary>
        public DiscoveryNamespaceSchema()
            : base(typeof(DiscoveryNamespaceSchema).Assembly)
        {
            Version = CurrentVersion.Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName => SystemModelNamespaceSchema.SystemModelFeatureSetName;

        /// <inheritdoc/>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
