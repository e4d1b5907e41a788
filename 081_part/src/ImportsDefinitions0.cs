/*
 * Builds composition import definitions for a given part definition, one definition per method.
 * Each method puts a contract name, a required type identity and accessor data into a key/value
 * dictionary, passes it with the part definition to CachingStub0.CreateImportDefinition, and
 * returns a one-element array. In every method the contract name and the required type identity
 * are the same string. The accessor data takes one of two forms: a pair of consecutive integers,
 * or a dictionary keyed "0" and "1" whose entries each hold a MetadataToken and the Location,
 * TimeStamp and FullName of an assembly. The methods keep no state, so call order does not matter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
/// <summary>
/// Contains only static methods and no fields; every call allocates its own dictionaries and array.
/// </summary>
internal static class ImportsDefinitions0
{
        /// <summary>
        /// Imports ICompositionHost with two accessor integers. ar, at, au and av pass exactly the
        /// same inputs, so each of them yields a separate definition built from identical data.
        /// </summary>
        internal static IEnumerable<ImportDefinition> aq(ComposablePartDefinition partDefinition)
        {
            // Create3 takes its pairs in order: ContractName, RequiredTypeIdentity, then the
            // Accessors int array.
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663310, 100663311}))};
        }

        /// <summary>
        /// Same inputs as aq; editing the accessor pair here leaves the other copies unchanged.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ar(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663310, 100663311}))};
        }

        internal static IEnumerable<ImportDefinition> at(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663310, 100663311}))};
        }

        internal static IEnumerable<ImportDefinition> au(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663310, 100663311}))};
        }

        internal static IEnumerable<ImportDefinition> av(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663310, 100663311}))};
        }

        /// <summary>
        /// Imports IDocumentManager, the only contract here other than ICompositionHost and
        /// IProvideSettings, with its own pair of accessor integers.
        /// </summary>
        internal static IEnumerable<ImportDefinition> aw(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Shell.IDocumentManager", "RequiredTypeIdentity", "NationalInstruments.Shell.IDocumentManager", "Accessors", new [] {100663347, 100663348}))};
        }

        /// <summary>
        /// Here Accessors holds a nested dictionary instead of an int array, so the same key
        /// carries two different value types across this class.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ax(ComposablePartDefinition partDefinition)
        {
            // Both entries repeat the same assembly Location, TimeStamp and FullName, and their
            // MetadataToken values differ by one.
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100679153, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100679154, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }

        /// <summary>
        /// The only import with a Cardinality entry. ZeroOrMore lets it bind to any number of
        /// IProvideSettings exports, including none, so composition does not fail when no settings
        /// provider is present.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ay(ComposablePartDefinition partDefinition)
        {
            // Create4 is needed because Cardinality adds a fourth pair between
            // RequiredTypeIdentity and Accessors.
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create4("ContractName", "NationalInstruments.Core.IProvideSettings", "RequiredTypeIdentity", "NationalInstruments.Core.IProvideSettings", "Cardinality", (object)ImportCardinality.ZeroOrMore, "Accessors", new [] {100663384, 100663385}))};
        }

        /// <summary>
        /// Same nested accessor form as ax, but with different MetadataToken values against the
        /// same assembly description.
        /// </summary>
        internal static IEnumerable<ImportDefinition> az(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100677909, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100677910, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }

        /// <summary>
        /// Back to the int-pair accessor form for ICompositionHost, with a pair not used elsewhere
        /// in this class.
        /// </summary>
        internal static IEnumerable<ImportDefinition> ba(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", new [] {100663503, 100663504}))};
        }

        /// <summary>
        /// Builds exactly the same nested accessor data as ax, token for token, so the two must be
        /// edited together to stay alike.
        /// </summary>
        internal static IEnumerable<ImportDefinition> bb(ComposablePartDefinition partDefinition)
        {
            return new [] {CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.Create2("0", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100679153, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.Create2("MetadataToken", (object)100679154, "Assembly", StandardDictionaryGeneratorStub.Create3("Location", "C:\\agent\\w\\1\\s\\Binaries\\WPF\\Assemblies\\Distribution\\NationalInstruments.PlatformFramework.dll", "TimeStamp", (object)636887097418743030L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))};
        }
}
