using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemModel
{
    /// <summary>
    /// Allows us to version and mutate the base decoration element.
    /// This currently does nothing other than version the namespace, but allows us to mutate it later.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.Preserve(AllMembers = true)]
    public sealed class DecorationSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The schema namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The current version of the System Diagram Lang namespace schema
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The schema name
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel";

        /// <summary>
        /// Creates a new instance of the schema with its current and oldest compatible versions
        /// </summary>
        public DecorationSystemModelNamespaceSchema()
            : base(typeof(DecorationSystemModelNamespaceSchema).Assembly)
        {
            // The version string includes a suffix after the numeric part, so parsing must use the
            // project's own parser, not System.Version.
            Version = CurrentVersion.Parse();
            // We can maintain backward compat with the minor version 5, after which we renamed some elements.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <summary>
        /// Gets the name of the namespace's featureset.
        /// </summary>
        public override string FeatureSetName
        {
            get { return DecorationSystemModelFeatureSetName; }
        }

        /// <summary>
        /// Gets the name of the namespace.
        /// </summary>
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// A constant containing the current feature set
        /// </summary>
        public static readonly string DecorationSystemModelFeatureSetName = Restricted.SystemDesigner.Resources.LocalizedStrings.DecorationSystemModelNamespaceSchema_FeatureSetName;
    }
}
