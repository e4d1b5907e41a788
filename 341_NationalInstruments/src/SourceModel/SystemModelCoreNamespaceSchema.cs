/*
 * Describes the SystemModelCore XML namespace to the parser: its URI, the current file-format
 * version, the oldest version it stays compatible with, the feature set it belongs to and the
 * forward mutations that bring older files up to date. The attributes register the type as a
 * parsable schema under that URI and version, and PartCreationPolicy Shared makes the composition
 * container hand out one instance. Mutations are supplied as a fixed array built once per
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>Namespace schema for SystemModelCore file format.</summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.PreserveAttribute(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class SystemModelCoreNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Also passed to the ParsableNamespaceSchema attribute, so the attribute and the Version
        /// property set in the constructor come from one string.
        /// </summary>
        private const string CurrentVersion = "5.2.0f0";
        /// <summary>
        /// Declared const so attributes such as ParsableNamespaceSchema and XmlParserFactoryMethod
        /// can use it; mutations also use it to match elements and to bind the smc XPath prefix.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/SystemDesigner/SystemModelCore";

        /// <summary>
        /// XNamespace form of the same URI, for building element names with the + operator.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(ParsableNamespaceName);

        /// <summary>
        /// Each entry pairs a mutation with the file-format version it updates a file to and a
        /// date; the same mutation type can appear twice, as
        /// MutateAltairBitfileBuildSpecsToComponent and MutateMissingFpgaFeatureSet do, with
        /// different versions or arguments.
        /// </summary>
        private readonly IXmlMutation[] _mutations =
        {
                new MutateMissingFeatureSets("4.0.0d2", new DateTime(2015, 5, 31)),
                new MutateCorruptNonMirroredHlsSubtargetsUnderHardwareSubtarget("4.0.0d2", new DateTime(2015, 8, 30)),
                new RemoveTopLevelVICatalogItemMutation(VersionExtensions.Parse("4.0.0d2"), new DateTime(2015, 8, 29)),
                new ExpressComponentMutation("4.0.0d3", new DateTime(2015, 8, 31)),
                new MutateHlsTargetsToComponents("4.0.0d4", new DateTime(2015, 9, 18)),
                new MutateMissingFpgaFeatureSet("4.0.0d5", new DateTime(2015, 10, 6), missingFpgaNamespaceVersion: "4.0.0d0"),
                new RemoveEnvoyManagerKeywordFromGResourceSourceFileReference("4.0.0d6", new DateTime(2015, 10, 15)),
                new DiscoverySymbolMutations("4.0.0d7", new DateTime(2015, 10, 15)),
                new MutateAltairBitfileBuildSpecsToComponent("4.0.0d9", new DateTime(2015, 10, 31)),
                new MutateDefaultComponentConfigurationFormat("4.0.0d9", new DateTime(2015, 11, 18)),
                new MoveChannelSuperimposeCommandsToEnd("4.0.0d8", new DateTime(2015, 10, 28)),
				new RemoveChassisEnvoyMutation("4.0.0d12", new DateTime(2015, 12, 8)),
                new MutateAltairBitfileBuildSpecsToComponent("4.5.0d0", new DateTime(2016, 2, 1)),
                new SystemModelPathRootSegmentMutation("4.5.0d1", new DateTime(2016, 2, 4)),
                new RemoveStrayChannelMutation("4.5.0d2", new DateTime(2016, 2, 5)),
                new AddMissingSubVIsToSystemDiagramMutation("4.5.0f0", new DateTime(2016, 3,1)),
                new MissingDefaultComponentOrDuplicateEnvoysInDefaultComponentMutation("4.5.0f1", new DateTime(2016,3,11)),
                new MutateGResourceCatalogAndProcessNameToSharedResourceCollection("4.5.0f3", new DateTime(2016, 4, 20)),
                new RemoveSystemDiagramContentReferences("4.7.0f0", new DateTime(2016, 10, 19)),
                new CheckSymbolElementsAndAddMissingFpgaFeatureSet("4.9.0d0", new DateTime(2016, 11, 11)),
                new MutateSymbolsElementUnderSuperimposeElement("4.9.0d0", new DateTime(2016, 11, 11)),
                new ReplaceVisibleSymbolWithInDiagramOrInPaletteMutation("4.9.0f0", new DateTime(2017, 3, 9)),
                new MutateMissingFpgaFeatureSet("5.1.0d1", new DateTime(2017, 5, 4), missingFpgaNamespaceVersion: "5.0.0f0"),
                new CreateDevSystemIfNonexistentMutation("5.1.0d2",new DateTime(2017, 5, 23)),
                new DevSystemMutationForCardAProject("5.1.0d3", new DateTime(2017, 6, 5)),
                new RemoveSoftwareOnRoot("5.1.0d4", new DateTime(2017, 6, 7))
        };

        public SystemModelCoreNamespaceSchema()
            : base(typeof(SystemModelCoreNamespaceSchema).Assembly)
        {
            // Parsing CurrentVersion here keeps Version equal to the attribute's version string.
            Version = VersionExtensions.Parse(CurrentVersion);
            OldestCompatibleVersion = VersionExtensions.Parse("5.1.0d5");
        }

        public override string FeatureSetName => SystemModelNamespaceSchema.SystemModelFeatureSetName;

        public override string NamespaceName => SystemModelCoreNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// Returns the array itself, so callers see every entry in declaration order.
        /// </summary>
        public override IEnumerable<IXmlMutation> Mutations => _mutations;
    }
}
