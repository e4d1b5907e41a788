/// <summary>
/// Builds the import definitions that MEF composable parts declare, from fixed data held in code.
/// Each method takes a part definition, passes it unchanged to CachingStub0.CreateImportDefinition
/// once per import, and returns a new array of the results in declaration order. Each import is
/// described by alternating key/value arguments to StandardDictionaryGeneratorStub helpers: a
/// contract name, a required type identity, and either a constructor-parameter description or an
/// Accessors entry. The methods share no state and can be called in any order.
/// </summary>
internal static class ImportsDefinitions0
{
	/// <summary>
	/// Returns a single import for the IMessageDescriptorTranslator contract as argument 0 of the
	/// constructor identified by 100663429. ParameterPosition is a zero-based argument index, as
	/// positions 0, 1 and 2 in cl show, and ParameterConstructor names the constructor that the
	/// index belongs to.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// A new array is created on every call, so results from separate calls never share an
		// array instance.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "RequiredTypeIdentity", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100663429)))
		};
	}

	/// <summary>
	/// Returns two imports that fill arguments 0 and 1 of the same constructor, 100663459, and the
	/// shared constructor number is what ties them together. Argument 0 is marked
	/// ImportCardinality.ZeroOrMore, so in MEF it can bind to any number of
	/// IDelayedParseRequestConfiguration exports, including none. Argument 1, the ICompositionHost,
	/// has no Cardinality entry at all.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The array lists the entries in parameter order, 0 then 1, and each entry also states its
		// own position.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator6("ContractName", "NationalInstruments.TextCode.SourceModel.IDelayedParseRequestConfiguration", "RequiredTypeIdentity", "NationalInstruments.TextCode.SourceModel.IDelayedParseRequestConfiguration", "Cardinality", (object)System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100663459))),
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)1, "ParameterConstructor", (object)100663459)))
		};
	}

	/// <summary>
	/// A single ICompositionHost import at argument 0 of constructor 100663970. It has the same
	/// shape as ck, cp, cr and cs through cv. Those entries differ only in the constructor number,
	/// which keeps each import attached to its own constructor.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100663970)))
		};
	}

	/// <summary>
	/// One EditorUserSettingsManager import, argument 0 of constructor 100664411. cq describes the
	/// same contract for another constructor, and co requests it through Accessors instead of a
	/// constructor parameter.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "RequiredTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664411)))
		};
	}

	/// <summary>
	/// Another ICompositionHost at argument 0, here for constructor 100664445. In this entry, as in
	/// every entry of this class, the contract name and the required type identity are the same
	/// text. They are passed as two separate key/value pairs.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ck(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664445)))
		};
	}

	/// <summary>
	/// Three imports for one constructor, 100664542, at positions 0, 1 and 2: ICompositionHost,
	/// IFindReplaceSchedular and ISearchInfoProvider. None of them carries a Cardinality entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The three entries pass the same partDefinition and the same constructor number; only the
		// contract and the position change from one entry to the next.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664542))), 
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.IFindReplaceSchedular", "RequiredTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.IFindReplaceSchedular", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)1, "ParameterConstructor", (object)100664542))), 
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.ISearchInfoProvider", "RequiredTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal.ISearchInfoProvider", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)2, "ParameterConstructor", (object)100664542)))
		};
	}

	/// <summary>
	/// One ICompositionHost import with no ImportType or ParameterPosition entry, so it describes
	/// no constructor argument. Its Accessors value maps the string keys "0" and "1" to
	/// MetadataToken values 100693878 and 100693879. Each token is paired with an Assembly
	/// dictionary of location, timestamp and full name, and both Assembly dictionaries hold the
	/// same values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("0", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("MetadataToken", (object)100693878, "Assembly", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754272459979362L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("MetadataToken", (object)100693879, "Assembly", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754272459979362L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}

	/// <summary>
	/// Argument 0 of constructor 100664667, importing TextCodeLanguage with
	/// ImportCardinality.ZeroOrMore. In MEF terms, that argument can receive every matching export,
	/// or none, rather than exactly one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator6("ContractName", "NationalInstruments.TextCode.SourceModel.TextCodeLanguage", "RequiredTypeIdentity", "NationalInstruments.TextCode.SourceModel.TextCodeLanguage", "Cardinality", (object)System.ComponentModel.Composition.Primitives.ImportCardinality.ZeroOrMore, "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664667)))
		};
	}

	/// <summary>
	/// An EditorUserSettingsManager import whose Accessors value is a plain int array holding
	/// 100664816 and 100664817. cm and cw instead use keyed dictionaries with assembly details.
	/// Both shapes go to the same CreateImportDefinition call, so any reader of Accessors meets
	/// either form.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> co(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// This array holds one import; the two accessor numbers sit inside its Accessors value,
		// not as separate imports.
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "RequiredTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "Accessors", new int[]
			{
				100664816,
				100664817
			}))
		};
	}

	/// <summary>
	/// ICompositionHost at argument 0 of constructor 100664914. As in most entries here, no
	/// Cardinality key is given, unlike ch and cn.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664914)))
		};
	}

	/// <summary>
	/// EditorUserSettingsManager at argument 0 of constructor 100664938. cj imports the same
	/// contract for constructor 100664411, and the two entries differ only in that number.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "RequiredTypeIdentity", "NationalInstruments.Restricted.TextCode.Editor.UserSettings.EditorUserSettingsManager", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664938)))
		};
	}

	/// <summary>
	/// ICompositionHost at argument 0 of constructor 100664943. Like every single-import method
	/// here, it returns an array of length one.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664943)))
		};
	}

	/// <summary>
	/// cs, ct, cu and cv each describe ICompositionHost at argument 0 and differ only in
	/// constructor number: 100664992, 100664994, 100664996 and 100664998 respectively.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664992)))
		};
	}

	/// <summary>
	/// Constructor 100664994, argument 0, ICompositionHost, with no cardinality entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> ct(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664994)))
		};
	}

	/// <summary>
	/// Constructor 100664996, argument 0, ICompositionHost, with no cardinality entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664996)))
		};
	}

	/// <summary>
	/// Constructor 100664998, argument 0, ICompositionHost, with no cardinality entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator5("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "ImportType", "Parameter", "Parameter", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("ParameterPosition", (object)0, "ParameterConstructor", (object)100664998)))
		};
	}

	/// <summary>
	/// Same shape as cm: an ICompositionHost import with no ImportType, whose Accessors keys "0"
	/// and "1" carry MetadataToken values 100682655 and 100682656. It pairs each token with
	/// Assembly entries holding the same location, timestamp and full name as in cm. Only the
	/// tokens differ from cm.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ImportDefinition> cw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new System.ComponentModel.Composition.Primitives.ImportDefinition[]
		{
			CachingStub0.CreateImportDefinition(partDefinition, StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("ContractName", "NationalInstruments.Composition.ICompositionHost", "RequiredTypeIdentity", "NationalInstruments.Composition.ICompositionHost", "Accessors", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("0", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("MetadataToken", (object)100682655, "Assembly", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754272459979362L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")), "1", StandardDictionaryGeneratorStub.StandardDictionaryGenerator3("MetadataToken", (object)100682656, "Assembly", StandardDictionaryGeneratorStub.StandardDictionaryGenerator4("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\measure_satellites\\trunk\\6.2.1\\objects\\meas_satellite-zh-CN\\win32U\\allproc\\mscs-14.0\\release\\NationalInstruments.PlatformFramework.DLL", "TimeStamp", (object)636754272459979362L, "FullName", "NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d")))))
		};
	}
}
