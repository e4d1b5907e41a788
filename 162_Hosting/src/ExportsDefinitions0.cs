internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Each call builds a new one-element ExportDefinition array and returns it as a sequence.
    /// Nothing is cached here, so repeated calls give separate arrays with equal contents. The part
    /// definition passed in goes straight to CreateExportDefinition, which ties the export to that
    /// part.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> xw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The outer dictionary call takes three key/value pairs: ContractName, Metadata and
        // Accessors. The metadata comes from a nested call with two pairs: ExportTypeIdentity,
        // which repeats the contract name, and CreationPolicy.Shared, which in MEF asks a
        // container to hand out one shared instance. Accessors is the integer 33554457, passed
        // through unchanged.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554457))};
    }

    /// <summary>
    /// Same shape as xw: the IBasicObjectConversionTransformer contract, a matching
    /// ExportTypeIdentity and Shared policy. Only the Accessors integer differs, 33554458 instead
    /// of 33554457, and it is the one value that tells these two exports apart.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> xx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The contract name and the ExportTypeIdentity entry are two separate string literals, and
        // nothing keeps them in step. MEF's typed imports check ExportTypeIdentity as well as the
        // contract name, so editing only one of them can stop an import from matching this export.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554458))};
    }

    /// <summary>
    /// A third export of the IBasicObjectConversionTransformer contract with Shared policy,
    /// identical to xw and xx except for its Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> xy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554459 here. All other arguments match the two methods above, so copying
        // this line for a new export means changing that integer and nothing else.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554459))};
    }

    /// <summary>
    /// The fourth export in this run of IBasicObjectConversionTransformer contracts, again
    /// identical apart from its Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> xz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554460. The metadata again carries two pairs, ExportTypeIdentity and
        // CreationPolicy.Shared.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554460))};
    }

    /// <summary>
    /// Describes one export of the IFeatureTogglesProvider contract. Its metadata is a set of
    /// parallel arrays with one slot per feature toggle, plus a Weight of 0.0 and
    /// ExportTypeIdentity, eight pairs in all. Unlike the converter exports in this class, it has
    /// no CreationPolicy entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ya(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
        // EnabledAtReadiness and UserVisibleAtReadiness each hold sixteen entries, and index k of
        // every array describes the same toggle. For example, index 3 is category "Fpga Module",
        // name "Register API: Enable full Outside-CDL support.", an empty required list,
        // EnabledAtReadiness -1 and UserVisibleAtReadiness 2. Indexes 0 to 2 have null category
        // and name. Only indexes 2, 9 and 15 have EnabledAtReadiness 0. When adding or removing a
        // toggle, edit all six arrays at the same index, or the slots go out of alignment.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", global::StandardDictionaryGeneratorStub.i("Weight", 0.0, "FeatureCategory", new string[]{null, null, null, "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module", "Fpga Module"}, "FeatureName", new string[]{null, null, null, "Register API: Enable full Outside-CDL support.", "FIFO API: Enable full Outside-CDL support.", "Memory API: Enable full Outside-CDL support.", "I/O API: Enable full Outside-CDL support.", "Enable Tag Create, Configure, Link and Export nodes on FPGA", "Enable Low-Latency Target to Host Register.", "Enable Cluster, Enum, and Complex Fixed Point data types for DMA FIFOs.", "Allow non synthesizable code in FPGA simulation", "Enable 2x Overclocking of Algorithm Integration nodes", "Enable Built-in type for local FIFOs", "Enable thresholds for Flip-flop and Built-in FIFOs", "Enable Vivado 2018.2", "Enable skyline framework for local compile"}, "FeatureTogglePreferenceName", new string[]{"NI.Fpga.FeatureToggle.DiagnosticDecompositions", "NI.Fpga.FeatureToggle.TwoDimensionalArraySupport", "NI.Fpga.FeatureToggle.OutsideCdlCode", "NI.Fpga.FeatureToggle.OutsideCdlRegisterApi", "NI.Fpga.FeatureToggle.OutsideCdlFifoApi", "NI.Fpga.FeatureToggle.OutsideCdlMemoryApi", "NI.Fpga.FeatureToggle.OutsideCdlIOApi", "NI.Fpga.FeatureToggle.FpgaTagResourceAdditionalNodesOutsideCdl", "NI.Fpga.FeatureToggle.LowLatencyTargetToHostRegister", "NI.Fpga.FeatureToggle.ClusterEnumComplexFixedPointForDmaFifos", "NI.Fpga.FeatureToggle.AllowNonSynthesizableNodesInSimulation", "NI.Fpga.FeatureToggle.HlsOverclocking", "NI.Fpga.FeatureToggle.BuiltInFifos", "NI.Fpga.FeatureToggle.ThresholdsForFlipFlopAndBuiltInFifos", "NI.Fpga.FeatureToggle.Vivado20182InternalSupport", "NI.Fpga.FeatureToggle.LocalCompileWithSkylineProtocol"}, "RequiredFeatureToggles", new global::System.Collections.Generic.IEnumerable<string>[]{new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0]}, "EnabledAtReadiness", new int[]{-1, -1, 0, -1, -1, -1, -1, -1, -1, 0, -1, -1, -1, -1, -1, 0}, "UserVisibleAtReadiness", new int[]{2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554461))};
    }

    /// <summary>
    /// Exports the IFilesAndFoldersBlacklist contract. Its metadata holds only ExportTypeIdentity,
    /// one pair, with no CreationPolicy entry, unlike most exports in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The nested call gets a single key/value pair, so it uses b rather than c or d. Accessors
        // is 33554488.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist"), "Accessors", 33554488))};
    }

    /// <summary>
    /// The one method here that returns three exports from a single part. The first is a NonShared
    /// export of the FpgaBitfileModelDefinition contract; in MEF, NonShared asks for a new instance
    /// on each request. The other two are method exports under the ExportDefinitionFactory and
    /// XmlParserFactoryMethod contracts.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The second and third exports differ only in ContractName. Both pass the same six-pair
        // metadata, MemberTypes.Method under the key MembertType, and Accessors 100663590, while
        // the first export uses 33554489. Their ExportTypeIdentity is a method-like signature
        // taking IElementCreateInfo rather than a plain type name, which fits the Method member
        // type. XmlLocalName and XmlNamespace are one-element string arrays, not single strings.
        // The two metadata blocks are written out separately, so any edit to one must be repeated
        // in the other.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.CompileClient.Modeling.FpgaBitfileModelDefinition", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.CompileClient.Modeling.FpgaBitfileModelDefinition", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554489)), global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", global::StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition", "XmlLocalName", new string[]
		{
			"FpgaBitfile"
		}, "XmlNamespace", new string[]
		{
			"http://www.ni.com/LabVIEW.FPGA"
		}, "MirrorAsEnvoyReference", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100663590)), global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", global::StandardDictionaryGeneratorStub.g("ModelDefinitionType", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition", "XmlLocalName", new string[]
		{
			"FpgaBitfile"
		}, "XmlNamespace", new string[]
		{
			"http://www.ni.com/LabVIEW.FPGA"
		}, "MirrorAsEnvoyReference", true, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100663590))};
    }

    /// <summary>
    /// Back to the IBasicObjectConversionTransformer contract with Shared policy, the same shape as
    /// xw to xz.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Only the Accessors integer, 33554490, sets this export apart from the others of the same
        // contract.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554490))};
    }

    /// <summary>
    /// Exports the IProjectItemConverter contract, and its metadata adds an ItemType string, here
    /// "FPGA Base Clock". Methods ye to yl, yz, za and zb share this exact shape and differ only in
    /// ItemType and Accessors.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ye(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // With ItemType, ExportTypeIdentity and CreationPolicy.Shared, the metadata has three
        // pairs, so the nested call is d, the same helper as the outer one. Accessors is 33554491.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Base Clock", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554491))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "Elemental IO". Its policy and type identity are
    /// the same as in ye.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yf(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554493. The values in this run are not consecutive, so each one must be
        // copied exactly, not worked out from its neighbours.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "Elemental IO", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554493))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Derived Clock" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554496. Everything else matches ye apart from the ItemType string.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Derived Clock", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554496))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Component Level IP" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554502. The ItemType string is the only metadata that separates this
        // converter from its siblings.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Component Level IP", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554502))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA FIFO" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554504, and the nested metadata again has three pairs passed to d.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA FIFO", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554504))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Handshake" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554507. Contract name and ExportTypeIdentity are repeated literals, as in
        // the other converter exports.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Handshake", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554507))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Memory Block" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554510. The shape is the same as ye.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Memory Block", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554510))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Register" and Shared policy. It is the last
    /// of the consecutive run of these converters.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554512.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "FPGA Register", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554512))};
    }

    /// <summary>
    /// Another export of the IBasicObjectConversionTransformer contract with Shared policy, the
    /// same shape as xw.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ym(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554513, which distinguishes it from the other exports of this contract.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554513))};
    }

    /// <summary>
    /// Returns two exports, first ClassicFileType and then BitfileType, each with its own matching
    /// ExportTypeIdentity and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Both exports pass the same Accessors value, 33554517; only the contract name and type
        // identity differ between them. The array order puts ClassicFileType first.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554517)), global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.Conversion.BitfileType", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.Conversion.BitfileType", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554517))};
    }

    /// <summary>
    /// IProjectItemConverter export whose ItemType is a brace-enclosed identifier string, not a
    /// readable name. The metadata has no CreationPolicy entry.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // With only ItemType and ExportTypeIdentity, the nested call gets two pairs and uses c
        // instead of the d seen in ye. Accessors is 33554519.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ItemType", "{F4C5E96F-7410-48A5-BB87-3559BC9B167F}", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33554519))};
    }

    /// <summary>
    /// Exports IBasicObjectConversionTransformer like xw, but its metadata carries only
    /// ExportTypeIdentity and omits the CreationPolicy.Shared entry that xw includes.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The single-pair metadata goes through b, and Accessors is 33554520.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33554520))};
    }

    /// <summary>
    /// First of eight consecutive IRefnumConverter exports, yq to yx. Each has Shared policy and a
    /// matching ExportTypeIdentity, and each differs from the others only in its Accessors value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554521.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554521))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yr(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554522.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554522))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ys(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554524.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554524))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yt(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554525.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554525))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554526.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554526))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yv(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554527.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554527))};
    }

    /// <summary>
    /// IRefnumConverter export with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yw(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554528.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554528))};
    }

    /// <summary>
    /// The last IRefnumConverter export of the run, with the same metadata as yq.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yx(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554530.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IRefnumConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IRefnumConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554530))};
    }

    /// <summary>
    /// The only export of the IUserDefinedTagConverter contract in this class, with Shared policy
    /// and a matching ExportTypeIdentity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yy(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554531.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.IUserDefinedTagConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.IUserDefinedTagConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554531))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "IP Builder Target" and Shared policy, the same
    /// shape as ye.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> yz(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554536.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "IP Builder Target", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554536))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "Directives" and Shared policy.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> za(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554537.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "Directives", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554537))};
    }

    /// <summary>
    /// IProjectItemConverter export whose ItemType is a brace-enclosed identifier string, like yo.
    /// Unlike yo, it also carries CreationPolicy.Shared, so it uses d and not c.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> zb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554538.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.d("ItemType", "{9C5E1E31-72F0-41E9-9B17-FFBE4626F549}", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554538))};
    }

    /// <summary>
    /// IProjectItemConverter export with ItemType "FPGA Target". Like yo, it has no CreationPolicy
    /// entry, so only two pairs go to c.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> zc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554542.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter", "Metadata", global::StandardDictionaryGeneratorStub.c("ItemType", "FPGA Target", "ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IProjectItemConverter"), "Accessors", 33554542))};
    }

    /// <summary>
    /// The last export in the class: IBasicObjectConversionTransformer with only ExportTypeIdentity
    /// in its metadata and no CreationPolicy entry, like yp.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> zd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Accessors is 33554544, the highest of the single-export values in this class.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]{global::CachingStub0.CreateExportDefinition(partDefinition, global::StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer", "Metadata", global::StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Converters.IBasicObjectConversionTransformer"), "Accessors", 33554544))};
    }
}
