#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Yields the export for StopTask, where the XML local name and the method named in
    /// ExportTypeIdentity are the same word. That is not true for every method below. The part
    /// parameter goes straight to CreateExportDefinition; nothing here checks it for null first.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // Each call allocates a new one-element array and calls CreateExportDefinition again, so
        // repeated calls do not share this array. The argument list alternates key and value:
        // ContractName, Metadata, MembertType and Accessors each sit just before their value. The
        // nested Metadata list follows the same alternating pattern.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "StopTask" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.StopTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665264)),
        };
    }
    /// <summary>
    /// Yields the export for UnreserveTask, with the same shape as the StopTask method. Only three
    /// things differ: the XmlLocalName entry, the method name inside ExportTypeIdentity, and the
    /// Accessors value. Any new entry of this kind needs all three set together, with the other
    /// keys left unchanged.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aep(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // XmlLocalName and XmlNamespace are passed as string arrays with one entry each, while
        // ExportTypeIdentity is a plain string. Code reading this metadata meets those two
        // different value types under one Metadata key.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "UnreserveTask" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.UnreserveTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665269)),
        };
    }
    /// <summary>
    /// Yields the export for ReserveTask, whose local name and method name match, in the same form
    /// as the task methods above. Only its XmlLocalName, identity string and Accessors value set it
    /// apart from UnreserveTask.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The Accessors integer is passed through as written; nothing in this class computes,
        // checks or orders it. Each value in the file is distinct, so copying one unchanged into a
        // new entry would create a duplicate.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "ReserveTask" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.ReserveTask(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665274)),
        };
    }
    /// <summary>
    /// Yields the export for WriteSampleToFile, where the local name and the method name in
    /// ExportTypeIdentity again match. ContractName, the namespace value and MemberTypes.Method are
    /// the same as in every other parser export here.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aer(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "WriteSampleToFile" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.WriteSampleToFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665318)),
        };
    }
    /// <summary>
    /// The XML local name GetExecutionModeNode differs from the method named in ExportTypeIdentity,
    /// FpgaGetExecutionMode, in both prefix and suffix. The two strings are independent: renaming
    /// the method leaves the XML name unchanged, and the reverse is also true. So neither can be
    /// derived from the other.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aes(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "GetExecutionModeNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaGetExecutionMode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665329)),
        };
    }
    /// <summary>
    /// The local name FPGAAbortNode and the method FpgaAbort differ in case and by the Node suffix.
    /// XML names are case-sensitive, so FPGAAbortNode is the exact text an element must carry to
    /// match this entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aet(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "FPGAAbortNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaAbort(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665385)),
        };
    }
    /// <summary>
    /// Exports the reader factory under the local name GetPeerToPeerReaderNode. The method named in
    /// ExportTypeIdentity, GetPeerToPeerReader, drops the Node suffix, following the same naming
    /// split seen for the abort entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "GetPeerToPeerReaderNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.GetPeerToPeerReader(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665401)),
        };
    }
    /// <summary>
    /// Counterpart to the reader entry, using the writer names. It differs from that method only in
    /// the local name, the method in ExportTypeIdentity and the Accessors value, with the same
    /// Node-suffix split between them.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aev(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "GetPeerToPeerWriterNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.GetPeerToPeerWriter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665415)),
        };
    }
    /// <summary>
    /// Here the local name uses PXI in capitals while the method in ExportTypeIdentity uses Pxi,
    /// and only the local name ends in Node. Because XML matching is case-sensitive, the
    /// capitalisation in XmlLocalName is what must be kept exactly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aew(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "UnreservePXITriggerNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.UnreservePxiTrigger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665426)),
        };
    }
    /// <summary>
    /// Yields the export for IoRead, whose local name and method name are identical. Like every
    /// method here it returns a single-element array, so callers always get exactly one export
    /// definition from it.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aex(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "IoRead" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.IoRead(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665441)),
        };
    }
    /// <summary>
    /// Yields the export for IoWrite, paired with the IoRead entry above. Local name and method
    /// name match, and only those strings and the Accessors value differ from the read entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aey(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "IoWrite" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.IoWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665457)),
        };
    }
    /// <summary>
    /// The local name MatrixMultiplyFrameBased has no LinearAlgebra prefix, while the method named
    /// in ExportTypeIdentity does. That prefix appears only on the identity side, for all the
    /// matrix, dot-product and norm entries that follow.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aez(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "MatrixMultiplyFrameBased" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraMatrixMultiplyFrameBased(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665508)),
        };
    }
    /// <summary>
    /// The local name MatrixMultiply is a leading substring of MatrixMultiplyFrameBased, but the
    /// two are separate entries with separate exact names. Each resolves to its own method in
    /// ExportTypeIdentity and has its own Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "MatrixMultiply" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraMatrixMultiply(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665588)),
        };
    }
    /// <summary>
    /// Frame-based transpose entry: the local name again omits the LinearAlgebra prefix that the
    /// identity method carries. The plain MatrixTranspose entry appears further down, in a separate
    /// method.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "MatrixTransposeFrameBased" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraMatrixTransposeFrameBased(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665646)),
        };
    }
    /// <summary>
    /// Counterpart to the UnreservePXITriggerNode entry. The local name has PXI in capitals and a
    /// Node suffix, while the method ReservePxiTrigger in ExportTypeIdentity has neither, so the
    /// case difference must be kept on each side.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "ReservePXITriggerNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.ReservePxiTrigger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665668)),
        };
    }
    /// <summary>
    /// Yields the export for CompileTimeConstantAssert, whose local name and method name are the
    /// same string. It uses the same contract, namespace value and member type as every other
    /// parser export in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "CompileTimeConstantAssert" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.CompileTimeConstantAssert(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665686)),
        };
    }
    /// <summary>
    /// The local name DotProduct maps to LinearAlgebraDotProduct, adding only the prefix on the
    /// identity side. The frame-based variant in the next method does not follow this simple prefix
    /// pattern.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "DotProduct" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraDotProduct(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665697)),
        };
    }
    /// <summary>
    /// The local name FrameBasedDotProduct puts FrameBased first, whereas the method
    /// LinearAlgebraDotProductFrameBased puts it last. A rule that builds identity strings by
    /// adding the prefix to the local name would produce the wrong method for this entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aff(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "FrameBasedDotProduct" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraDotProductFrameBased(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665743)),
        };
    }
    /// <summary>
    /// The local name NormSquare maps to LinearAlgebraNormSquare, the same prefix-only difference
    /// used by DotProduct and MatrixMultiply.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "NormSquare" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraNormSquare(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665756)),
        };
    }
    /// <summary>
    /// The plain transpose entry: local name MatrixTranspose and method
    /// LinearAlgebraMatrixTranspose. It is kept distinct from MatrixTransposeFrameBased, defined
    /// earlier, by the exact local name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "MatrixTranspose" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.LinearAlgebraMatrixTranspose(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665784)),
        };
    }
    /// <summary>
    /// The local name FPGADownloadNode maps to the method FpgaDownload. This is the same
    /// capitalised-prefix and Node-suffix pattern used by the abort, reset and run entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "FPGADownloadNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaDownload(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665806)),
        };
    }
    /// <summary>
    /// First of the host FIFO entries. The local name HostFifoConfigureNode maps to the method
    /// HostFifoConfigure; as with the other host FIFO entries, only the local name carries the Node
    /// suffix.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "HostFifoConfigureNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoConfigure(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665822)),
        };
    }
    /// <summary>
    /// The local name HostFifoStartNode maps to the method HostFifoStart, in the same shape as the
    /// configure entry. Only the strings and the Accessors value change.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "HostFifoStartNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoStart(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665829)),
        };
    }
    /// <summary>
    /// The local name HostFifoStopNode maps to the method HostFifoStop. It completes the configure,
    /// start and stop trio, which are exported by three independent methods.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "HostFifoStopNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoStop(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665836)),
        };
    }
    /// <summary>
    /// The local name FPGAResetNode maps to the method FpgaReset. Here the prefix is all capitals
    /// in the XML name but mixed case in the identity string.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "FPGAResetNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaReset(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665842)),
        };
    }
    /// <summary>
    /// The local name FPGARunNode maps to the method FpgaRun, following the same naming pattern as
    /// the reset and download entries above.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "FPGARunNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.FpgaRun(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665855)),
        };
    }
    /// <summary>
    /// Yields the export for Accumulator, whose local name and method name match. The only varying
    /// pieces are that shared name and this entry's Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "Accumulator" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.Accumulator(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665882)),
        };
    }
    /// <summary>
    /// Yields the export for DiscreteDelay, whose local name and method name match. Structurally it
    /// is identical to the Accumulator entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "DiscreteDelay" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.DiscreteDelay(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665901)),
        };
    }
    /// <summary>
    /// The local name HostFifoReadNode maps to the method HostFifoRead, in the same Node-suffix
    /// pattern as the other host FIFO entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "HostFifoReadNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoRead(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665915)),
        };
    }
    /// <summary>
    /// The local name HostFifoWriteNode maps to the method HostFifoWrite. It is the last host FIFO
    /// entry and matches HostFifoReadNode in shape.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "HostFifoWriteNode" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.HostFifoWrite(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665927)),
        };
    }
    /// <summary>
    /// Yields only the XmlParserFactoryMethod export for AddSub. Unlike the unsigned and signed
    /// variants that follow, its array holds no Node export and no OverloadGroup entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afs(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "AddSub" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSub(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665942)),
        };
    }
    /// <summary>
    /// Yields two exports for the unsigned AddSub variant instead of one. The first is under the
    /// Node contract; the second is the usual parser-factory export for the local name
    /// AddSubUnsignedNumeric.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aft(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The array holds two elements, so enumerating it yields the Node export first and the
        // parser export second. The Node export's metadata carries OverloadGroup and
        // ExportTypeIdentity but no XML names. Its outer argument list has no MembertType pair,
        // only ContractName, Metadata and Accessors, and it uses its own Accessors value, separate
        // from the parser export's.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", global::StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:AddSub", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554787)),
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "AddSubUnsignedNumeric" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubUnsignedNumeric(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665954)),
        };
    }
    /// <summary>
    /// Signed AddSub variant, built the same way as the unsigned one: a Node export first, then the
    /// parser export for AddSubSignedNumeric. Both variants give the same OverloadGroup string.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
    {
        // The Node export's metadata here is the same as in the unsigned method. The two methods
        // differ only in the two Accessors values, the XmlLocalName entry and the method named in
        // the second ExportTypeIdentity, so changing the shared OverloadGroup string means
        // changing it in both methods.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", global::StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:AddSub", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33554788)),
            global::CachingStub0.CreateExportDefinition(part, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.d("XmlLocalName", new global::System.String[] { "AddSubSignedNumeric" }, "XmlNamespace", new global::System.String[] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Fpga.SourceModel.AddSubSignedNumeric(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100665957)),
        };
    }
}
