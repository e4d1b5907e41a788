using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.VI.SystemDiagram.SourceModel
{
    /// <summary>
    /// The NamespaceSchema for the VI SystemDiagram namespace.
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class VISystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Files are written with this version. Both version strings must stay parsable by
        /// VersionExtensions.Parse.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";
        /// <summary>
        /// The name of the parsable namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Vi/SystemDiagram";
        /// <summary>
        /// The XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Constructs a VISystemDiagramNamespaceSchema.
        /// </summary>
        public VISystemDiagramNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            // Files older than 4.5.0d0 in this namespace are outside the compatible range.
            OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <summary>
        /// Gets the user friendly name.
        /// </summary>
        /// <value>The user friendly name.</value>
        public override string FeatureSetName => LocalizedStrings.VISystemDiagramNamespaceSchema_FeatureSetName;

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        ///
        /// <value>
        /// The name of the namespace.
        /// </value>
        public override string NamespaceName => ParsableNamespaceName;
    }
}
