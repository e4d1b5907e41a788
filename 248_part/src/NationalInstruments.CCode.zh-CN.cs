/*
 * Builds MEF ExportDefinition objects from fixed contract names, metadata and accessor values, one
 * static method per group of exports. Each method takes the ComposablePartDefinition that owns the
 * exports. For each export it passes that part definition, plus key/value pairs from a
 * StandardDictionaryGeneratorStub.CreateN call, to CachingStub0.CreateExportDefinition, and
 * returns the results in a new array of one or two elements. The methods read and write no shared
 * state, so they can be called in any order and any number of times. Contract names and
 * ExportTypeIdentity strings must stay equal to what importers request, because MEF matches
 * imports on both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
/// <summary>
/// Holds no fields; every method is a pure function of its partDef argument plus constants. Several
/// methods describe exports under the same contract and differ only in metadata or in their
/// Accessors value, so any edit to a shared contract string has to be repeated across the whole
/// group.
/// </summary>
internal static class ExportsDefinitions0 {
    /// <summary>
    /// Describes one export under the IFilesAndFoldersBlacklist contract. The metadata holds only
    /// ExportTypeIdentity, which repeats the contract name, so a MEF import that asks for that
    /// contract with that required type identity matches it. There is no creation policy key, so
    /// the policy is left to MEF's default negotiation between part and import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition  partDef) {
        // A new array is built on every call. Its element is whatever CreateExportDefinition
        // returns. The digit in Create3 matches the number of key/value pairs passed, here
        // ContractName, Metadata and Accessors.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.IFilesAndFoldersBlacklist", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.IFilesAndFoldersBlacklist"), 
            "Accessors", 33554439))
        };
    }
    /// <summary>
    /// Opens the run bf through bt, fifteen methods that each describe one StateLexer export. All
    /// fifteen use the same contract, the same type identity and the NonShared policy. Only the
    /// Accessors number differs, here 33554471. NonShared, read by MEF from the
    /// System.ComponentModel.Composition.CreationPolicy metadata key, gives every satisfied import
    /// its own new instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition  partDef) {
        // The inner Create2 carries two metadata pairs: the type identity and the creation policy.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554471))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; Accessors 33554472 is the only value it does not share
    /// with bf.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554472))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554473.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554473))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554474.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554474))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554475.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554475))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs. The value 33554477 is not one
    /// step after bj's 33554475, so the values are not a plain running count and cannot be rebuilt
    /// by incrementing.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554477))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554478.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554478))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554479.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554479))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554480.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554480))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554482.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554482))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554483.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554483))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554484.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554484))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554485.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554485))
        };
    }
    /// <summary>
    /// Same StateLexer description as bf; only Accessors differs, set to 33554486.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554486))
        };
    }
    /// <summary>
    /// Last of the fifteen StateLexer descriptions, with Accessors 33554491. If several of these
    /// parts sit in one container, an import expecting exactly one StateLexer finds more than one,
    /// so importers of this contract have to accept many.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.StateLexer", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554491))
        };
    }
    /// <summary>
    /// Describes one IStateLexerProvider export. Like be, it has only the type identity in its
    /// metadata and no creation policy key, unlike the StateLexer exports above, which force
    /// NonShared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Text.Lexing.IStateLexerProvider", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Text.Lexing.IStateLexerProvider"), 
            "Accessors", 33554492))
        };
    }
    /// <summary>
    /// Describes an IAssemblyResources export. Its three metadata pairs give the assembly name
    /// NationalInstruments.CCode, a ProvidedResourcesPrefix entry and the type identity. Importers
    /// that filter on metadata can pick this export by AssemblyName without creating the part.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Core.IAssemblyResources", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "AssemblyName", @"NationalInstruments.CCode", 
            "ProvidedResourcesPrefix", @"", 
            "ExportTypeIdentity", @"NationalInstruments.Core.IAssemblyResources"), 
            "Accessors", 33554504))
        };
    }
    /// <summary>
    /// Describes a method export rather than a type export. The outer pairs use Create4 so they can
    /// add MembertType set to MemberTypes.Method, and ExportTypeIdentity is a signature string for
    /// CCodeNodeDll taking an IElementCreateInfo. XmlLocalName, XmlNamespace and
    /// StaticBindingKeywords are one-element string arrays. The keyword
    /// CCodeMocForCLibraryComponent is the same string that cw lists under BindsToKeywords.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition  partDef) {
        // The outer key spelled MembertType must stay spelled exactly as is. Every
        // XmlParserFactoryMethod export in this class uses it, and whatever reads the pairs looks
        // up keys by their exact text.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "StaticBindingKeywords", new string[] {@"CCodeMocForCLibraryComponent"}, 
            "XmlLocalName", new string[] {@"CCodeNodeDll"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Modeling.CCodeNodeDll(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664061))
        };
    }
    /// <summary>
    /// Returns two definitions that share the Accessors value 33554511. The same member is
    /// therefore offered under both the TextCodeLanguage contract and the CLanguage contract.
    /// NodeType is passed as a Type object from typeof(CCodeNode) rather than as a string, so
    /// running this method needs the CCodeNode type to resolve.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition  partDef) {
        // The two entries differ only in ContractName and ExportTypeIdentity; NodeType and
        // Accessors are identical, and changing one without the other would make the two contracts
        // describe different members.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.TextCode.SourceModel.TextCodeLanguage", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "NodeType", typeof(NationalInstruments.Restricted.CCode.Modeling.CCodeNode), 
            "ExportTypeIdentity", @"NationalInstruments.TextCode.SourceModel.TextCodeLanguage"), 
            "Accessors", 33554511)), 
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Modeling.CLanguage", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "NodeType", typeof(NationalInstruments.Restricted.CCode.Modeling.CCodeNode), 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Modeling.CLanguage"), 
            "Accessors", 33554511))
        };
    }
    /// <summary>
    /// Describes an INamespaceSchema export with the Shared policy, so one container hands the same
    /// instance to every importer. NamespaceName is the same namespace URI that the
    /// XmlParserFactoryMethod exports here list as XmlNamespace, and SchemaVersion is a plain
    /// string value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition  partDef) {
        // Create4 here counts four metadata pairs: namespace, version, type identity and creation
        // policy.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "NamespaceName", @"http://www.ni.com/CCode", 
            "SchemaVersion", @"4.5.0f0", 
            "ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 33554512))
        };
    }
    /// <summary>
    /// Returns two definitions. The first is the parser factory method for the CCodeNode element,
    /// built like bw but without StaticBindingKeywords, so its metadata uses Create3. In the
    /// second, the ContractName is ExposeExportedPropertySymbolsAttribute but the
    /// ExportTypeIdentity is TextCodeNode, and AssemblyQualifiedTypeName names a type in another
    /// assembly.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition  partDef) {
        // In the second definition, Accessors is a nested dictionary rather than a bare number. It
        // is keyed "0" and holds a MetadataToken and an Assembly entry with Location, TimeStamp
        // and FullName, so the accessor refers to a type outside this assembly by its assembly
        // details.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "XmlLocalName", new string[] {@"CCodeNode"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Modeling.CCodeNode(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664128)), 
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "BindingKeyword", new string[] {@"NationalInstruments.Search.SearchableSymbolService"}, 
            "AssemblyQualifiedTypeName", new string[] {@"NationalInstruments.TextCode.SourceModel.TextCodeNode, NationalInstruments.TextCode.Editor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, 
            "ExportTypeIdentity", @"NationalInstruments.TextCode.SourceModel.TextCodeNode"), 
            "Accessors", StandardDictionaryGeneratorStub.Create1(
            "0", StandardDictionaryGeneratorStub.Create2(
            "MetadataToken", 33554682, 
            "Assembly", StandardDictionaryGeneratorStub.Create3(
            "Location", @"c:\p4\penguin\lvdist\branches\ng\r4\l10n\satellites\trunk\6.4\objects\lv_satellite-zh-CN\win32U\allproc\dotnet-4.6.2\release\NationalInstruments.TextCode.Editor.DLL", 
            "TimeStamp", 636883056251657535L, 
            "FullName", @"NationalInstruments.TextCode.Editor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
        };
    }
    /// <summary>
    /// Describes one ITextCodePreferencePageName export, with only the type identity in its
    /// metadata and no creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.TextCode.Editor.UserSettings.ITextCodePreferencePageName", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.TextCode.Editor.UserSettings.ITextCodePreferencePageName"), 
            "Accessors", 33554515))
        };
    }
    /// <summary>
    /// Parser factory method export for the CVariable element. It is built like the CCodeNode entry
    /// in ca: a Create4 outer set with MembertType Method, and a signature-style type identity
    /// taking IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "XmlLocalName", new string[] {@"CVariable"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Modeling.CVariable(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664236))
        };
    }
    /// <summary>
    /// Describes an IProvideViewModels export whose metadata gives a DiagramType name, a
    /// PresentationTypes entry and BindsToKeywords with the single keyword UserSettings. Importers
    /// select among view model providers by these values, so they must match the strings the
    /// importing side compares against.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Shell.IProvideViewModels", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "DiagramType", @"NationalInstruments.Shell.DocumentEditControl", 
            "PresentationTypes", @"", 
            "BindsToKeywords", new string[] {@"UserSettings"}, 
            "ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), 
            "Accessors", 33554531))
        };
    }
    /// <summary>
    /// Describes an IPaletteLoader export marked Shared, with PaletteIdentifier Diagram and the
    /// single binding keyword NativeTarget. Create4 counts those two, the type identity and the
    /// creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.IPaletteLoader", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "PaletteIdentifier", @"Diagram", 
            "BindsToKeywords", new string[] {@"NativeTarget"}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.IPaletteLoader", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 33554533))
        };
    }
    /// <summary>
    /// Describes an IEnvoyServiceFactory export whose ProvidedInterface names
    /// IDebuggingCommandsAvailability. Its one binding keyword carries a braced namespace prefix
    /// before the name, unlike the plain keywords in cl and ct. Several methods here export this
    /// same contract, and only metadata such as ProvidedInterface and BindsToKeywords tells them
    /// apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "ProvidedInterface", new string[] {@"NationalInstruments.MocCommon.Design.IDebuggingCommandsAvailability"}, 
            "BindsToKeywords", new string[] {@"{NationalInstruments.RemoteNativeTarget.SourceModel}BuiltApplicationDebugTarget"}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 33554537))
        };
    }
    /// <summary>
    /// Describes a CDebuggerSuspensions export with the Shared policy, so every importer in one
    /// container receives the same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Debugging.CDebuggerSuspensions", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CDebuggerSuspensions", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 33554540))
        };
    }
    /// <summary>
    /// Parser factory method export for the CExpression element, with the same XmlNamespace and the
    /// same Method member type as the other parser exports; only the local name, signature and
    /// Accessors change.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "XmlLocalName", new string[] {@"CExpression"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CExpression(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664367))
        };
    }
    /// <summary>
    /// Parser factory method export for the CExpressionManager element. It follows the same pattern
    /// as ch and differs in XmlLocalName, the signature string and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "XmlLocalName", new string[] {@"CExpressionManager"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CExpressionManager(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664388))
        };
    }
    /// <summary>
    /// Describes one IWatchExpressionsViewModel export, with only the type identity in its metadata
    /// and no creation policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.MocCommon.Design.IWatchExpressionsViewModel", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.MocCommon.Design.IWatchExpressionsViewModel"), 
            "Accessors", 33554545))
        };
    }
    /// <summary>
    /// Parser factory method export for the CBreakpoint element, built the same way as the other
    /// XmlParserFactoryMethod entries, with its own Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create4(
            "ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "XmlLocalName", new string[] {@"CBreakpoint"}, 
            "XmlNamespace", new string[] {@"http://www.ni.com/CCode"}, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CBreakpoint(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", System.Reflection.MemberTypes.Method, 
            "Accessors", 100664599))
        };
    }
    /// <summary>
    /// IEnvoyServiceFactory export whose ProvidedInterface is IDebugTarget. It binds to
    /// InProcessNativeDesktopTarget, the same string cm uses as TargetModel and ct uses as its
    /// binding keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "ProvidedInterface", new string[] {@"NationalInstruments.ExecutionFramework.IDebugTarget"}, 
            "BindsToKeywords", new string[] {@"InProcessNativeDesktopTarget"}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 33554559))
        };
    }
    /// <summary>
    /// Returns two NonShared definitions with the same Accessors and the same five metadata values
    /// except ExportTypeIdentity. One member is therefore reachable both as CCodeDebugTarget and as
    /// IDebugTarget. UserFriendlyName is a Chinese display string, and DefaultDefaultWeighting is
    /// the integer 0.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition  partDef) {
        // Create5 counts five metadata pairs: target model, display name, weighting, type identity
        // and creation policy.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Debugging.CCodeDebugTarget", 
            "Metadata", StandardDictionaryGeneratorStub.Create5(
            "TargetModel", @"InProcessNativeDesktopTarget", 
            "UserFriendlyName", @"原生", 
            "DefaultDefaultWeighting", 0, 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CCodeDebugTarget", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554560)), 
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.ExecutionFramework.IDebugTarget", 
            "Metadata", StandardDictionaryGeneratorStub.Create5(
            "TargetModel", @"InProcessNativeDesktopTarget", 
            "UserFriendlyName", @"原生", 
            "DefaultDefaultWeighting", 0, 
            "ExportTypeIdentity", @"NationalInstruments.ExecutionFramework.IDebugTarget", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554560))
        };
    }
    /// <summary>
    /// Describes an IDebuggerMessageResolver export with the Shared policy, so a single resolver
    /// instance serves all importers in one container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.IDebuggerMessageResolver", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 33554568))
        };
    }
    /// <summary>
    /// Describes an IToolWindowType export. Its metadata is written as a Dictionary&lt;string,
    /// object&gt; literal whose capacity of 13 equals its thirteen entries, instead of coming from
    /// a CreateN call. The entries mix strings, Shell enum values, the double 0.3 for Weight and
    /// the boolean false for ForceOpenPinned. Name and MenuName hold the same Chinese string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition  partDef) {
        // UniqueID is a fixed GUID string, and SmallImagePath is a pack URI into this assembly's
        // resources; changing either breaks the lookups that use these exact strings.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Shell.IToolWindowType", 
            "Metadata", new Dictionary<string, object>(13) {
            { "UniqueID", "{52E6F1E2-48BA-46AF-BD83-08B9446A7BA0}" }, 
            { "Name", @"C资源" }, 
            { "MenuName", @"C资源" }, 
            { "SmallImagePath", @"pack://application:,,,/NationalInstruments.CCode;component/Resources/Images/CNodeResources_16x16.png" }, 
            { "LargeImagePath", @"" }, 
            { "DefaultCreationTime", NationalInstruments.Shell.ToolWindowCreationTime.OnViewOpen }, 
            { "DefaultCreationMode", NationalInstruments.Shell.ToolWindowCreationMode.Create }, 
            { "DefaultLocation", NationalInstruments.Shell.ToolWindowLocation.BottomTabWellGroup }, 
            { "AssociatedDocumentType", @"" }, 
            { "Weight", 0.3 }, 
            { "ForceOpenPinned", false }, 
            { "VisibleInApplicationMenu", NationalInstruments.Shell.VisibilityOption.HideByDefault }, 
            { "ExportTypeIdentity", @"NationalInstruments.Shell.IToolWindowType" } }, 
            "Accessors", 33554604))
        };
    }
    /// <summary>
    /// Describes a ResourceTrackingViewModelSharedData export with the Shared policy, so view
    /// models that import it in one container see the same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Debugging.ResourceTrackingViewModelSharedData", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.ResourceTrackingViewModelSharedData", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 33554606))
        };
    }
    /// <summary>
    /// Returns two definitions with the same Accessors and the same LanguageIdentifier value. The
    /// one member is offered both under the CBreakpointManager contract and under the
    /// TextCodeBreakpointManager contract, so importers of either contract can filter on
    /// LanguageIdentifier.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cq(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Debugging.CBreakpointManager", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "LanguageIdentifier", @"NationalInstruments.C.Implementation", 
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Debugging.CBreakpointManager"), 
            "Accessors", 33554607)), 
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.TextCode.Text.TextCodeBreakpointManager", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "LanguageIdentifier", @"NationalInstruments.C.Implementation", 
            "ExportTypeIdentity", @"NationalInstruments.TextCode.Text.TextCodeBreakpointManager"), 
            "Accessors", 33554607))
        };
    }
    /// <summary>
    /// Describes one IBasicObjectConversionTransformer export, with only the type identity in its
    /// metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cr(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), 
            "Accessors", 33554608))
        };
    }
    /// <summary>
    /// Same contract and metadata as cr, differing only in Accessors. If both are in one container,
    /// an import expecting exactly one IBasicObjectConversionTransformer finds two, so that
    /// contract has to be imported as a collection.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cs(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", 
            "Metadata", StandardDictionaryGeneratorStub.Create1(
            "ExportTypeIdentity", @"NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), 
            "Accessors", 33554609))
        };
    }
    /// <summary>
    /// IEnvoyServiceFactory export whose ProvidedInterface is ITargetCompileHandlerFactory. It
    /// binds to InProcessNativeDesktopTarget like cl; the two are told apart only by
    /// ProvidedInterface and Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ct(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create3(
            "ProvidedInterface", new string[] {@"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, 
            "BindsToKeywords", new string[] {@"InProcessNativeDesktopTarget"}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 33554616))
        };
    }
    /// <summary>
    /// Describes a CDllCompileHandlerFactory export with the NonShared policy, so each import gets
    /// its own factory instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cu(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.Restricted.CCode.Build.CDllCompileHandlerFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ExportTypeIdentity", @"NationalInstruments.Restricted.CCode.Build.CDllCompileHandlerFactory", 
            "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), 
            "Accessors", 33554617))
        };
    }
    /// <summary>
    /// IEnvoyServiceFactory export with ImmediateBind set through a one-element bool array.
    /// ProvidedInterface has two elements: the first is a single comma-joined string listing
    /// several interface and type names, and the second names IBindOnTargetedService. It binds to
    /// the keyword CCodeMocForCCode.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cv(ComposablePartDefinition  partDef) {
        // Create4 counts four metadata pairs: provided interfaces, binding keywords, ImmediateBind
        // and the type identity.
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "ProvidedInterface", new string[] {@"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, 
            "BindsToKeywords", new string[] {@"CCodeMocForCCode"}, 
            "ImmediateBind", new bool[] {true}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 33554624))
        };
    }
    /// <summary>
    /// Identical to cv except for BindsToKeywords, which here is CCodeMocForCLibraryComponent, the
    /// keyword bw uses as StaticBindingKeywords, and for Accessors 33554625. Any change to the
    /// ProvidedInterface text in one of the two should be mirrored in the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cw(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", StandardDictionaryGeneratorStub.Create4(
            "ProvidedInterface", new string[] {@"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, 
            "BindsToKeywords", new string[] {@"CCodeMocForCLibraryComponent"}, 
            "ImmediateBind", new bool[] {true}, 
            "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 33554625))
        };
    }
    /// <summary>
    /// Describes an IStringResourceProvider export whose ResourceDictionary metadata names the
    /// resource set it serves. Importers can choose among providers by that string without creating
    /// the part.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cx(ComposablePartDefinition  partDef) {
        return new ExportDefinition[] {
            CachingStub0.CreateExportDefinition(partDef, StandardDictionaryGeneratorStub.Create3(
            "ContractName", @"NationalInstruments.CommonModel.IStringResourceProvider", 
            "Metadata", StandardDictionaryGeneratorStub.Create2(
            "ResourceDictionary", @"NationalInstruments.Restricted.CCode.Build.Dfir", 
            "ExportTypeIdentity", @"NationalInstruments.CommonModel.IStringResourceProvider"), 
            "Accessors", 33554628))
        };
    }
}
