/*
 * Builds MEF import definitions on demand, each method returning a one-element sequence for the
 * part definition it is given. Every method describes its import as key and value pairs, built
 * through nested StandardDictionaryGeneratorStub calls, and hands that description with the part
 * definition to CachingStub0.CreateImportDefinition, which produces the ImportDefinition. All
 * methods ask for the same contract, and the contract name equals the required type identity. They
 * differ only in the metadata tokens they record, and one of them describes a constructor
 * parameter instead of accessors. No state is kept here, so the methods can be called in any order
 * and any number of times.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// There are no fields, and the methods fall into groups with identical bodies: bv, bz and cf; bw,
/// bx, ca, cc, cd and ce; and cb on its own. A change meant for one group has to be repeated in
/// each of its members.
/// </summary>
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Describes an import whose accessors are keyed "0" and "1", each pairing a metadata token
    /// with assembly details; the tokens here are 100682653 and 100682654, the same pair that bz
    /// and cf record.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bv(ComposablePartDefinition partDefinition)
    {
        // A new array is built on every call, so callers never share one result object;
        // partDefinition is not checked here but passed straight to CreateImportDefinition, and
        // integers are cast to object so they can sit beside string values in the same argument
        // list.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682653)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682654)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Same shape as bv, but records the token pair 100686051 and 100686052, which bx, ca, cc, cd
    /// and ce also use.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bw(ComposablePartDefinition partDefinition)
    {
        // Both accessor entries carry identical assembly details, with the same location, time
        // stamp and full name; only the metadata token differs between key "0" and key "1".
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// The body matches bw's exactly, so for the same partDefinition both methods pass equal
    /// descriptions to CreateImportDefinition.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bx(ComposablePartDefinition partDefinition)
    {
        // Accessor key "0" takes 100686051 and key "1" takes 100686052, one higher; every
        // accessor-based method here keeps that order of the lower token first and the next token
        // second.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// The body is the same as bv's, recording tokens 100682653 and 100682654 for the same
    /// contract.
    /// </summary>
    internal static IEnumerable<ImportDefinition> bz(ComposablePartDefinition partDefinition)
    {
        // The whole description is rebuilt on each call, and this class keeps no cache of its own,
        // so repeated calls repeat all the dictionary construction.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682653)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682654)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Matches bw, so it yields the import with the 100686051 and 100686052 accessor pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ca(ComposablePartDefinition partDefinition)
    {
        // As in every accessor-based method, the outer description passes the keys ContractName,
        // RequiredTypeIdentity and Accessors, in that order.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Unlike the other methods, this one describes the import as a constructor parameter rather
    /// than through accessors: it passes an ImportType of "Parameter" and a Parameter entry giving
    /// a position and a constructor token.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cb(ComposablePartDefinition partDefinition)
    {
        // The outer description is built with StandardDictionaryGeneratorStub.e and four key and
        // value pairs rather than three; ParameterPosition is the boxed integer 0 and
        // ParameterConstructor holds the metadata token 100663573.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.c("ParameterPosition", ((object)(0)), "ParameterConstructor", ((object)(100663573))))) });
    }
    /// <summary>
    /// Same description as bw, bx, ca, cd and ce.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cc(ComposablePartDefinition partDefinition)
    {
        // The TimeStamp literal 636728968437868152 exceeds the int range, so it is boxed as a
        // long, and the same value appears in both accessor entries of every accessor-based
        // method.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Identical to cc; any change to the contract or tokens in one of these six methods has to be
    /// made in all of them to keep them alike.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cd(ComposablePartDefinition partDefinition)
    {
        // The assembly FullName string is repeated in every accessor entry, so a change to the
        // assembly's version or key touches each entry in this class.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Also matches bw's description, with the 100686051 and 100686052 tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ce(ComposablePartDefinition partDefinition)
    {
        // The outer call supplies the three top-level pairs, and the Accessors value nests one
        // call per accessor key, each of which nests a further call for the assembly details.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686051)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100686052)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
    /// <summary>
    /// Last of the three methods that share bv's body and its 100682653 and 100682654 tokens.
    /// </summary>
    internal static IEnumerable<ImportDefinition> cf(ComposablePartDefinition partDefinition)
    {
        // The method is declared as IEnumerable but returns an array, so callers can enumerate it
        // more than once and get the same single element each time.
        return (new ImportDefinition[] { CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.c("0", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682653)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.c("MetadataToken", ((object)(100682654)), "Assembly", StandardDictionaryGeneratorStub.d("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-ko\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", ((object)(636728968437868152)), "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"))))) });
    }
}
