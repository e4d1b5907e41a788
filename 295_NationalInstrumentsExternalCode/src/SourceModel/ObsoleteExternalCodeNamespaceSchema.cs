using Foundation;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This is obsolete namespace class.
    /// This class is marked as obsolete because .vi's that carry the old external code interface namespace are
    /// loaded with unavailable or out of date schema. This schema is migrated to 4.8.0d1, and there is dummy
    /// schema to compensate to the fact that this part of schema no longer exists.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema("http://www.ni.com/ExtCodeInterface", CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ObsoleteExternalCodeNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Name of the namespace recognized by the parser.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/ExtCodeInterface";
        /// <summary>
        /// Kept const so the ParsableNamespaceSchema attribute, which needs a compile-time
        /// constant, and the Version property read the same value and cannot drift apart.
        /// </summary>
        private const string CurrentVersion = "4.8.0d1";
        /// <summary>
        /// The renaming of this namespace to the ExternalCode namespace is listed after the
        /// element-level mutations. The RewriteFileOnLoad flag rewrites the file on load once that
        /// rename applies.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[]
        {
            new ReturnParameterNameMutation(),
            new SharedLibraryInterfaceCacheElementNameMutation(),
            new SharedLibraryInterfaceStringEncodingMutation(),
            new SharedLibraryInterfaceListViewHotspotMutation(),
            new NamespaceRenameMutation(ParsableNamespaceName, "http://www.ni.com/ExternalCode",
                "4.5.0f1".Parse(), new System.DateTime(2016, 08, 22), MutationAttributes.RewriteFileOnLoad,
                "4.8.0d0".Parse())
        };

        /// <summary>
        /// Parameterless constructor.  Initializes the version and compatibility numbers for the schema.
        /// The set version numbers are used for upgrade purposes.
        /// </summary>
        public ObsoleteExternalCodeNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant the attribute declares, so changing CurrentVersion
            // updates both.
            Version = CurrentVersion.Parse();
            // This lower bound, 4.5.0d0, sits below the 4.5.0f1 version passed to the namespace
            // rename mutation.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// FeatureSetName property.  The display name of the feature set as shown on the file size breakdown dialog.
        /// </summary>
        [Preserve]
        public override string FeatureSetName => "Common language components";

        /// <summary>
        /// NamespaceName property.  The namespace defined by the Xml Schema Definition (XSD)
        /// which defines the parsable Xml source code.
        /// </summary>
        [Preserve]
        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Mutations property.  Pluggable parts of the XML schema that are exported for use in an executing framework which require it.
        /// </summary>
        [Preserve]
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
