using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Pxi.SystemModel
{
    /// <summary>
    /// DefaultNamespaceSchema for the SystemModel namespace
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class LegacyPxiSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The namespace URI of the <see cref="XmlNamespace"/>.
        /// </summary>
        public const string XmlNamespaceName = "http://www.ni.com/SystemDesigner/Pxi/SystemModel";

        /// <summary>
        /// The <see cref="XNamespace"/> for the SystemModel file namespace.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <summary>
        /// Must match the version passed to the ParsableNamespaceSchema attribute above, since both
        /// read this constant; raising it without a matching mutation leaves older files
        /// unconverted.
        /// </summary>
        private const string CurrentVersion = "4.5.0f0";

        /// <summary>
        /// The feature set name for the PXI Model plugin.
        /// </summary>
        public static readonly string PxiFeatureSetName = "Legacy PXI SystemDesigner Plugin";

        /// <summary>
        /// Constructor
        /// </summary>
        public LegacyPxiSystemModelNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Files written at a version between OldestCompatibleVersion and Version are accepted;
            // the "f0" and "d0" suffixes are compared by the parsed Version, not as text.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = "4.5.0d0".Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            // Shares the feature set name with the SystemDiagram legacy schema, which repeats the
            // same string literally; the two must stay equal to stay in one feature set.
            get { return PxiFeatureSetName; }
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            get { return XmlNamespaceName; }
        }

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations
        {
            get { return _mutations; }
        }

        /// <summary>
        /// Listed in ascending version order, 4.0.0d1 before 4.0.0d2, so renames happen before the
        /// extension namespaces are declared.
        /// </summary>
        private readonly IXmlMutation[] _mutations = { new PxiMutations_4_0_0d1(), new PxiMutations_4_0_0d2() };
    }
}
