/*
 * Builds, for twenty-four node types, the pair of export definitions each type contributes, with
 * one static method per type that takes the part definition it is asked about. Every method passes
 * that same part definition to CachingStub0.CreateExportDefinition twice and returns the two
 * results in a fresh array. The first result is an export under the SourceModel Node contract, and
 * the second is an export under the XmlParserFactoryMethod contract, which carries the XML element
 * name and namespace the type is read from. The methods share no state and need no particular call
 * order, and every call allocates a new two-element array.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

// This partial class is to maintain the list of MEF exports defined in this assembly.
// Each export provides a list of ExportDefinition instances that describe the contract name
// and meta-data associated with the export.
internal static partial class ExportsDefinitions0
{
    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPeriodicRandomDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // The first entry exports the type under the Node contract, with overload group "<None>"
        // and an identity equal to the contract name itself. The second exports a factory under
        // the XML parser contract and is tagged with MemberTypes.Method. The XmlLocalName is the
        // type name without its trailing "Node", so NoiseGeneratorPeriodicRandomDBLNode is matched
        // by the element NoiseGeneratorPeriodicRandomDBL. The two Accessors literals here,
        // 33554460 and 100663500, begin two sequences that the methods below continue.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554460)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorPeriodicRandomDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663500))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaArrayNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorGammaArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // From one method to the next, the first Accessors value rises by one and the second by
        // eight. Here 33554460 becomes 33554461 and 100663500 becomes 100663508. Both are literals
        // written into each call rather than computed, so moving a method elsewhere in the class
        // leaves its values unchanged. The element name for this type is NoiseGeneratorGammaArray.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554461)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorGammaArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663508))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorGammaDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and XmlNamespace are each passed as a one-element string array, while
        // OverloadGroup and ExportTypeIdentity are plain strings. Any edit must keep that shape,
        // because only the array form appears in the parser entries. For the Gamma double node the
        // single local name is NoiseGeneratorGammaDBL, and the Accessors values are 33554462 and
        // 100663516.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554462)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorGammaDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663516))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaWaveformNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorGammaWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // The second entry's ExportTypeIdentity is the full type name followed by a parameter list
        // holding IElementCreateInfo. Together with MemberTypes.Method, this separates it from the
        // first entry, whose identity is only the Node contract name. For the Gamma waveform node
        // that string ends in NoiseGeneratorGammaWaveformNode(…IElementCreateInfo), and the
        // element name is NoiseGeneratorGammaWaveform.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554463)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorGammaWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGammaWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663524))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonArrayNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorHaltonArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // OverloadGroup is "<None>" in the first entry of every method here. The first entries
        // differ from each other only in their Accessors literal, which is 33554464 for this
        // Halton array node. The parser entry uses 100663532 and the element name
        // NoiseGeneratorHaltonArray.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554464)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorHaltonArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663532))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorHaltonDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // Position 0 of the returned array is the Node export and position 1 is the XML parser
        // export. The layout is the same for every type, so reading the result by index gives the
        // same meaning whichever method produced it. For the Halton double node these two entries
        // carry Accessors 33554465 and 100663540.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554465)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorHaltonDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663540))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonWaveformNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorHaltonWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // A check of both sequences: this is the seventh method, so its first value is 33554460 +
        // 6 = 33554466 and its second is 100663500 + 6 × 8 = 100663548. Both match the literals
        // below. The element name NoiseGeneratorHaltonWaveform again drops only the "Node" suffix
        // from the type name.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554466)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorHaltonWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663548))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerArrayNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorRichtmeyerArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // The parser entry passes four alternating names and values to e: ContractName, Metadata,
        // MembertType and Accessors. The Node entry passes three to d and has no member-type name.
        // The nested metadata also goes through different calls, c for the Node entry and d for
        // the parser entry, so the two shapes are not interchangeable when copying lines. Values
        // here: element NoiseGeneratorRichtmeyerArray, Accessors 33554467 and 100663556.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554467)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorRichtmeyerArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663556))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorRichtmeyerDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // Between methods, only the type names and the two Accessors literals change. The contract
        // names, the namespace string, the overload group and the member type are identical in all
        // twenty-four. To add a type, copy a method and change the method name, the element name,
        // the ExportTypeIdentity string and both literals. For the Richtmeyer double node those
        // literals are 33554468 and 100663564.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554468)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorRichtmeyerDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663564))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerWaveformNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorRichtmeyerWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // The parser entry's ExportTypeIdentity names NoiseGeneratorRichtmeyerWaveformNode with
        // its namespace prefix, while XmlLocalName omits both the prefix and the "Node" suffix.
        // Nothing here checks one string against the other, so a typo in either would go unnoticed
        // at this point. Accessors for this type are 33554469 and 100663572.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554469)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorRichtmeyerWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663572))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFWaveformNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorInverseFWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // Method order here is neither alphabetical nor uniform by suffix. The InverseF methods
        // run Waveform, Array, DBL, whereas the Gamma, Halton and Richtmeyer methods run Array,
        // DBL, Waveform. The Accessors sequence follows method order, not name, so this waveform
        // node gets 33554470 and 100663580.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554470)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorInverseFWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663580))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFArrayNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorInverseFArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // XML element names are case-sensitive, so NoiseGeneratorInverseFArray must keep the
        // capital F and the exact casing of the type name. Otherwise the element no longer matches
        // the name given here. Accessors values are 33554471 and 100663588, one and eight past the
        // waveform method above.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554471)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorInverseFArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663588))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorInverseFDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // Each XmlLocalName and XmlNamespace array in these methods holds exactly one entry, so
        // each type is tied to a single element name. For the InverseF double node that name is
        // NoiseGeneratorInverseFDBL, and the Accessors literals are 33554472 and 100663596.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554472)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorInverseFDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663596))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorUniformDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorUniformDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // The uniform noise node has only a DBL method, with no Array or Waveform counterpart
        // among these methods. The Gaussian method that follows is likewise DBL-only. Here the
        // element name is NoiseGeneratorUniformDBL and the Accessors values are 33554473 and
        // 100663604.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554473)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorUniformDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorUniformDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663604))
        };
    }

    // NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianDBLNode
    internal static IEnumerable<ExportDefinition> GetNoiseGeneratorGaussianDBLNodeExports(ComposablePartDefinition partDefinition)
    {
        // This is the last NoiseGenerator method. The PatternGenerator methods that follow
        // continue both Accessors sequences without a gap, so this method's 33554474 and 100663612
        // are followed directly by 33554475 and 100663620. The element name here is
        // NoiseGeneratorGaussianDBL.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554474)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NoiseGeneratorGaussianDBL" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663612))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorSineArrayNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorSineArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // The pattern generator methods change the name prefix from NoiseGenerator to
        // PatternGenerator. They keep the same Analysis.SourceModel namespace in
        // ExportTypeIdentity, the same two contracts and the same XML namespace string, so only
        // the names tell the two families apart. The sine array node uses 33554475 and 100663620.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554475)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorSineArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorSineArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663620))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorSineWaveformNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorSineWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // Pattern generator types come in Array and Waveform pairs with no DBL variant. Sine,
        // Triangle, Pulse and Chirp each have both, while Impulse, last in the class, has only an
        // Array method. This sine waveform node uses element PatternGeneratorSineWaveform and
        // Accessors 33554476 and 100663628.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554476)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorSineWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorSineWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663628))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleArrayNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorTriangleArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // A worked check: the triangle array method is eighteenth, so its values are 33554460 + 17
        // = 33554477 and 100663500 + 17 × 8 = 100663636. The element name
        // PatternGeneratorTriangleArray is again the type name less its "Node" suffix.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554477)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorTriangleArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663636))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleWaveformNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorTriangleWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // Replacing an element of the returned array does not affect later calls, because the
        // array is created anew on each call. Whether the ExportDefinition objects inside it are
        // shared depends on CreateExportDefinition. This triangle waveform node uses Accessors
        // 33554478 and 100663644.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554478)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorTriangleWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663644))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseArrayNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorPulseArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // The declared return type is IEnumerable<ExportDefinition>, so callers see only an
        // enumeration. The enumeration is backed by a two-element array, yielding the Node export
        // and then the parser export. The pulse array node's values are
        // PatternGeneratorPulseArray, 33554479 and 100663652.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554479)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorPulseArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663652))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseWaveformNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorPulseWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // The Node entry's identity is the contract name itself rather than the pulse type. Apart
        // from the part definition passed in, this entry differs from the other methods' Node
        // entries only in its Accessors value, 33554480. The type appears by name only in the
        // parser entry, whose Accessors value is 100663660.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554480)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorPulseWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663660))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpArrayNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorChirpArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // The chirp array node follows the same two-entry layout as the rest. Its element name is
        // PatternGeneratorChirpArray, and its ExportTypeIdentity is the chirp array type name with
        // an IElementCreateInfo parameter. Its Accessors values are 33554481 and 100663668,
        // continuing both sequences by one and by eight.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554481)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorChirpArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663668))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpWaveformNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorChirpWaveformNodeExports(ComposablePartDefinition partDefinition)
    {
        // The chirp waveform node completes the chirp pair. Its element name is
        // PatternGeneratorChirpWaveform, and its Accessors literals are 33554482 and 100663676,
        // one and eight past the chirp array method just above.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554482)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorChirpWaveform" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663676))
        };
    }

    // NationalInstruments.Analysis.SourceModel.PatternGeneratorImpulseArrayNode
    internal static IEnumerable<ExportDefinition> GetPatternGeneratorImpulseArrayNodeExports(ComposablePartDefinition partDefinition)
    {
        // This is the last method and the only pattern generator with an Array method but no
        // Waveform method. Its Accessors values, 33554483 and 100663684, end both sequences, whose
        // next terms would be 33554484 and 100663692. The element name is
        // PatternGeneratorImpulseArray.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "<None>", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554483)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PatternGeneratorImpulseArray" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.PatternGeneratorImpulseArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663684))
        };
    }
}
