using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Namespace schema for the Call Hierarchy Viewer namespace.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class CallHierarchyViewerNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The Call Hierarchy Viewer namespace URI.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/CallHierarchyViewer";

        /// <summary>
        /// The current version.
        /// </summary>
        public const string CurrentVersion = "6.1.0f0";

        /// <summary>
        /// The Call Hierarchy Viewer XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Constructes a CallHierarchyViewerNamespaceSchema.
        /// </summary>
        public CallHierarchyViewerNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both strings must be parseable by VersionExtensions.Parse; they bound the file
            // versions this schema declares.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("6.1.0d0");
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return "Call Hierarchy Viewer"; }
        }

        /// <inheritdoc/>
        public override string NamespaceName
        {
            // Must equal ParsableNamespaceName, which CallHierarchyDefinition uses for its element
            // name and factory binding.
            get { return CallHierarchyViewerNamespaceSchema.ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations
        {
            // No XML mutations are registered for this namespace, so a change to the file format
            // is not rewritten between versions.
            get { return Enumerable.Empty<IXmlMutation>(); }
        }
    }
}
