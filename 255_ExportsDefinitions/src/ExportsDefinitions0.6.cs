/*
 * Describes five palette categories to a Managed Extensibility Framework composition, with one
 * method per category that returns a single ExportDefinition for the ComposablePartDefinition it
 * is given. Every method takes the same path: it allocates a one-element array and builds a
 * sixteen-entry metadata dictionary. It then passes the result of
 * StandardDictionaryGeneratorStub.d, called over alternating names and values (contract name,
 * metadata, Accessors integer), to CachingStub0.CreateExportDefinition, stores what comes back in
 * the array and returns it. The categories form a tree through the parent name in each
 * SerializedValues list: Devices sits under PC, DataAcquisitionAndControl under Devices, and the
 * three I/O categories under DataAcquisitionAndControl. The class declares no fields here and each
 * call allocates its own array and dictionary, so the methods share no state and can be called in
 * any order.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the Devices category export, whose serialized parent is the PC item and whose
    /// serialized weight is 0.23, the lowest of the five weights in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetDevicesPaletteCategoryExports(ComposablePartDefinition part)
    {
        // The array length fixes the number of definitions this method reports for the category at
        // one; a second export would need a longer array and a filled second slot.
        ExportDefinition[] definitionsArray = new ExportDefinition[1];
        // Both names refer to the same array, so the store through definitions[0] is what the
        // caller receives from definitionsArray.
        ExportDefinition[] definitions = definitionsArray;
        // Capacity 16 matches the sixteen entries added below, so filling the dictionary needs no
        // resize. Keys, Types and SerializedValues are parallel five-element lists read by
        // position. For example, slot 0 pairs the AssemblyType key with typeof(string) and an
        // assembly-qualified type name, and slot 4 pairs Weight with typeof(double) and the text
        // "0.23". The plain Weight and PaletteIconPath entries stay at 0.0 and null, while the
        // non-default values appear only in the serialized lists, so edit the three lists together
        // and keep their lengths equal.
        definitions[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
        {

            {"ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}Devices"},

            {"ErrorMessage", (object)null},

            {"PaletteIconPath", (object)new string[] {(string) null}},

            {"Weight", (object)new double[] {0.0}},

            {"SmallIconPath", (object)new string[] {(string) null}},

            {"BackgroundImagePath", (object)new string[] {(string) null}},

            {"TooltipResourceKey", (object)new string[] {(string) null}},

            {"ShortNameResourceKey", (object)new string[] {(string) null}},

            {"SynonymResourceKeys", (object)new IEnumerable<string>[] {(IEnumerable<string>) new string[0]}},

            {"ParentCategory", (object)new Type[] {(Type) null}},

            {"ParentCategories", (object)new IEnumerable<System.Type>[] {(IEnumerable<System.Type>) new System.Type[0]}},

            {"Keys", (object)new IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},

            {"Types", (object)new IEnumerable<System.Type>[] {new System.Type[] {typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},

            {"SerializedValues", (object)new IEnumerable<string>[] {new string[] {"NationalInstruments.SystemDiagram.Design.DesktopDevicesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "SDPalette_Devices", "{http://www.ni.com/SystemDesigner/Desktop}PC", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DevicesPaletteCategory_40x40.xml", "0.23"}}},

            {"MetadataErrorMessages", (object)new string[] {""}},

            {"ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"},
        }, "Accessors", (object)33555919));

        // Enumerating the returned array yields exactly one definition, because its single slot
        // has just been filled.
        return definitionsArray;
    }

    /// <summary>
    /// Returns the DataAcquisitionAndControl category export, nested under Devices by its
    /// serialized parent and weighted 0.231. Its ExpandedItemName is the string that the three I/O
    /// categories below give as their parent.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetDataAcquisitionAndControlPaletteCategoryExports(ComposablePartDefinition part)
    {
        // One slot, as in every method of this class.
        ExportDefinition[] definitionsArray = new ExportDefinition[1];
        // Writes through this alias land in the array returned at the end.
        ExportDefinition[] definitions = definitionsArray;
        // The layout matches the Devices export; only ExpandedItemName, the SerializedValues text
        // and the Accessors integer differ. Slot 2 is declared string[] in Types, yet its
        // serialized text is a single parent name, here the Devices ExpandedItemName with its
        // braced namespace prefix.
        definitions[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
        {

            {"ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"},

            {"ErrorMessage", (object)null},

            {"PaletteIconPath", (object)new string[] {(string) null}},

            {"Weight", (object)new double[] {0.0}},

            {"SmallIconPath", (object)new string[] {(string) null}},

            {"BackgroundImagePath", (object)new string[] {(string) null}},

            {"TooltipResourceKey", (object)new string[] {(string) null}},

            {"ShortNameResourceKey", (object)new string[] {(string) null}},

            {"SynonymResourceKeys", (object)new IEnumerable<string>[] {(IEnumerable<string>) new string[0]}},

            {"ParentCategory", (object)new Type[] {(Type) null}},

            {"ParentCategories", (object)new IEnumerable<System.Type>[] {(IEnumerable<System.Type>) new System.Type[0]}},

            {"Keys", (object)new IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},

            {"Types", (object)new IEnumerable<System.Type>[] {new System.Type[] {typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},

            {"SerializedValues", (object)new IEnumerable<string>[] {new string[] {"NationalInstruments.SystemDiagram.Design.DesktopDataAcquisitionAndControlPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "SDPalette_Data_Acquisition_and_Control", "{http://www.ni.com/SystemDesigner/Desktop}Devices", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DataAcquisitionAndControlPaletteCategory_40x40.xml", "0.231"}}},

            {"MetadataErrorMessages", (object)new string[] {""}},

            {"ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"},
        }, "Accessors", (object)33555920));

        // Returns the one-element array filled above.
        return definitionsArray;
    }

    /// <summary>
    /// Returns the MultifunctionIO category export, placed under DataAcquisitionAndControl with a
    /// serialized weight of 0.232.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetMultifunctionIOPaletteCategoryExports(ComposablePartDefinition part)
    {
        // Sized for the single export of this category.
        ExportDefinition[] definitionsArray = new ExportDefinition[1];
        // Same array as definitionsArray, so the store below fills the returned array.
        ExportDefinition[] definitions = definitionsArray;
        // The serialized parent repeats the ExpandedItemName built in
        // GetDataAcquisitionAndControlPaletteCategoryExports character for character, including
        // the braced namespace prefix. Renaming that category therefore means updating this string
        // and the same string in the two sibling exports below.
        definitions[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
        {

            {"ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}MultifunctionIO"},

            {"ErrorMessage", (object)null},

            {"PaletteIconPath", (object)new string[] {(string) null}},

            {"Weight", (object)new double[] {0.0}},

            {"SmallIconPath", (object)new string[] {(string) null}},

            {"BackgroundImagePath", (object)new string[] {(string) null}},

            {"TooltipResourceKey", (object)new string[] {(string) null}},

            {"ShortNameResourceKey", (object)new string[] {(string) null}},

            {"SynonymResourceKeys", (object)new IEnumerable<string>[] {(IEnumerable<string>) new string[0]}},

            {"ParentCategory", (object)new Type[] {(Type) null}},

            {"ParentCategories", (object)new IEnumerable<System.Type>[] {(IEnumerable<System.Type>) new System.Type[0]}},

            {"Keys", (object)new IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},

            {"Types", (object)new IEnumerable<System.Type>[] {new System.Type[] {typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},

            {"SerializedValues", (object)new IEnumerable<string>[] {new string[] {"NationalInstruments.SystemDiagram.Design.DesktopMultifunctionIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "SDPalette_Multifunction_I_O", "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionIOPaletteCategory_40x40.xml", "0.232"}}},

            {"MetadataErrorMessages", (object)new string[] {""}},

            {"ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"},
        }, "Accessors", (object)33555921));

        // Returns the single-definition array.
        return definitionsArray;
    }

    /// <summary>
    /// Returns the MultifunctionReconfigurableIO category export, a sibling of MultifunctionIO
    /// under DataAcquisitionAndControl with a serialized weight of 0.233.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetMultifunctionReconfigurableIOPaletteCategoryExports(ComposablePartDefinition part)
    {
        // One slot for the one export.
        ExportDefinition[] definitionsArray = new ExportDefinition[1];
        // Alias of definitionsArray, written once below.
        ExportDefinition[] definitions = definitionsArray;
        // The three siblings under DataAcquisitionAndControl carry serialized weights 0.232, 0.233
        // and 0.234, which rise in the order the methods appear. Each weight is stored as text
        // with a period as its decimal separator, although Types declares that slot as double.
        definitions[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
        {

            {"ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}MultifunctionReconfigurableIO"},

            {"ErrorMessage", (object)null},

            {"PaletteIconPath", (object)new string[] {(string) null}},

            {"Weight", (object)new double[] {0.0}},

            {"SmallIconPath", (object)new string[] {(string) null}},

            {"BackgroundImagePath", (object)new string[] {(string) null}},

            {"TooltipResourceKey", (object)new string[] {(string) null}},

            {"ShortNameResourceKey", (object)new string[] {(string) null}},

            {"SynonymResourceKeys", (object)new IEnumerable<string>[] {(IEnumerable<string>) new string[0]}},

            {"ParentCategory", (object)new Type[] {(Type) null}},

            {"ParentCategories", (object)new IEnumerable<System.Type>[] {(IEnumerable<System.Type>) new System.Type[0]}},

            {"Keys", (object)new IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},

            {"Types", (object)new IEnumerable<System.Type>[] {new System.Type[] {typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},

            {"SerializedValues", (object)new IEnumerable<string>[] {new string[] {"NationalInstruments.SystemDiagram.Design.DesktopMultifunctionReconfigurableIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "SDPalette_Multifunction_Reconfigurable_I_O", "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MultifunctionReconfigurableIOPaletteCategory_40x40.xml", "0.233"}}},

            {"MetadataErrorMessages", (object)new string[] {""}},

            {"ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"},
        }, "Accessors", (object)33555922));

        // Returns the array holding the single definition.
        return definitionsArray;
    }

    /// <summary>
    /// Returns the AnalogIO category export, the third sibling under DataAcquisitionAndControl,
    /// with a serialized weight of 0.234, the highest in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> GetAnalogIOPaletteCategoryExports(ComposablePartDefinition part)
    {
        // One slot, matching the single export built below.
        ExportDefinition[] definitionsArray = new ExportDefinition[1];
        // Same array as definitionsArray; the assignment below fills what is returned.
        ExportDefinition[] definitions = definitionsArray;
        // The Accessors integers run from 33555919 to 33555923 across the five methods in order,
        // so each export passes a different value. In each export the icon path in slot 3 names a
        // 40x40 resource whose file name repeats the category name, and here it is
        // AnalogIOPaletteCategory.
        definitions[0] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport", "Metadata", new Dictionary<string, object>(16)
        {

            {"ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Desktop}AnalogIO"},

            {"ErrorMessage", (object)null},

            {"PaletteIconPath", (object)new string[] {(string) null}},

            {"Weight", (object)new double[] {0.0}},

            {"SmallIconPath", (object)new string[] {(string) null}},

            {"BackgroundImagePath", (object)new string[] {(string) null}},

            {"TooltipResourceKey", (object)new string[] {(string) null}},

            {"ShortNameResourceKey", (object)new string[] {(string) null}},

            {"SynonymResourceKeys", (object)new IEnumerable<string>[] {(IEnumerable<string>) new string[0]}},

            {"ParentCategory", (object)new Type[] {(Type) null}},

            {"ParentCategories", (object)new IEnumerable<System.Type>[] {(IEnumerable<System.Type>) new System.Type[0]}},

            {"Keys", (object)new IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath", "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}}},

            {"Types", (object)new IEnumerable<System.Type>[] {new System.Type[] {typeof(string), typeof(string), typeof(string[]), typeof(string), typeof(double)}}},

            {"SerializedValues", (object)new IEnumerable<string>[] {new string[] {"NationalInstruments.SystemDiagram.Design.DesktopAnalogIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", "SDPalette_Analog_I_O", "{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl", "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/AnalogIOPaletteCategory_40x40.xml", "0.234"}}},

            {"MetadataErrorMessages", (object)new string[] {""}},

            {"ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport"},
        }, "Accessors", (object)33555923));

        // Returns the one-element array, completing the last category export in this class.
        return definitionsArray;
    }
}
