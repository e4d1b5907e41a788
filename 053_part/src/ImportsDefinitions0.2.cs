/*
 * Six factory methods each turn a ComposablePartDefinition into a one-element ImportDefinition
 * sequence by handing it, with a nested string-keyed dictionary, to
 * CachingStub0.CreateImportDefinition. Every dictionary names ICompositionHost as both contract
 * and required type identity, and lists two accessors under the keys "0" and "1". Each accessor
 * pairs a metadata token with the identity of an assembly. The methods share no state, because
 * each call allocates fresh dictionaries and a fresh array, and they differ only in the two tokens
 * they record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.ComponentModel.Composition;

using System.Windows;

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

/// <summary>
/// All members are internal and static, so code in the same assembly calls them by name without an
/// instance, and none reads or writes a static field.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Records the token pair 100686051 and 100686052, the same pair bu records; partDefinition is
    /// passed through unchanged to CachingStub0.CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> br( ComposablePartDefinition partDefinition)
    {
        // Values are typed object, so MetadataToken is boxed as int while TimeStamp, written with
        // an L suffix, is boxed as long; code reading them back must unbox to exactly those types,
        // since unboxing a boxed long as int throws InvalidCastException.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100686051},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100686052},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
    /// <summary>
    /// Records tokens 100682653 and 100682654; bt, bv and bw build dictionaries with exactly the
    /// same keys and values, so a change meant for all four has to be made in each.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bs( ComposablePartDefinition partDefinition)
    {
        // Accessor keys are the strings "0" and "1", not integers, so a lookup with an int key
        // finds nothing; within each method the second token is the first plus one, here 100682653
        // then 100682654.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100682653},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100682654},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
    /// <summary>
    /// Same contract, identity and tokens as bs, so nothing in the returned import tells a consumer
    /// which of the two methods produced it.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bt( ComposablePartDefinition partDefinition)
    {
        // Both accessors name the same assembly by location, timestamp and full name, so the two
        // entries differ only in MetadataToken.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100682653},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100682654},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
    /// <summary>
    /// Matches br entry for entry, including the token pair 100686051 and 100686052.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bu( ComposablePartDefinition partDefinition)
    {
        // The outer dictionary has exactly three keys, ContractName, RequiredTypeIdentity and
        // Accessors, and the first two hold the same ICompositionHost name.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100686051},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100686052},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
    /// <summary>
    /// Builds its own copy of the bs literals, so editing an accessor here leaves bs, bt and bw
    /// unchanged.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bv( ComposablePartDefinition partDefinition)
    {
        // The returned array is fixed at length one; adding a second import means building a
        // larger array, because Add through ICollection throws NotSupportedException on an array.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100682653},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100682654},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
    /// <summary>
    /// Last of the four methods recording tokens 100682653 and 100682654; like every method here it
    /// returns exactly one element, never an empty sequence.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bw( ComposablePartDefinition partDefinition)
    {
        // The TimeStamp 636728970491326365L is identical in all twelve assembly entries across the
        // six methods, two per method.
        return new ImportDefinition[]{ CachingStub0.CreateImportDefinition( partDefinition , new Dictionary<string, object>() {
    {"ContractName", "NationalInstruments.Composition.ICompositionHost"},{"RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost"},{"Accessors", new Dictionary<string, object>() {
    {"0", new Dictionary<string, object>() {
    {"MetadataToken", 100682653},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},{"1", new Dictionary<string, object>() {
    {"MetadataToken", 100682654},{"Assembly", new Dictionary<string, object>() {
    {"Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL"},{"TimeStamp", 636728970491326365L},{"FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"},
}},
}},
}},
} ) };
    }
}
