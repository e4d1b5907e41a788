/*
 * Builds import definitions for composable parts that each need one import of a shared
 * composition-host contract. Each of the seventeen two-letter methods wraps one call to
 * CachingStub0.CreateImportDefinition in a one-element array. That call pairs the caller's part
 * definition with one of seventeen hex-suffixed metadata properties. Every one of those properties
 * returns CompositionHostImportMetadata, so all seventeen imports carry the same contract name,
 * required type identity and accessor table. That metadata is re-evaluated on each property read,
 * as nested dictionaries: the contract, two accessor entries, and the assembly description inside
 * each accessor.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ImportsDefinitions0
{
    /// <summary>
    /// Used twice in CompositionHostImportMetadata, as both ContractName and RequiredTypeIdentity.
    /// Changing this one constant changes the contract of all seventeen imports at once.
    /// </summary>
    private const string CompositionHostContractName = "NationalInstruments.Composition.ICompositionHost";

    /// <summary>
    /// Returns an array with exactly one import. The part definition passes straight through, and
    /// the metadata comes from the property ending in 8907d6d1..., which yields the shared
    /// composition-host metadata.
    /// </summary>
    internal static IEnumerable<ImportDefinition> ji(ComposablePartDefinition partDefinition)
    {
        // The array initializer runs CreateImportDefinition eagerly, when ji is called, rather
        // than lazily when a caller enumerates the result. Callers enumerating it always see a
        // single element.
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary8907d6d12b124fc2b2c472efbfba89d3
            ),
        };
    }

    /// <summary>
    /// Same shape as ji, with metadata from the 0e15cc3a... property, which also returns
    /// CompositionHostImportMetadata. The imports from ji and jj differ only by the part definition
    /// the caller passes.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jj(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary0e15cc3af32b4d268602c13460f41694
            ),
        };
    }

    /// <summary>
    /// Like every method from ji to jy, this reads its own alias property, here the one ending in
    /// 260064d0..., and so gets the same shared metadata.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jk(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary260064d04bff4c95a3be44aff4f35519
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jl(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionaryb820c5c2717d415c8c0e20fcf8a57e1d
            ),
        };
    }

    /// <summary>
    /// One import for partDefinition; the cbea7739... property it reads is used by no other method.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jm(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarycbea77398e0b4f0aaff6ca429714ecf9
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jn(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarydba85587de9f4ed19b78b7e06b238ba2
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jo(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary37dbf43097974e64a50e1e8b8f01ee7f
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jp(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarya12aa1d74c2a4841897ceef0b458c486
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jq(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarye1b6df8ba12549a080dd8c626d0f3349
            ),
        };
    }

    /// <summary>
    /// Builds one import from the 23610cd5... alias. Each call of jr reads the property again, so
    /// the metadata dictionaries are rebuilt for every import it creates.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jr(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary23610cd597e04dc1971d2c8fc7a0a0b8
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> js(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary1dc5828e4f49484ba852d398e5c1bd2e
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jt(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarydcdf1491ad08429a943c356feeea1aa3
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> ju(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary68b9eff40b8f40ae936ed821f3ec07c6
            ),
        };
    }

    /// <summary>
    /// One import per call, with metadata from the 87e73171... alias of the shared composition-host
    /// metadata.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jv(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary87e731714ed64c7ea8debfea7e02cbb2
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jw(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary85c2c2e2913d439db7d4dff9fce5cb0f
            ),
        };
    }

    internal static IEnumerable<ImportDefinition> jx(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary89af106c4bbd4584b86bb84199e82418
            ),
        };
    }

    /// <summary>
    /// Last of the seventeen builders. It reads the a01e4e9f... alias and returns a one-element
    /// array like the others.
    /// </summary>
    internal static IEnumerable<ImportDefinition> jy(ComposablePartDefinition partDefinition)
    {
        return new ImportDefinition[]
        {
            CachingStub0.CreateImportDefinition
            (
                partDefinition,
                ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarya01e4e9f5d4b4d48a68f9e881430bc45
            ),
        };
    }

    /// <summary>
    /// The assembly description placed in each accessor entry holds three pairs: its load Location,
    /// a TimeStamp stored as a long, and its FullName with version, culture and public key token.
    /// The pairs are passed to StandardDictionaryGeneratorStub.d in that order.
    /// </summary>
    private static IDictionary<string, object> PanelRuntimeAssembly
    {
        get
        {
            // The explicit object cast boxes the long literal so it travels as an object value
            // beside the two strings. This code passes the number as-is and does nothing else with
            // it.
            return StandardDictionaryGeneratorStub.d(
                "Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2\\objects\\meas_satellite-de\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PanelRuntime.DLL",
                "TimeStamp", (object)636728962361309598L,
                "FullName", "NationalInstruments.PanelRuntime, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d");
        }
    }

    /// <summary>
    /// Pairs a metadata token with the assembly description. CompositionHostImportMetadata calls
    /// this with 100663687 and 100663688. The two differ by one, so accessor entries "0" and "1"
    /// carry consecutive tokens within the same assembly.
    /// </summary>
    private static IDictionary<string, object> PanelRuntimeAccessor(int metadataToken)
    {
        // PanelRuntimeAssembly is a getter with no backing field, so each accessor call evaluates
        // the assembly description again rather than sharing one stored instance.
        return StandardDictionaryGeneratorStub.c("MetadataToken", (object)metadataToken, "Assembly", PanelRuntimeAssembly);
    }

    /// <summary>
    /// Gives every hex-suffixed property below its value. It caches nothing, so each read re-runs
    /// all the nested dictionary calls: one for the contract, one for the accessor table, and for
    /// each accessor one plus another for its assembly.
    /// </summary>
    private static IDictionary<string, object> CompositionHostImportMetadata
    {
        get
        {
            // ContractName and RequiredTypeIdentity get the same constant. Accessors is itself a
            // dictionary keyed by the strings "0" and "1", and each key maps to a
            // token-plus-assembly dictionary from PanelRuntimeAccessor.
            return StandardDictionaryGeneratorStub.d(
                "ContractName", CompositionHostContractName,
                "RequiredTypeIdentity", CompositionHostContractName,
                "Accessors", StandardDictionaryGeneratorStub.c(
                    "0", PanelRuntimeAccessor(100663687),
                    "1", PanelRuntimeAccessor(100663688)));
        }
    }

    /// <summary>
    /// This and each later property is only an alias of CompositionHostImportMetadata, and each is
    /// read by exactly one of ji through jy. Giving one alias different metadata would change only
    /// the import of its paired method.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary8907d6d12b124fc2b2c472efbfba89d3
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    /// <summary>
    /// Read only by jj.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary0e15cc3af32b4d268602c13460f41694
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary260064d04bff4c95a3be44aff4f35519
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionaryb820c5c2717d415c8c0e20fcf8a57e1d
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarycbea77398e0b4f0aaff6ca429714ecf9
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarydba85587de9f4ed19b78b7e06b238ba2
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    /// <summary>
    /// Read only by jo; it returns the shared metadata unchanged.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary37dbf43097974e64a50e1e8b8f01ee7f
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarya12aa1d74c2a4841897ceef0b458c486
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    /// <summary>
    /// Read only by jq; replacing this getter body alters jq's import alone.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarye1b6df8ba12549a080dd8c626d0f3349
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary23610cd597e04dc1971d2c8fc7a0a0b8
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary1dc5828e4f49484ba852d398e5c1bd2e
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarydcdf1491ad08429a943c356feeea1aa3
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    /// <summary>
    /// Read only by ju, which wraps the result into its single import definition.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary68b9eff40b8f40ae936ed821f3ec07c6
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary87e731714ed64c7ea8debfea7e02cbb2
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary85c2c2e2913d439db7d4dff9fce5cb0f
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionary89af106c4bbd4584b86bb84199e82418
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }

    /// <summary>
    /// Last alias, read only by jy. Like the others, it adds nothing to the shared composition-host
    /// metadata.
    /// </summary>
    private static IDictionary<string, object> ContractNameAndRequiredTypeParameterDefinitionMetadataDictionarya01e4e9f5d4b4d48a68f9e881430bc45
    {
        get
        {
            return CompositionHostImportMetadata;
        }
    }
}
