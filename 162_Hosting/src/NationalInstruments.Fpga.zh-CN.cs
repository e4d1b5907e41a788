/*
 * Supplies the export definitions for a set of composable parts in a catalog built on
 * System.ComponentModel.Composition. Each method takes the ComposablePartDefinition it describes
 * and returns a one-element array. That array's single ExportDefinition comes from
 * CachingStub0.CreateExportDefinition, which is given the part and name/value arguments for a
 * contract name, a metadata collection and a boxed integer under Accessors. The methods share no
 * state and can be called in any order or repeatedly, since every call allocates its own arrays.
 * Most metadata is passed through StandardDictionaryGeneratorStub calls, while the last three
 * methods fill a 25-entry Dictionary by hand.
 */
using System.ComponentModel.Composition.Primitives;
using System.Reflection;


internal static partial class ExportsDefinitions0
{

	/// <summary>
	/// Describes an envoy service factory export whose metadata lists two provided interface names
	/// and one model definition type to bind to. ImmediateBind is stored as a one-element bool
	/// array holding true rather than as a bool, so a consumer casting that value straight to bool
	/// would get an InvalidCastException at run time.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The boxed integer under Accessors is a literal; every method in this file passes a
		// different one, so copying an export to a new method must not reuse another method's
		// value.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[2] { "NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IImmediateBindService" }, "BindsToModelDefinitionType", new string[1] { "ProjectSettings" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555391)) };
	}

	/// <summary>
	/// Weight is boxed here as the float 0.1f, while the catalog-item exports further down box
	/// Weight as the double 0.5. Unboxing needs the exact type, so a reader that unboxes Weight as
	/// double would throw on this export, and a reader that unboxes it as float would throw on
	/// those.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization", "Metadata", StandardDictionaryGeneratorStub.c("Weight", (object)0.1f, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization"), "Accessors", (object)33555393)) };
	}

	/// <summary>
	/// The smallest form in the file: the metadata carries only ExportTypeIdentity, which repeats
	/// the contract name, and no CreationPolicy entry, so no policy constraint is recorded for this
	/// part.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.IP.IFactory", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Fpga.IP.IFactory"), "Accessors", (object)33555405)) };
	}

	/// <summary>
	/// The first ProvidedInterface entry is one string that holds two type names joined by a comma.
	/// The array therefore has three entries, not four, and the same interface name appears both
	/// inside that first string and as the second entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[3] { "NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.ILockDocument", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService" }, "BindsToModelDefinitionType", new string[1] { "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition" }, "ImmediateBind", new bool[1] { true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555444)) };
	}

	/// <summary>
	/// Metadata has two pairs, the namespace name under NamespaceName and the type identity, passed
	/// through c rather than the e used by exports with four pairs.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.SymbolsExport", "Metadata", StandardDictionaryGeneratorStub.c("NamespaceName", "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"), "Accessors", (object)33555447)) };
	}

	/// <summary>
	/// A process service builder tied to one associated namespace, with
	/// IsRestrictedToInternalNamespaces false and CreationPolicy Shared. Under Shared, a MEF
	/// container creates one instance of the part and hands that same instance to every importer.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555448)) };
	}

	/// <summary>
	/// Binds by keyword through BindsToKeywords instead of by model definition type, and carries no
	/// ImmediateBind entry. As a result, three metadata pairs go to d here, where ahd passes four
	/// to e.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", new string[4] { "NationalInstruments.ExecutionFramework.INameControlProvider", "NationalInstruments.MocCommon.SourceModel.INameControlDependencyProvider", "NationalInstruments.MocCommon.SourceModel.INameControlHelpProvider", "NationalInstruments.MocCommon.SourceModel.INameControlResourceDataTypeProvider" }, "BindsToKeywords", new string[1] { "InProcessFPGASimulationTarget" }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33555455)) };
	}

	/// <summary>
	/// Unlike the other exports, this contract targets a method: the outer call gets a fourth pair,
	/// MembertType set to MemberTypes.Method, and the ExportTypeIdentity string ends in a
	/// parenthesised parameter type list. Metadata is looked up by exact key text, so the key must
	/// keep the spelling MembertType wherever it is read.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// XmlLocalName and XmlNamespace are each one-element string arrays, so a reader gets
		// string[] and takes element zero rather than reading a plain string.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1] { "ClipAssociatedExternalDependency" }, "XmlNamespace", new string[1] { "http://www.ni.com/LabVIEW.FPGA" }, "ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SystemModel.ClipAssociatedExternalIPSymbolDependency(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100672250)) };
	}

	/// <summary>
	/// Identical to ahi apart from its Accessors value. The same holds for ahm, ahn, ahp, ahr, ahs,
	/// aht, ahu and ahx, so changing the shared namespace, restriction flag or creation policy
	/// means editing every one of these methods.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555461)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555462)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555466)) };
	}

	/// <summary>
	/// The only export here with CreationPolicy NonShared. A MEF container builds a new instance of
	/// this part for each import it satisfies, so no state carries over between importers.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aho(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Fpga.SystemModel.IFpgaHighLevelHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Fpga.SystemModel.IFpgaHighLevelHelper", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object)33555467)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555469)) };
	}

	/// <summary>
	/// The only process service builder here with two associated namespaces. The array length of
	/// two must match its initializer, or the array creation will not compile.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[2] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555470)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555471)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555472)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aht(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555473)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555480)) };
	}

	/// <summary>
	/// Shared like the process service builders, but it has no AssociatedNamespaces or
	/// IsRestrictedToInternalNamespaces entries, so its metadata holds only the identity and the
	/// policy.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Restricted.Fpga.SystemModel.DfirBuilder.FpgaDfirBuilderUtilities", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Restricted.Fpga.SystemModel.DfirBuilder.FpgaDfirBuilderUtilities", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555490)) };
	}

	/// <summary>
	/// The only export here whose IsRestrictedToInternalNamespaces is true; every other export that
	/// carries the flag sets it to false.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistrant", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)true, "ExportTypeIdentity", "NationalInstruments.SystemModel.DfirBuilder.IDfirBuilderRegistrant", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555500)) };
	}

	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[1] { "http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel" }, "IsRestrictedToInternalNamespaces", (object)false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object)System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object)33555503)) };
	}

	/// <summary>
	/// Catalog-item display information for an entry that has no display text, tooltip or icons.
	/// Every text and icon key is present but holds null, so a reader finds the key and must still
	/// check its value. Its parent name is the same one that ahz and aia use.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The capacity of 25 equals the number of Add calls below, counting ErrorMessage through
		// ExportTypeIdentity. The dictionary therefore never has to grow while it is filled, but
		// adding a 26th key would make it resize once.
		System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
		// Dictionary.Add throws ArgumentException on a repeated key, so adding a key twice here
		// fails the whole call. A null value still counts as an entry, so ContainsKey returns true
		// for it.
		metadata.Add("ErrorMessage", null);
		metadata.Add("DisplayName", null);
		metadata.Add("ShortName", null);
		// Synonyms is an empty array while SynonymResourceKeys below is null. A reader can loop
		// over Synonyms without a null check and get zero items, but it must guard
		// SynonymResourceKeys.
		metadata.Add("Synonyms", new string[0]);
		metadata.Add("Tooltip", null);
		// The parent name and the catalog item name below both put a namespace inside braces ahead
		// of a local name. Any reader that compares them as whole strings needs both parts to
		// match exactly.
		metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
		metadata.Add("DisplayNameResourceKey", null);
		metadata.Add("TooltipResourceKey", null);
		metadata.Add("ShortNameResourceKey", null);
		metadata.Add("SynonymResourceKeys", null);
		// The local part, Process.FpgaBitfile, sets this entry apart from ahz, whose local part is
		// Process.LVIP; the two share the same namespace.
		metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.FpgaBitfile");
		metadata.Add("IconViewIconPath", null);
		metadata.Add("LargeIconPath", null);
		metadata.Add("PaletteIconPath", null);
		metadata.Add("PartsViewIconPath", null);
		metadata.Add("SmallIconPath", null);
		// Boxed as a double, which is the type every catalog-item export here uses for Weight;
		// writing 0.5f would change what readers must unbox.
		metadata.Add("Weight", 0.5);
		// The full type name sits under ModelDefinitionTypeLocalName while
		// ModelDefinitionTypeNamespace stays null, so the type is identified by this one string
		// alone.
		metadata.Add("ModelDefinitionTypeLocalName", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition");
		metadata.Add("ModelDefinitionTypeNamespace", null);
		metadata.Add("ContextHelpDomain", null);
		metadata.Add("ContextHelpId", null);
		metadata.Add("ContextHelpMoc", null);
		metadata.Add("ContextHelpDifferentiator", null);
		metadata.Add("ExampleIdentifier", null);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
		// Here the Metadata value is the hand-filled dictionary itself, not the result of a
		// StandardDictionaryGeneratorStub call as in the earlier methods.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", (object)33555504)) };
	}

	/// <summary>
	/// Same 25 keys and mostly the same values as ahy. Only the catalog item name, the model
	/// definition type and the Accessors value differ.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		// The capacity stays at 25 for the same reason as in ahy. A key added to one of the three
		// catalog methods should be matched in the others, and each capacity raised with it.
		System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
		metadata.Add("ErrorMessage", null);
		metadata.Add("DisplayName", null);
		metadata.Add("ShortName", null);
		metadata.Add("Synonyms", new string[0]);
		metadata.Add("Tooltip", null);
		metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
		metadata.Add("DisplayNameResourceKey", null);
		metadata.Add("TooltipResourceKey", null);
		metadata.Add("ShortNameResourceKey", null);
		metadata.Add("SynonymResourceKeys", null);
		metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}Process.LVIP");
		metadata.Add("IconViewIconPath", null);
		metadata.Add("LargeIconPath", null);
		metadata.Add("PaletteIconPath", null);
		metadata.Add("PartsViewIconPath", null);
		metadata.Add("SmallIconPath", null);
		metadata.Add("Weight", 0.5);
		// This is the same model definition type string that ahg binds to under
		// BindsToModelDefinitionType, so changing the name here without changing it there would
		// leave the two out of step.
		metadata.Add("ModelDefinitionTypeLocalName", "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.IPIntegrationModelDefinition");
		metadata.Add("ModelDefinitionTypeNamespace", null);
		metadata.Add("ContextHelpDomain", null);
		metadata.Add("ContextHelpId", null);
		metadata.Add("ContextHelpMoc", null);
		metadata.Add("ContextHelpDifferentiator", null);
		metadata.Add("ExampleIdentifier", null);
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", (object)33555507)) };
	}

	/// <summary>
	/// The one catalog item here that carries display text, synonyms, resource keys and icons. It
	/// sets no model definition type.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aia(System.ComponentModel.Composition.Primitives.ComposablePartDefinition part)
	{
		System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
		metadata.Add("ErrorMessage", null);
		// The literal display name sits beside a resource key for it, while TooltipResourceKey and
		// ShortNameResourceKey stay null, so only the display name has a key to look up.
		metadata.Add("DisplayName", "FIFO");
		metadata.Add("ShortName", "FIFO");
		// Synonyms and SynonymResourceKeys both hold three entries in matching order: FIFO with
		// LocalFifoSynonyms_FIFO, DMA with LocalFifoSynonyms_DMA and P2P with
		// LocalFifoSynonyms_P2P. Adding or removing a synonym in only one array would break that
		// pairing by index.
		metadata.Add("Synonyms", new string[3] { "FIFO", "DMA", "P2P" });
		metadata.Add("Tooltip", "FIFO");
		metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
		metadata.Add("DisplayNameResourceKey", "FpgaCatalogConstants_FifoDisplayName");
		metadata.Add("TooltipResourceKey", null);
		metadata.Add("ShortNameResourceKey", null);
		metadata.Add("SynonymResourceKeys", new string[3] { "LocalFifoSynonyms_FIFO", "LocalFifoSynonyms_DMA", "LocalFifoSynonyms_P2P" });
		metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/LabVIEW.FPGA/SystemDesigner/SystemModel}LocalFifo");
		// The icon values are WPF pack URIs that point into assembly resources. The icon-view,
		// palette and parts-view icons all use the same 32x32 resource, while the large and small
		// icons are two sizes, 32x32 and 16x16, of a different image.
		metadata.Add("IconViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOGResourceDoc_32x32.xml");
		metadata.Add("LargeIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddLocalFifo_32x32.png");
		metadata.Add("PaletteIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOGResourceDoc_32x32.xml");
		metadata.Add("PartsViewIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/Palette/Images/FIFOGResourceDoc_32x32.xml");
		metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.Fpga;component/SystemDesigner/SystemDiagram/View/Images/CMD_AddLocalFifo_16x16.png");
		metadata.Add("Weight", 0.5);
		// Null here, unlike ahy and ahz, which each name a model definition type.
		metadata.Add("ModelDefinitionTypeLocalName", null);
		metadata.Add("ModelDefinitionTypeNamespace", null);
		metadata.Add("ContextHelpDomain", null);
		metadata.Add("ContextHelpId", null);
		metadata.Add("ContextHelpMoc", null);
		metadata.Add("ContextHelpDifferentiator", null);
		metadata.Add("ExampleIdentifier", null);
		// ExportTypeIdentity repeats the contract name passed below, as it does in every export in
		// this file.
		metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
		// Returns a one-element array, as every method in this file does.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[1] { CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo", "Metadata", metadata, "Accessors", (object)33555509)) };
	}
}
