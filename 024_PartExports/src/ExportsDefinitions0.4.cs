/*
 * Builds, for one composable part definition, the MEF export definitions of a run of
 * signal-processing nodes. Each of the 22 methods returns a new two-element array made by two
 * calls to CachingStub0.CreateExportDefinition, and both calls get the same partDefinition. The
 * first entry exports under the Node contract, with an OverloadGroup and an ExportTypeIdentity
 * that is the plain Node type name. The second entry exports a method under the XML parser factory
 * method contract, matched by one XML local name and one XML namespace. The methods share no state
 * and need no call order, since each one only assembles literals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{    
    /// <summary>
    /// Pairs the Single Tone Measurements overload group with the XML local name
    /// ToneMeasurementsSingleToneMultipleChannel. Its Accessors values, 33554507 and 100663876, are
    /// the lowest in this run; each later method raises the first by one and the second by eight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xg(ComposablePartDefinition partDefinition)
    {
        // The Node export comes first and the parser factory export second. Only the second entry
        // adds MembertType set to MemberTypes.Method, so only that export is described as a method
        // rather than a type.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Single Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554507)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsSingleToneMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663876))
        };
    }
    
    /// <summary>
    /// Puts ToneMeasurementsMultipleToneSingleChannel in the Multiple Tone Measurements group even
    /// though its name says single channel; the group comes from the literal here, not from the
    /// local name. Its values 33554508 and 100663884 are one and eight above those of xg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xh(ComposablePartDefinition partDefinition)
    {
        // Each call builds a new array and new metadata arguments, so no two calls return the same
        // array instance.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554508)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663884))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsMultipleToneMultipleChannel in the Multiple Tone Measurements group.
    /// Worked through from xg, two steps on: 33554507 + 2 = 33554509 and 100663876 + 2 × 8 =
    /// 100663892, which matches the literals below.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xi(ComposablePartDefinition partDefinition)
    {
        // The parser entry's ExportTypeIdentity is the node type name followed by a parameter list
        // holding IElementCreateInfo. The Node entry's identity is only the bare Node type name,
        // so the two entries never share an identity string.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554509)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663892))
        };
    }
    
    /// <summary>
    /// Starts the CDB variants with ToneMeasurementsSingleToneSingleChannelCDB in the Single Tone
    /// Measurements group. The CDB suffix appears in both the local name and the parser's type
    /// identity, and a rename has to change both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xj(ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and XmlNamespace are passed as one-element string arrays, not as plain
        // strings, here and in every other method of this file.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Single Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554510)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsSingleToneSingleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663900))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsSingleToneMultipleChannelCDB, the third and last Single Tone
    /// Measurements entry here, with values 33554511 and 100663908.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xk(ComposablePartDefinition partDefinition)
    {
        // The namespace literal is the same in all 22 parser entries, so only XmlLocalName tells
        // these exports apart within that namespace.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Single Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554511)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsSingleToneMultipleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsSingleToneMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663908))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsMultipleToneSingleChannelCDB in the Multiple Tone Measurements group
    /// with values 33554512 and 100663916. The second value is 100663876 + 5 × 8, five methods
    /// after xg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xl(ComposablePartDefinition partDefinition)
    {
        // Inside each entry the keys come before their values, in the order ContractName,
        // Metadata, then Accessors, and the parser entry adds MembertType before Accessors. Keep
        // this layout when adding an entry.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554512)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneSingleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663916))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsMultipleToneMultipleChannelCDB, the CDB counterpart of xi, in the
    /// same Multiple Tone Measurements group, with values 33554513 and 100663924.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xm(ComposablePartDefinition partDefinition)
    {
        // The OverloadGroup string must match the group text used by the sibling methods character
        // for character, or this node falls into a group of its own.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554513)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneMultipleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663924))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsMultipleToneMultipleChannelMultipleSpecs in the Multiple Tone
    /// Measurements group. The MultipleSpecs suffix is carried into the parser's type identity, and
    /// the values are 33554514 and 100663932.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xn(ComposablePartDefinition partDefinition)
    {
        // The Node entry's metadata has two pairs, OverloadGroup and ExportTypeIdentity. The
        // parser entry's metadata has three, because it also needs XmlLocalName and XmlNamespace.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554514)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneMultipleChannelMultipleSpecs"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663932))
        };
    }
    
    /// <summary>
    /// Exports ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB, the last of the six
    /// Multiple Tone Measurements methods, with values 33554515 and 100663940.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xo(ComposablePartDefinition partDefinition)
    {
        // The partDefinition parameter is not checked here. It is handed straight to both
        // CreateExportDefinition calls, so whatever that helper does with it applies to both
        // entries alike.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Multiple Tone Measurements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554515)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ToneMeasurementsMultipleToneMultipleChannelMultipleSpecsCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663940))
        };
    }
    
    /// <summary>
    /// Opens the nine FFT Spectrum Mag-Phase Single-Shot methods with
    /// FFTSpectrumMagPhaseSingleShotDBL. Its values are 33554516 and 100663948, which is 100663876
    /// + 9 × 8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xp(ComposablePartDefinition partDefinition)
    {
        // Every Node entry in this file uses the same ContractName and ExportTypeIdentity, so the
        // OverloadGroup value and the Accessors value are the only metadata that differ between
        // them.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554516)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotDBL"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663948))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotDBLArray in the Single-Shot group, the array form of
    /// xp, with values 33554517 and 100663956.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xq(ComposablePartDefinition partDefinition)
    {
        // Both entries are created eagerly inside the array initializer, so calling this method
        // runs CreateExportDefinition twice even if the caller enumerates only the first element.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554517)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663956))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotCDBArray in the Single-Shot group, with values 33554518
    /// and 100663964.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xr(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554518)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663964))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShot2DDBLArray in the Single-Shot group. The 2D marker sits
    /// between SingleShot and the element type, both in the local name and in the type identity,
    /// and the values are 33554519 and 100663972.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xs(ComposablePartDefinition partDefinition)
    {
        // The declared return type is IEnumerable, but the object returned is an array of length
        // two, so callers that cast it back to an array get exactly two elements.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554519)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShot2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShot2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663972))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShot2DCDBArray in the Single-Shot group, the CDB
    /// counterpart of xs, with values 33554520 and 100663980.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xt(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554520)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShot2DCDBArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShot2DCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663980))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotSingleChannel in the Single-Shot group, with values
    /// 33554521 and 100663988. The first value is 33554507 + 14, fourteen methods after xg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xu(ComposablePartDefinition partDefinition)
    {
        // Changing either Accessors literal on its own breaks the one-and-eight step pattern that
        // runs through the neighbouring methods, so both literals must be kept in step with the
        // method's place in the run.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554521)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663988))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotMultipleChannel in the Single-Shot group, with values
    /// 33554522 and 100663996.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xv(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554522)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100663996))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotSingleChannelCDB in the Single-Shot group. Here the
    /// second value crosses into 100664004, which is 100663996 + 8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xw(ComposablePartDefinition partDefinition)
    {
        // The MembertType key is spelled as it is here in every parser entry, and whatever reads
        // the metadata looks it up by this exact string, so the key text has to stay the same
        // across all entries.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554523)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotSingleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664004))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseSingleShotMultipleChannelCDB, the ninth and last Single-Shot
    /// method, with values 33554524 and 100664012.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xx(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Single-Shot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554524)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseSingleShotMultipleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseSingleShotMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664012))
        };
    }
    
    /// <summary>
    /// Opens the four FFT Spectrum Mag-Phase Continuous methods with
    /// FFTSpectrumMagPhaseContinuousSingleChannel, with values 33554525 and 100664020.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xy(ComposablePartDefinition partDefinition)
    {
        // Only the group text and the local name separate this method from its Single-Shot
        // counterpart xu; the contract names, the namespace and the entry layout are the same.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554525)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseContinuousSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664020))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseContinuousMultipleChannel in the Continuous group, with values
    /// 33554526 and 100664028.
    /// </summary>
    internal static IEnumerable<ExportDefinition> xz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554526)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseContinuousMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664028))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseContinuousSingleChannelCDB in the Continuous group, with values
    /// 33554527 and 100664036, which is 100663876 + 20 × 8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ya(ComposablePartDefinition partDefinition)
    {
        // As in the other methods, the parser entry's type identity ends with the same parameter
        // list holding IElementCreateInfo, so every node type listed here is expected to take that
        // single argument.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554527)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseContinuousSingleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousSingleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664036))
        };
    }
    
    /// <summary>
    /// Exports FFTSpectrumMagPhaseContinuousMultipleChannelCDB, the last method in the run, with
    /// the highest values, 33554528 and 100664044. A method added after it would continue with
    /// 33554529 and 100664052 if it kept the same steps.
    /// </summary>
    internal static IEnumerable<ExportDefinition> yb(ComposablePartDefinition partDefinition)
    {
        // The two array elements are separated by a comma inside the initializer, and there is no
        // trailing element, so the returned sequence has a length of exactly two.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554528)), 
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FFTSpectrumMagPhaseContinuousMultipleChannelCDB"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FFTSpectrumMagPhaseContinuousMultipleChannelCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100664044))
        };
    }
}
