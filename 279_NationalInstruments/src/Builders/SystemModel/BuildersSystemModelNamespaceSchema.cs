using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.Builders.SystemModel
{
    /// <summary>
    /// A namespace schema for the Builders system model.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class BuildersSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// A feature set name for Builders System Model namespace schema.
        /// </summary>
        public static readonly string BuildersSystemModelFeatureSetName = LocalizationHelpers.NotLocalized("Builders/SystemDesigner");

        /// <summary>
        /// The current version string of this namespace.
        /// </summary>
        public const string CurrentVersion = "6.1.0f0";

        /// <summary>
        /// The name of this namespace.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Builders/SystemDesigner/SystemModel";

        /// <summary>
        /// The XML namespace of this namespace schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Stays null until imports are satisfied, because the mutation needs the composition host.
        /// </summary>
        private IEnumerable<IXmlMutation> _mutations;

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildersSystemModelNamespaceSchema"/> class.
        /// </summary>
        public BuildersSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Files saved with a version older than the oldest compatible version are outside what
            // this schema accepts.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("6.1.0d0");
        }

        /// <summary>
        /// Gets the name of the feature set that an XML namespace represents.
        /// </summary>
        public override string FeatureSetName
        {
            get { return BuildersSystemModelFeatureSetName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        /// <inheritdoc />
        public override void OnImportsSatisfied()
        {
            base.OnImportsSatisfied();
            // Built here and not in the constructor, since Host is only available once imports are
            // satisfied.
            _mutations = new List<IXmlMutation> { new QualifiedNameDictionarySerializerMutation(Host) };
        }
    }
}
