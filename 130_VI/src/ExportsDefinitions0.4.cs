internal static partial class ExportsDefinitions0
{
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aei(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The outer call gets alternating key and value arguments. ContractName carries the
		// XmlParserFactoryMethod contract, Metadata carries the result of the nested d call,
		// MembertType carries the MemberTypes.Method enum value, and Accessors carries an integer.
		// The nested call gets three pairs. XmlLocalName and XmlNamespace are each wrapped in a
		// one-element string array, while ExportTypeIdentity is a bare string. Swapping one form
		// for the other changes the runtime type of that metadata value.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"TDMSDefragment"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TDMSDefragment(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667738))
		};
	}

	/// <summary>
	/// Same layout as aei with only three values changed. The local name and the identity both
	/// become TDMSFlush, and the Accessors integer becomes 100667738 + 9 = 100667747. Across the
	/// XML parser entries these integers rise from one method to the next, but the step is not
	/// fixed. Copy each value as it stands rather than deriving it from a neighbour.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aej(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"TDMSFlush"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TDMSFlush(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667747))
		};
	}

	/// <summary>
	/// Exports FlattenToXML under the same contract and namespace as its neighbours. Nothing in
	/// this method refers to UnflattenFromXML in ael, so renaming or removing either entry leaves
	/// the other one's export unchanged.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aek(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"FlattenToXML"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlattenToXML(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667756))
		};
	}

	/// <summary>
	/// Builds the UnflattenFromXML entry on its own, apart from aek. The identity string spells out
	/// the parameter type in full as NationalInstruments.SourceModel.IElementCreateInfo. Shortening
	/// it to IElementCreateInfo would produce a different string value.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ael(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"UnflattenFromXML"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnflattenFromXML(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667765))
		};
	}

	/// <summary>
	/// Exports UnregisterSession. The returned sequence holds exactly one definition, like every
	/// method here. Adding a second element to the array would make this method yield two
	/// definitions instead of one.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aem(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"UnregisterSession"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.UnregisterSession(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667774))
		};
	}

	/// <summary>
	/// Exports RegisterSession with Accessors 100667786, which is 12 above the 100667774 in aem,
	/// while the first few entries step by 9. The integers cannot be computed from their position
	/// in the file.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aen(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"RegisterSession"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RegisterSession(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667786))
		};
	}

	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"RefnumToSession"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RefnumToSession(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667794))
		};
	}

	/// <summary>
	/// Exports SessionToRefnum, the reverse-named partner of aeo. In all but three of the XML
	/// entries here, the local name equals the method name inside ExportTypeIdentity, letter case
	/// included; this entry is one of them.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aep(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"SessionToRefnum"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SessionToRefnum(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667803))
		};
	}

	/// <summary>
	/// Exports ToVariant. The MembertType value is the enum constant
	/// System.Reflection.MemberTypes.Method, not the text Method. The metadata value therefore has
	/// the enum type, and replacing it with a string would change what is stored under that key.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeq(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"ToVariant"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToVariant(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667812))
		};
	}

	/// <summary>
	/// Exports VariantToData with Accessors 100667821. Only the local name, the identity and this
	/// integer separate it from aeq. A copy-and-edit of any entry must change all three together,
	/// or two entries end up sharing a value.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aer(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"VariantToData"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VariantToData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667821))
		};
	}

	/// <summary>
	/// Exports VariantToFlattenedByteArray. Its Accessors integer, 100667836, is 15 above the one
	/// in aer, another irregular step.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aes(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"VariantToFlattenedByteArray"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VariantToFlattenedByteArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667836))
		};
	}

	/// <summary>
	/// Exports SetVariantAttribute. Its get and delete counterparts follow in aeu and aev as
	/// separate methods, each with its own definition.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aet(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"SetVariantAttribute"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetVariantAttribute(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667845))
		};
	}

	/// <summary>
	/// Exports GetVariantAttribute. The local name and the identity method name are identical here,
	/// so a rename has to touch both strings to keep them equal.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aeu(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"GetVariantAttribute"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetVariantAttribute(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667855))
		};
	}

	/// <summary>
	/// Exports DeleteVariantAttribute with Accessors 100667871, which is 16 above aeu. The array
	/// initialiser holds a single element, so this method yields one definition per call.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aev(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"DeleteVariantAttribute"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteVariantAttribute(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667871))
		};
	}

	/// <summary>
	/// Exports FlattenedByteArrayToVariant, the reverse-named partner of
	/// VariantToFlattenedByteArray in aes. Each of the two keeps its own Accessors integer.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aew(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"FlattenedByteArrayToVariant"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlattenedByteArrayToVariant(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667882))
		};
	}

	/// <summary>
	/// Exports GetWaveformAttribute. Like every XML entry in this file, it uses a one-element array
	/// for XmlLocalName, so the entry carries exactly one local name.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aex(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"GetWaveformAttribute"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetWaveformAttribute(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667891))
		};
	}

	/// <summary>
	/// Exports SetWaveformAttribute. Its Accessors integer, 100667918, is 27 above aex, one of the
	/// larger gaps between neighbouring entries.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aey(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"SetWaveformAttribute"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetWaveformAttribute(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667918))
		};
	}

	/// <summary>
	/// Exports BuildDigitalWaveform. The identity places it in NationalInstruments.VI.SourceModel,
	/// the same prefix used by every XML entry here.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aez(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"BuildDigitalWaveform"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildDigitalWaveform(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667937))
		};
	}

	/// <summary>
	/// Exports BuildDigitalData. The name is close to BuildDigitalWaveform in aez, but this is a
	/// separate local name with its own identity string.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afa(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"BuildDigitalData"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildDigitalData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667947))
		};
	}

	/// <summary>
	/// Exports GenerateOccurrence, the first of three occurrence entries. WaitOnOccurrence and
	/// SetOccurrence follow in afc and afd.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afb(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"GenerateOccurrence"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GenerateOccurrence(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667956))
		};
	}

	/// <summary>
	/// Exports WaitOnOccurrence. The only values that differ from afb are the local name, the
	/// identity and the Accessors integer, 100667966.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afc(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"WaitOnOccurrence"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WaitOnOccurrence(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667966))
		};
	}

	/// <summary>
	/// Exports SetOccurrence with Accessors 100667975, which is 9 above afc.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afd(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"SetOccurrence"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SetOccurrence(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667975))
		};
	}

	/// <summary>
	/// Exports ReadFromMeasurementFile. Its Accessors value, 100667984, is the last one below
	/// 100668000 in this file.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afe(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"ReadFromMeasurementFile"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReadFromMeasurementFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100667984))
		};
	}

	/// <summary>
	/// Exports WriteToMeasurementFile. Its Accessors integer, 100668004, is 20 above the one in
	/// afe.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> aff(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"WriteToMeasurementFile"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WriteToMeasurementFile(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668004))
		};
	}

	/// <summary>
	/// Exports ClearData. Its Accessors integer, 100668061, is 57 above aff, the widest step
	/// between two neighbouring XML entries in this file.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afg(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"ClearData"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ClearData(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668061))
		};
	}

	/// <summary>
	/// Exports a local name that contains a dot, EventStructure.AttachedEvent. The method named in
	/// ExportTypeIdentity is just AttachedEvent. The two strings differ, so each must be edited on
	/// its own and neither can be rebuilt from the other.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afh(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// Apart from the dotted local name, this entry keeps the usual shape: one-element arrays
		// for the local name and namespace, and MemberTypes.Method for MembertType.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"EventStructure.AttachedEvent"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AttachedEvent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668111))
		};
	}

	/// <summary>
	/// Differs from every other method here. It exports the
	/// NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory contract instead of
	/// XmlParserFactoryMethod, and its metadata describes a provided interface and a model type
	/// instead of an XML element.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afi(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// The outer call here is d rather than e, and it receives three pairs: ContractName,
		// Metadata and Accessors, with no MembertType entry. Its ExportTypeIdentity equals the
		// contract name instead of naming a method with an IElementCreateInfo parameter.
		// ProvidedInterface holds IPanelAutoLayoutFacade and BindsToModelDefinitionType holds
		// VirtualInstrument, each in a one-element array. Its Accessors value, 33554805, stands
		// outside the rising sequence used by the XML entries.
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[]
			{
				"NationalInstruments.SourceModel.IPanelAutoLayoutFacade"
			}, "BindsToModelDefinitionType", new string[]
			{
				"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
			}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33554805))
		};
	}

	/// <summary>
	/// Goes back to the XML parser layout. The Accessors integer 100668151 continues the rising
	/// sequence from 100668111 in afh, skipping over the 33554805 used by afi.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afj(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"BuildMatrix"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildMatrix(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668151))
		};
	}

	/// <summary>
	/// Exports ClassSpecifierBehavior. Both the local name and the identity method name end in
	/// Behavior, and they match exactly.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afk(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"ClassSpecifierBehavior"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ClassSpecifierBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668171))
		};
	}

	/// <summary>
	/// Uses the local name ControlReference, while ExportTypeIdentity names StaticControlReference.
	/// This is one of the three entries whose two names differ. Renaming either name does not
	/// change the other.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afl(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"ControlReference"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StaticControlReference(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668183))
		};
	}

	/// <summary>
	/// Exports AutomationRefnumBehavior. The local name and the identity method name are equal,
	/// unlike the entry in afl just above.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afm(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"AutomationRefnumBehavior"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AutomationRefnumBehavior(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668200))
		};
	}

	/// <summary>
	/// Uses the local name DeleteControl, while ExportTypeIdentity names DeleteControlNode. Copying
	/// one string over the other would change which name or which method the entry carries.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afn(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"DeleteControl"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteControlNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668225))
		};
	}

	/// <summary>
	/// Exports DeleteMenuItems. Its Accessors integer is 100668238, which is 13 above afn.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afo(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"DeleteMenuItems"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DeleteMenuItems(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668238))
		};
	}

	/// <summary>
	/// Exports GetComponentByName and carries the highest Accessors integer in this file,
	/// 100668256. Like the others, it builds a fresh one-element array on every call.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> afp(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
		{
			CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
			{
				"GetComponentByName"
			}, "XmlNamespace", new string[]
			{
				"http://www.ni.com/LabVIEW.VI"
			}, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetComponentByName(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", global::System.Reflection.MemberTypes.Method, "Accessors", 100668256))
		};
	}
}
