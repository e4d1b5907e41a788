/*
 * Builds import definitions for composable parts using the System.ComponentModel.Composition
 * primitives. Each method takes a part definition and returns a new array of ImportDefinition
 * objects. Each import is made by passing the part and a string-keyed settings object to
 * CachingStub0.CreateImportDefinition. That object gives the contract name, the required type
 * identity and a pair of integer accessors. No state is shared, so the methods can be called in
 * any order and each call builds its result again.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Diagnostics.CodeAnalysis;
internal static class ImportsDefinitions0
{
    /// <summary>
    /// Returns one import of the ICompositionHost contract. The contract name and the required type
    /// identity are given the same string. The accessor pair is passed through as it stands and is
    /// not read here.
    /// </summary>
    internal static IEnumerable<ImportDefinition> eh(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663687,
                        100663688
                    }))};
    }

    /// <summary>
    /// Same contents as eh, with the same contract and accessor pair. The caller still gets its own
    /// array.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ei(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663687,
                        100663688
                    }))};
    }

    /// <summary>
    /// Same contents as eh. Changing the contract or accessors here changes only this member,
    /// because no value is shared between the methods.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ej(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663687,
                        100663688
                    }))};
    }

    /// <summary>
    /// Same contents as eh, built again on every call.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ek(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663687,
                        100663688
                    }))};
    }

    /// <summary>
    /// Same contents as eh. This is the last member with the shared accessor pair.
    /// </summary>
    internal static IEnumerable<ImportDefinition> el(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663687,
                        100663688
                    }))};
    }

    /// <summary>
    /// Returns two imports. The first is the ICompositionHost contract with an accessor pair that
    /// differs from the other members. The second is IControlReferenceProxyFactory, and it adds
    /// metadata requirements and a cardinality.
    /// </summary>
    internal static IEnumerable<ImportDefinition> em(ComposablePartDefinition partDefinition)
    {
        // RequiredMetadataKeys and RequiredMetadataTypes pair up by position. For example,
        // "QualifiedName" at index 1 matches "string" at index 1, so both arrays must keep the
        // same length and order. ZeroOrMore cardinality lets this import take no exports or many,
        // while the first import sets no cardinality here.
        return new ImportDefinition[] {CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new int[] {
                        100663736,
                        100663737
                    })), CachingStub0.CreateImportDefinition(partDefinition, (global::System.Collections.Generic.IDictionary<string, object>)StandardDictionaryGeneratorStub.g("ContractName", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "RequiredTypeIdentity", "NationalInstruments.PanelRuntime.IControlReferenceProxyFactory", "RequiredMetadataKeys", new string[] {
                        "ControlType",
                        "QualifiedName",
                        "UniqueIdentifier"
                    }, "RequiredMetadataTypes", new string[] {
                        "string",
                        "string",
                        "string"
                    }, "Cardinality", (object)ImportCardinality.ZeroOrMore, "Accessors", new int[] {
                        100663738,
                        100663739
                    }))};
    }
}
