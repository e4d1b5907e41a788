/*
 * Builds the import definitions for the three cached parts, one method per part, each reached
 * through a function pointer in PartDefinitions0. Every method returns a one-element array from
 * CachingStub0.CreateImportDefinition, described only by a metadata dictionary that
 * ImportDefinitionFactory must interpret. The first two methods request the same contract and
 * differ only in their metadata tokens. The third uses a flat int array for Accessors instead of a
 * nested dictionary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static class ImportsDefinitions0
{
    internal static IEnumerable<ImportDefinition> TestPanelDocumentImports(ComposablePartDefinition part)
    {
        // Accessors here is a dictionary keyed by the strings "0" and "1". Each entry holds a
        // metadata token and an Assembly dictionary of location, timestamp and full name; the two
        // tokens are consecutive, 100695140 and 100695141.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100695140, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728970491326365L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100695141, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728970491326365L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    internal static IEnumerable<ImportDefinition> TestPanelDocumentTypeImports(ComposablePartDefinition part)
    {
        // Same layout as TestPanelDocumentImports, but with tokens 100693774 and 100693775.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100693774, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728970491326365L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", 100693775, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", 636728970491326365L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    internal static IEnumerable<ImportDefinition> PushCommandContentImports(ComposablePartDefinition part)
    {
        // RequiredMetadataKeys and RequiredMetadataTypes are parallel arrays, so the one key
        // SpecificKinds pairs with the string-array type name at the same index. Cardinality
        // ZeroOrMore lets the import match any number of exports, including none. Accessors is a
        // plain array of two ints rather than the nested dictionary used above.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(part, StandardDictionaryGeneratorStub.Create6("ContractName", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "RequiredTypeIdentity", "NationalInstruments.TestPanel.Design.ITestPanelProviderFactory", "RequiredMetadataKeys", new String[] { "SpecificKinds" }, "RequiredMetadataTypes", new String[] { "System.String[], mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" }, "Cardinality", ImportCardinality.ZeroOrMore, "Accessors", new int[] { 100663486, 100663487 })) };
    }
}
