/*
 * Builds MEF export definitions for 24 signal-generator node kinds. Each static method takes the
 * owning ComposablePartDefinition and returns a new two-element array made by
 * CachingStub0.CreateExportDefinition. The first element is published under the
 * NationalInstruments.SourceModel.Node contract. The second is published under the
 * XmlParserFactoryMethod contract, with metadata giving the XML element's local name and namespace
 * and a factory signature that takes IElementCreateInfo. The methods share no state and need no
 * call order, and because the class is partial, other declarations of ExportsDefinitions0 can add
 * more methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
#region Declarations
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 169
#pragma warning restore 1591
#pragma warning restore 219
#pragma warning restore 414
#pragma warning restore 169
#endregion

internal static partial class ExportsDefinitions0
{
	 /// <summary>
	 /// Covers WaveGeneratorSineDBL. The header argument goes unchanged to both
	 /// CreateExportDefinition calls, so both exports belong to the same part. Its Accessors
	 /// values, 33554436 and 100663308, are the lowest in this class. Down the file the Node-export
	 /// value rises by one per method and the parser-export value rises by eight, so no two methods
	 /// here share either value.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorSineDBLExports(ComposablePartDefinition header)
	{
		// A new array and new metadata dictionaries are built on every call. Order is fixed: index
		// 0 is the Node export, whose ExportTypeIdentity repeats its contract name. Index 1 is the
		// parser-factory export, with XmlLocalName WaveGeneratorSineDBL and a MembertType entry of
		// MemberTypes.Method.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554436}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorSineDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorSineDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663308}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorSquareDBL, with Accessors 33554437 and 100663316, which are one and
	 /// eight above the sine method's values.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorSquareDBLExports(ComposablePartDefinition header)
	{
		// Same two-export shape as the sine method. Only the Accessors numbers, the XmlLocalName
		// WaveGeneratorSquareDBL and the WaveGeneratorSquareDBLNode factory signature change.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554437}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorSquareDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorSquareDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663316}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorTriangleDBL. Accessors 33554438 and 100663324 continue the steps of one
	 /// and eight from the square method.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorTriangleDBLExports(ComposablePartDefinition header)
	{
		// XmlLocalName and XmlNamespace are one-element string arrays, not plain strings. This
		// holds for every parser-factory export in this class.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554438}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorTriangleDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorTriangleDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663324}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorSawtoothDBL, the last of the four fixed-shape DBL wave methods. Its
	 /// Accessors values are 33554439 and 100663332.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorSawtoothDBLExports(ComposablePartDefinition header)
	{
		// The ExportTypeIdentity string names WaveGeneratorSawtoothDBLNode with an
		// IElementCreateInfo parameter, matching the XmlLocalName plus the suffix Node.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554439}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorSawtoothDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorSawtoothDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663332}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorArbitraryArray, the first of three Arbitrary variants (Array, DBL,
	 /// Waveform). Its Accessors values are 33554440 and 100663340.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorArbitraryArrayExports(ComposablePartDefinition header)
	{
		// Both exports use the same header, so a catalog that reads this array sees one part
		// offering two contracts.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554440}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorArbitraryArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorArbitraryArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663340}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorArbitraryDBL, with Accessors 33554441 and 100663348.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorArbitraryDBLExports(ComposablePartDefinition header)
	{
		// Apart from the accessor numbers, the Node export is identical to every other Node export
		// in this class.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554441}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorArbitraryDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorArbitraryDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663348}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorArbitraryWaveform, with Accessors 33554442 and 100663356.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorArbitraryWaveformExports(ComposablePartDefinition header)
	{
		// The XML namespace string is the same for all 24 parser-factory exports. Only the local
		// name tells them apart.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554442}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorArbitraryWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorArbitraryWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663356}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorConfigurableArray, the first of three Configurable variants. Its
	 /// Accessors values are 33554443 and 100663364.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorConfigurableArrayExports(ComposablePartDefinition header)
	{
		// The XmlLocalName WaveGeneratorConfigurableArray matches the method name once Get and
		// Exports are removed, as it does in every method here.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554443}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorConfigurableArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663364}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorConfigurableDBL, with Accessors 33554444 and 100663372.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorConfigurableDBLExports(ComposablePartDefinition header)
	{
		// Two exports in fixed order: the Node export first, then the parser factory for
		// WaveGeneratorConfigurableDBLNode.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554444}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorConfigurableDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663372}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorConfigurableWaveform, with Accessors 33554445 and 100663380.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorConfigurableWaveformExports(ComposablePartDefinition header)
	{
		// MembertType is set only on the parser-factory export. The Node export carries just
		// ContractName, Metadata and Accessors.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554445}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorConfigurableWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663380}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorFormulaArray, the first of three Formula variants. Its Accessors values
	 /// are 33554446 and 100663388.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorFormulaArrayExports(ComposablePartDefinition header)
	{
		// A new array is returned on each call, so a caller that changes the array does not affect
		// later calls.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554446}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorFormulaArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663388}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorFormulaDBL, with Accessors 33554447 and 100663396.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorFormulaDBLExports(ComposablePartDefinition header)
	{
		// The factory signature names WaveGeneratorFormulaDBLNode with an IElementCreateInfo
		// parameter, in the Analysis.SourceModel namespace like the others.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554447}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorFormulaDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663396}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers WaveGeneratorFormulaWaveform, the last wave-generator method. Its Accessors values
	 /// are 33554448 and 100663404.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetWaveGeneratorFormulaWaveformExports(ComposablePartDefinition header)
	{
		// Same layout as the earlier methods; only the name-dependent strings and the two
		// Accessors numbers change.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554448}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"WaveGeneratorFormulaWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663404}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBinomialArray, the first noise-generator method. The Accessors
	 /// sequence continues from the wave methods at 33554449 and 100663412.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBinomialArrayExports(ComposablePartDefinition header)
	{
		// Noise methods use the same two contracts and the same XML namespace as the wave methods.
		// Only the node names differ.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554449}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBinomialArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663412}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBinomialDBL, with Accessors 33554450 and 100663420.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBinomialDBLExports(ComposablePartDefinition header)
	{
		// The XmlLocalName NoiseGeneratorBinomialDBL is paired with the
		// NoiseGeneratorBinomialDBLNode factory signature.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554450}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBinomialDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663420}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBinomialWaveform, with Accessors 33554451 and 100663428.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBinomialWaveformExports(ComposablePartDefinition header)
	{
		// Index 0 is the Node export and index 1 the parser factory, the same order as in every
		// method in this class.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554451}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBinomialWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663428}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorPoissonArray, the first of three Poisson variants. Its Accessors
	 /// values are 33554452 and 100663436.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPoissonArrayExports(ComposablePartDefinition header)
	{
		// As in the other methods, both CreateExportDefinition calls receive the same header, so
		// the exports stay tied to one part.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554452}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorPoissonArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663436}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorPoissonDBL, with Accessors 33554453 and 100663444.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPoissonDBLExports(ComposablePartDefinition header)
	{
		// The ExportTypeIdentity on the Node export is the contract name itself, while the parser
		// export names a concrete factory signature.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554453}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorPoissonDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663444}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorPoissonWaveform, with Accessors 33554454 and 100663452.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPoissonWaveformExports(ComposablePartDefinition header)
	{
		// XmlLocalName NoiseGeneratorPoissonWaveform is stored as a one-element string array, like
		// every other local name here.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554454}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorPoissonWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663452}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBernoulliArray, the first of three Bernoulli variants. Its Accessors
	 /// values are 33554455 and 100663460.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBernoulliArrayExports(ComposablePartDefinition header)
	{
		// Same two-export structure; only the Bernoulli names and the accessor numbers differ from
		// the Poisson methods.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554455}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBernoulliArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663460}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBernoulliDBL, with Accessors 33554456 and 100663468.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBernoulliDBLExports(ComposablePartDefinition header)
	{
		// The parser-factory export marks its member with MemberTypes.Method under the MembertType
		// key, as each parser export in this class does.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554456}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBernoulliDBL"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663468}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorBernoulliWaveform, with Accessors 33554457 and 100663476.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorBernoulliWaveformExports(ComposablePartDefinition header)
	{
		// A new array and dictionaries are created on each call, so no instance is shared between
		// calls.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554457}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorBernoulliWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663476}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorPeriodicRandomArray. Unlike the other noise families, PeriodicRandom
	 /// has only Array and Waveform methods here, with no DBL method. Its Accessors values are
	 /// 33554458 and 100663484.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPeriodicRandomArrayExports(ComposablePartDefinition header)
	{
		// The factory signature names NoiseGeneratorPeriodicRandomArrayNode with an
		// IElementCreateInfo parameter.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554458}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorPeriodicRandomArray"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663484}
			}),
		}; 
	}
	 /// <summary>
	 /// Covers NoiseGeneratorPeriodicRandomWaveform, the last method in this class. It holds the
	 /// highest Accessors values here, 33554459 and 100663492.
	 /// </summary>
	 internal static IEnumerable<ExportDefinition> GetNoiseGeneratorPeriodicRandomWaveformExports(ComposablePartDefinition header)
	{
		// Same two-export layout as every earlier method: the Node export first, then the parser
		// factory with XmlLocalName NoiseGeneratorPeriodicRandomWaveform.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Node"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"OverloadGroup", ""},
					{"ExportTypeIdentity", "NationalInstruments.SourceModel.Node"}
				}},
				{"Accessors", 33554459}
			}),
			CachingStub0.CreateExportDefinition(header, new Dictionary<String, Object>() 
			{
				{"ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"},
				{"Metadata", new Dictionary<String, Object>()
				{
					{"XmlLocalName", new string[]{"NoiseGeneratorPeriodicRandomWaveform"}},
					{"XmlNamespace", new string[]{"http://www.ni.com/LabVIEW.VI"}},
					{"ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NoiseGeneratorPeriodicRandomWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"}
				}},
				{"MembertType", MemberTypes.Method},
				{"Accessors", 100663492}
			}),
		}; 
	}
}
