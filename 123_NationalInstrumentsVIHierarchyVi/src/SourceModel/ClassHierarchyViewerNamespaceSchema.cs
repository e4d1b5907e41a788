using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Namespace schema that can be used to validate nodes under the ClassHierarchyViewer namespace. This namespace schema cannot be used or extended within XNodes.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ClassHierarchyViewerNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The ClassHierarchyViewer parsable namespace name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/ClassHierarchyViewer";

        /// <summary>
        /// The ClassHierarchyViewer namespace version.
        /// </summary>
        public const string CurrentVersion = "6.1.0f0";

        /// <inheritDoc/>
        public ClassHierarchyViewerNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Version is parsed from CurrentVersion, the same constant the ParsableNamespaceSchema
            // attribute uses, so the two cannot disagree.
            Version = VersionExtensions.Parse(CurrentVersion);
            // Content older than this version is not accepted by this schema. Mutations is empty,
            // so no XML rewrite runs for versions between this one and the current one.
            OldestCompatibleVersion = VersionExtensions.Parse("6.1.0d0");
        }

        /// <inheritdoc />
        public override string FeatureSetName => "Class Hierarchy Viewer";

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => Enumerable.Empty<IXmlMutation>();

        /// <summary>
        /// The XNamepsace used by ClassHierarchyViewer parsable nodes.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
    }
}
