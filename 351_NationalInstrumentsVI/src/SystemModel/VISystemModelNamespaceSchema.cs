/*
 * Describes the VI system model XML namespace to the persistence layer. The constructor sets the
 * current version and the oldest compatible version. The overrides report a localized feature set
 * name, the namespace name, and the single mutation to apply to older documents. The class is a
 * shared MEF part, so one instance serves every caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

using Foundation;

using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>
    /// Contains information about the system model for VI-Model
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    public sealed class VISystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The only mutation; the Mutations property hands out this same array.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[]
            {
                new RemoveTopLevelVICatalogItemMutation(VersionExtensions.Parse("4.0.0d0"), new System.DateTime(2015, 9, 10))
            };
        /// <summary>
        /// VI system model XML namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);
        /// <summary>
        /// The same constant names the attribute's namespace, the XmlNamespace field and
        /// NamespaceName, and the VI and GType kinds and catalog items build their names from it.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/Vi";
        /// <summary>
        /// Used both in the attribute and for Version, so the two cannot drift apart.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        public VISystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            base.Version = VersionExtensions.Parse(CurrentVersion);
            // The oldest compatible version is a separate literal and is not derived from
            // CurrentVersion.
            base.OldestCompatibleVersion = VersionExtensions.Parse("4.5.0d0");
        }

        /// <inheritdoc />
        public override string FeatureSetName => LocalizedStrings.VISystemModelnameSpaceSchema_FeatureSetName;

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

    }
}
