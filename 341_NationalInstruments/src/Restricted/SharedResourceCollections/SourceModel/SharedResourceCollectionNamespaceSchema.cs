using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Represents the XML namespace schema for a SharedResourceCollection (version 5.2.0f0).
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [System.ComponentModel.Composition.PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.Shared)]
    public sealed class SharedResourceCollectionNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Mutations upgrade older files; version 4.7.0f0 is below the oldest compatible version,
        /// 5.2.0d0.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[]
        {
            //Version 4.7.0
            new ResourceNameWithInvalidCharactersMutation("4.7.0f0", new DateTime(2017, 8, 11)),
        };

        /// <summary>
        /// A representation of the NamespaceSchema scoped in the SharedResourceCollection namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Name of the parsable SharedResourceCollection namespace
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SharedResourceCollection";

        /// <summary>
        /// Raising this version without adding a matching mutation leaves older files loading
        /// unchanged.
        /// </summary>
        private const string CurrentVersion = "5.2.0f0";

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedResourceCollectionNamespaceSchema"/> class.
        /// </summary>
        public SharedResourceCollectionNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Files between 5.2.0d0 and 5.2.0f0 are treated as compatible with this schema.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "5.2.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            get { return LocalizedStrings.SharedResourceCollectionNS_FeatureSetName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return ParsableNamespaceName; }
        }

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
