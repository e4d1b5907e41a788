#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

internal static partial class ExportsDefinitions0
{
    internal static IEnumerable<ExportDefinition> afp(ComposablePartDefinition part)
    {

        var divisor0 = new ExportDefinition[1];
        var result0 = divisor0;
        {
            int i0 = 0;
            var part0 = part;
            string partsupplier0 = "ContractName";
            string partsupplier1 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            string partsupplier2 = "Metadata";
            var partsupplier3 = new Dictionary<string, object>(16);
            partsupplier3.Add("ExpandedItemName", string.Intern("{http://www.ni.com/SystemDesigner/Desktop}DigitalIO"));
            partsupplier3.Add("ErrorMessage", null);
            partsupplier3.Add("PaletteIconPath", new String[]{null});
            partsupplier3.Add("Weight", new Double[]{0});
            partsupplier3.Add("SmallIconPath", new String[]{null});
            partsupplier3.Add("BackgroundImagePath", new String[]{null});
            partsupplier3.Add("TooltipResourceKey", new String[]{null});
            partsupplier3.Add("ShortNameResourceKey", new String[]{null});
            partsupplier3.Add("SynonymResourceKeys", new IEnumerable<String>[]{new String[]{}});
            partsupplier3.Add("ParentCategory", new Type[]{(Type)null});
            partsupplier3.Add("ParentCategories", new IEnumerable<Type>[]{new Type[]{}});
            partsupplier3.Add("Keys", new IEnumerable<String>[]{new String[]{System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight")}});
            partsupplier3.Add("Types", new IEnumerable<Type>[]{new Type[]{typeof(String), typeof(String), typeof(String[]), typeof(String), typeof(Double)}});
            partsupplier3.Add("SerializedValues", new IEnumerable<String>[]{new String[]{System.String.Intern("NationalInstruments.SystemDiagram.Design.DesktopDigitalIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), System.String.Intern("SDPalette_Digital_I_O"), System.String.Intern("{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"), System.String.Intern("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/DigitalIOPaletteCategory_40x40.xml"), System.String.Intern("0.235")}});
            partsupplier3.Add("MetadataErrorMessages", new String[] { "" });
            string partsupplier4 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            partsupplier3.Add("ExportTypeIdentity", partsupplier4);
            var d256 = StandardDictionaryGeneratorStub.d(partsupplier0, partsupplier1, partsupplier2, partsupplier3, "Accessors", 33555929);
            result0[i0] = CachingStub0.CreateExportDefinition(part0, d256);
        }

        return divisor0;
    }

    internal static IEnumerable<ExportDefinition> afq(ComposablePartDefinition part)
    {

        var divisor0 = new ExportDefinition[1];
        var result0 = divisor0;
        {
            int i0 = 0;
            var part0 = part;
            string partsupplier0 = "ContractName";
            string partsupplier1 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            string partsupplier2 = "Metadata";
            var partsupplier3 = new Dictionary<string, object>(16);
            partsupplier3.Add("ExpandedItemName", string.Intern("{http://www.ni.com/SystemDesigner/Desktop}CounterIO"));
            partsupplier3.Add("ErrorMessage", null);
            partsupplier3.Add("PaletteIconPath", new String[]{null});
            partsupplier3.Add("Weight", new Double[]{0});
            partsupplier3.Add("SmallIconPath", new String[]{null});
            partsupplier3.Add("BackgroundImagePath", new String[]{null});
            partsupplier3.Add("TooltipResourceKey", new String[]{null});
            partsupplier3.Add("ShortNameResourceKey", new String[]{null});
            partsupplier3.Add("SynonymResourceKeys", new IEnumerable<String>[]{new String[]{}});
            partsupplier3.Add("ParentCategory", new Type[]{(Type)null});
            partsupplier3.Add("ParentCategories", new IEnumerable<Type>[]{new Type[]{}});
            partsupplier3.Add("Keys", new IEnumerable<String>[]{new String[]{System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight")}});
            partsupplier3.Add("Types", new IEnumerable<Type>[]{new Type[]{typeof(String), typeof(String), typeof(String[]), typeof(String), typeof(Double)}});
            partsupplier3.Add("SerializedValues", new IEnumerable<String>[]{new String[]{System.String.Intern("NationalInstruments.SystemDiagram.Design.DesktopCounterIOPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), System.String.Intern("SDPalette_Counter_I_O"), System.String.Intern("{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"), System.String.Intern("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CounterIOPaletteCategory_40x40.xml"), System.String.Intern("0.236")}});
            partsupplier3.Add("MetadataErrorMessages", new String[] { "" });
            string partsupplier4 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            partsupplier3.Add("ExportTypeIdentity", partsupplier4);
            var d256 = StandardDictionaryGeneratorStub.d(partsupplier0, partsupplier1, partsupplier2, partsupplier3, "Accessors", 33555930);
            result0[i0] = CachingStub0.CreateExportDefinition(part0, d256);
        }

        return divisor0;
    }

    internal static IEnumerable<ExportDefinition> afr(ComposablePartDefinition part)
    {

        var divisor0 = new ExportDefinition[1];
        var result0 = divisor0;
        {
            int i0 = 0;
            var part0 = part;
            string partsupplier0 = "ContractName";
            string partsupplier1 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            string partsupplier2 = "Metadata";
            var partsupplier3 = new Dictionary<string, object>(16);
            partsupplier3.Add("ExpandedItemName", string.Intern("{http://www.ni.com/SystemDesigner/Desktop}IndustrialCommunicationBuses"));
            partsupplier3.Add("ErrorMessage", null);
            partsupplier3.Add("PaletteIconPath", new String[]{null});
            partsupplier3.Add("Weight", new Double[]{0});
            partsupplier3.Add("SmallIconPath", new String[]{null});
            partsupplier3.Add("BackgroundImagePath", new String[]{null});
            partsupplier3.Add("TooltipResourceKey", new String[]{null});
            partsupplier3.Add("ShortNameResourceKey", new String[]{null});
            partsupplier3.Add("SynonymResourceKeys", new IEnumerable<String>[]{new String[]{}});
            partsupplier3.Add("ParentCategory", new Type[]{(Type)null});
            partsupplier3.Add("ParentCategories", new IEnumerable<Type>[]{new Type[]{}});
            partsupplier3.Add("Keys", new IEnumerable<String>[]{new String[]{System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight")}});
            partsupplier3.Add("Types", new IEnumerable<Type>[]{new Type[]{typeof(String), typeof(String), typeof(String[]), typeof(String), typeof(Double)}});
            partsupplier3.Add("SerializedValues", new IEnumerable<String>[]{new String[]{System.String.Intern("NationalInstruments.SystemDiagram.Design.DesktopIndustrialCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), System.String.Intern("SDPalette_Industrial_Communication_Buses"), System.String.Intern("{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"), System.String.Intern("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/IndustrialCommunicationBusesPaletteCategory_40x40.xml"), System.String.Intern("0.237")}});
            partsupplier3.Add("MetadataErrorMessages", new String[] { "" });
            string partsupplier4 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            partsupplier3.Add("ExportTypeIdentity", partsupplier4);
            var d256 = StandardDictionaryGeneratorStub.d(partsupplier0, partsupplier1, partsupplier2, partsupplier3, "Accessors", 33555931);
            result0[i0] = CachingStub0.CreateExportDefinition(part0, d256);
        }

        return divisor0;
    }

    internal static IEnumerable<ExportDefinition> afs(ComposablePartDefinition part)
    {

        var divisor0 = new ExportDefinition[1];
        var result0 = divisor0;
        {
            int i0 = 0;
            var part0 = part;
            string partsupplier0 = "ContractName";
            string partsupplier1 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            string partsupplier2 = "Metadata";
            var partsupplier3 = new Dictionary<string, object>(16);
            partsupplier3.Add("ExpandedItemName", string.Intern("{http://www.ni.com/SystemDesigner/Desktop}VehicleCommunicationBuses"));
            partsupplier3.Add("ErrorMessage", null);
            partsupplier3.Add("PaletteIconPath", new String[]{null});
            partsupplier3.Add("Weight", new Double[]{0});
            partsupplier3.Add("SmallIconPath", new String[]{null});
            partsupplier3.Add("BackgroundImagePath", new String[]{null});
            partsupplier3.Add("TooltipResourceKey", new String[]{null});
            partsupplier3.Add("ShortNameResourceKey", new String[]{null});
            partsupplier3.Add("SynonymResourceKeys", new IEnumerable<String>[]{new String[]{}});
            partsupplier3.Add("ParentCategory", new Type[]{(Type)null});
            partsupplier3.Add("ParentCategories", new IEnumerable<Type>[]{new Type[]{}});
            partsupplier3.Add("Keys", new IEnumerable<String>[]{new String[]{System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight")}});
            partsupplier3.Add("Types", new IEnumerable<Type>[]{new Type[]{typeof(String), typeof(String), typeof(String[]), typeof(String), typeof(Double)}});
            partsupplier3.Add("SerializedValues", new IEnumerable<String>[]{new String[]{System.String.Intern("NationalInstruments.SystemDiagram.Design.DesktopVehicleCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), System.String.Intern("SDPalette_Vehicle_Communication_Buses"), System.String.Intern("{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"), System.String.Intern("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/VehicleCommunicationBusesPaletteCategory_40x40.xml"), System.String.Intern("0.238")}});
            partsupplier3.Add("MetadataErrorMessages", new String[] { "" });
            string partsupplier4 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            partsupplier3.Add("ExportTypeIdentity", partsupplier4);
            var d256 = StandardDictionaryGeneratorStub.d(partsupplier0, partsupplier1, partsupplier2, partsupplier3, "Accessors", 33555932);
            result0[i0] = CachingStub0.CreateExportDefinition(part0, d256);
        }

        return divisor0;
    }

    internal static IEnumerable<ExportDefinition> aft(ComposablePartDefinition part)
    {

        var divisor0 = new ExportDefinition[1];
        var result0 = divisor0;
        {
            int i0 = 0;
            var part0 = part;
            string partsupplier0 = "ContractName";
            string partsupplier1 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            string partsupplier2 = "Metadata";
            var partsupplier3 = new Dictionary<string, object>(16);
            partsupplier3.Add("ExpandedItemName", string.Intern("{http://www.ni.com/SystemDesigner/Desktop}MachineVision"));
            partsupplier3.Add("ErrorMessage", null);
            partsupplier3.Add("PaletteIconPath", new String[]{null});
            partsupplier3.Add("Weight", new Double[]{0});
            partsupplier3.Add("SmallIconPath", new String[]{null});
            partsupplier3.Add("BackgroundImagePath", new String[]{null});
            partsupplier3.Add("TooltipResourceKey", new String[]{null});
            partsupplier3.Add("ShortNameResourceKey", new String[]{null});
            partsupplier3.Add("SynonymResourceKeys", new IEnumerable<String>[]{new String[]{}});
            partsupplier3.Add("ParentCategory", new Type[]{(Type)null});
            partsupplier3.Add("ParentCategories", new IEnumerable<Type>[]{new Type[]{}});
            partsupplier3.Add("Keys", new IEnumerable<String>[]{new String[]{System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath"), System.String.Intern("{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight")}});
            partsupplier3.Add("Types", new IEnumerable<Type>[]{new Type[]{typeof(String), typeof(String), typeof(String[]), typeof(String), typeof(Double)}});
            partsupplier3.Add("SerializedValues", new IEnumerable<String>[]{new String[]{System.String.Intern("NationalInstruments.SystemDiagram.Design.DesktopMachineVisionPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), System.String.Intern("SDPalette_Machine_Vision"), System.String.Intern("{http://www.ni.com/SystemDesigner/Desktop}DataAcquisitionAndControl"), System.String.Intern("pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/MachineVisionPaletteCategory_40x40.xml"), System.String.Intern("0.239")}});
            partsupplier3.Add("MetadataErrorMessages", new String[] { "" });
            string partsupplier4 = string.Intern("NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
            partsupplier3.Add("ExportTypeIdentity", partsupplier4);
            var d256 = StandardDictionaryGeneratorStub.d(partsupplier0, partsupplier1, partsupplier2, partsupplier3, "Accessors", 33555933);
            result0[i0] = CachingStub0.CreateExportDefinition(part0, d256);
        }

        return divisor0;
    }
}

#pragma warning restore 1591
