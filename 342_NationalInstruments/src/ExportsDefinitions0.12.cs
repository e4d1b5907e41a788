/*
 * Builds, for five palette categories, the export definition that a composable part publishes
 * under the palette-category contract, along with metadata describing the category. Each method
 * fills a new sixteen-entry dictionary and passes it, with the contract name and a numeric
 * accessor value, to StandardDictionaryGeneratorStub.d. That result goes with the part to
 * CachingStub0.CreateExportDefinition, and the method returns the definition in a one-element
 * array. The methods share no state, so they can be called in any order. Their metadata links
 * them: agu and agv name as parent the category that agt exports, and ags and agt share one
 * parent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// Returns the export for the category whose expanded item name ends in
    /// SpectrumAndSignalAnalyzers. The part argument is not inspected here; it is only forwarded to
    /// CreateExportDefinition, and the returned array always holds exactly one definition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ags(ComposablePartDefinition part) {
        // One slot, because each method describes exactly one exported category.
        ExportDefinition[] exports = new ExportDefinition[1];
        // The same string is stored again as ExportTypeIdentity, so a change to the contract has
        // to be made in both places to keep them equal.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // The capacity of 16 matches the sixteen Add calls below, so the dictionary never resizes
        // while it is filled. Dictionary.Add throws on a repeated key, so each metadata name may
        // appear only once.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        // Braced-namespace qualified name. A child category cites its parent in this same form, as
        // agu and agv do with agt's name, so the text must match exactly.
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SpectrumAndSignalAnalyzers");
        metadata.Add("ErrorMessage", null);
        // This entry and the ones down to ParentCategories each hold one-element arrays whose
        // single value is null, zero or an empty sequence. The icon path, weight and parent for
        // this category appear only in the Keys, Types and SerializedValues entries further down.
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        // Holds 0 even though the weight carried in SerializedValues is 0.285, so code that reads
        // this entry directly does not get the serialized weight.
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        // An empty sequence wrapped in a one-element array, not null, so a consumer that
        // enumerates it gets zero synonyms rather than a null reference.
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Keys, Types and SerializedValues are parallel five-element lists: position i in each
        // describes the same property. Reordering or inserting in only one of them pairs a key
        // with the wrong type or value.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        // Example of the pairing: position 2 pairs the ParentCategories key with string[] while
        // its serialized value is a single braced name, and position 4 pairs the Weight key with
        // double and the text 0.285.
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Every value is stored as text, starting with an assembly-qualified type name and then a
        // resource key for the display name. The last value, 0.285, is the weight, and it is a
        // little below agt's 0.286 under the same parent.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopSpectrumAndSignalAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Spectrum_and_Signal_Analyzers",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SpectrumAndSignalAnalyzersPaletteCategory_40x40.xml",
                "0.285"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        // Set to the contract name, so the identity and the contract agree for this export.
        metadata.Add("ExportTypeIdentity", contractName);
        // The name/value pairs go to d in name-then-value order. Each method passes its own
        // accessor value, rising by one from 33555872 in ags to 33555876 in agw.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33555872));
        return exports;
    }
    /// <summary>
    /// Same layout as ags, for the SoftwareDefinedRadio category. Its expanded item name is the
    /// parent value that agu and agv serialize, so renaming it means editing those two methods as
    /// well for the link to hold.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agt(ComposablePartDefinition part) {
        ExportDefinition[] exports = new ExportDefinition[1];
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Sixteen Add calls follow, the same as in ags, so this capacity also avoids a resize.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        // Zero here as well; the weight used for ordering, 0.286, is carried in SerializedValues.
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Same five keys in the same order as ags, so the Types list and the values below line up
        // position by position.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Shares the parent category with ags, and its weight of 0.286 is one thousandth above
        // ags's 0.285.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopSoftwareDefinedRadioPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Software_Defined_Radio",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SoftwareDefinedRadioPaletteCategory_40x40.xml",
                "0.286"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", contractName);
        // Accessor value 33555873, one above ags.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33555873));
        return exports;
    }
    /// <summary>
    /// Builds the USRP category, the first of two children of agt's SoftwareDefinedRadio category.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agu(ComposablePartDefinition part) {
        ExportDefinition[] exports = new ExportDefinition[1];
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Capacity matches the sixteen entries added below.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}USRP");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Keys stay identical to the other methods, so consumers can read every category with the
        // same five-entry layout.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The parent is SoftwareDefinedRadio rather than the shared parent of ags and agt. The
        // weight of 0.2861 differs from sibling agv's 0.2862 only in the fourth decimal place.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopUsrpPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Usrp",
                "{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPPaletteCategory_40x40.xml",
                "0.2861"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", contractName);
        // Accessor value 33555874.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33555874));
        return exports;
    }
    /// <summary>
    /// Builds the USRPRIO category, the second child of agt's SoftwareDefinedRadio category.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agv(ComposablePartDefinition part) {
        ExportDefinition[] exports = new ExportDefinition[1];
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Sixteen entries follow, matching the capacity.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}USRPRIO");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Same key order as every other method; the third key lines up with the string[] type and
        // with the parent name in SerializedValues.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Same parent as agu. The weight of 0.2862 is the largest of the four weights that begin
        // with 0.286 or below, and it differs from agu's only in the last digit.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopUsrpRioPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Usrp_Rio",
                "{http://www.ni.com/SystemDesigner/Desktop}SoftwareDefinedRadio",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/USRPRIOPaletteCategory_40x40.xml",
                "0.2862"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", contractName);
        // Accessor value 33555875.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33555875));
        return exports;
    }
    /// <summary>
    /// Builds the RemoteControl category. It is the only category here whose parent is the Devices
    /// category, so its weight is not compared with any other method's weight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> agw(ComposablePartDefinition part) {
        ExportDefinition[] exports = new ExportDefinition[1];
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        // Capacity again equals the number of Add calls.
        Dictionary<string, object> metadata = new Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/Desktop}RemoteControl");
        metadata.Add("ErrorMessage", null);
        metadata.Add("PaletteIconPath", new string[] { null });
        metadata.Add("SmallIconPath", new string[] { null });
        metadata.Add("BackgroundImagePath", new string[] { null });
        metadata.Add("Weight", new double[] { 0d });
        metadata.Add("TooltipResourceKey", new string[] { null });
        metadata.Add("ShortNameResourceKey", new string[] { null });
        metadata.Add("SynonymResourceKeys", new IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", new Type[] { null });
        metadata.Add("ParentCategories", new IEnumerable<Type>[] { new Type[0] });
        // Unchanged five-key list, kept in step with the Types and SerializedValues entries below.
        metadata.Add("Keys", new IEnumerable<string>[] {
            new string[] {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", new IEnumerable<Type>[] {
            new Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // Its parent differs from every other method here. The weight of 0.29 is written with two
        // decimals, and it is stored as text like the others until read as the double named in
        // Types.
        metadata.Add("SerializedValues", new IEnumerable<string>[] {
            new string[] {
                "NationalInstruments.SystemDiagram.Design.DesktopRemoteControlPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Remote_Control",
                "{http://www.ni.com/SystemDesigner/Desktop}Devices",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RemoteControlPaletteCategory_40x40.xml",
                "0.29"
            }
        });
        metadata.Add("MetadataErrorMessages", new string[] { "" });
        metadata.Add("ExportTypeIdentity", contractName);
        // Accessor value 33555876, the last in the run that starts at ags.
        exports[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", contractName, "Metadata", metadata, "Accessors", 33555876));
        return exports;
    }
}
