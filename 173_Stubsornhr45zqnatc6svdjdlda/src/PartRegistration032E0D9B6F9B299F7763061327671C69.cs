/*
 * Supplies composition import definitions for a group of parts and exposes a constant root string.
 * Each of the seven methods of ImportsDefinitions0 takes the ComposablePartDefinition that will
 * own the import, passes it with a nested argument list to CachingStub0.CreateImportDefinition,
 * and returns the result as a one-element array. All seven name the same contract and the same
 * required type identity, and differ only in how the Accessors value is shaped. No fields are
 * kept, so the methods may be called in any order, and each call allocates a new array.
 */
using System;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Returns an enumerable with exactly one import for partDefinition, so a caller iterating the
    /// result sees a single entry per part.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> nx(ComposablePartDefinition partDefinition)
    {
        // The arguments alternate key strings with values: ContractName and RequiredTypeIdentity
        // carry the same interface name, and Accessors nests two entries keyed "0" and "1", each
        // holding a MetadataToken and an Assembly group of Location, TimeStamp and FullName; the
        // two entries share the same assembly values and differ only in their tokens.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Builds the same arguments as nx; the seven methods share no common helper, so a change to
    /// the contract or accessor data has to be repeated in every copy that should change.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ny(ComposablePartDefinition partDefinition)
    {
        // Passes partDefinition through unchanged, so the owning part of the import is whatever
        // the caller supplies; nothing here checks it for null before the call.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Another copy with arguments identical to nx and ny, returning one import for the given part.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> nz(ComposablePartDefinition partDefinition)
    {
        // The nested calls run innermost first, so both Assembly groups are built before the
        // Accessors entries that hold them, and those before the outer list passed to
        // CreateImportDefinition.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Same contract, type identity and accessor data as the methods above; only the method name
    /// differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> oa(ComposablePartDefinition partDefinition)
    {
        // Keeps the accessor order "0" then "1"; the keys are strings rather than integers,
        // matching the other copies so all seven pass the same shape of Accessors value.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Another copy returning a single import with the shared contract and accessor data.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> ob(ComposablePartDefinition partDefinition)
    {
        // Wraps the one result in a fixed-length array, so the returned enumerable cannot be added
        // to by the caller through the array type.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// The last of the six copies that use the nested Accessors form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> oc(ComposablePartDefinition partDefinition)
    {
        // Identical arguments to nx; any difference in the import for this part can only come from
        // the partDefinition passed in.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000187, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", (object)0x6000188, "Assembly", StandardDictionaryGeneratorStub.d("Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\measure_satellites\trunk\6.2\objects\meas_satellite-de\win32U\allproc\mscs-14.0\release\NationalInstruments.PanelRuntime.DLL", "TimeStamp", (object)636728962361309598L, "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) };
    }

    /// <summary>
    /// Uses the same contract and required type identity as the other methods but a different
    /// Accessors form.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<ImportDefinition> od(ComposablePartDefinition partDefinition)
    {
        // Here Accessors is a plain int array of two tokens with no assembly group and no "0"/"1"
        // keys, so CreateImportDefinition receives a differently shaped value for this part than
        // for the six methods above.
        return new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] { 0x600062E, 0x600062F })) };
    }
}
/// <summary>
/// Declared public, unlike the internal ImportsDefinitions0, so it can be reached from outside the
/// assembly.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Takes no input and reads no state, so every call gives the same answer.
    /// </summary>
    public static string GetRootStub()
    {
        // Returns the fixed string "0" on each call.
        return "0";
    }
}
