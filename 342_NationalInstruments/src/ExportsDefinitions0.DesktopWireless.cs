internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the single export definition for the WirelessDesignAndTest palette category. It fills
    /// a new metadata dictionary and passes it, with the contract name and an integer, to
    /// CachingStub0.CreateExportDefinition. The array and dictionary are created fresh on every
    /// call, so no state is shared between calls or with the four methods below. Those methods run
    /// the same steps in the same order with different values.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The array has exactly one slot and is filled at the end, so the caller enumerating the
        // result always sees one definition.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        // The capacity of 16 matches the sixteen keys added below, so the dictionary does not grow
        // while it is filled. Dictionary.Add throws ArgumentException on a repeated key, so each
        // key may appear only once; a seventeenth key would just make the dictionary resize.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The value is a braced namespace followed by a local name. ago, agp, agq and agr use this
        // exact string as their ParentCategories serialized value, so renaming it here breaks that
        // match unless those four change too.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest");
        metadata.Add("ErrorMessage", (object)null);
        // From PaletteIconPath through ParentCategories, each entry is a one-element array holding
        // null, zero or an empty sequence. The values actually set for this category (icon path,
        // weight and parent) appear only inside SerializedValues.
        metadata.Add("PaletteIconPath", (object)new string[] { null });
        metadata.Add("SmallIconPath", (object)new string[] { null });
        metadata.Add("BackgroundImagePath", (object)new string[] { null });
        // This top-level Weight stays 0 while the serialized Weight below is the text 0.28. They
        // are separate entries, and nothing in this method ties one to the other.
        metadata.Add("Weight", (object)new double[] { 0d });
        metadata.Add("TooltipResourceKey", (object)new string[] { null });
        metadata.Add("ShortNameResourceKey", (object)new string[] { null });
        // SynonymResourceKeys and ParentCategories each hold one empty sequence rather than null.
        // A reader enumerating the inner sequence therefore gets zero items instead of a null
        // reference.
        metadata.Add("SynonymResourceKeys", (object)new System.Collections.Generic.IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", (object)new System.Type[] { null });
        metadata.Add("ParentCategories", (object)new System.Collections.Generic.IEnumerable<System.Type>[] { new System.Type[0] });
        // Keys, Types and SerializedValues are matched by position: the i-th key, the i-th type
        // and the i-th serialized string describe one property, five of each here. Reordering or
        // resizing one list without the others pairs a key with the wrong type or value.
        metadata.Add("Keys", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        // In key order, the types are string for AssemblyType, string for DisplayName, string[]
        // for ParentCategories, string for PaletteIconPath and double for Weight. Every
        // SerializedValues entry is text, so for example typeof(double) is paired with the string
        // 0.28.
        metadata.Add("Types", (object)new System.Collections.Generic.IEnumerable<System.Type>[]
        {
            new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // In key order, the values are an assembly-qualified type name held as text rather than as
        // a Type, the DisplayName string, the parent category name, a WPF pack URI to an icon
        // resource inside the named assembly, and the weight as text.
        metadata.Add("SerializedValues", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopWirelessDesignAndTestPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Wireless_Design_and_Test",
                "{http://www.ni.com/SystemDesigner/Desktop}Devices",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/WirelessDesignAndTestPaletteCategory_40x40.xml",
                "0.28"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        // This repeats the contract name passed on the next line. Each of the five methods sets
        // both to the same interface name.
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // The contract name, the metadata dictionary and the integer 33555867 go to
        // StandardDictionaryGeneratorStub.d as alternating name and value arguments. Its result
        // goes, with partDefinition, to CachingStub0.CreateExportDefinition. partDefinition is
        // passed on unchecked here.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555867));
        return exports;
    }

    /// <summary>
    /// Runs the same sixteen Add calls in the same order as agn, for the NetworkAnalyzers category.
    /// Only ExpandedItemName, the five serialized values and the final integer differ; every other
    /// entry and the contract name are identical.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ago(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // This name is not referenced by any of the other four methods. Only agn's name is reused,
        // as their parent value.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}NetworkAnalyzers");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("PaletteIconPath", (object)new string[] { null });
        metadata.Add("SmallIconPath", (object)new string[] { null });
        metadata.Add("BackgroundImagePath", (object)new string[] { null });
        metadata.Add("Weight", (object)new double[] { 0d });
        metadata.Add("TooltipResourceKey", (object)new string[] { null });
        metadata.Add("ShortNameResourceKey", (object)new string[] { null });
        metadata.Add("SynonymResourceKeys", (object)new System.Collections.Generic.IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", (object)new System.Type[] { null });
        metadata.Add("ParentCategories", (object)new System.Collections.Generic.IEnumerable<System.Type>[] { new System.Type[0] });
        metadata.Add("Keys", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", (object)new System.Collections.Generic.IEnumerable<System.Type>[]
        {
            new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The third value names WirelessDesignAndTest, which is agn's ExpandedItemName, as this
        // category's ParentCategories value. The weight text 0.281 is one thousandth above agn's
        // 0.28.
        metadata.Add("SerializedValues", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopNetworkAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Network_Analyzers",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/NetworkAnalyzersPaletteCategory_40x40.xml",
                "0.281"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This passes 33555868, one more than agn. The contract name is unchanged, so all five
        // exports share one contract and differ only in their metadata and integer.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555868));
        return exports;
    }

    /// <summary>
    /// Third builder, for PowerSensors, with the same keys, types and order as agn. Only the
    /// ExpandedItemName, the serialized values and the integer are changed.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The local name PowerSensors reappears in the serialized type name and the icon file name
        // below. Keep the three in step when renaming.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}PowerSensors");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("PaletteIconPath", (object)new string[] { null });
        metadata.Add("SmallIconPath", (object)new string[] { null });
        metadata.Add("BackgroundImagePath", (object)new string[] { null });
        metadata.Add("Weight", (object)new double[] { 0d });
        metadata.Add("TooltipResourceKey", (object)new string[] { null });
        metadata.Add("ShortNameResourceKey", (object)new string[] { null });
        metadata.Add("SynonymResourceKeys", (object)new System.Collections.Generic.IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", (object)new System.Type[] { null });
        metadata.Add("ParentCategories", (object)new System.Collections.Generic.IEnumerable<System.Type>[] { new System.Type[0] });
        metadata.Add("Keys", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", (object)new System.Collections.Generic.IEnumerable<System.Type>[]
        {
            new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // This shares the WirelessDesignAndTest parent with ago, agq and agr. Its weight text
        // 0.282 sits between ago's 0.281 and agq's 0.283; across the five methods these texts step
        // by 0.001 from 0.28 to 0.284.
        metadata.Add("SerializedValues", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopPowerSensorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Power_Sensors",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PowerSensorsPaletteCategory_40x40.xml",
                "0.282"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This passes 33555869. No two of the five methods pass the same integer, and each value
        // is one more than the method before it.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555869));
        return exports;
    }

    /// <summary>
    /// Builds the RFAndMicrowaveSwitches category export. The DisplayName value below uses a
    /// lowercase "and" while this name uses "And", so one string is not derived from the other by
    /// any rule visible here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The type name and icon file below embed RFAndMicrowaveSwitches with this exact
        // capitalization.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}RFAndMicrowaveSwitches");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("PaletteIconPath", (object)new string[] { null });
        metadata.Add("SmallIconPath", (object)new string[] { null });
        metadata.Add("BackgroundImagePath", (object)new string[] { null });
        metadata.Add("Weight", (object)new double[] { 0d });
        metadata.Add("TooltipResourceKey", (object)new string[] { null });
        metadata.Add("ShortNameResourceKey", (object)new string[] { null });
        metadata.Add("SynonymResourceKeys", (object)new System.Collections.Generic.IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", (object)new System.Type[] { null });
        metadata.Add("ParentCategories", (object)new System.Collections.Generic.IEnumerable<System.Type>[] { new System.Type[0] });
        metadata.Add("Keys", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", (object)new System.Collections.Generic.IEnumerable<System.Type>[]
        {
            new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The icon file name follows the same pattern as every method: the local name plus
        // PaletteCategory_40x40.xml in the Images/Palette folder. Here that gives
        // RFAndMicrowaveSwitchesPaletteCategory_40x40.xml.
        metadata.Add("SerializedValues", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopRFAndMicrowaveSwitchesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_RF_and_Microwave_Switches",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/RFAndMicrowaveSwitchesPaletteCategory_40x40.xml",
                "0.283"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This passes 33555870. As in the other methods, the result of CreateExportDefinition is
        // the only element stored in exports.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555870));
        return exports;
    }

    /// <summary>
    /// Last of the five builders, for SignalGenerators. Its steps match agn's, and it carries the
    /// highest weight text of the group.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // Like agp, agq and ago, this name sits under agn's WirelessDesignAndTest through its
        // serialized parent value, not through the null top-level ParentCategory entry.
        metadata.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}SignalGenerators");
        metadata.Add("ErrorMessage", (object)null);
        metadata.Add("PaletteIconPath", (object)new string[] { null });
        metadata.Add("SmallIconPath", (object)new string[] { null });
        metadata.Add("BackgroundImagePath", (object)new string[] { null });
        metadata.Add("Weight", (object)new double[] { 0d });
        metadata.Add("TooltipResourceKey", (object)new string[] { null });
        metadata.Add("ShortNameResourceKey", (object)new string[] { null });
        metadata.Add("SynonymResourceKeys", (object)new System.Collections.Generic.IEnumerable<string>[] { new string[0] });
        metadata.Add("ParentCategory", (object)new System.Type[] { null });
        metadata.Add("ParentCategories", (object)new System.Collections.Generic.IEnumerable<System.Type>[] { new System.Type[0] });
        metadata.Add("Keys", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
                "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"
            }
        });
        metadata.Add("Types", (object)new System.Collections.Generic.IEnumerable<System.Type>[]
        {
            new System.Type[] { typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double) }
        });
        // The type name follows Desktop plus the local name plus PaletteCategory, giving
        // DesktopSignalGeneratorsPaletteCategory for SignalGenerators. All five methods use the
        // same assembly name and version text. The weight text 0.284 ends the 0.28 to 0.284 run.
        metadata.Add("SerializedValues", (object)new System.Collections.Generic.IEnumerable<string>[]
        {
            new string[]
            {
                "NationalInstruments.SystemDiagram.Design.DesktopSignalGeneratorsPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
                "SDPalette_Signal_Generators",
                "{http://www.ni.com/SystemDesigner/Desktop}WirelessDesignAndTest",
                "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/SignalGeneratorsPaletteCategory_40x40.xml",
                "0.284"
            }
        });
        metadata.Add("MetadataErrorMessages", (object)new string[] { "" });
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // This passes 33555871, the last of the five consecutive integers that start at agn's
        // 33555867.
        exports[0] = CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", metadata, "Accessors", (object)33555871));
        // A new one-element array is returned on each call, so a caller holding an earlier result
        // is unaffected by later calls.
        return exports;
    }
}
