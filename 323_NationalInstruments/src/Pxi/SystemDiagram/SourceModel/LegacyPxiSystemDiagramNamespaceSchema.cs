using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.ComponentModel.Composition;

namespace NationalInstruments.Pxi.SystemDiagram.SourceModel
{
    /// <summary>
    /// DefaultNamespaceSchema for the LegacyPxiSystemDiagram namespace.
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class LegacyPxiSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace URI of the <see cref="XmlNamespace"/>.
        /// </summary>
        public const string XmlNamespaceName = "http://www.ni.com/SystemDesigner/Pxi/SystemDiagram";

        /// <summary>
        /// The <see cref="XNamespace"/> for the SystemDiagram file namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <summary>
        /// Kept in step with the SystemModel schema version; the attribute and Version both read
        /// this constant.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// Constructor
        /// </summary>
        public LegacyPxiSystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Files older than 4.5.0d0 are outside the accepted range, and this schema lists no
            // mutations to bring them up.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            // Must equal LegacyPxiSystemModelNamespaceSchema.PxiFeatureSetName, which holds the
            // same text as a separate literal.
            get { return "Legacy PXI SystemDesigner Plugin"; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return XmlNamespaceName; }
        }
    }
}
