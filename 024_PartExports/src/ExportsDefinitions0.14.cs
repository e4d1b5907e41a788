internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns the two export definitions for the node whose XmlLocalName is
    /// HistogramContinuousDBLArrayMultipleChannel. Each call allocates a fresh array, so calls
    /// share no state with each other or with the other methods of this class. It is the only
    /// method in this file with the HistogramContinuous OverloadGroup.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Both entries receive the same partDefinition, so they describe exports of one part. The
        // first uses contract name NationalInstruments.SourceModel.Node, and its metadata's
        // ExportTypeIdentity repeats that contract name. The second uses the
        // XmlParserFactoryMethod contract, and its ExportTypeIdentity names the node type followed
        // by an IElementCreateInfo parameter. The result is an array rather than a lazy sequence,
        // so both definitions are built when the method runs, not when the caller enumerates them.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Math:Statistics:HistogramContinuous", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554845)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"HistogramContinuousDBLArrayMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLArrayMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666580)) };
    }

    /// <summary>
    /// Returns the export pair for the Butterworth lowpass node read under the XmlLocalName
    /// ButterworthLowpassFilterDBLArray. It is the first of four consecutive methods here that
    /// share one OverloadGroup string.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aki(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The OverloadGroup value is the same literal in aki, akj, akk and akl. Those four node
        // exports differ only in their Accessors numbers and their XML mapping. The XmlLocalName
        // equals the ExportTypeIdentity type name without its Node suffix:
        // ButterworthLowpassFilterDBLArray pairs with ButterworthLowpassFilterDBLArrayNode.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554846)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthLowpassFilterDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666588)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional array variant of the Butterworth lowpass node,
    /// read under the XmlLocalName ButterworthLowpassFilter2DDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors values step between neighbouring methods. The node export's value here is
        // 33554847, one more than in aki. The parser export's value is 100666596, eight more than
        // aki's 100666588. The XmlNamespace array holds the same single namespace string as in
        // every method of this file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554847)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthLowpassFilter2DDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666596)) };
    }

    /// <summary>
    /// Returns the export pair for the single-channel variant of the Butterworth lowpass node,
    /// XmlLocalName ButterworthLowpassFilterSingleChannel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Compared with akj, only the Accessors numbers (33554848 and 100666604), the XmlLocalName
        // and the type named in ExportTypeIdentity change. The contract names, the keys and the
        // MemberTypes.Method entry are the same literal values in each method.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554848)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthLowpassFilterSingleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666604)) };
    }

    /// <summary>
    /// Returns the export pair for the multiple-channel variant, the last of the four Butterworth
    /// lowpass methods in this file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and XmlNamespace are each passed as a one-element string array. The other
        // metadata values are single strings or boxed numbers. So these two keys carry arrays even
        // though each holds one name here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Lowpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554849)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthLowpassFilterMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthLowpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666612)) };
    }

    /// <summary>
    /// Starts the Butterworth highpass group, returning the exports for the one-dimensional
    /// double-array variant read under ButterworthHighpassFilterDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The OverloadGroup switches to the highpass string here. Methods akm through akp form a
        // second group of four, laid out like the lowpass group: DBLArray, 2DDBLArray,
        // SingleChannel, MultipleChannel. The node Accessors value 33554850 directly follows akl's
        // 33554849.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554850)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthHighpassFilterDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666620)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional highpass variant, XmlLocalName
    /// ButterworthHighpassFilter2DDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The key spelled MembertType is passed exactly as written, with the boxed value
        // System.Reflection.MemberTypes.Method. In every method here it appears only in the parser
        // export's outer argument list, never in the node export's.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554851)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthHighpassFilter2DDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666628)) };
    }

    /// <summary>
    /// Returns the exports for the single-channel highpass variant, XmlLocalName
    /// ButterworthHighpassFilterSingleChannel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ako(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The (object) casts box the integer Accessors values and the enum, so they sit in the
        // same argument list as the string keys and string values. Here the node export's number
        // is 33554852 and the parser export's is 100666636.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554852)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthHighpassFilterSingleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666636)) };
    }

    /// <summary>
    /// Returns the exports for the multiple-channel highpass variant, closing the highpass group.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // As in every method here, the node export comes first and the parser export second in the
        // returned array. A caller that enumerates the result sees them in that order.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Highpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554853)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthHighpassFilterMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthHighpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666644)) };
    }

    /// <summary>
    /// Opens the Butterworth bandpass group with the one-dimensional double-array variant,
    /// XmlLocalName ButterworthBandpassFilterDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Methods akq through akt share the bandpass OverloadGroup. Worked check of the parser
        // numbering: akh's 100666580 plus 8 for each of the nine methods since then gives
        // 100666652, the value used here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554854)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandpassFilterDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666652)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional bandpass variant, XmlLocalName
    /// ButterworthBandpassFilter2DDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the Accessors numbers 33554855 and 100666660 and the two-dimensional names set this
        // method apart from akq. The OverloadGroup string is repeated literally in each of the
        // four bandpass methods rather than shared through a constant.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554855)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandpassFilter2DDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666660)) };
    }

    /// <summary>
    /// Returns the exports for the single-channel bandpass variant, XmlLocalName
    /// ButterworthBandpassFilterSingleChannel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aks(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The parser export's ExportTypeIdentity is a signature-style string: the type
        // ButterworthBandpassFilterSingleChannelNode, followed by a parenthesised
        // IElementCreateInfo parameter. The node export's identity is only the bare contract name.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554856)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandpassFilterSingleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666668)) };
    }

    /// <summary>
    /// Returns the exports for the multiple-channel bandpass variant, ending that group of four.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The node Accessors value 33554857 equals akh's 33554845 plus 12, which matches this
        // method's place as the thirteenth in the file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandpass Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554857)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandpassFilterMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666676)) };
    }

    /// <summary>
    /// Opens the Butterworth bandstop group with the one-dimensional double-array variant,
    /// XmlLocalName ButterworthBandstopFilterDBLArray.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aku(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Methods aku through akx share the bandstop OverloadGroup. They follow the same
        // four-variant order as the lowpass, highpass and bandpass groups above, so the
        // Butterworth run spans sixteen consecutive methods.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554858)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandstopFilterDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666684)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional bandstop variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The values here are node Accessors 33554859 and parser Accessors 100666692. The
        // XmlLocalName ButterworthBandstopFilter2DDBLArray pairs with the node type
        // ButterworthBandstopFilter2DDBLArrayNode.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554859)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandstopFilter2DDBLArray" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666692)) };
    }

    /// <summary>
    /// Returns the exports for the single-channel bandstop variant, XmlLocalName
    /// ButterworthBandstopFilterSingleChannel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // partDefinition is neither read nor checked in this method. It is only forwarded to both
        // CreateExportDefinition calls, so any handling of a null value happens there.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554860)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandstopFilterSingleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666700)) };
    }

    /// <summary>
    /// Returns the exports for the multiple-channel bandstop variant, the last of the sixteen
    /// Butterworth methods.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The parser Accessors value 100666708 is 100666580 plus 16 times 8, consistent with this
        // being the seventeenth method in the file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Butterworth Bandstop Filter", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554861)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"ButterworthBandstopFilterMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.ButterworthBandstopFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666708)) };
    }

    /// <summary>
    /// Starts the autocorrelation group with the SignalCorrelationAutoDBL variant. Unlike the
    /// filter methods, its names carry no Array in the type part.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aky(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Methods aky through alb share the SignalCorrelationAuto OverloadGroup. Their variants
        // are DBL, 2DDBL, SingleChannel and MultipleChannel, again with one XmlLocalName per
        // method matched to the type of the same name plus Node.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554862)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationAutoDBL" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666716)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional autocorrelation variant, XmlLocalName
    /// SignalCorrelationAuto2DDBL.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The numbers here are 33554863 and 100666724, one and eight past aky's 33554862 and
        // 100666716.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554863)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationAuto2DDBL" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAuto2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666724)) };
    }

    /// <summary>
    /// Returns the exports for the single-channel autocorrelation variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ala(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The node export's inner metadata holds only OverloadGroup and ExportTypeIdentity, with
        // Accessors added in the outer arguments. No XML keys appear on it, so only the parser
        // export links this node to the XmlLocalName SignalCorrelationAutoSingleChannel.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554864)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationAutoSingleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666732)) };
    }

    /// <summary>
    /// Returns the exports for the multiple-channel autocorrelation variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> alb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // With alb the SignalCorrelationAuto group reaches four methods in this file, the same
        // size as each Butterworth group. Its numbers are 33554865 and 100666740.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationAuto", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554865)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationAutoMultipleChannel" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationAutoMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666740)) };
    }

    /// <summary>
    /// Starts the cross-correlation group with the SignalCorrelationCrossDBL variant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> alc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only alc and ald in this file carry the SignalCorrelationCross OverloadGroup. Here that
        // group has two methods, DBL and 2DDBL, rather than four.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554866)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationCrossDBL" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCrossDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666748)) };
    }

    /// <summary>
    /// Returns the exports for the two-dimensional cross-correlation variant, the last method in
    /// this file.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ald(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The final numbers are node Accessors 33554867 and parser Accessors 100666756. The latter
        // is 100666580 plus 22 times 8, matching this method's place as the twenty-third.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:SignalCorrelationCross", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554867)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { @"SignalCorrelationCross2DDBL" }, "XmlNamespace", new string[] { @"http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.SignalCorrelationCross2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666756)) };
    }
}
