using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

#pragma warning disable 1591

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents the parsable namespace schema of the v1.0 MScriptSystemModel namespace
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("CodeReadiness", CodeReadiness.Release)]
    public sealed class MScriptSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The xml namespace name
        /// </summary>
        public const string XmlNamespaceName = @"http://www.vendor.example/SystemDiagram/MScript/SystemModel";
        /// <summary>
        /// The current version of this xml namespace
        /// </summary>
        public const string CurrentVersion = "4.5.0f1";
        /// <summary>
        /// Our namespace
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        readonly IXmlMutation[] _mutations;

        /// <summary>
        /// Constructor
        /// </summary>
        public MScriptSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Parsed from the same constant the ParsableNamespaceSchema attribute uses, so raising
            // CurrentVersion moves Version and the attribute together.
            Version = CurrentVersion.Parse();
            // A separate literal, so it does not move when CurrentVersion is raised.
            OldestCompatibleVersion = @"4.5.0d0".Parse();
        }

        /// <summary>
        /// Returns the name of the feature set that this xml namespace describes
        /// </summary>
        public override string FeatureSetName
        {
            // A fixed literal rather than a resource lookup, so the feature set name reads the
            // same in every UI culture.
            get { return @"MathScript System Model".NotLocalized(); }
        }

        /// <summary>
        /// Returns the xml namespace name
        /// </summary>
        public override string NamespaceName
        {
            // The same constant as the attribute and XmlNamespace, so all three always name one
            // namespace.
            get { return XmlNamespaceName; }
        }

        /// <summary>
        /// Gets the set of xml mutations that this namespace offers
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations
        {
            get { return _mutations; }
        }
    }
}
