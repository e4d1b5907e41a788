/*
 * Describes the hardware distribution XML namespace to persistence: its name, its current version
 * and the oldest version it still accepts. It also gives the feature set it belongs to and its
 * list of XML mutations. A single shared instance is exported through MEF and found by the
 * ParsableNamespaceSchema attribute.
 */
using Foundation;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchema(HardwareDistributionNamespaceSchema.ParsableNamespaceName, HardwareDistributionNamespaceSchema.CurrentVersion)]
    public sealed class HardwareDistributionNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace for the schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Parsable namespace name.
        /// </summary>
        public const String ParsableNamespaceName = "http://www.ni.com/SystemDesigner/HardwareDistribution";

        /// <summary>
        /// This must stay a compile-time constant because the schema attribute on the class passes
        /// it as an argument.
        /// </summary>
        private const String CurrentVersion = "6.2.0f0";
        /// <summary>
        /// This list is empty, so no XML rewrite steps are supplied for older documents in this
        /// namespace.
        /// </summary>
        private readonly IXmlMutation[] _mutations = new IXmlMutation[0];

        /// <summary>
        /// Constructor.
        /// </summary>
        public HardwareDistributionNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Both version strings are parsed once, in the constructor.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "6.2.0d0".Parse();
        }

        /// <inheritdoc/>
        public override String FeatureSetName => SystemModelNamespaceSchema.SystemModelFeatureSetName;

        /// <inheritdoc/>
        public override String NamespaceName => ParsableNamespaceName;

        /// <inheritdoc/>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
