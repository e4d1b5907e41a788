/*
 * Builds MEF export definitions as a table of static methods, each turning one
 * ComposablePartDefinition into the ExportDefinition objects it offers. Each method calls
 * CachingStub0.CreateExportDefinition with the part and a nested set of name/value pairs holding
 * the contract name, the metadata and an Accessors number. The methods share no state and need no
 * call order, and each call allocates a fresh array. Three shapes appear: six XML parser
 * factory-method exports marked MemberTypes.Method, a few type exports with plain metadata, and
 * many type exports that record CreationPolicy.Shared, some paired under a second contract.
 * Compiler warning CS0109, about a member marked new that hides nothing, is silenced from here to
 * the end of the file.
 */
#pragma warning disable 109

using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Reflection;
internal static partial class ExportsDefinitions0
{
/// <summary>
/// Returns the single factory-method export for the RefnumTypeSource parser. The outer call takes
/// four pairs: contract name, nested metadata, member kind and Accessors. The nested call takes
/// three pairs. XmlLocalName and XmlNamespace are passed as one-element string arrays, while
/// ExportTypeIdentity is a bare string. Across this file, b is called with one pair, c with two, d
/// with three and e with four, so changing the number of pairs in a call means changing which of
/// these helpers it uses.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// A new array is built on every call, so changing a returned list never affects later calls; the
// same @as goes to every entry.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"RefnumTypeSource"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.RefnumTypeSource(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663654))
};
}
/// <summary>
/// Exports the VICallTargetGroup parser under the same contract name and XML namespace as lr. Only
/// the local name, the identity string and the Accessors number differ, so that metadata is all
/// that sets these exports apart from each other.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ls(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"VICallTargetGroup"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.VICallTargetGroup(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663678))
};
}
/// <summary>
/// Exports the TerminalMapping parser. Its ExportTypeIdentity is written as a method signature with
/// an IElementCreateInfo parameter list in parentheses, which matches the MemberTypes.Method value
/// stored beside it. The key is spelled MembertType in exactly this form in all six factory-method
/// entries, lr through lw.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"TerminalMapping"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.TerminalMapping(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663685))
};
}
/// <summary>
/// Exports the TypeQualifiedNameTarget parser. The Accessors values rise from lr to lw, from
/// 100663654 up to 100663727, and none of the six is reused. Any new factory-method entry needs its
/// own value rather than a copy of a neighbour's.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"TypeQualifiedNameTarget"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.TypeQualifiedNameTarget(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663699))
};
}
/// <summary>
/// Exports the UnderlyingTypeTarget parser with the same contract, namespace array and member kind
/// as its neighbours. If the namespace or contract string is changed here, it no longer matches the
/// other five entries.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"UnderlyingTypeTarget"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.UnderlyingTypeTarget(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663712))
};
}
/// <summary>
/// Exports the NodeMutation parser, the last factory-method entry. The methods below export types
/// rather than methods, record no MembertType key, and pass their outer pairs to d instead of e.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
{
"NodeMutation"
}, "XmlNamespace", new string[]
{
"http://www.ni.com/LabVIEW.Migration"
}, "ExportTypeIdentity", "NationalInstruments.Conversion.SourceMapping.NodeMutation(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100663727))
};
}
/// <summary>
/// Exports IPushCommandContent with the contract name equal to its ExportTypeIdentity. Its metadata
/// is a single pair passed to b, with no CreationPolicy entry, unlike the shared exports further
/// down.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33554496))
};
}
/// <summary>
/// The contract name is a plain label, not a type name, while ExportTypeIdentity names the launcher
/// leaf view-model interface. MEF matches imports on contract name and type identity, so an
/// importer must ask for this label to receive the export; asking by the interface name alone does
/// not match.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ly(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "ProvidesConversionLauncherContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.Launcher.View.ILauncherLeafViewModel"), "Accessors", 33554497))
};
}
/// <summary>
/// Exports the standalone VI file-path provider under its own type name. The policy sits under a
/// key spelled as the full name of the CreationPolicy type, with value Shared, which in MEF asks
/// the container to give every importer the same single instance.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> lz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Launcher.View.IStandaloneVIFilePathProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Launcher.View.IStandaloneVIFilePathProvider", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554505))
};
}
/// <summary>
/// Exports BatchRuleFactory with a SupportedDefinitionTypes entry naming the VirtualInstrument
/// type. That value is a bare string, not a one-element array as in the XML entries above, and no
/// creation policy is recorded here.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ma(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.BatchRuleFactory", "Metadata", StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes", "NationalInstruments.VI.SourceModel.VirtualInstrument", "ExportTypeIdentity", "NationalInstruments.SourceModel.BatchRuleFactory"), "Accessors", 33554507))
};
}
/// <summary>
/// Exports the current-project conversion report with contract name and ExportTypeIdentity both set
/// to its full type name, so an import by that type finds it. The Shared policy means importers see
/// one report per container rather than one each.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.ConversionReport.CurrentProjectConversionReport", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.ConversionReport.CurrentProjectConversionReport", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554510))
};
}
/// <summary>
/// Exports the conversion host state as a Shared export. It is built from the same two metadata
/// pairs as mb, with only the type name and the Accessors value 33554518 changed.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.ConversionHostState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.ConversionHostState", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554518))
};
}
/// <summary>
/// Exports the convert settings type as a Shared export. Its Accessors value, 33554519, directly
/// follows mc's, and any new entry should keep each value distinct from the others in the file.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> md(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.ConvertSettings", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.ConvertSettings", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554519))
};
}
/// <summary>
/// Exports the installation info type under its own name with a Shared policy. Like mb through md,
/// it yields a one-element array, so a consumer can't reach it through any second contract.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> me(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.LabVIEWInstallationInfo", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.LabVIEWInstallationInfo", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554526))
};
}
/// <summary>
/// Offers the global file type under two contracts: the ClassicFileType base contract and its own
/// type name. Both entries carry the same Accessors value, 33554614. ClassicFileType is listed by
/// mf, mg, mh, mi, mm, mn, mw and mx, so an import of many ClassicFileType exports can receive an
/// entry from each of these eight methods.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// Both definitions are built from the same @as and differ only in contract name and identity, so
// the part is offered twice in one list.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554614)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.VI.ClassicGlobalFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.VI.ClassicGlobalFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554614))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with the custom control type, both with Accessors 33554620
/// and a Shared policy, following the same two-entry layout as mf.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554620)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.VI.ClassicCustomControlType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.VI.ClassicCustomControlType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554620))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with the polymorphic VI type under Accessors 33554623. The
/// base-contract entry is identical to mg's except for that number.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554623)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.VI.ClassicPolyVIType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.VI.ClassicPolyVIType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554623))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with the VI type, both marked Shared and both carrying
/// Accessors 33554628.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554628)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.VI.ClassicVIType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.VI.ClassicVIType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554628))
};
}
/// <summary>
/// Exports ComponentManager alone under its own type name with a Shared policy. Unlike the
/// file-type methods, it adds no base-contract entry.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ComponentManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ComponentManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554810))
};
}
/// <summary>
/// Exports the file manager under its own name and under IResetState, with one Accessors value for
/// both. ml also lists IResetState, so importing every IResetState export yields entries from both
/// methods.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
// The IResetState entry is built with the same two metadata pairs as the file-manager entry,
// including the Shared policy, so both contracts declare the same creation policy.
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554815)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554815))
};
}
/// <summary>
/// Exports ConversionEntryManager under its own name and under IResetState, with Accessors 33554826
/// on both. It mirrors mk's layout.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ml(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ConversionEntryManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ConversionEntryManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554826)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.IResetState", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.IResetState", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554826))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with InvalidType, so InvalidType appears among the
/// ClassicFileType exports alongside the real file types.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554836)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.InvalidType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.InvalidType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554836))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with ExternalLibraryType under Accessors 33554839, in the
/// same two-entry form used by mf through mi.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554839)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ExternalLibraryType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ExternalLibraryType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554839))
};
}
/// <summary>
/// Exports NonNIFileType only under its own contract. Unlike the paired methods around it, it adds
/// no ClassicFileType entry, so an import of ClassicFileType does not see it.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.NonNIFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.NonNIFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554840))
};
}
/// <summary>
/// Exports ConversionLogManager as a single Shared export whose contract name equals its
/// ExportTypeIdentity.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Reporting.ConversionLogManager", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Reporting.ConversionLogManager", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554850))
};
}
/// <summary>
/// Exports SystemTags as a single Shared export under its own type name, with Accessors 33554879.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Heap.SystemTags", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.SystemTags", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554879))
};
}
/// <summary>
/// Uses the plain label XnodeLibVersionParser as the contract, with ISpecialParser as the type
/// identity. ms shares that identity under a different label, so the label is the only thing an
/// importer can use to pick one parser over the other.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "XnodeLibVersionParser", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555245))
};
}
/// <summary>
/// Exports the ISpecialParser identity under the label XnodeStateData. Its Accessors value,
/// 33555246, is one above mr's, and both entries record the Shared policy.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ms(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "XnodeStateData", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.ISpecialParser", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555246))
};
}
/// <summary>
/// Exports HeapObjectClassMap as a single Shared export under its own name, with no second
/// contract.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Heap.HeapObjectClassMap", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.HeapObjectClassMap", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555250))
};
}
/// <summary>
/// Exports SpecialParserFactory as a single Shared export. Its contract is the factory's own type
/// name, not ISpecialParser, so imports of the parser labels above do not receive it.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Heap.SpecialParserFactory", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Heap.SpecialParserFactory", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555252))
};
}
/// <summary>
/// Exports InMemoryComponentFileType only under its own name. It carries no ClassicFileType entry,
/// unlike the in-memory shared-library type in mw.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.InMemoryComponentFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.InMemoryComponentFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555274))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with InMemorySharedLibraryDocumentType under Accessors
/// 33555279, so this in-memory type does appear among the ClassicFileType exports.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555279)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.InMemorySharedLibraryDocumentType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.InMemorySharedLibraryDocumentType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555279))
};
}
/// <summary>
/// Pairs the ClassicFileType contract with ClassicLibraryType under Accessors 33555283, the highest
/// value in the Shared group and the last ClassicFileType entry here.
/// </summary>
internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> mx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
{
return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
{
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.Runner.ClassicFileType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555283)),
CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Conversion.Classic.FileTypes.ClassicLibraryType", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Conversion.Classic.FileTypes.ClassicLibraryType", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555283))
};
}
}
