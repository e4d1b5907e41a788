/*
 * Defines the shared, composable XML schema for the MocCommon namespace. It gives the namespace
 * name, the current version, a localized feature name and the ordered list of XML mutations used
 * to bring older documents in this namespace up to date. The constructor fixes the version values.
 * The mutation list exists only after composition calls OnImportsSatisfied, so that call must come
 * before Mutations is read. Several mutations take the schema's Host, and many carry the version
 * string at which they apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Reflection;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel.Mutation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Mutation;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The xml schema for MocCommon-specific data found in a VI. This schema definition contains Moc xml elements shared by multiple Mocs
    /// such as VISA.lvlib and AssemblyLoader.lvlib.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class MocCommonNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// Namespace of the schema.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/MocCommon";
        /// <summary>
        /// This one string feeds both the ParsableNamespaceSchema attribute and the parsed Version
        /// and OldestCompatibleVersion, so changing it moves all three together.
        /// </summary>
        private const string CurrentVersion = "8.1.0f0";

        /// <summary>
        /// This stays null until OnImportsSatisfied assigns it, so Mutations returns null before
        /// then.
        /// </summary>
        private IXmlMutation[] _mutations;

        /// <summary>
        /// Constructor for XmlSchemaDefinition.
        /// </summary>
        public MocCommonNamespaceSchema() : base(Assembly.GetExecutingAssembly())
        {
            // Version and OldestCompatibleVersion are parsed from the same string. The schema
            // therefore reports itself as compatible only back to its current version.
            Version = CurrentVersion.Parse();
            OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName => LocalizedStrings.ParsableNamespaceFeatureName;

        /// <inheritdoc />
        public override string NamespaceName => ParsableNamespaceName;

        /// <inheritdoc />
        public override IEnumerable<IXmlMutation> Mutations => _mutations;

        /// <inheritdoc />
        public override void OnImportsSatisfied()
        {
            // The base handler runs before the list is built, so any work the base does on import
            // completion comes first.
            base.OnImportsSatisfied();

            // The entries go into the array in source order, and Mutations hands that array out as
            // it stands. Most entries are fixed to the MocCommon namespace through NamespaceName.
            // Some entries are typed mutations with their own version logic, while others are
            // generic attribute or element removals, each paired with a version string and a date.
            // RemoveAttributeFromElementsOfTypeMutation entries pick their targets by element type
            // (Literal, MocCommonMethodCall) through Host rather than by XML name.
            _mutations = new IXmlMutation[]
            {
                new TypeDefinitionPropertyMutation(), 
                new UndockedSizeMutation(),
                new TypeDefinitionToEnvoyManagerMutation(),
                new RemoveAttributeMutation(
                    XName.Get("NumericBehavior", NamespaceName),
                    XName.Get("SearchTerm"),
                    "4.6.0d1",
                    new DateTime(2016, 05, 03)),
                new RemoveAttributeMutation(
                    XName.Get("StringBehavior", NamespaceName),
                    XName.Get("SearchTerm"),
                    "4.6.0d1",
                    new DateTime(2016, 05, 03)),
                new RemoveEmptyWaveformAttributesMutation(),
                new TypeDefinitionDataItemMutation("4.0.0d4".Parse(), new DateTime(2015, 11, 02)),
                new TypeDefinitionDataItemMutation("4.5.0d0".Parse(), new DateTime(2016, 02, 01)),
                new DataItemNullDefaultValueMutation(),

                new RemoveAttributeMutation(XName.Get("ComboBoxConstantInfo", NamespaceName), "Id", "4.6.0d0", new DateTime(2016, 4, 27)),
                new RemoveAttributeMutation(XName.Get("RingConstantInfo", NamespaceName), "Id", "4.6.0d0", new DateTime(2016, 4, 27)),
                new RemoveAttributeMutation(XName.Get("ComboBoxBehavior", NamespaceName), "Id", "4.6.0f0", new DateTime(2016, 5, 19)),
                new RemoveAttributeMutation(XName.Get("EnumBehavior", NamespaceName), "Id", "4.6.0f0", new DateTime(2016, 5, 19)),
                new RemoveAttributeMutation(XName.Get("RingBehavior", NamespaceName), "Id", "4.6.0f0", new DateTime(2016, 5, 19)),
                new RemoveAttributeMutation(XName.Get("RingConstantInfo", NamespaceName), "IsEnabled", "4.7.0d0", new DateTime(2016, 6, 6)),
                new RemoveAttributeMutation(XName.Get("ComboBoxConstantInfo", NamespaceName), "IsEnabled", "4.7.0d0", new DateTime(2016, 6, 6)),
                new RemoveAttributeMutation(XName.Get("FunctionDefinitionSignatureCache", NamespaceName), "OverloadHelpId", "4.7.0f0", new DateTime(2016, 8, 14)),
                new EndOfLineAndLineFeedConstantsDataMutation(),
                new IONameConstantBoundsMutation(),
                new MarkControlDefinitionsAsNeverLazyMutation(),
                new LiteralFacadeAndDataRenameAndRemapMutation(),
                new NameConstantMultipleSelectionMutation(),
                new RemoveAttributeFromElementsOfTypeMutation(typeof(Literal), Host, "Facade", "4.9.0f0".Parse(), new DateTime(2017, 4, 18)),
                new FunctionDefinitionSignatureCacheParameterMutation(),
                new CoerceLiteralBoundsToGridMutation(Host),
                new LiteralDefaultDisplayFormatMutation(),
                new AttributeValueForwardMutation(XName.Get("PropertyNode",
                        NamespaceName), "SubItems",
                    v =>
                    {
                        // The SubItems forward mapping turns an empty value into a two-character
                        // string of two double quotes. Any other value is returned unchanged, so
                        // an empty value ends up as "" and a value "a" stays "a".
                        if (v.Length == 0) return "\"\"";
                        return v;
                    }, "5.1.0f1",
                    new DateTime(2017, 8, 28)),
                new RemoveElementMutation(XName.Get("p.ControlDefinitionChecksums", NamespaceName),
                    "5.2.0f0", new DateTime(2018, 01, 09)),
                new QualifiedNameEncodingMutation(Host, "6.0.0f0", new DateTime(2018, 4, 24), NamespaceName),
                 new QualifiedNameDelimiterMutation(Host, "6.0.0f0", new DateTime(2018, 4, 25),
                        NamespaceName),
                new IONameConstantNamespaceDelimiterMutation("6.1.0d0", new DateTime(2018,5,1)),
                new DotNetCustomTypeSerializerUdrQualifiedNameMutation(Host, "6.1.0f0",
                    new DateTime(2018, 06, 5),
                    NamespaceName),
                new PropertyNodeAddMissingAttributedTypeDefinitionDependencyMutation("6.2.0d0", new DateTime(2018, 06, 11)),
                new RemoveAttributeFromElementsOfTypeMutation(typeof(MocCommonMethodCall), Host, "DomainName",
                    "6.2.0d1".Parse(), new DateTime(2018, 6, 13)),
                new DotNetTypeMutation("LabVIEW.FrontPanelRuntime", "PanelRuntime", "6.2.0d2", new DateTime(2018, 8, 2)),
                new AppendTrueOrFalseStringMethodCallTargetChangedMutation("6.2.0f0", new DateTime(2018, 9, 5)), 
                new DAQmxTestStandToDAQmxApiMutation("6.2.0f1", new DateTime(2019, 4, 1)), 
                new ErrorClusterRemoveLabelsAndCompactMutation("7.0.0d1", new DateTime(2019, 4, 9)), 
                new MoveLicenseDefinitionToMocCommonComponentsMutation(Host),
                new ClusterWithIONameConstantDelimiterMutation("7.1.0d0", new DateTime(2019, 8, 15)),
                new AttributeValueForwardMutation(
                    XName.Get("InstanceDataEntry", NamespaceName), "Value",
                    v => v.Equals("Digital\r\nRead/Write/Enable") ? "Digital Read/Write/Enable" : v,
                    "7.1.0f0", new DateTime(2019, 8, 21)),
                new RemoveAttributeMutation(XName.Get("IONameConstant", NamespaceName), "UdrNamespace", "7.1.0f1", new DateTime(2020, 02, 24)),
                new RemoveAttributeMutation(XName.Get("IONameConstant", NamespaceName), "UdrClass", "7.1.0f1", new DateTime(2020, 02, 24)),
            };
        }
    }
}
