/*
 * Describes the Pxi Platform system model namespace to the persistence layer: its URI, feature set
 * name, current version and the mutations used to upgrade older files. The ParsableNamespaceSchema
 * attribute carries the same name and version constants that the members return.
 * PartCreationPolicy.Shared gives one shared instance per composition container.
 * PxiEthernetModuleKind, PxiGenericChassisKind and the other kinds here build their KindName from
 * ParsableNamespaceName, so changing that string renames all of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Manages the PXI platform namespace schema.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class PxiPlatformSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The XML namespace for Pxi Platform.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel";

        /// <summary>
        /// Represents the current version of the namespace schema.
        /// </summary>
        private const string CurrentVersion = "8.1.0f0";

        /// <summary>
        /// Mutations returns this array itself rather than a copy.
        /// </summary>
        private readonly IXmlMutation[] _mutations;

        /// <summary>
        /// List of module names, each with its host process path and its alias name.
        /// </summary>
        private static readonly IEnumerable<Tuple<XName, string, string>> _syncModuleToAliasItems =
            new List<Tuple<XName, string, string>>
            {
                new Tuple<XName, string, string>(
                    XName.Get(
                        "Pxie8133",
                        ParsableNamespaceName),
                    "Pxie8133/PxiWindowsHost.Process",
                    "Pxie8133"),
                new Tuple<XName, string, string>(
                    XName.Get(
                        "Pxie8135",
                        ParsableNamespaceName),
                    "Pxie8135/PxiWindowsHost.Process",
                    "Pxie8135"),
            };

        /// <summary>
        /// Constructor.
        /// </summary>
        public PxiPlatformSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            // Both versions come from the same constant, so the compatible range is the single
            // version 8.1.0f0. The RT schema, by contrast, reaches back to 5.2.0d0.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritdoc/>
        public override string FeatureSetName => "PXI Platform SystemDesigner Plugin";

        /// <inheritdoc/>
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc/>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
