/*
 * Describes how shared library system model documents are stored: it gives their XML namespace,
 * the current and oldest compatible format versions, a feature set name, and the mutations applied
 * to older XML. The constructor parses both version strings once, and the properties then return
 * fixed values.
 */
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDesigner.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.ExternalCode.SystemModel
{
    /// <summary>
    /// The SystemModel NamespaceSchema for the DllLibrary persistence format.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SharedLibrarySystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// XmlNamespace of the Namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// The parsable namespace name for this schema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/DllLibrary/SystemModel";

        /// <summary>
        /// The attribute and the constructor both read this constant, so changing it updates the
        /// registered version and the Version property together.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        private readonly IXmlMutation[] _mutations = new IXmlMutation[]
            {
                new ExtCodeToSharedLibraryMutation(),
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedLibrarySystemModelNamespaceSchema"/> class.
        /// </summary>
        public SharedLibrarySystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            // Set from its own literal, so raising CurrentVersion leaves this version unchanged.
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            // Same constant as the attribute and XmlNamespace, so all three name one namespace.
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return "SharedLibrary"; }
        }

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations
        {
            // Each call returns the same one-element array instance, not a copy.
            get { return _mutations; }
        }
    }
}
