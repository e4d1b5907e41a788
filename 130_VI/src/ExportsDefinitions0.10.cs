/*
 * Builds fixed MEF export definitions in groups, one group per numbered method, each tied to the
 * ComposablePartDefinition the caller passes in. Every method makes one or two calls to
 * CachingStub0.CreateExportDefinition, handing it that part and a flat run of name strings and
 * values that give a contract name, its metadata and an Accessors number, then returns the results
 * in a new array. Most groups describe an XmlParserFactoryMethod export keyed by an XML local name
 * and namespace and marked with MemberTypes.Method. Some groups put a Node export carrying an
 * OverloadGroup tag ahead of that parser export, and three groups describe IEnvoyServiceFactory
 * exports instead. The methods share no fields or state, so callers may invoke them in any order
 * and as often as they like.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
	/// <summary>
	/// Returns one export under the XmlParserFactoryMethod contract, for elements whose local name
	/// is InPlaceElementStructure in the VI XML namespace. Its ExportTypeIdentity is the signature
	/// of a method taking an IElementCreateInfo. The part __1 goes straight to
	/// CachingStub0.CreateExportDefinition, so the export it returns belongs to that part and no
	/// other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions25(ComposablePartDefinition __1)
	{
		// Each call builds a new one-element array, so callers never share an instance.
		// XmlLocalName and XmlNamespace are wrapped in one-element string arrays, but
		// ExportTypeIdentity is a bare string. New entries should keep that same shape so they
		// match every other parser export in this class.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"InPlaceElementStructure"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.InPlaceElementStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670525)),
		};
	}
		
	/// <summary>
	/// Parser export for the element InPlaceElementStructure.ReadPoser. The identity names
	/// DataValueReferenceReadPoser rather than a type matching the element name, so the
	/// ExportTypeIdentity string is the only place this element is tied to its factory.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions26(ComposablePartDefinition __1)
	{
		// The Accessors value is cast to UInt32 and passed on unchanged. Each export in this class
		// has its own value, so copying an entry means supplying a new number and not reusing this
		// one.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"InPlaceElementStructure.ReadPoser"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.DataValueReferenceReadPoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670546)),
		};
	}
		
	/// <summary>
	/// Parser export for the element InPlaceTunnel.Tunnel. Its identity is the InPlaceTunnel
	/// factory method, so the dotted suffix in the element name does not appear in the type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions27(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"InPlaceTunnel.Tunnel"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.InPlaceTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670575)),
		};
	}
		
	/// <summary>
	/// WritePoser counterpart of CreateExportDefinitions26: it has the same metadata keys and
	/// namespace, with the element InPlaceElementStructure.WritePoser and the identity
	/// DataValueReferenceWritePoser, and differs only in those strings and its Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions28(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"InPlaceElementStructure.WritePoser"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.DataValueReferenceWritePoser(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670582)),
		};
	}
		
	/// <summary>
	/// Parser export for the LoopDiagram element. Here the local name and the identity's type name
	/// are the same.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions29(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"LoopDiagram"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.LoopDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670621)),
		};
	}
		
	/// <summary>
	/// Parser export for the ToComplexFixedPoint element, in the same one-entry form as the groups
	/// above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions30(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"ToComplexFixedPoint"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.ToComplexFixedPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670626)),
		};
	}
		
	/// <summary>
	/// Returns two exports. The first is a Node contract export tagged with OverloadGroup
	/// NI:ComplexToPolar, and the second is the parser export for the ComplexToPolar element. Both
	/// are built from the same part __1.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions31(ComposablePartDefinition __1)
	{
		// The Node export is built through d, with c for its metadata, and gets no MembertType
		// argument, while the parser export below goes through e and d. The two kinds take a
		// different number of name/value pairs, so each kind should be built with the helper calls
		// shown for it. The array puts the Node export first.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:ComplexToPolar", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555041)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"ComplexToPolar"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.ComplexToPolar(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670651)),
		};
	}
		
	/// <summary>
	/// Parser export for the PolarToComplex element, the inverse pairing of the ComplexToPolar
	/// group. Unlike that group, it has no Node export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions32(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"PolarToComplex"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.PolarToComplex(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670661)),
		};
	}
		
	/// <summary>
	/// Parser export for the RealAndImaginaryToPolar element, with one entry and no overload tag.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions33(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"RealAndImaginaryToPolar"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.RealAndImaginaryToPolar(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670676)),
		};
	}
		
	/// <summary>
	/// Parser export for the TickCount element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions34(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TickCount"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TickCount(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670733)),
		};
	}
		
	/// <summary>
	/// Pairs a Node export tagged NI:IndexArray with the parser export for WaveformIndexArray. The
	/// overload group name is not the element name, so neither string can be derived from the other
	/// when adding similar groups.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions35(ComposablePartDefinition __1)
	{
		// The Node entry's ExportTypeIdentity is the Node contract name itself, while the parser
		// entry's identity is a method signature.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:IndexArray", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555053)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformIndexArray"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformIndexArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670756)),
		};
	}
		
	/// <summary>
	/// Parser export for the WaitUntilNextMultiple element, with one entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions36(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaitUntilNextMultiple"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaitUntilNextMultiple(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670767)),
		};
	}
		
	/// <summary>
	/// Node export in overload group NI:Add plus the parser export for WaveformAdd. The same NI:Add
	/// group string is used again in CreateExportDefinitions47 for TimeStampAdd, so several exports
	/// can share one group and the tag is not unique to a method.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions37(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Add", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555056)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformAdd"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformAdd(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670783)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:Subtract plus the WaveformSubtract parser export. The group is
	/// shared with CreateExportDefinitions48 in the same way that NI:Add is shared.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions38(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Subtract", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555057)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformSubtract"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformSubtract(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670788)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:Multiply plus the WaveformMultiply parser export, in the two-entry
	/// layout with the Node export first.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions39(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Multiply", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555058)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformMultiply"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformMultiply(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670792)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:Divide plus the WaveformDivide parser export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions40(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Divide", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555059)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformDivide"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformDivide(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670797)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:ScaleByPowerOf2 plus the WaveformScaleByPowerOf2 parser export. This
	/// is the last waveform group here, and its Accessors values continue the rising sequence of
	/// the groups above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions41(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:ScaleByPowerOf2", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555060)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"WaveformScaleByPowerOf2"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.WaveformScaleByPowerOf2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670801)),
		};
	}
		
	/// <summary>
	/// Parser export for the ScanFromFile element, with one entry.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions42(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"ScanFromFile"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.ScanFromFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670813)),
		};
	}
		
	/// <summary>
	/// Parser export for the FrontPanelUnplacedItems element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions43(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"FrontPanelUnplacedItems"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.FrontPanelUnplacedItems(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670842)),
		};
	}
		
	/// <summary>
	/// Parser export for the MultiplyAccumulate element.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions44(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"MultiplyAccumulate"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.MultiplyAccumulate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670847)),
		};
	}
		
	/// <summary>
	/// Returns one IEnvoyServiceFactory export and no parser export. Its metadata has a
	/// ProvidedInterface array of two strings, a BindsToKeywords array of four keywords, and
	/// ImmediateBind as a one-element bool array holding true. Every metadata value except
	/// ExportTypeIdentity is an array, even when it holds one item.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions45(ComposablePartDefinition __1)
	{
		// The first ProvidedInterface string holds two type names joined by a comma inside one
		// element, while the second element holds one name. As written, the array has two entries,
		// not three.
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {@"NationalInstruments.SourceModel.Envoys.RegisterRepositoryManagerService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[] {@"InProcessNativeDesktopTarget", @"AnyTarget", @"BuildSpecification", @"BuildSpecificationReference"}, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (UInt32)33555064)),
		};
	}
		
	/// <summary>
	/// Metadata is the same as in CreateExportDefinitions45, down to every interface and keyword;
	/// only the Accessors value differs. So two separate exports carry the same description, and
	/// the Accessors number is the one thing that tells them apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions46(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {@"NationalInstruments.SourceModel.Envoys.RegisterRepositoryManagerService,NationalInstruments.SourceModel.Envoys.EnvoyService", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[] {@"InProcessNativeDesktopTarget", @"AnyTarget", @"BuildSpecification", @"BuildSpecificationReference"}, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (UInt32)33555066)),
		};
	}
		
	/// <summary>
	/// Node export in overload group NI:Add plus the TimeStampAdd parser export. This makes a
	/// second member of the NI:Add group after CreateExportDefinitions37.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions47(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Add", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555069)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TimeStampAdd"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimeStampAdd(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670886)),
		};
	}
		
	/// <summary>
	/// Node export in overload group NI:Subtract plus the TimeStampSubtract parser export, joining
	/// the group also used in CreateExportDefinitions38.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions48(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Subtract", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555070)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TimeStampSubtract"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimeStampSubtract(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670897)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:ToQuadInteger plus the TimeStampToQuadInteger parser export. The
	/// group name is the element name without its TimeStamp prefix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions49(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:ToQuadInteger", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555071)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TimeStampToQuadInteger"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimeStampToQuadInteger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670906)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:ToUnsignedLongInteger plus the TimeStampToUnsignedLongInteger parser
	/// export, following the same prefix pattern as the previous group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions50(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:ToUnsignedLongInteger", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555072)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TimeStampToUnsignedLongInteger"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimeStampToUnsignedLongInteger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670909)),
		};
	}
		
	/// <summary>
	/// Node export in group NI:ToUnsignedQuadInteger plus the TimeStampToUnsignedQuadInteger parser
	/// export. This is the last of the TimeStamp conversion groups in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions51(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:ToUnsignedQuadInteger", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (UInt32)33555073)),
			
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.e("ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {@"TimeStampToUnsignedQuadInteger"}, "XmlNamespace", new string[] {@"http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.VI.SourceModel.TimeStampToUnsignedQuadInteger(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", (UInt32)100670912)),
		};
	}
		
	/// <summary>
	/// IEnvoyServiceFactory export whose ProvidedInterface lists ITargetedEnvoyInitialization and
	/// IImmediateBindService as two separate strings. It binds to two keywords,
	/// InProcessNativeDesktopTarget and NativeViLibBindingKeyword, and sets ImmediateBind to true,
	/// again as a one-element bool array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> CreateExportDefinitions52(ComposablePartDefinition __1)
	{
		return new ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(__1, StandardDictionaryGeneratorStub.d("ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {@"NationalInstruments.SourceModel.Envoys.ITargetedEnvoyInitialization", @"NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToKeywords", new string[] {@"InProcessNativeDesktopTarget", @"NativeViLibBindingKeyword"}, "ImmediateBind", new bool[] { true }, "ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (UInt32)33555075)),
		};
	}
		
}
