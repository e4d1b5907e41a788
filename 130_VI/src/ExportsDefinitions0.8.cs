internal static partial class ExportsDefinitions0 {
    /// <summary>
    /// aiv builds a new one-element array on every call, so each call gives its own sequence
    /// holding exactly one export definition. partDefinition goes to
    /// CachingStub0.CreateExportDefinition unchanged, and this method never reads or checks it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aiv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The arguments alternate name and value: ContractName, Metadata, MembertType and
        // Accessors, with Metadata filled by a nested call that alternates the same way. Dropping
        // or swapping a single item shifts every later name onto the wrong value, so edits must
        // keep each pair whole.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"GetMatrixDiagonal"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetMatrixDiagonal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669343))};
    }

    /// <summary>
    /// aiw has the same shape as aiv. Only three things differ: the XmlLocalName entry, the
    /// ExportTypeIdentity text and the Accessors integer. Comparing those three values is the
    /// quickest way to tell two of these methods apart.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aiw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // XmlLocalName and XmlNamespace are each wrapped in a string array even though each holds
        // one value. Every parser-factory method in this class keeps that array form, so a new
        // entry should also be an array and not a bare string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"GetMatrixElements"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetMatrixElements(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669366))};
    }

    /// <summary>
    /// aix pairs the local name RightExecutionSystemBorderNode with an ExportTypeIdentity whose
    /// method part is the same text. That identity ends with the parameter list
    /// (NationalInstruments.SourceModel.IElementCreateInfo), which every parser-factory identity in
    /// this class carries.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aix(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The (object) casts box the enum value MemberTypes.Method and the Accessors integer, so
        // both travel as object arguments next to the string values. The enum member is the same
        // in every method here that uses the XmlParserFactoryMethod contract.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RightExecutionSystemBorderNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RightExecutionSystemBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669392))};
    }

    /// <summary>
    /// aiy registers RightTimingErrorBorderNode. Apart from that name, its Metadata matches aiy's
    /// neighbours: the same XmlNamespace string as every other parser-factory method here and the
    /// same ExportTypeIdentity format.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aiy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The MembertType key is spelled this way in every method of the class that passes it.
        // Whatever reads these definitions sees exactly this key text, so renaming it in one
        // method only would make that method differ from the rest.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RightTimingErrorBorderNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RightTimingErrorBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669396))};
    }

    /// <summary>
    /// aiz registers RightTimingSourceBorderNode. ajo registers the matching
    /// LeftTimingSourceBorderNode, so each side has its own export and Accessors value rather than
    /// one shared entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aiz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Each Accessors integer is a literal written straight into the call. Nothing in this
        // class computes or checks it, so a changed value passes through unnoticed here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RightTimingSourceBorderNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RightTimingSourceBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669401))};
    }

    /// <summary>
    /// aja registers the local name CallParentMethod. The local name and the method part of its
    /// ExportTypeIdentity are identical text, as in most methods here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aja(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The nested Metadata call receives three name/value pairs, and ExportTypeIdentity is the
        // only one whose value is a plain string rather than an array. Keep that mix as it is when
        // copying this pattern.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CallParentMethod"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CallParentMethod(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669407))};
    }

    /// <summary>
    /// ajb registers StaticVIReference with the same contract name as the other element methods.
    /// Only the ContractName string groups it with them; nothing in the method itself classifies
    /// the element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // As in every method of this class, the array literal holds a single
        // CreateExportDefinition call. Adding a second element here would make this method return
        // two export definitions for the same part.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StaticVIReference"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StaticVIReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669422))};
    }

    /// <summary>
    /// ajc is the first method where the local name carries a dotted prefix. The XmlLocalName is
    /// InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel, while the ExportTypeIdentity
    /// names just UnbundleBundleReadPoserOuterTunnel.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The prefixed local name and the unprefixed identity are separate values. Editing one
        // does not update the other, so both must be changed together when either is renamed.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.UnbundleBundleReadPoserOuterTunnel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnbundleBundleReadPoserOuterTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669438))};
    }

    /// <summary>
    /// ajd registers the local name InPlaceElementStructure.UnbundleBundleReadPoser with the
    /// identity UnbundleBundleReadPoser. It follows the same prefix pattern as ajc, minus the
    /// OuterTunnel suffix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.UnbundleBundleReadPoser"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnbundleBundleReadPoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669471))};
    }

    /// <summary>
    /// aje registers ArrayIndexReplaceReadPoser under the InPlaceElementStructure prefix. It is the
    /// read-side counterpart of ajh, which uses the same prefix rule for
    /// ArrayIndexReplaceWritePoser.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aje(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.ArrayIndexReplaceReadPoser"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArrayIndexReplaceReadPoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669499))};
    }

    /// <summary>
    /// ajf registers the write-side UnbundleBundleWritePoserOuterTunnel. Like its read-side sibling
    /// in ajc, only the XmlLocalName carries the InPlaceElementStructure prefix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.UnbundleBundleWritePoserOuterTunnel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnbundleBundleWritePoserOuterTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669561))};
    }

    /// <summary>
    /// ajg registers InPlaceElementStructure.UnbundleBundleWritePoser. Read and write posers each
    /// get their own export, so removing one method leaves the other direction still registered.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.UnbundleBundleWritePoser"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnbundleBundleWritePoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669592))};
    }

    /// <summary>
    /// ajh registers InPlaceElementStructure.ArrayIndexReplaceWritePoser. Apart from its name and
    /// Accessors value, its Metadata matches aje's field for field.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InPlaceElementStructure.ArrayIndexReplaceWritePoser"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArrayIndexReplaceWritePoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669623))};
    }

    /// <summary>
    /// aji registers MatchRegularExpression with no prefix. Its local name and identity method name
    /// are identical, as in aiv through ajb.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aji(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"MatchRegularExpression"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MatchRegularExpression(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669687))};
    }

    /// <summary>
    /// ajj is the first method here with a different contract, IEnvoyServiceFactory. Its outer call
    /// passes only ContractName, Metadata and Accessors, with no MembertType pair, and its Metadata
    /// lists ProvidedInterface, BindsToModelDefinitionType and BindsToKeywords instead of XML
    /// names.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // Here ExportTypeIdentity equals the contract name itself rather than a method signature
        // with a parameter list. BindsToModelDefinitionType and BindsToKeywords each hold the
        // single string NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IOverloadCallerService", "NationalInstruments.SourceModel.IOverloadCallerService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "BindsToKeywords", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554959))};
    }

    /// <summary>
    /// ajk registers CallByReference through the XmlParserFactoryMethod contract. It goes back to
    /// the four-pair outer form with MembertType after the IEnvoyServiceFactory method above.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CallByReference"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CallByReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669744))};
    }

    /// <summary>
    /// ajl registers TimedLoop. The loop body is exported separately by ajn as TimedLoopDiagram, so
    /// the loop and its diagram each need their own export.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimedLoop"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimedLoop(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669783))};
    }

    /// <summary>
    /// ajm registers LeftExecutionSystemBorderNode. It mirrors aix's
    /// RightExecutionSystemBorderNode, and both follow the same template.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LeftExecutionSystemBorderNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LeftExecutionSystemBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669829))};
    }

    /// <summary>
    /// ajn registers TimedLoopDiagram with a matching identity name. Together with ajl it shows
    /// that nested parts are exported as separate local names rather than as one shared name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimedLoopDiagram"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimedLoopDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669832))};
    }

    /// <summary>
    /// ajo registers LeftTimingSourceBorderNode. Its Accessors integer is a separate literal from
    /// aiz's right-side value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"LeftTimingSourceBorderNode"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LeftTimingSourceBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669853))};
    }

    /// <summary>
    /// ajp is the second IEnvoyServiceFactory export. Its Metadata carries five pairs:
    /// ProvidedInterface, BindsToModelDefinitionType, ImmediateBind,
    /// MustSignalModelLoadedFromUIThread and ExportTypeIdentity. It has no BindsToKeywords, and the
    /// outer call again omits MembertType.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        // The first ProvidedInterface element is one string holding three comma-separated type
        // names, and IBindOnLoadedService is a separate second element. ImmediateBind and
        // MustSignalModelLoadedFromUIThread are each a one-element bool array holding true.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[]{"NationalInstruments.VI.SourceModel.InteractiveAutoLayoutVIEnvoyService,NationalInstruments.SourceModel.InteractiveAutoLayoutEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ImmediateBind", new bool[]{true}, "MustSignalModelLoadedFromUIThread", new bool[]{true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554973))};
    }

    /// <summary>
    /// ajq shows that the local name and the identity can differ by more than a prefix. The XML
    /// name CreateUserEvent maps to the identity CreateUserEventNode, so look up the identity and
    /// do not derive it from the local name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CreateUserEvent"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CreateUserEventNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669890))};
    }

    /// <summary>
    /// ajr registers DestroyUserEvent, whose identity adds the Node suffix, giving
    /// DestroyUserEventNode. The Node suffix appears on the identity side only.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DestroyUserEvent"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DestroyUserEventNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669904))};
    }

    /// <summary>
    /// ajs combines both differences. The local name has the EventStructure prefix,
    /// EventStructure.LeftDynamicEventRegistration, while the identity drops the prefix and adds
    /// Node, giving LeftDynamicEventRegistrationNode.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.LeftDynamicEventRegistration"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LeftDynamicEventRegistrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669921))};
    }

    /// <summary>
    /// ajt registers EventStructure.EventData, which becomes the identity EventDataNode after
    /// dropping the prefix and adding the suffix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.EventData"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventDataNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669928))};
    }

    /// <summary>
    /// aju is the one pair here whose identity shares no name with the local name.
    /// EventStructure.EventCase maps to EventDiagram, so renaming either side cannot be done by
    /// text pattern.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aju(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.EventCase"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669960))};
    }

    /// <summary>
    /// ajv registers the plain local name EventStructure, with no prefix and no suffix. Other
    /// methods reuse the same text as a prefix for the structure's inner parts.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100669977))};
    }

    /// <summary>
    /// ajw registers EventStructure.EventTimeout, which becomes the identity EventTimeoutNode by
    /// the prefix-drop and Node-suffix rule.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.EventTimeout"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventTimeoutNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670023))};
    }

    /// <summary>
    /// ajx registers EventStructure.Tunnel with the identity EventTunnel. Here the prefix is
    /// shortened into the identity name rather than dropped.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.Tunnel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.EventTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670037))};
    }

    /// <summary>
    /// ajy registers FlushEventQueue without a prefix, and its identity is FlushEventQueueNode.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"FlushEventQueue"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlushEventQueueNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670041))};
    }

    /// <summary>
    /// ajz registers GenerateUserEvent, and its identity is GenerateUserEventNode. It follows the
    /// same Node-suffix rule as ajq and ajr.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"GenerateUserEvent"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GenerateUserEventNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670049))};
    }

    /// <summary>
    /// aka registers RegisterForEvents, and its identity is RegisterForEventsNode.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aka(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"RegisterForEvents"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RegisterForEventsNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670081))};
    }

    /// <summary>
    /// akb registers EventStructure.RightDynamicEventRegistration with the identity
    /// RightDynamicEventRegistrationNode, mirroring the left-side registration in ajs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition) {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"EventStructure.RightDynamicEventRegistration"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RightDynamicEventRegistrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object)100670104))};
    }
}
