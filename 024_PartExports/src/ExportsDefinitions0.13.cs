internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Builds the export list for one composable part. The part definition passed in goes unchanged
  /// to both CachingStub0.CreateExportDefinition calls, so both exports belong to that same part. A
  /// new two-element array is returned on each call: the node export comes first and the
  /// factory-method export second. Every method after this one follows the same shape and differs
  /// only in the literal values it passes.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The first element uses the node contract name, with OverloadGroup and ExportTypeIdentity as
    // its metadata. The second uses the XmlParserFactoryMethod contract name and carries
    // XmlLocalName "NoiseGeneratorGaussianArray" and the XML namespace, each wrapped in a
    // one-element string array, plus MembertType set to MemberTypes.Method. The arguments to d, c
    // and e alternate a key string with its value: c receives two pairs, d three and e four. A key
    // and its value must therefore be added or removed together, or every later pair shifts.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554822)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NoiseGeneratorGaussianArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666396))};
  }

  /// <summary>
  /// Gives the Gaussian waveform variant the same two exports as ajk. Only the XmlLocalName, the
  /// factory identity string and both Accessors numbers change.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Worked numbers: the node export's Accessors goes from 33554822 in ajk to 33554823 here, and
    // the factory export's goes from 100666396 to 100666404. That is a step of one and a step of
    // eight. Both steps hold for every consecutive method through akg, which ends at 33554844 and
    // 100666572 (22 steps: 22 times 1 and 22 times 8).
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554823)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"NoiseGeneratorGaussianWaveform"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.NoiseGeneratorGaussianWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666404))};
  }

  /// <summary>
  /// Ramp-by-samples array variant. Like ajk and ajl, it passes an empty string for OverloadGroup
  /// in the node export's metadata, and so do ajn, ajo and ajp.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The factory ExportTypeIdentity is the XmlLocalName with "Node" appended, followed by a
    // single IElementCreateInfo parameter in parentheses. This string-to-class pairing holds in
    // every method of the file, so a renamed element needs both strings edited in step.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554824)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PatternGeneratorRampBySamplesArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.PatternGeneratorRampBySamplesArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666412))};
  }

  /// <summary>
  /// Waveform counterpart of ajm. The XmlLocalName differs only in its Array/Waveform suffix, and
  /// the Accessors values continue the run: 33554825 and 100666420.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Apart from the element name and the two Accessors numbers, this literal matches ajm's
    // character for character. That includes the XML namespace string and the MembertType key
    // spelled exactly as it appears.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554825)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PatternGeneratorRampBySamplesWaveform"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.PatternGeneratorRampBySamplesWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666420))};
  }

  /// <summary>
  /// Ramp-by-increment array variant, the fifth of the six methods that carry an empty
  /// OverloadGroup.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The node export here uses 33554826, and the factory export 100666428, which is 100666396
    // plus four steps of eight (ajk is step zero and ajo step four).
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554826)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PatternGeneratorRampByIncrementArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.PatternGeneratorRampByIncrementArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666428))};
  }

  /// <summary>
  /// Ramp-by-increment waveform variant and the last method with an empty OverloadGroup. From ajq
  /// on, every method passes a non-empty group string that it shares with its neighbours.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The Accessors values are 33554827 and 100666436. The node contract name and the node
    // ExportTypeIdentity are the same string, as they are in every method of this file.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554827)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"PatternGeneratorRampByIncrementWaveform"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.PatternGeneratorRampByIncrementWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666436))};
  }

  /// <summary>
  /// First of three methods whose node export carries the OverloadGroup string ending in "Linear
  /// Fit". It covers the DBL array form, and ajr and ajs add the waveform forms.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Only the OverloadGroup literal in the inner c call differs from the earlier pattern. The
    // contract name, the ExportTypeIdentity key and the Accessors key stay as they were, so
    // grouping is expressed purely through this metadata value.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Linear Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554828)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingLinearDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingLinearDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666444))};
  }

  /// <summary>
  /// Single-channel waveform member of the linear fit group. Its Accessors values follow ajq's by
  /// one and by eight.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The XmlLocalName "CurveFittingLinearWaveformSingleChannel" pairs with the identity string
    // "CurveFittingLinearWaveformSingleChannelNode(...)". The node export gets 33554829 and the
    // factory export 100666452.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Linear Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554829)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingLinearWaveformSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingLinearWaveformSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666452))};
  }

  /// <summary>
  /// Multiple-channel waveform member and the last of the linear fit group. Its node metadata
  /// repeats the same OverloadGroup string as ajq and ajr.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Worked numbers for this method: 33554822 + 8 = 33554830 for the node export and 100666396 +
    // 8 × 8 = 100666460 for the factory export, since ajs is the ninth method counting ajk as the
    // first.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Linear Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554830)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingLinearWaveformMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingLinearWaveformMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666460))};
  }

  /// <summary>
  /// Opens the three-method group whose OverloadGroup string ends in "General Polynomial Fit". It
  /// follows the same array, single-channel and multiple-channel order as the linear fit group
  /// above.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The element name is "CurveFittingGeneralPolynomialDBLArray". The node export's Accessors is
    // 33554831, and the factory export's is 100666468.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:General Polynomial Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554831)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingGeneralPolynomialDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666468))};
  }

  /// <summary>
  /// Single-channel waveform member of the general polynomial group. It differs from ajt only in
  /// the element name and in the Accessors values 33554832 and 100666476.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aju(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The XML namespace is passed as a one-element string array here too, just like XmlLocalName.
    // Neither value is a bare string in any method of this file, so any new entry should keep the
    // array form.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:General Polynomial Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554832)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingGeneralPolynomialWaveformSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialWaveformSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666476))};
  }

  /// <summary>
  /// Multiple-channel waveform member that closes the general polynomial group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The Accessors values 33554833 and 100666484 continue the shared run. MembertType is again
    // the enum value MemberTypes.Method, boxed as an object like every other value argument.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:General Polynomial Fit", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554833)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"CurveFittingGeneralPolynomialWaveformMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialWaveformMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666484))};
  }

  /// <summary>
  /// First of four methods in the group whose OverloadGroup string ends in "Statistics". This group
  /// differs from the earlier three-member groups by also including a two-dimensional array form in
  /// ajx.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The factory element name is "StatisticsDBLArray". The node export uses 33554834, and the
    // factory export uses 100666492, which is 100666396 plus twelve steps of eight.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554834)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StatisticsDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.StatisticsDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666492))};
  }

  /// <summary>
  /// Two-dimensional DBL array member of the statistics group. Its element name
  /// "Statistics2DDBLArray" still maps to a class name ending in Node with the same single
  /// create-info parameter.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Worked numbers: ajx is the fifteenth method, so 33554822 + 14 = 33554835 and 100666396 + 14
    // × 8 = 100666508 − 8 = 100666500.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554835)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"Statistics2DDBLArray"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.Statistics2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666500))};
  }

  /// <summary>
  /// Single-channel member of the statistics group. Its node metadata is identical to ajw's and
  /// ajx's, apart from the Accessors number passed outside the metadata.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The Accessors values are 33554836 and 100666508. The part definition is forwarded to both
    // CreateExportDefinition calls, as in the other methods.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554836)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StatisticsSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.StatisticsSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666508))};
  }

  /// <summary>
  /// Multiple-channel member and the last of the four statistics methods that share one
  /// OverloadGroup string.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ajz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The factory element is "StatisticsMultipleChannel". Its Accessors values are 33554837 and
    // 100666516, which are one and eight above ajy's.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554837)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"StatisticsMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.StatisticsMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666516))};
  }

  /// <summary>
  /// First of four methods whose OverloadGroup string ends in "HistogramSingleShot". This group
  /// covers waveform and DBL array inputs, each in single- and multiple-channel forms.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aka(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The group string here has one more colon-separated segment than the plain statistics group,
    // but it is still passed as one literal under the OverloadGroup key. The Accessors values are
    // 33554838 and 100666524.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramSingleShot", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554838)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramSingleShotWfmSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramSingleShotWfmSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666524))};
  }

  /// <summary>
  /// Waveform multiple-channel member of the single-shot histogram group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The node export's Accessors is 33554839, and the factory export's is 100666532. The
    // XmlLocalName and identity string swap only the channel word compared with aka.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramSingleShot", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554839)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramSingleShotWfmMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramSingleShotWfmMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666532))};
  }

  /// <summary>
  /// DBL array single-channel member of the single-shot histogram group. It follows the two
  /// waveform members in this file's order.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The element name is "HistogramSingleShotDBLArraySingleChannel". The Accessors values are
    // 33554840 and 100666540, which is 100666396 plus eighteen steps of eight.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramSingleShot", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554840)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramSingleShotDBLArraySingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramSingleShotDBLArraySingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666540))};
  }

  /// <summary>
  /// DBL array multiple-channel member and the last of the four single-shot histogram methods.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The Accessors values are 33554841 and 100666548. The node export's metadata repeats the
    // single-shot group string used by aka, akb and akc.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramSingleShot", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554841)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramSingleShotDBLArrayMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramSingleShotDBLArrayMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666548))};
  }

  /// <summary>
  /// First of the three methods shown here whose OverloadGroup string ends in
  /// "HistogramContinuous". They follow the same waveform-first order as the single-shot group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ake(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The element name is "HistogramContinuousWfmSingleChannel". The node export takes 33554842,
    // and the factory export takes 100666556.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramContinuous", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554842)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramContinuousWfmSingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramContinuousWfmSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666556))};
  }

  /// <summary>
  /// Waveform multiple-channel member of the continuous histogram group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // The Accessors values are 33554843 and 100666564, still one and eight above the previous
    // method.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramContinuous", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554843)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramContinuousWfmMultipleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramContinuousWfmMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666564))};
  }

  /// <summary>
  /// DBL array single-channel member of the continuous histogram group and the last method in this
  /// file. It is built exactly like every method above it.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> akg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
  {
    // Ends the run at 33554844 for the node export and 100666572 for the factory export. These
    // match 33554822 + 22 and 100666396 + 22 × 8, counting ajk as step zero.
    return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", (object) "NationalInstruments.SourceModel.Node", "Metadata", (object) StandardDictionaryGeneratorStub.c("OverloadGroup", (object) "NI:Analysis:Math:Statistics:HistogramContinuous", "ExportTypeIdentity", (object) "NationalInstruments.SourceModel.Node"), "Accessors", (object) 33554844)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", (object) "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", (object) StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]{"HistogramContinuousDBLArraySingleChannel"}, "XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", (object) "NationalInstruments.Analysis.SourceModel.HistogramContinuousDBLArraySingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100666572))};
  }
}
