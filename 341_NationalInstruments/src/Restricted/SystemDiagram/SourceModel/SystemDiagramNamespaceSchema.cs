using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Namespace schema definition for SourceModel
    /// </summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XML namespace of all elements of this schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The name of the namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/SystemDiagram";

        /// <summary>
        /// Increment the version as needed. The constructor will try to parse the version as a NIVersion.
        /// </summary>
        private const string CurrentVersion = "8.0.0f0";

        /// <summary>
        /// A catalog required for a target-parsing mutation
        /// </summary>
        private readonly NationalInstruments.SourceModel.ICatalog _catalog;

        /// <summary>
        /// Creates a new instance of the namespace schema.
        /// </summary>
        [ImportingConstructor]
        public SystemDiagramNamespaceSchema(NationalInstruments.SourceModel.ICatalog catalog)
            : base(typeof(SystemDiagramNamespaceSchema).Assembly)
        {
            // Version and OldestCompatibleVersion are the same, so files written by any newer
            // format version are not accepted as compatible.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
            _catalog = catalog;
        }

        /// <summary>
        /// Define a ParsableNamespaceAttribute.FeatureSetName if you want the UI to filter by feature set.
        /// </summary>
        public override string FeatureSetName => SystemModelNamespaceSchema.SystemModelFeatureSetName;

        /// <summary>
        /// Define a ParsableNamespaceAttribute.NamespaceName if you want the UI to filter by namespace name.
        /// </summary>
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Mutations are built lazily on first access and then cached, because one of them needs
        /// the catalog supplied to the importing constructor.
        /// </summary>
        private IXmlMutation[] _mutations;

        /// <summary>
        /// Handle Mutations here. The namespace schema knows about all of the follwing elements, models, namespaces, and serializers.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations => _mutations ?? (_mutations = InitializeMutations());

        /// <summary>
        /// The mutations are keyed by the version each one upgrades to, so a new mutation must use
        /// a version above the last one and at or below CurrentVersion.
        /// </summary>
        private IXmlMutation[] InitializeMutations()
        {
            // The four RemoveAttributeMutation entries share one version and differ only in the
            // attribute removed from Symbols elements.
            return new IXmlMutation[]
            {
                // Clears document model changes
                new ClearDocumentModelMutation(75, "4.0.0d10", new DateTime(2015, 7, 24)),

                new MutateCommentToDocumentationNodeOnSystemDiagram("4.0.0d8", new DateTime(2015, 7, 6)),

                new ClearDocumentModelMutation(75, "4.0.0d11", new DateTime(2015, 9, 18)),

                new ClearDocumentModelMutation(75, "4.0.0d12", new DateTime(2016, 1, 7)),

                new AddOptOutKeywordsToSystemDiagramMutation("4.5.0f0",new DateTime(2016, 10, 20)),

                new PartsViewVerticalSizeMutation("5.0.0d0", new DateTime(2017, 2, 16)),

                new UpdateNamespaceOfShowInPalette("5.0.0f0", new DateTime(2017, 6, 6)),

                new UpdateSystemHardwareGroupUniqueId("5.1.0f0", new DateTime(2017, 9, 14)),

                new FixLiveViewSourceFileReferenceName("5.1.0f1", new DateTime(2019, 6, 4)),

                new UpdateFacadeForModuleWithTargetMutation("7.1.0d0", new DateTime(2019, 6, 6), this._catalog),

                new RemoveAttributeMutation(
                    XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"),
                    XName.Get("Collapsed", ParsableNamespaceName),
                    "7.1.0f0",
                    new DateTime(2019, 9, 12)),

                new RemoveAttributeMutation(
                    XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"),
                    XName.Get("DocumentModel.ShowModelNumber", ParsableNamespaceName),
                    "7.1.0f0",
                    new DateTime(2019, 9, 12)),

                new RemoveAttributeMutation(
                    XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"),
                    XName.Get("Process.Favorite", ParsableNamespaceName),
                    "7.1.0f0",
                    new DateTime(2019, 9, 12)),

                new RemoveAttributeMutation(
                    XName.Get("Symbols", "http://www.ni.com/SystemDesigner/SystemModelCore"),
                    XName.Get("Process.SelectedCategoryIdentifier", ParsableNamespaceName),
                    "7.1.0f0",
                    new DateTime(2019, 9, 12)),
            };
        }
    }
}
