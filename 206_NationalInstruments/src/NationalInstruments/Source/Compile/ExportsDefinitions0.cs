/*
 * Supplies, for each composable part, the MEF export definitions that describe what that part
 * offers, each one built by handing the part and a keyed dictionary to
 * CachingStub0.CreateExportDefinition. Every method takes the same ComposablePartDefinition
 * argument and returns a new array on each call. The dictionaries come from
 * StandardDictionaryGeneratorStub.Dictionary, whose arguments run in alternating key, value order.
 * The outer dictionary holds ContractName, Metadata and Accessors, and the nested Metadata
 * dictionary holds the values importers see. Methods _0 to _4 share one two-export shape under the
 * AutoLayout contracts, and _5 to _7 share a one-export shape under the XmlParserFactoryMethod
 * contract.
 */
using System.ComponentModel.Composition.Primitives;
using Primitives = System.ComponentModel.Composition.Primitives;
using Reflection = System.Reflection;


namespace NationalInstruments.Source.Compile
{
    /// <summary>
    /// Provides export definitions for composable parts
    /// </summary>
    internal static partial class ExportsDefinitions0
    {
        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.ExportedLayouters+MinimalNudgeAlignLayouter part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _0(Primitives.ComposablePartDefinition part)
        {
            // Returns two definitions for the same part: one under the IAutoLayouter contract and
            // one under IAutoLayouterMetadata. Both carry the same metadata except
            // ExportTypeIdentity, which repeats each entry's own ContractName. Both also share one
            // Accessors value. CreationPolicy NonShared in the metadata is the MEF setting that
            // gives each import its own instance rather than one shared instance. ComponentOrder 0
            // and the DiagramLayout description are the same in both entries.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeAlignLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558631)), 
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeAlignLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558631))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.ExportedLayouters+MinimalNudgeLayouter part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _1(Primitives.ComposablePartDefinition part)
        {
            // Same two-contract shape as _0. Only ExportName and the Accessors value differ from
            // _0. Any change to one entry's metadata should be copied to its twin, so that both
            // contracts keep describing this part the same way.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558640)), 
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558640))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.ExportedLayouters+MinimalNudgeMonarchLayouter part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _2(Primitives.ComposablePartDefinition part)
        {
            // ExportName and Accessors are the only values that set this pair apart from the pairs
            // in _0 and _1. If two parts were given the same ExportName, an importer that picks a
            // layouter by that key could not tell them apart, because the rest of their metadata
            // is identical.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeMonarchLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558643)), 
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "MinimalNudgeMonarchLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558643))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.ExportedLayouters+HierarchicalLayouter part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _3(Primitives.ComposablePartDefinition part)
        {
            // Same pattern for HierarchicalLayouter. Its Accessors number appears in both entries
            // and should be kept in step, since both definitions are built from the same part
            // argument.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "HierarchicalLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558708)), 
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "HierarchicalLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558708))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.ExportedLayouters+ForceDirectedLayouter part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _4(Primitives.ComposablePartDefinition part)
        {
            // Last of the layouter methods. Like the others, it pairs IAutoLayouter with
            // IAutoLayouterMetadata and marks both NonShared. Adding another layouter means
            // copying this pair and changing ExportName and Accessors together in both entries.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouter", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "ForceDirectedLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558711)), 
CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("ComponentOrder", 0, "ExportName", "ForceDirectedLayouter", "LayouterDescription", NationalInstruments.AutoLayout.LayouterDescriptions.DiagramLayout, "ExportTypeIdentity", "NationalInstruments.AutoLayout.IAutoLayouterMetadata", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33558711))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.SourceModel.PersistedDataValueTransactionItem+DataValuePropertyChange part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _5(Primitives.ComposablePartDefinition part)
        {
            // From here the shape changes to a single definition under the XmlParserFactoryMethod
            // contract. The element's local name and its namespace are each given as a one-element
            // string array. ExportTypeIdentity records a signature that takes IElementCreateInfo.
            // The outer MembertType key, spelled as it stands here, holds MemberTypes.Method, and
            // like Accessors it sits beside Metadata rather than inside it.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("XmlLocalName", new string[]{"DataValuePropertyChange"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.PersistedDataValueTransactionItem+DataValuePropertyChange(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", Reflection.MemberTypes.Method, "Accessors", 100712542))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.SourceModel.ScrollAndZoomSettingCache+ScrollAndZoomEditorSetting part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _6(Primitives.ComposablePartDefinition part)
        {
            // Same single-export shape as _5. The XmlLocalName, ScrollAndZoomEditor, differs from
            // the setting type's name in ExportTypeIdentity. The element name is therefore set
            // here on its own, and renaming either the element or the type does not rename the
            // other.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("XmlLocalName", new string[]{"ScrollAndZoomEditor"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ScrollAndZoomSettingCache+ScrollAndZoomEditorSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", Reflection.MemberTypes.Method, "Accessors", 100712657))};
        }

        /// <summary>
        /// Creates export definitions for the NationalInstruments.Shell.SplitViewOrientationSettingCache+SplitViewOrientationEditorSetting part
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Primitives.ExportDefinition> _7(Primitives.ComposablePartDefinition part)
        {
            // Here too the local name SplitEditOrientationEditor does not repeat the type name
            // SplitViewOrientationEditorSetting. The key spellings, MembertType included, should
            // match the ones in _5 and _6 exactly, so that all three XML entries carry the same
            // set of keys.
            return new Primitives.ExportDefinition[]{
                CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.Dictionary<string, object>("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>("XmlLocalName", new string[]{"SplitEditOrientationEditor"}, "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.Shell.SplitViewOrientationSettingCache+SplitViewOrientationEditorSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", Reflection.MemberTypes.Method, "Accessors", 100720054))};
        }
    }
}
