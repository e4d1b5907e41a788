internal static partial class ExportsDefinitions0 {
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The single export offers the XmlParserFactoryMethod contract for the
        // LeftTimingStatisticsBorderNode element. Its metadata is passed as alternating name and
        // value arguments. The local name and the namespace are each wrapped in a one-element
        // string array, while ExportTypeIdentity stays a plain string, so new entries should keep
        // that same shape.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "LeftTimingStatisticsBorderNode"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.LeftTimingStatisticsBorderNode(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670113))};
    }
    /// <summary>
    /// Builds one XmlParserFactoryMethod export whose element name and type name differ, so neither
    /// can be derived from the other when editing.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // As an example, the XML local name is "UnregisterForEvents" but the identity names
        // UnregisterForEventsNode with an IElementCreateInfo parameter. Renaming either string
        // therefore means checking the other by hand. Accessors here is 100670119.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "UnregisterForEvents"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.UnregisterForEventsNode(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670119))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ake(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // SupportedDefinitionTypes is given as a plain string naming the VirtualInstrument
        // definition type rather than as an array. ExportTypeIdentity repeats the contract name
        // exactly, and Accessors is 33554991.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.BatchRuleFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "SupportedDefinitionTypes", 
                "NationalInstruments.VI.SourceModel.VirtualInstrument", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.BatchRuleFactory"), 
            "Accessors", 
            33554991))};
    }
    /// <summary>
    /// Builds a second BatchRuleFactory export whose contract and metadata match the entry in ake
    /// field for field.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Since the contract and metadata are identical to ake's, the Accessors number is the only
        // value in this call that tells the two entries apart: 33554994 here against 33554991
        // there. Keep the two numbers distinct when editing either method.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.BatchRuleFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "SupportedDefinitionTypes", 
                "NationalInstruments.VI.SourceModel.VirtualInstrument", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.BatchRuleFactory"), 
            "Accessors", 
            33554994))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The nested metadata call here receives five name/value pairs. It adds
        // ModelDefinitionType, a plain string, and StaticBindingKeywords, a one-element array, to
        // the local name, namespace and identity used elsewhere. The second entry repeats every
        // metadata value and the Accessors number 100670153 verbatim, so an edit to one must be
        // copied to the other to keep both contracts describing the same element.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.f(
                "XmlLocalName", 
                new string[] {
                    "VirtualInstrument"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ModelDefinitionType", 
                "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", 
                "StaticBindingKeywords", 
                new string[] {
                    "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.VirtualInstrument(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670153)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "ExportDefinitionFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.f(
                "XmlLocalName", 
                new string[] {
                    "VirtualInstrument"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ModelDefinitionType", 
                "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument", 
                "StaticBindingKeywords", 
                new string[] {
                    "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.VirtualInstrument(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670153))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // BindsToModelDefinitionType holds two entries, TypeDefinition and UdrClass, so this
        // single export is listed against both types. ProvidedInterface is a one-element array
        // naming IProvideMergeScriptData. ExportTypeIdentity equals the contract name, as in the
        // other envoy and rule exports here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "ProvidedInterface", 
                new string[] {
                    "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"
                }, 
                "BindsToModelDefinitionType", 
                new string[] {
                    "NationalInstruments.MocCommon.Modeling.TypeDefinition", 
                    "NationalInstruments.VI.SourceModel.UdrClass"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 
            33554997))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aki(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The Node entry's metadata holds only OverloadGroup (the InRangeAndCoerce group key) and
        // ExportTypeIdentity, with no MembertType. The parser entry below carries
        // WaveformInRangeAndCoerce with Accessors 100670187, which is distinct from the Node
        // entry's 33554999.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:InRangeAndCoerce", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33554999)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformInRangeAndCoerce"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformInRangeAndCoerce(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670187))};
    }
    /// <summary>
    /// Uses the same two-export layout as aki, here for the IsGreater overload group and the
    /// WaveformOverloadIsGreater element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The local name contains "Overload" (WaveformOverloadIsGreater), while the group key is
        // only IsGreater. In aki the element name WaveformInRangeAndCoerce has no such word, so
        // copy names exactly rather than by pattern.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsGreater", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555002)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsGreater"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsGreater(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670219))};
    }
    /// <summary>
    /// Pairs the Node export for the IsGreaterOrEqual overload group with the parser export for
    /// WaveformOverloadIsGreaterOrEqual.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The Node entry takes Accessors 33555003, one more than akj's 33555002, and the parser
        // entry takes 100670224. Between this method and its comparison neighbours, only the
        // strings and these two numbers change.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsGreaterOrEqual", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555003)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsGreaterOrEqual"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsGreaterOrEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670224))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Here the XmlLocalName entry and the type named in ExportTypeIdentity are both
        // WaveformOverloadIsLess, so the element name and the factory name coincide. The Accessors
        // values are 33555004 and 100670229.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsLess", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555004)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsLess"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsLess(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670229))};
    }
    /// <summary>
    /// Pairs the Node export for the IsLessOrEqual overload group with the parser export for
    /// WaveformOverloadIsLessOrEqual.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Tracing the Node entry: its metadata call receives two name/value pairs, OverloadGroup
        // and ExportTypeIdentity. Its outer call receives three pairs: ContractName, Metadata and
        // Accessors 33555005. The parser entry's outer call receives four pairs, because
        // MembertType is added.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsLessOrEqual", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555005)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsLessOrEqual"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsLessOrEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670234))};
    }
    /// <summary>
    /// Pairs the Node export for the IsEqual overload group with the parser export for
    /// WaveformOverloadIsEqual.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The Accessors values are 33555006 for the Node entry and 100670239 for the parser entry.
        // Both exports are created against the same part definition @as.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsEqual", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555006)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsEqual"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670239))};
    }
    /// <summary>
    /// Pairs the Node export for the IsNotEqual overload group with the parser export for
    /// WaveformOverloadIsNotEqual.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ako(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // This is the last of the comparison methods akj through ako. Their Node Accessors values
        // run from 33555002 to 33555007 in steps of one, and their parser Accessors values run
        // from 100670219 to 100670244 in steps of five.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:IsNotEqual", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555007)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformOverloadIsNotEqual"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformOverloadIsNotEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670244))};
    }
    /// <summary>
    /// Pairs the Node export for the ReplaceArraySubset overload group with the parser export for
    /// WaveformReplaceArraySubset.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // As in aki, the element name here has no "Overload" infix. The Node entry's Accessors
        // 33555008 follows ako's 33555007, and the parser entry uses 100670248.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Node", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "OverloadGroup", 
                "NI:ReplaceArraySubset", 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Node"), 
            "Accessors", 
            33555008)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "WaveformReplaceArraySubset"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.WaveformReplaceArraySubset(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670248))};
    }
    /// <summary>
    /// Returns one IEnvoyServiceFactory export that binds by keyword rather than by model
    /// definition type.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // BindsToKeywords takes the place of the BindsToModelDefinitionType key used in akh and
        // holds the single keyword InProcessNativeDesktopTarget. ProvidedInterface names
        // ICreateItemsInScopeRules, and both values are one-element arrays.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "ProvidedInterface", 
                new string[] {
                    "NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"
                }, 
                "BindsToKeywords", 
                new string[] {
                    "InProcessNativeDesktopTarget"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 
            33555010))};
    }
    /// <summary>
    /// Returns a second keyword-bound IEnvoyServiceFactory export with the same shape as the one in
    /// akq.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Only two values differ from akq: ProvidedInterface (ITargetInfoService versus
        // ICreateItemsInScopeRules) and Accessors (33555011 versus 33555010). The two factories
        // therefore share the same binding keyword.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "ProvidedInterface", 
                new string[] {
                    "NationalInstruments.SourceModel.Envoys.ITargetInfoService"
                }, 
                "BindsToKeywords", 
                new string[] {
                    "InProcessNativeDesktopTarget"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), 
            "Accessors", 
            33555011))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the ArrayToCluster element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aks(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The element name and the type in ExportTypeIdentity match exactly. The identity string
        // is written as a constructor-style signature whose only parameter type is
        // IElementCreateInfo, the form used by each parser entry in this class.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "ArrayToCluster"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.ArrayToCluster(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670277))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the BooleanArrayToNumber element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Apart from the local name, the identity and Accessors 100670291, every argument matches
        // aks. MembertType is the System.Reflection MemberTypes.Method enum value, not a string.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "BooleanArrayToNumber"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.BooleanArrayToNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670291))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for an element whose local name is dotted.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aku(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The local name "DisableStructure.DisableDiagram" carries the structure name as a prefix,
        // while the identity names plain DisableDiagram. The element string, not the type name, is
        // what holds the prefix.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "DisableStructure.DisableDiagram"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.DisableDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670304))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the DisableStructure element, whose name is
    /// the prefix of the dotted names in aku and akw.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // Here the local name and the identity type both read DisableStructure. Its Accessors
        // 100670339 falls between aku's 100670304 and akw's 100670381.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "DisableStructure"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.DisableStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670339))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the tunnel element named under the
    /// DisableStructure prefix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The local name "DisableStructure.Tunnel" pairs with the type DisableTunnel, so neither
        // the prefix nor the final segment alone matches the identity string. Accessors is
        // 100670381.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "DisableStructure.Tunnel"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.DisableTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670381))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the frame element under the
    /// PlaceholderMultiFrameStructure prefix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The dotted name ends in Frame, but the identity type is PlaceholderFrame, which takes
        // its leading word from the prefix. Accessors is 100670390.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "PlaceholderMultiFrameStructure.Frame"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.PlaceholderFrame(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670390))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the PlaceholderMultiFrameStructure element,
    /// whose name prefixes the frame name in akx.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aky(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The element name and the identity type coincide here. Only this string pair and
        // Accessors 100670400 distinguish the entry from its neighbours.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "PlaceholderMultiFrameStructure"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.PlaceholderMultiFrameStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670400))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the diagram element under the
    /// PlaceholderMultiDiagramStructure prefix.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // This mirrors akx: "PlaceholderMultiDiagramStructure.Diagram" maps to PlaceholderDiagram,
        // again joining the prefix's first word to the last segment. Accessors is 100670411.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "PlaceholderMultiDiagramStructure.Diagram"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.PlaceholderDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670411))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the PlaceholderMultiDiagramStructure element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ala(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // As in aky, the local name and the identity type are identical strings. Accessors is
        // 100670422.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "PlaceholderMultiDiagramStructure"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.PlaceholderMultiDiagramStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670422))};
    }
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> alb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The metadata key "System.ComponentModel.Composition.CreationPolicy" set to
        // CreationPolicy.Shared asks the MEF container for one shared instance rather than a new
        // one per import. Here the value is the enum itself, not a string. Both entries carry it
        // and the same Accessors 33555025, so changing the policy on only one would leave the two
        // contracts disagreeing.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.Dfir.IPropertyNodeTypeHelperProvider", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "ExportTypeIdentity", 
                "NationalInstruments.Dfir.IPropertyNodeTypeHelperProvider", 
                "System.ComponentModel.Composition.CreationPolicy", 
                System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 
            33555025)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d(
            "ContractName", 
            "NationalInstruments.VI.SourceModel.PropertyNodeTypeHelperManager", 
            "Metadata", 
            StandardDictionaryGeneratorStub.c(
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.PropertyNodeTypeHelperManager", 
                "System.ComponentModel.Composition.CreationPolicy", 
                System.ComponentModel.Composition.CreationPolicy.Shared), 
            "Accessors", 
            33555025))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the LoopTimer element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> alc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The name LoopTimer appears twice, once as the only XmlLocalName entry and once inside
        // the identity signature, so both must be edited together. Accessors is 100670458.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "LoopTimer"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.LoopTimer(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670458))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the FormatIntoFile element.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ald(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // This entry shares the namespace array value and MembertType with the other parser
        // entries. Only the FormatIntoFile strings and Accessors 100670484 are specific to it.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "FormatIntoFile"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.FormatIntoFile(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670484))};
    }
    /// <summary>
    /// Returns one XmlParserFactoryMethod export for the HostDspIntegrationNode element, the last
    /// entry in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ale(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as) {
        // The element name and the identity type are the same string here. Accessors 100670510 is
        // the largest value in this class and follows ald's 100670484.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e(
            "ContractName", 
            "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", 
            "Metadata", 
            StandardDictionaryGeneratorStub.d(
                "XmlLocalName", 
                new string[] {
                    "HostDspIntegrationNode"
                }, 
                "XmlNamespace", 
                new string[] {
                    "http://www.ni.com/LabVIEW.VI"
                }, 
                "ExportTypeIdentity", 
                "NationalInstruments.VI.SourceModel.HostDspIntegrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), 
            "MembertType", 
            System.Reflection.MemberTypes.Method, 
            "Accessors", 
            100670510))};
    }
}
