/*
 * Declares the MXI system model namespace, its version and its ordered list of XML upgrade
 * mutations, and defines two of those mutations. Both mutations leave files that are not project
 * files alone. Otherwise they rewrite old element paths to new ones by plain substring replacement
 * across the document. MigrateMxiFromSystemDesignerMutation passes a fixed old-to-new table to
 * MutateUtilities.MutateProcessName. LocalizedToInvariantMxiConnectorMutation builds its pairs
 * from connector definition names crossed with a table of localized port names, and passes each
 * pair to MutateProcessNameChangeUtilities.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ForwardMutation = NationalInstruments.SourceModel.Mutation.ForwardMutation;

namespace NationalInstruments.Mxi.SystemModel
{
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ParsableNamespaceSchemaAttribute(ParsableNamespaceName, CurrentVersion)]
    public sealed class MxiSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Other files use this string as the XML namespace for kinds, symbols and connector paths;
        /// MxiSymbols repeats it as a literal, so both must change together.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel";
        /// <summary>
        /// Parsed into both Version and OldestCompatibleVersion and also passed to the schema
        /// attribute, so changing it moves all three at once.
        /// </summary>
        private const string CurrentVersion = "8.1.0f0";

        /// <summary>
        /// The default constructor
        /// </summary>
        public MxiSystemModelNamespaceSchema()
            : base(Assembly.GetExecutingAssembly())
        {
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        public override string FeatureSetName => "MXI SystemDesigner Plugin";

        public override string NamespaceName => ParsableNamespaceName;

        /// <summary>
        /// Returns the same array on every call, in declared order.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        /// <summary>
        /// The mutations for the SystemModel namespace go here.
        /// </summary>
        // The upgrade steps, oldest first. No file gives the versions and dates of the two steps declared below: they take the
        // next free versions after 4.0.0d0 (numbers not in the tree), in the order of the upgrade chain (the older system
        // designer names first, then the localized connector names), dated as the first step.
        private readonly IXmlMutation[] _mutations =
        {
            new MxiPortMutations_4_0_0d0(),
            new MigrateMxiFromSystemDesignerMutation("4.0.0d1", new DateTime(2015, 9, 30)),
            new LocalizedToInvariantMxiConnectorMutation("4.0.0d2", new DateTime(2015, 9, 30)),
        };
    }

    /// <summary>
    /// This mutation converts the localized MXIe connector names to invariant names in Mxi project template..
    /// </summary>
    class LocalizedToInvariantMxiConnectorMutation : ForwardMutation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public LocalizedToInvariantMxiConnectorMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// The set of current localized connector names for all connector types. "Port 1 (Upstream)" and "Port 2 (Downstream)" are names of okay-to-localize connectors which are part of
        /// the connector definitions (*.catalog), and not hard-coded parts of the MxiConnector type.
        /// </summary>
        private static IEnumerable<(string,string)> LocalizedConnectorNameMap => new[]
            {
                ("Port 1 (Vorgelagert)", "Port 1 (Upstream)"),
                ("Port 1 (En amont)", "Port 1 (Upstream)"),
                ("ポート1 (アップストリーム)", "Port 1 (Upstream)"),
                ("포트 1 (업스트림)", "Port 1 (Upstream)"),
                ("端口1 (上游)" , "Port 1 (Upstream)"),
                ("Port 2 (Nachgelagert)", "Port 2 (Downstream)"),
                ("Port 2 (En aval)", "Port 2 (Downstream)"),
                ("ポート2 (ダウンストリーム)", "Port 2 (Downstream)"),
                ("포트 2 (다운스트림)", "Port 2 (Downstream)"),
                ("端口2 (下游)", "Port 2 (Downstream)"),
                ("ポート", "Port "),
                ("포트 ", "Port "),
                ("端口", "Port "),
                ("Vorgelagert", "Upstream"),
                ("En amont", "Upstream"),
                ("アップストリーム", "Upstream"),
                ("업스트림", "Upstream"),
                ("上游", "Upstream")
            };

        /// <summary>
        /// Catalog connector definition names whose paths may carry localized port names; each is
        /// wrapped into a bracketed, namespace-qualified kind segment before matching.
        /// </summary>
        private static IEnumerable<string> Connectors =>
            new[]
            {
                    "CopperG1X1Def",
                    "CopperG1X4Def",
                    "CopperG1X8Def",
                    "CopperG1X4X8Def",
                    "CopperG1X16Def",
                    "FiberCX4Def",
                    "FiberLCDuplexDef"
            };

        /// <summary>
        /// The cross product of the seven connectors with the eighteen map entries gives 126 pairs,
        /// rebuilt on each enumeration. Both sides carry the connector segment, so
        /// "[{ns}CopperG1X4Def]Port 2 (Nachgelagert)" becomes "[{ns}CopperG1X4Def]Port 2
        /// (Downstream)", while a localized word not directly after such a segment is left alone.
        /// Full phrases come before short fragments, so a whole name is replaced first.
        /// </summary>
        private static IEnumerable<(string, string)> MutationPairs =>
            Connectors.Select(GetFullyQualifiedName)
            .SelectMany(c => LocalizedConnectorNameMap.Select(p => (c + p.Item1, c + p.Item2)));

        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            // Neither mutation declares new namespaces.
            addedNamespaces = null;
            // Other file types are returned unchanged and reported as not mutated.
            if (!rootElement.IsProjectFile())
            {
                return false;
            }

            var hasMutated = false;

            // The compound or still evaluates the call, so every pair is applied even after an
            // earlier pair has already changed the document.
            foreach (var (source, target) in MutationPairs)
            {
                hasMutated |= MutateProcessNameChangeUtilities.MutateProcessName(rootElement, source, target, true);
            }

            return hasMutated;
        }

        /// <summary>
        /// XName prints as "{namespace}local", so "FiberCX4Def" gives "[{ns}FiberCX4Def]", the form
        /// used for kind segments in element paths.
        /// </summary>
        private static string GetFullyQualifiedName(string connectorName) => $"[{XName.Get(connectorName, MxiSystemModelNamespaceSchema.ParsableNamespaceName)}]";
    }

    /// <summary>
    /// Renames connector paths from older system designer names to CopperG1X4Def ports named Port 1
    /// or Upstream.
    /// </summary>
    class MigrateMxiFromSystemDesignerMutation : ForwardMutation
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MigrateMxiFromSystemDesignerMutation(string version, DateTime dateAdded)
            : base(version, dateAdded)
        {
        }

        /// <summary>
        /// Old and new path pairs, applied in list order. The device-specific MxieConnector paths
        /// come before the bare MxieConnector entry. That entry replaces its substring anywhere, so
        /// if it ran first it would turn the device paths into Upstream paths, and they would no
        /// longer match their Port 1 targets.
        /// </summary>
        private static List<Tuple<string, string>> mutationList = new List<Tuple<string, string>>()
        {
            new Tuple<string, string>("[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel}Pxie8374]Pxie8374/[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
            new Tuple<string, string>("[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371/[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel}Pcie8371]Pcie8371/[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
            new Tuple<string, string>("[{http://www.ni.com/SystemDesigner/Common/SystemModel}MxieConnector]MxieConnector", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Upstream"),
            new Tuple<string, string>("[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]MxiConnectorDown", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Port 1"),
            new Tuple<string, string>("[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]MxiConnectorUp", "[{http://www.ni.com/Mxi.Framework.LabVIEW.Extensions/SystemModel}CopperG1X4Def]Upstream"),
            new Tuple<string, string>("ExternalPort_MxieConnector", "ExternalPort_CopperG1X4Def")
        };
        
        /// <inheritdoc />
        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            if (!rootElement.IsProjectFile())
            {
                return false;
            }
            // Returns true if any pair changed an attribute; every pair runs regardless of earlier
            // results.
            return MutateUtilities.MutateProcessName(rootElement, mutationList);
        }
    }
}
