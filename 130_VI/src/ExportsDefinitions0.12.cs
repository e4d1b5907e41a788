internal static partial class ExportsDefinitions0
{
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // BindsToModelDefinitionType uses the braced form, a namespace in braces followed by the
        // local name UdrDefinition, which is the same string ano uses. ExportTypeIdentity repeats
        // the ContractName string, as in every export here that is not an XmlParserFactoryMethod,
        // so a rename must change both strings. The Accessors integer is boxed to object and
        // passed through unchanged.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.Restricted.VI.SourceModel.IRcxParserService"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/LabVIEW.VI}UdrDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555139))};
    }

    /// <summary>
    /// Builds one IEnvoyServiceFactory export that is matched by keyword rather than by model
    /// definition type. BindsToKeywords holds RcxNamespaceKeyword, and Weight is set to 1.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // ProvidedInterface is a one-element array whose single string joins
        // IReferencedFileService and IDirtyStateNotificationService with a comma; the other
        // ProvidedInterface arrays here hold one name per element. The literal 1d boxes a double,
        // while a bare 1 would box an int, so the d suffix gives this Weight the same runtime type
        // as the 0.75 in ann. This metadata call takes eight arguments where anl's takes six,
        // because Weight adds one more name and value.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}, "BindsToKeywords", new string[]{"RcxNamespaceKeyword"}, "Weight", (object)1d, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555142))};
    }

    /// <summary>
    /// Builds a keyword-bound IEnvoyServiceFactory export for RcxRepositoryManagerDefinition that
    /// provides IRepositoryManagerDefinitionService.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ann(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Weight 0.75 is a double literal and lower than the 1d in anm; both are boxed as double,
        // so code that reads Weight gets one type for both entries. The metadata names match anm's
        // in both name and order.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IRepositoryManagerDefinitionService"}, "BindsToKeywords", new string[]{"RcxRepositoryManagerDefinition"}, "Weight", (object)0.75, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555144))};
    }

    /// <summary>
    /// Builds another IEnvoyServiceFactory export bound to the same UdrDefinition model definition
    /// type as anl, this time providing IInitializeEnvoy. Only ProvidedInterface and the Accessors
    /// value differ from anl's export, so both methods depend on one definition-type string, and
    /// that string must change in both places together.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ano(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}, "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/LabVIEW.VI}UdrDefinition"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555146))};
    }

    /// <summary>
    /// Returns a single export under the IStringResourceProvider contract whose metadata names the
    /// resource dictionary UDR. Its inner call takes four arguments: ResourceDictionary and
    /// ExportTypeIdentity, each followed by its value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "UDR", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object)33555149))};
    }

    /// <summary>
    /// Returns two exports that share one Accessors value, one under IWireRoutingAlgorithm and one
    /// under IWiringMetadata. Both name VirtualInstrumentManhattanRoutingAlgorithm as ExportType,
    /// with ComponentOrder 1.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The metadata entry named with the full System.ComponentModel.Composition.CreationPolicy
        // string carries CreationPolicy.NonShared, the MEF value that asks for a separate instance
        // for each import rather than one shared instance. Both entries repeat ComponentOrder,
        // ExportType and the policy, so editing one without the other leaves the two contracts
        // describing the same Accessors value differently. ComponentOrder is boxed as an int.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)1, "ExportType", "VirtualInstrumentManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWireRoutingAlgorithm", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555151)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.e("ComponentOrder", (object)1, "ExportType", "VirtualInstrumentManhattanRoutingAlgorithm", "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555151))};
    }

    /// <summary>
    /// Pairs a Node export with an XmlParserFactoryMethod export for the ArraySubset element. The
    /// same two-export pattern recurs in ant, anz and aoc through aoj.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The Node export's metadata holds only the OverloadGroup string, with its TELRAVIK
        // prefix, and ExportTypeIdentity. The parser export's outer call takes eight arguments
        // because it adds MembertType, set to MemberTypes.Method, and its ExportTypeIdentity is a
        // method signature taking IElementCreateInfo rather than the contract name. XmlLocalName
        // and XmlNamespace are each one-element string arrays. The two exports carry different
        // Accessors values, unlike the pair in anq.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:ArraySubset", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555152)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ArraySubset"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArraySubset(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671674))};
    }

    /// <summary>
    /// Builds only a parser export for the DeleteFromArray element, with no Node export beside it.
    /// Its layout matches the parser half of anr: XmlLocalName, the shared XML namespace string and
    /// a method-signature ExportTypeIdentity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ans(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // As in every parser export in this file, the element name appears twice, once in
        // XmlLocalName and once inside the signature string, and the two must be edited together.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DeleteFromArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteFromArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671693))};
    }

    /// <summary>
    /// Builds a Node and parser pair in which the names differ: the OverloadGroup ends in
    /// IndexArray, while XmlLocalName and the signature use ArrayIndex. A search for one name will
    /// not find the other.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ant(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // As in anr, the Node export has no MembertType entry and the parser export does; the
        // method name inside the signature string matches XmlLocalName, ArrayIndex, not the
        // OverloadGroup suffix.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IndexArray", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555154)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ArrayIndex"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArrayIndex(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671711))};
    }

    /// <summary>
    /// Builds a parser-only export for BuildArray, shaped like ans and differing only in the
    /// element name, the signature string and the Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BuildArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671745))};
    }

    /// <summary>
    /// Builds a parser-only export for DecimateArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"DecimateArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DecimateArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671803))};
    }

    /// <summary>
    /// Builds a parser-only export for InitializeArray, shaped like ans; the XmlNamespace array
    /// holds the same single string as every other parser export here.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InitializeArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InitializeArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671826))};
    }

    /// <summary>
    /// Builds a parser-only export for InsertIntoArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InsertIntoArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InsertIntoArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671850))};
    }

    /// <summary>
    /// Builds a parser-only export for InterleaveArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> any(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InterleaveArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InterleaveArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671880))};
    }

    /// <summary>
    /// Builds a Node and parser pair for ReplaceArraySubset, where the OverloadGroup suffix and
    /// XmlLocalName agree, unlike ant.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> anz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // Uses the same two-export layout as anr: the first entry's outer call takes six
        // arguments, and the second, carrying MembertType, takes eight.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:ReplaceArraySubset", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555162)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ReplaceArraySubset"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReplaceArraySubset(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671903))};
    }

    /// <summary>
    /// Builds a parser-only export for ReshapeArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"ReshapeArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReshapeArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671937))};
    }

    /// <summary>
    /// Builds a parser-only export for CallChain, shaped like ans; its signature string names
    /// CallChain with the same IElementCreateInfo parameter type as the other parser exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aob(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CallChain"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CallChain(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671961))};
    }

    /// <summary>
    /// Starts a run of Node and parser pairs, continuing through aoj, beginning with
    /// InRangeAndCoerce. In each pair of the run, the OverloadGroup suffix after TELRAVIK: equals
    /// XmlLocalName.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The Node entry's metadata call takes four arguments, OverloadGroup and
        // ExportTypeIdentity each followed by a value; the parser entry's takes six.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:InRangeAndCoerce", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555165)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"InRangeAndCoerce"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InRangeAndCoerce(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671972))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsEqual, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aod(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsEqual", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555166)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsEqual"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100671994))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsGreater, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // The OverloadGroup value and the signature string both name IsGreater, so renaming the
        // element means editing both strings and XmlLocalName.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsGreater", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555167)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsGreater"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsGreater(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672006))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsGreaterOrEqual, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aof(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsGreaterOrEqual", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555168)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsGreaterOrEqual"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsGreaterOrEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672018))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsLess, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aog(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsLess", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555169)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsLess"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsLess(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672030))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsLessOrEqual, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsLessOrEqual", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555170)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsLessOrEqual"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsLessOrEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672042))};
    }

    /// <summary>
    /// Builds the Node and parser pair for IsNotEqual, with the same layout as aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:IsNotEqual", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555171)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"IsNotEqual"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsNotEqual(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672054))};
    }

    /// <summary>
    /// Builds the Node and parser pair for MaxAndMin, which ends the run that started at aoc.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // As with the other pairs, the Node export and the parser export have different Accessors
        // values, while both are built from the same @as.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "TELRAVIK:MaxAndMin", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33555172)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"MaxAndMin"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MaxAndMin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672067))};
    }

    /// <summary>
    /// Builds a parser-only export for BuildClusterArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aok(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BuildClusterArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildClusterArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672084))};
    }

    /// <summary>
    /// Builds a parser-only export for BuildIndexAndBundleClusterArray, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aol(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BuildIndexAndBundleClusterArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildIndexAndBundleClusterArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672106))};
    }

    /// <summary>
    /// Builds a parser-only export for MergeErrors, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aom(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"MergeErrors"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MergeErrors(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672128))};
    }

    /// <summary>
    /// Builds a parser-only export for BuildCluster, shaped like ans.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aon(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"BuildCluster"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildCluster(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100672160))};
    }

    /// <summary>
    /// Builds an IEnvoyServiceFactory export that provides IDiagramAutoLayoutFacade.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aoo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
    {
        // BindsToModelDefinitionType here is a dotted type name, VirtualInstrument under its
        // Modeling namespace, not the braced namespace-plus-local-name form used by anl and ano.
        // Whatever code matches on this value therefore receives both formats from this file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IDiagramAutoLayoutFacade"}, "BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555183))};
    }
}
