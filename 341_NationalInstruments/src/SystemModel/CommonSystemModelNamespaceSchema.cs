using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// NamespaceSchema for the Common System Model element library.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class CommonSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The localized feature set name of the element library.
        /// </summary>
        public static readonly string CommonSystemModelFeatureSetName = LocalizedStrings.CommonSystemModelFeatureSetName;
        /// <summary>
        /// The namespace of the element library.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Common/SystemModel";
        /// <summary>
        /// XmlNamespace that element library uses.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
        /// <summary>
        /// The saved-file version; files from 4.5.0d0 up to this version are accepted per
        /// OldestCompatibleVersion.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonSystemModelNamespaceSchema"/> class.
        /// </summary>
        public CommonSystemModelNamespaceSchema()
            : base(typeof(CommonSystemModelNamespaceSchema).Assembly)
        {
            Version = CurrentVersion.Parse();
            // Raising this drops compatibility with files saved under older schema versions.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName
        {
            get { return CommonSystemModelFeatureSetName; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }
    }
}
