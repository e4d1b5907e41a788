internal static partial class ExportsDefinitions0
{
 /// <summary>
 /// Builds the exports for the timestamp decrement element: one node export and one XML parser
 /// factory-method export. Both are created against the same partDefinition. The array is allocated
 /// anew on every call, so the result is never an array shared between callers.
 /// </summary>
 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> TimestampDecrementExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The node entry's OverloadGroup is the decrement group, which WaveformDecrementExports also
  // uses, so two node exports answer to one group. The parser entry records MemberTypes.Method,
  // and its ExportTypeIdentity names a TimestampDecrement method taking IElementCreateInfo. No two
  // entries in this class pass the same Accessors integer; each is given with an explicit object
  // cast.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Decrement", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554883)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimestampDecrement"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimestampDecrement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668823))};
 }

	 /// <summary>
	 /// Same two-export shape as TimestampDecrementExports, for the timestamp increment element.
	 /// Only the overload group, XML local name, method identity and Accessors value differ.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> TimestampIncrementExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The increment overload group string is repeated verbatim in WaveformIncrementExports, so
  // editing it here alone would split the two node exports into different groups. The XmlLocalName
  // and XmlNamespace values are one-element string arrays, not plain strings, unlike
  // OverloadGroup.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Increment", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554884)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimestampIncrement"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimestampIncrement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668827))};
 }

	 /// <summary>
	 /// Yields a node export in the to-double-precision-float overload group plus a parser
	 /// factory-method export for the element that converts a timestamp to a double-precision
	 /// float.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> TimeStampToDoublePrecisionFloatExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The XML local name and the method in ExportTypeIdentity both spell TimeStamp with a capital S,
  // while the neighbouring TimestampToLongInteger entries use a lowercase s. Each string must
  // match its own casing exactly, because these are literal keys compared as text.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ToDoublePrecisionFloat", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554886)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimeStampToDoublePrecisionFloat"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimeStampToDoublePrecisionFloat(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668832))};
 }

	 /// <summary>
	 /// Node and parser exports for the timestamp-to-long-integer element. It follows the same
	 /// two-entry layout as the other timestamp methods above it.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> TimestampToLongIntegerExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The overload group here, the to-long-integer group, is not shared with any other method in
  // this class. The parser entry's XmlLocalName, TimestampToLongInteger, is the same text as the
  // type name in its ExportTypeIdentity.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ToLongInteger", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554887)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"TimestampToLongInteger"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimestampToLongInteger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668835))};
 }

	 /// <summary>
	 /// Returns a single export, the XML parser factory method for the panel execution window
	 /// element; unlike the arithmetic elements, no node export or overload group is declared here.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PanelExecutionWindowModelExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The XmlLocalName is PanelExecutionWindow while the method in ExportTypeIdentity is
  // PanelExecutionWindowModel. The element name in the XML therefore does not have to equal the
  // type name, and the two strings are maintained separately.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PanelExecutionWindow"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PanelExecutionWindowModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668854))};
 }

	 /// <summary>
	 /// Declares one parser factory-method export for the VI reference behavior element and no node
	 /// export.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> VIReferenceBehaviorExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // This is the only entry in the class whose XmlNamespace differs from the VI namespace the other
  // parser entries use; it names the MocCommon namespace. An element with this local name but in
  // the VI namespace is not covered by this entry.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"VIReferenceBehavior"},"XmlNamespace", new string[]{"http://www.ni.com/MocCommon"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VIReferenceBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668863))};
 }

	 /// <summary>
	 /// Declares one export under the ITypeServiceProvider contract, with metadata describing which
	 /// interfaces it offers and which keyword it requires. There is no XML parser entry for it.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> VirtualInstrumentTypeServiceProviderExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // ProvidedInterface holds a single string that lists two interface names separated by a comma,
  // inside a one-element array, rather than one array element per interface. The metadata key
  // System.ComponentModel.Composition.CreationPolicy is the one MEF reads for part creation
  // policy; with CreationPolicy.Shared, a container hands out one shared instance instead of a new
  // one per import.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.ITypeServiceProvider", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IContextPaletteItemsProvider,NationalInstruments.SourceModel.IPaletteLoader"},"RequiredKeywords", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"},"ExportTypeIdentity", "NationalInstruments.SourceModel.ITypeServiceProvider", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554893))};
 }

	 /// <summary>
	 /// Registers the VI refnum type serializer as a single export under the ICustomTypeSerializer
	 /// contract.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> VIRefnumTypeSerializerExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The only metadata besides ExportTypeIdentity is TypePrefix, given as a plain string rather
  // than an array, with the value VIRefnum. No creation policy key is supplied for this export.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.ICustomTypeSerializer", "Metadata", StandardDictionaryGeneratorStub.c("TypePrefix", "VIRefnum","ExportTypeIdentity", "NationalInstruments.CommonModel.ICustomTypeSerializer"), "Accessors", (object)33554894))};
 }

	 /// <summary>
	 /// Single export under the ITypeDefinitionMemberCreator contract.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> TypeDefinitionMemberCreatorExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // Carries the least metadata of any entry in this class: ExportTypeIdentity is the only key, set
  // to the same type name as the contract. No creation policy, weight or filtering keys are
  // present.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ITypeDefinitionMemberCreator"), "Accessors", (object)33554896))};
 }

	 /// <summary>
	 /// Exports the panel control factory under the IControlFactory contract, tagged with a panel
	 /// palette identifier and a weight.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> PanelControlFactoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // Weight is the double 0.4, boxed explicitly, and it is the same value LiteralFactoryExports
  // uses. PanelPaletteIdentifier is the plain string Panel. Setting the CreationPolicy key to
  // Shared asks MEF for one instance per container rather than one per import.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.PanelCommon.SourceModel.IControlFactory", "Metadata", StandardDictionaryGeneratorStub.e("PanelPaletteIdentifier", "Panel","Weight", (object)0.4,"ExportTypeIdentity", "NationalInstruments.PanelCommon.SourceModel.IControlFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554898))};
 }

	 /// <summary>
	 /// Exports the literal factory under the ILiteralFactory contract with a weight and a shared
	 /// creation policy. The metadata matches PanelControlFactoryExports except that it has no
	 /// palette identifier.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> LiteralFactoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The Weight value 0.4 is a double, not a float or decimal. Any code reading this key through a
  // typed metadata view must therefore expect a double, or the cast of the stored object fails.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "Metadata", StandardDictionaryGeneratorStub.d("Weight", (object)0.4,"ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.ILiteralFactory", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33554899))};
 }

	 /// <summary>
	 /// Declares only a parser factory-method export for the set sub-matrix element; no node or
	 /// overload group entry accompanies it.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> SetSubMatrixExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The XmlNamespace is the VI namespace shared by most parser entries here. The
  // ExportTypeIdentity names a SetSubMatrix method taking IElementCreateInfo, and MembertType
  // records MemberTypes.Method.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"SetSubMatrix"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetSubMatrix(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668953))};
 }

	 /// <summary>
	 /// Single export under the IEnvoyServiceFactory contract. Its metadata lists the provided
	 /// interfaces and the model definition type it binds to.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> VirtualInstrumentEnvoyServiceFactoryExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // As in VirtualInstrumentTypeServiceProviderExports, ProvidedInterface is one comma-joined
  // string inside a one-element array. BindsToModelDefinitionType names the same VirtualInstrument
  // type that the type service provider lists under RequiredKeywords, but under a different key.
  // Unlike that provider, this export sets no CreationPolicy key, so MEF applies its default
  // policy.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]{"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"},"BindsToModelDefinitionType", new string[]{"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"},"ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554901))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform array max-and-min element, starting the run of
	 /// waveform methods below that all keep the same two-entry layout.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformArrayMaxAndMinExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The node entry's OverloadGroup is the array max-and-min group, without any waveform prefix.
  // The grouping key is therefore chosen per operation, while the XML local name,
  // WaveformArrayMaxAndMin, carries the prefix.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ArrayMaxAndMin", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554903)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformArrayMaxAndMin"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformArrayMaxAndMin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668979))};
 }

	 /// <summary>
	 /// Two exports for the waveform complex-to-polar element: a node in the complex-to-polar
	 /// overload group and its XML parser factory method.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformComplexToPolarExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The parser entry is keyed by the local name WaveformComplexToPolar in the VI namespace.
  // Renaming the element in the XML would need this array value changed, while the node entry
  // would stay the same.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ComplexToPolar", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554904)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformComplexToPolar"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformComplexToPolar(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100668992))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform sign element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformSignExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // Only the sign overload group, the WaveformSign local name and method identity, and the two
  // Accessors integers set this method apart from the other waveform methods.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Sign", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554906)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformSign"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformSign(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669007))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform absolute-value element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformAbsoluteValueExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The node entry joins the absolute-value overload group. The parser entry's ExportTypeIdentity
  // gives the method signature with IElementCreateInfo as its only parameter type, the same form
  // every parser entry in this class uses.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:AbsoluteValue", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554907)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformAbsoluteValue"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformAbsoluteValue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669016))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform round-to-nearest element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformRoundToNearestExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The round-to-nearest overload group is specific to this method within the class. As elsewhere,
  // the node entry's ExportTypeIdentity equals its contract name, the Node type.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundToNearest", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554908)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformRoundToNearest"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformRoundToNearest(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669026))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform increment element, sharing its overload group with
	 /// the timestamp increment element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformIncrementExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // This OverloadGroup string is identical to the one in TimestampIncrementExports, so both node
  // exports are listed under the same group. Only the XML local name and method identity separate
  // the two parsers.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Increment", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554909)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformIncrement"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformIncrement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669036))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform decrement element, paired by overload group with
	 /// TimestampDecrementExports.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformDecrementExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // Shares the decrement OverloadGroup text with TimestampDecrementExports, so a typo in either
  // copy would split the group. The parser entry is distinct, keyed by WaveformDecrement.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Decrement", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554910)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformDecrement"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformDecrement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669046))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform reciprocal element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformReciprocalExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The reciprocal overload group has no other member among the methods in this class. The parser
  // entry follows the usual shape of a one-element local-name array, the VI namespace array, a
  // method identity and MemberTypes.Method.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Reciprocal", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554911)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformReciprocal"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformReciprocal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669056))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform square-root element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformSquareRootExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The square-root overload group and the WaveformSquareRoot local name differ only by the
  // waveform prefix and the group-name prefix. Each is written out literally, and neither is
  // derived from the other.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:SquareRoot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554912)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformSquareRoot"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformSquareRoot(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669066))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform negate element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformNegateExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The negate group and the WaveformNegate parser entry pass the same partDefinition, so both
  // definitions describe exports of the one composable part.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Negate", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554913)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformNegate"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformNegate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669076))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform square element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformSquareExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The square group name is a prefix of the square-root group name, but the two are separate
  // keys. Because they are matched as whole strings, the two groups stay distinct.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Square", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554914)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformSquare"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformSquare(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669086))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform round-toward-minus-infinity element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformRoundTowardMinusInfinityExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The overload group says NegativeInfinity while the XML local name and method say
  // MinusInfinity. These are independent literals, so making one consistent with the other changes
  // a lookup key: the node would leave its group, or the parser would stop matching the stored
  // element name.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardNegativeInfinity", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554915)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformRoundTowardMinusInfinity"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformRoundTowardMinusInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669096))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform round-toward-plus-infinity element.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformRoundTowardPlusInfinityExports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // The same naming split as in the minus-infinity method applies: the group uses PositiveInfinity
  // and the XML name uses PlusInfinity. Each must keep its own spelling.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardPositiveInfinity", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554916)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformRoundTowardPlusInfinity"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformRoundTowardPlusInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669107))};
 }

	 /// <summary>
	 /// Node and parser exports for the waveform is-equal-to-zero element, the last of the waveform
	 /// methods.
	 /// </summary>
	 internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> WaveformIsEqualTo0Exports(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
 {
  // Both the overload group and the local name end in the digit 0, as written in the strings. The
  // local name is WaveformIsEqualTo0, and its ExportTypeIdentity names a method of the same name
  // taking IElementCreateInfo.
  return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:IsEqualTo0", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554917)),CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"WaveformIsEqualTo0"},"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"},"ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaveformIsEqualTo0(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100669117))};
 }
}
