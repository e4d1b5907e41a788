using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// NamespaceSchema for the System Model element library (its kinds, symbols and process service builders).
    /// The version is the one the composition caches give this namespace's schema export.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The localized feature set name of the element library; the schemas layered on the system model share it.
        /// </summary>
        public static readonly string SystemModelFeatureSetName = LocalizedStrings.SystemModelFeatureSetName;

        /// <summary>
        /// The namespace of the element library.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/SystemModel";

        /// <summary>
        /// The namespace of the element library, as attributes name it.
        /// </summary>
        public const string XmlNamespaceString = ParsableNamespaceName;

        /// <summary>
        /// The namespace of the element library, as attributes name it.
        /// </summary>
        public const string Namespace = ParsableNamespaceName;

        /// <summary>
        /// XmlNamespace that the element library uses.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        private const string CurrentVersion = "7.1.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelNamespaceSchema"/> class.
        /// </summary>
        public SystemModelNamespaceSchema()
            : base(typeof(SystemModelNamespaceSchema).Assembly)
        {
            Version = CurrentVersion.Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName => SystemModelFeatureSetName;

        /// <inheritdoc/>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
