/*
 * Supplies composition export definitions for a part from literal data, without reflecting over
 * the part. Each internal static method takes the part's ComposablePartDefinition, passes it
 * straight to CachingStub0.CreateExportDefinition, and returns the single ExportDefinition that
 * call produces, inside a new one-element array. Most methods describe an XmlParserFactoryMethod
 * export. Its metadata names an XML element and a shared XML namespace string, and records the
 * signature of the method that takes an IElementCreateInfo and creates that element. The methods
 * aut and auz instead describe IEnvoyServiceFactory exports bound to VirtualInstrument. No method
 * reads or writes shared state in this class, so they can be called in any order and any number of
 * times.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Reflection.Emit;

internal static partial class ExportsDefinitions0 {
	/// <summary>
	/// The arguments to StandardDictionaryGeneratorStub.e and d are written as name-value pairs:
	/// the strings ContractName, Metadata, MembertType and Accessors each sit directly before their
	/// value. Inserting or dropping one argument would shift every pairing after it. The name
	/// MembertType is a plain string, so anything looking it up must use exactly that spelling. For
	/// LexicalClass, the XmlLocalName and the method named in ExportTypeIdentity are the same word.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aum(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LexicalClass" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LexicalClass(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673809)) };
	}
	/// <summary>
	/// ToMoreSpecificClass has the same shape as its neighbours. From one parser export to the
	/// next, only three things change: the element name, the identity string and the Accessors
	/// literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aun(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ToMoreSpecificClass" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToMoreSpecificClass(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673817)) };
	}
	/// <summary>
	/// Every parser export in this class uses the same XmlParserFactoryMethod contract name. Two
	/// exports are therefore told apart only by their metadata, chiefly XmlLocalName together with
	/// XmlNamespace. Here that is ToMoreGenericClass in the shared namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auo(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ToMoreGenericClass" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToMoreGenericClass(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673825)) };
	}
	/// <summary>
	/// The MembertType value is the enum member System.Reflection.MemberTypes.Method, not its name
	/// as text. A reader of this metadata has to compare it against the MemberTypes value rather
	/// than against a string such as "Method".
	/// </summary>
	internal static IEnumerable<ExportDefinition> aup(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PreserveRunTimeClass" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PreserveRunTimeClass(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673833)) };
	}
	/// <summary>
	/// Each call allocates a fresh array and fresh argument arrays, such as the one-element
	/// XmlLocalName array holding VIBreakpoint. Nothing is kept in this class between calls, so two
	/// calls never hand back the same array object.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auq(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "VIBreakpoint" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VIBreakpoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673838)) };
	}
	/// <summary>
	/// The returned array always holds exactly one definition. Code that enumerates the result of
	/// aur therefore sees one VIProbe parser export per call, never zero and never several.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aur(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "VIProbe" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.VIProbe(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673851)) };
	}
	/// <summary>
	/// The Accessors value for NativeMethodCall is a bare integer literal with no named constant
	/// behind it. Each export in this class carries a different literal, so a copied method keeps
	/// its source's value unless that value is edited.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aus(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "NativeMethodCall" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NativeMethodCall(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673879)) };
	}
	/// <summary>
	/// This export differs from the parser exports in four ways. Its contract is
	/// IEnvoyServiceFactory, it has no MembertType pair, its outer call is d rather than e, and
	/// that call takes three name-value pairs instead of four. Its metadata goes through f with
	/// five pairs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aut(ComposablePartDefinition partDefinition) {
		// ProvidedInterface lists three strings. The first joins IMethodCallTarget and
		// IDependencyTargetExport with a comma inside one element, so that pair counts as a single
		// array entry, and IDependencyTargetExport also appears alone as the second entry.
		// ImmediateBind and MustSignalModelLoadedFromUIThread are each a one-element bool array
		// holding true. BindsToModelDefinitionType names VirtualInstrument.
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.f("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ImmediateBind", new bool[] { true }, "MustSignalModelLoadedFromUIThread", new bool[] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555367)) };
	}
	/// <summary>
	/// RunVI, AbortVI and PauseVI are declared as three separate exports, each with its own
	/// XmlLocalName and identity string. Removing one of these methods removes only that element's
	/// parser export and leaves the others unchanged.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auu(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "RunVI" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RunVI(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673954)) };
	}
	/// <summary>
	/// AbortVI pairs the element name with the identically named creating method. As in every
	/// parser export here, that method takes a single IElementCreateInfo argument.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auv(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "AbortVI" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AbortVI(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673967)) };
	}
	/// <summary>
	/// PauseVI follows the same pattern. The namespace is wrapped in a one-element string array,
	/// just as the local name is, while ExportTypeIdentity is a plain string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auw(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "PauseVI" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.PauseVI(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673976)) };
	}
	/// <summary>
	/// For ToFixedPoint, the identity string contains the full namespace-qualified method name and
	/// its parameter type in parentheses, so two methods that share a name but differ in parameters
	/// would give different identities.
	/// </summary>
	internal static IEnumerable<ExportDefinition> aux(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ToFixedPoint" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ToFixedPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673985)) };
	}
	/// <summary>
	/// ReinterpretNumber uses the same contract and namespace as every other parser export. Only
	/// its local name, identity and Accessors literal distinguish it.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auy(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ReinterpretNumber" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReinterpretNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674001)) };
	}
	/// <summary>
	/// This is the second envoy export. ProvidedInterface holds only IProvideMergeScriptData, and
	/// there are no ImmediateBind or MustSignalModelLoadedFromUIThread pairs. Its metadata is
	/// therefore built with d from three pairs, where aut used f with five. Like aut, it binds to
	/// VirtualInstrument and carries no MembertType pair.
	/// </summary>
	internal static IEnumerable<ExportDefinition> auz(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData" }, "BindsToModelDefinitionType", new string[] { "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555378)) };
	}
	/// <summary>
	/// JoinNumbers and the following SplitNumber are independent exports. Neither refers to the
	/// other, and the order of the methods in this class has no effect on either result.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ava(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "JoinNumbers" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.JoinNumbers(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674024)) };
	}
	/// <summary>
	/// SplitNumber's Accessors literal is larger than JoinNumbers', but nothing in this code
	/// compares the two values.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avb(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "SplitNumber" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SplitNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674035)) };
	}
	/// <summary>
	/// ConcatenateStrings begins the group of string-handling element names that continues through
	/// ScanValue. Each name is still a separate one-element export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avc(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ConcatenateStrings" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ConcatenateStrings(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674081)) };
	}
	/// <summary>
	/// FormatIntoString: the local name and the creating method's name are the same text, so an
	/// element called FormatIntoString in the shared namespace is described by this export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avd(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "FormatIntoString" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FormatIntoString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674105)) };
	}
	/// <summary>
	/// ScanFromString is a parser export of the same form, with a single local name and a plain
	/// identity string naming ScanFromString(IElementCreateInfo).
	/// </summary>
	internal static IEnumerable<ExportDefinition> ave(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ScanFromString" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ScanFromString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674132)) };
	}
	/// <summary>
	/// For ScanStringForTokens, the XmlLocalName array has one entry. Because the value is an
	/// array, the metadata shape would still allow several names, but only one is given here.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avf(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ScanStringForTokens" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ScanStringForTokens(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674164)) };
	}
	/// <summary>
	/// ScanValue finishes the string group, again with matching local name and method name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avg(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ScanValue" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ScanValue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674180)) };
	}
	/// <summary>
	/// BlockDiagram is registered like any other element. Nothing here gives it special treatment
	/// beyond its own name, identity and Accessors literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avh(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "BlockDiagram" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BlockDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674211)) };
	}
	/// <summary>
	/// Here the element name and the identity differ. The local name CaseStructure.Case leads to
	/// the method CaseDiagram, not to a method named Case or CaseStructure.Case. A search that goes
	/// by method name would therefore not find this export, while one that goes by the dotted local
	/// name would.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avi(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "CaseStructure.Case" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CaseDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674219)) };
	}
	/// <summary>
	/// CaseStructure.Selector maps to CaseSelector. The dot is kept inside the local-name string,
	/// so the whole text CaseStructure.Selector is one name, not two.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avj(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "CaseStructure.Selector" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CaseSelector(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674248)) };
	}
	/// <summary>
	/// The plain CaseStructure name matches its method CaseStructure. That keeps it distinct from
	/// the three dotted CaseStructure names in avi, avj and avl, which all point to other methods.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avk(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "CaseStructure" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CaseStructure(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674259)) };
	}
	/// <summary>
	/// CaseStructure.Tunnel is created by CaseTunnel. The value before the dot and the method name
	/// share the Case prefix but are not the same text, so neither can be derived from the other by
	/// simple string rules.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avl(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "CaseStructure.Tunnel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.CaseTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674321)) };
	}
	/// <summary>
	/// FlatSequence's local name and method name match. Its dotted companions in avn and avo follow
	/// the same pattern as the CaseStructure group.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avm(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "FlatSequence" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlatSequence(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674331)) };
	}
	/// <summary>
	/// FlatSequence.Frame resolves to FlatSequenceDiagram. Frame is the only dotted suffix here
	/// whose word does not appear in the method name, which ends in Diagram instead.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avn(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "FlatSequence.Frame" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlatSequenceDiagram(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674343)) };
	}
	/// <summary>
	/// FlatSequence.Tunnel resolves to FlatSequenceTunnel. This mirrors CaseStructure.Tunnel and
	/// CaseTunnel, but here the method keeps the full FlatSequence prefix.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avo(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "FlatSequence.Tunnel" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FlatSequenceTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674360)) };
	}
	/// <summary>
	/// ForLoop is a parser export whose name matches its method. The loop-related exports that
	/// follow use undotted local names.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avp(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "ForLoop" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ForLoop(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674369)) };
	}
	/// <summary>
	/// LeftShiftRegister is registered on its own, with no dotted parent in its local name, even
	/// though it belongs with loop elements.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avq(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LeftShiftRegister" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LeftShiftRegister(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674512)) };
	}
	/// <summary>
	/// LoopCondition and the two methods after it each describe exactly one element name, again
	/// with the same contract, namespace, MembertType value and one-element return array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avr(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LoopCondition" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LoopCondition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674567)) };
	}
	/// <summary>
	/// LoopCount's definition differs from LoopCondition's only in its name, identity and Accessors
	/// literal.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avs(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LoopCount" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LoopCount(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674587)) };
	}
	/// <summary>
	/// LoopIteration is the last export in this class. Like every parser export here, it passes
	/// partDefinition through unchanged and returns a new single-element array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> avt(ComposablePartDefinition partDefinition) {
		return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] { "LoopIteration" }, "XmlNamespace", new string[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LoopIteration(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100674601)) };
	}
}
