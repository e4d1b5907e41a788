/*
 * Describes a MEF composition catalog entirely from hard-coded data: catalog metadata, an index
 * from one contract name to five part-factory function pointers, and, for each part, one export
 * carrying a command name, help text and option descriptions. Calling a pointer from
 * GetCatalogIndex runs a PartDefinitions0 method. That method builds the part metadata and hands
 * CachingStub0.CreatePartDefinition the address of an ExportsDefinitions0 method. The address is
 * wrapped in a Func and later called with the part to build its export. All object construction
 * goes through the three public factory fields of CachingStub0. These fields are shared static
 * state and must be assigned before any part or export is created. Each part's PartType number
 * reappears as Accessors in its export's metadata, pairing methods k through o with the create,
 * applylicensing, distribution, rename and upgrade commands in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

/// <summary>
/// Adapts the static data in this file to real MEF objects: every definition is produced by calling
/// one of the three factory fields, so this class adds no construction logic beyond turning
/// function pointers into callbacks.
/// </summary>
public static class CachingStub0
{
	/// <summary>
	/// Builds an ExportDefinition from its owning part and a metadata dictionary, and is reached
	/// from every ExportsDefinitions0 method through CreateExportDefinition. As a public static
	/// field it is shared process-wide and is null until assigned, and invoking it while null
	/// throws NullReferenceException.
	/// </summary>
	public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<string, object>, global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExportDefinitionFactory;
	/// <summary>
	/// Counterpart for imports, reached only through CreateImportDefinition; every part here passes
	/// a zero imports pointer, nothing in this file calls it, and like the others it stays null
	/// until set.
	/// </summary>
	public static global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IDictionary<string, object>, global::System.ComponentModel.Composition.Primitives.ImportDefinition> ImportDefinitionFactory;
	/// <summary>
	/// Builds a part from its metadata plus two optional callbacks that produce the part's imports
	/// and exports when given a part; because CreatePartDefinition turns a zero pointer into null,
	/// whatever is assigned here must accept null for either callback.
	/// </summary>
	public static global::System.Func<global::System.Collections.Generic.IDictionary<string, object>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>, global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>, global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition> PartDefinitionFactory;
	/// <summary>
	/// Passes both arguments unchanged to ExportDefinitionFactory; its result, or any exception it
	/// throws (including NullReferenceException when the field is unassigned), goes straight to the
	/// caller.
	/// </summary>
	internal static global::System.ComponentModel.Composition.Primitives.ExportDefinition CreateExportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, global::System.Collections.Generic.IDictionary<string, object> metadata)
	{
		return ExportDefinitionFactory(partDefinition, metadata);
	}
	/// <summary>
	/// Same pass-through for ImportDefinitionFactory, with the same behaviour when that field is
	/// null.
	/// </summary>
	internal static global::System.ComponentModel.Composition.Primitives.ImportDefinition CreateImportDefinition(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition, global::System.Collections.Generic.IDictionary<string, object> metadata)
	{
		return ImportDefinitionFactory(partDefinition, metadata);
	}
	/// <summary>
	/// Converts raw function-pointer addresses into managed Func callbacks and forwards them, with
	/// the metadata, to PartDefinitionFactory. A zero address becomes null. Otherwise a lambda
	/// captures the IntPtr and, on each call, reinterprets it as a static method taking a
	/// ComposablePartDefinition and returning the matching definition sequence. That cast is not
	/// checked at run time, so each address must come from a static method with exactly that
	/// signature, as the &amp; expressions in PartDefinitions0 give. For example, method k passes
	/// IntPtr.Zero for imports, which gives a null import callback, and the address of
	/// GetCreateCommandExports for exports.
	/// </summary>
	internal unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition CreatePartDefinition(global::System.Collections.Generic.IDictionary<string, object> metadata, IntPtr importDefinitionsFactory, IntPtr exportDefinitionsFactory)
	{
		// Neither pointer is dereferenced here; the target method runs only when someone invokes
		// the returned Func, and it receives whatever part is passed to that call as its
		// partDefinition argument.
		return PartDefinitionFactory(metadata, (importDefinitionsFactory == (IntPtr)0) ? null : new global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>(part => ((delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ImportDefinition>>)(void*)importDefinitionsFactory)(part)), (exportDefinitionsFactory == (IntPtr)0) ? null : new global::System.Func<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>(part => ((delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)(void*)exportDefinitionsFactory)(part)));
	}
	/// <summary>
	/// Catalog-level metadata: an Assembly entry holding a nested dictionary with the assembly's
	/// location, a timestamp number and full name, plus a CatalogType entry holding
	/// typeof(CachedAssemblyCatalog). A new dictionary is built on every call, so a caller may
	/// modify the result without affecting later calls.
	/// </summary>
	public static global::System.Collections.Generic.IDictionary<string, object> GetCatalogMetadata()
	{
		// Keys are added in argument order, and TimeStamp is boxed as a long because the
		// dictionary values are typed object.
		return StandardDictionaryGeneratorStub.Create2("Assembly", StandardDictionaryGeneratorStub.Create3("Location", "c:\\p4\\penguin\\lvdist\\branches\\ng\\r4\\l10n\\satellites\\trunk\\6.4.1\\objects\\lv_satellite-de\\win32U\\allproc\\dotnet-4.6.2\\release\\NationalInstruments.CommandLineComponentBuilder.Tools.DLL", "TimeStamp", 636931154955765434L, "FullName", "NationalInstruments.CommandLineComponentBuilder.Tools, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"), "System.ComponentModel.Composition.Caching.CatalogType", typeof(global::System.ComponentModel.Composition.Hosting.CachedAssemblyCatalog));
	}
	/// <summary>
	/// Maps each contract name to the parts that export it, with each part given as the address of
	/// a parameterless static method returning its ComposablePartDefinition. Only one contract is
	/// added, so the result always has one key holding five pointers. To call an entry, cast it
	/// back to delegate*&lt;ComposablePartDefinition&gt;. No part is built here; building happens
	/// only when a pointer is invoked.
	/// </summary>
	public unsafe static global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IEnumerable<IntPtr>> GetCatalogIndex()
	{
		// A fresh dictionary per call, so repeated calls never share or accumulate entries.
		global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IEnumerable<IntPtr>> index = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IEnumerable<IntPtr>>();
		// Alias of index: entries added through target show up in the returned index because both
		// names refer to the same dictionary.
		global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.IEnumerable<IntPtr>> target = index;
		// All five parts export under this single contract name, which is also the ContractName
		// each ExportsDefinitions0 method writes into its export metadata.
		string contractName = "NationalInstruments.CommandLineInterface.CommandLineTool";
		// The size must match the assignments below, since any slot left unassigned would stay
		// IntPtr.Zero and be handed out as a pointer.
		IntPtr[] partFactories = new IntPtr[5];
		// Taking a static method's address requires this method's unsafe context, and the pointer
		// is converted to IntPtr so it can be stored in an ordinary array.
		partFactories[0] = (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.k;
		partFactories[1] = (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.l;
		partFactories[2] = (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.m;
		partFactories[3] = (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.n;
		// Last slot, method o, whose export is the upgrade command.
		partFactories[4] = (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition>)&PartDefinitions0.o;
		// The IntPtr[] array itself becomes the IEnumerable<IntPtr> value, so readers enumerate
		// pointers in slot order, k first and o last.
		target.Add(contractName, partFactories);
		return index;
	}
	/// <summary>
	/// Returns the constant "0" on every call.
	/// </summary>
	public static string GetCatalogIdentifier()
	{
		return "0";
	}
}

/// <summary>
/// One parameterless factory per part, each addressed by a pointer from GetCatalogIndex. Each
/// builds part metadata with a nested Metadata dictionary setting CreationPolicy to NonShared and a
/// PartType number. It passes a zero imports pointer and the address of its own ExportsDefinitions0
/// method. Every call returns whatever new part PartDefinitionFactory builds.
/// </summary>
public static class PartDefinitions0
{
	/// <summary>
	/// Part for the create command; PartType 33554435 matches the Accessors value in
	/// GetCreateCommandExports.
	/// </summary>
	public unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition k()
	{
		// IntPtr.Zero here makes CreatePartDefinition pass a null imports callback, so this part
		// declares no imports; the same holds for the other four parts.
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554435), global::System.IntPtr.Zero, (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetCreateCommandExports);
	}
	/// <summary>
	/// Part for applylicensing; PartType 33554436 matches the Accessors value in
	/// GetApplyLicensingCommandExports.
	/// </summary>
	public unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition l()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554436), global::System.IntPtr.Zero, (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetApplyLicensingCommandExports);
	}
	/// <summary>
	/// Part for distribution; PartType 33554437 matches the Accessors value in
	/// GetDistributionCommandExports.
	/// </summary>
	public unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition m()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554437), global::System.IntPtr.Zero, (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetDistributionCommandExports);
	}
	/// <summary>
	/// Part for rename; PartType 33554438 matches the Accessors value in GetRenameCommandExports.
	/// </summary>
	public unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition n()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554438), global::System.IntPtr.Zero, (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetRenameCommandExports);
	}
	/// <summary>
	/// Part for upgrade; PartType 33554440 matches the Accessors value in GetUpgradeCommandExports.
	/// </summary>
	public unsafe static global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition o()
	{
		return CachingStub0.CreatePartDefinition(StandardDictionaryGeneratorStub.Create2("Metadata", StandardDictionaryGeneratorStub.Create1("System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "PartType", 33554440), global::System.IntPtr.Zero, (IntPtr)(void*)(delegate*<global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition, global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition>>)&ExportsDefinitions0.GetUpgradeCommandExports);
	}
}

/// <summary>
/// Export builders, each called through the Func made in CreatePartDefinition with the part it
/// belongs to. Each returns a new one-element array, so each part exports exactly one definition
/// under the shared contract name. The outer metadata has ContractName, Metadata and Accessors
/// keys. The inner Metadata holds CommandName, CommandHelp, OptionsHelp, ExportTypeIdentity and
/// CreationPolicy, and that CreationPolicy repeats the part's NonShared setting.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// OptionsHelp alternates an option spec, whose aliases are separated by |, with its German
	/// help text, so even indexes hold specs and odd ones hold help. Create lists nine such pairs,
	/// from p|ppath= to pr|protectWhenBuilt.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetCreateCommandExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// CommandHelp is English while the option help is German; the two sets of text are
		// independent strings.
		return new ExportDefinition[1]
{
	CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create5("CommandName", "create", "CommandHelp", "Creates a component file from a folder of source files", "OptionsHelp", new string[]
	{
		"p|ppath=",
		"Gibt den Pfad zur Quelldatei an. Im Modus \"Erstellen\" handelt es sich hierbei um den Pfad zu den Dateien, die in der zu erstellenden Komponente enthalten sein sollen. In den Modi \"Aktualisieren\" und \"Umbenennen\" führt dieser Pfad zu einem Ordner mit zu aktualisierenden Quelldateien, und Sie können dieses Argument mehrfach angeben, um mehrere verschiedene Ordner gleichzeitig zu aktualisieren. Im Modus \"Distribution erstellen\" führt dieser Pfad zur *.lvproject-Datei, in der sich die zu erstellende *.lvdist-Datei befindet.",
		"version=",
		"Gibt im Modus \"Erstellen\" die Version der neuen Komponente an. Gibt im Modus \"Distribution erstellen\" die Version der Distribution an. Die Build-Version für Distribution wird bei der Arbeit mit diesem Parameter nicht automatisch erhöht.",
		"o|outputName=",
		"(Gilt nur für den Modus \"Erstellen\".) Gibt den Namen der zu erstellenden Komponente an.",
		"n|namespaceName=",
		"(Gilt nur für den Modus \"Erstellen\".) Gibt den Top-Level-Namensraum für die neu erstellte Komponente an.",
		"nf|namespacesFromFolderHierarchy",
		"(Gilt nur im Modus \"Erstellen\".) Gibt an, ob die Ordnernamen der Quelldatei als Namensräume dieser Quelldateien verwendet werden sollen.  Wenn diese Option deaktiviert ist, werden alle Quelldateien in einem Ausgabeordner gespeichert, wenn die Option \"Objektordner\" ausgewählt ist.",
		"r|recurse",
		"Gibt an, ob beim Erstellen und Aktualisieren von Komponenten die Unterordner auf Quelldateien durchsucht werden sollen.",
		"product=",
		"(Gilt nur für den Modus \"Erstellen\") Gibt den Namen des Produkts an, dem die Komponente angehören soll. Dieser Name wird im \"[Produkt]\"-Bestandteil des Dateipfads für das Zusatzpaket angezeigt.",
		"u|upgradeFile",
		"(Gilt nur für den Modus \"Erstellen\") Gibt an, ob eine *.upgrade-Datei für die neue Komponente erstellt werden soll, und wendet die *.upgrade-Datei auf alle Quelldateien der Komponente an.",
		"pr|protectWhenBuilt",
		"(Nur im Modus \"Erstellen\" verfügbar.) Gibt an, ob die Option \"Diagramme im fertigen Build durch Passwort schützen\" für die erstellte Komponente aktiviert werden soll."
	}, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554435))
};
	}
	/// <summary>
	/// The applylicensing export has four option pairs: component path, license feature name,
	/// license version and the dontProtectFiles switch. Its Accessors value 33554436 matches part
	/// l.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetApplyLicensingCommandExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// Unlike the other exports, this one has no p|ppath= option; its first spec is
		// c|cPath|compPath=.
		return new ExportDefinition[1]
{
	CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create5("CommandName", "applylicensing", "CommandHelp", "Apply licensing", "OptionsHelp", new string[]
	{
		"c|cPath|compPath=",
		"(Gilt nur im Modus \"Aktualisieren\".) Gibt einen Pfad zu einer oder mehreren Komponentendateien an. Dieser Pfad muss sich entweder direkt auf die Komponente mit der geänderten API beziehen oder auf einen Ordner, in dem sich mehrere Komponentendateien befinden.",
		"ln|licenseFeatureName=",
		"(Nur im Modus \"Lizenzieren\" verfügbar.) Gibt die Komponentenlizenz in der Lizenzdatei (*.lc) an, die für diese Komponente gelten soll.",
		"lv|licenseVersion=",
		"(Nur im Modus \"Lizenzieren\" verfügbar.) Gibt die Version der Lizenz in der Lizenzdatei (*.lc) an, die für diese Komponente gelten soll.",
		"dp|dontProtectFiles",
		"(Gilt nur im Modus \"Lizenzieren\".) Gibt an, dass die Quelldateien einer Komponente bei der Lizenzierung nicht geschützt werden sollen. Per Standardeinstellung werden alle Quelldateien geschützt, wenn sie lizenziert werden."
	}, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554436))
};
	}
	/// <summary>
	/// The distribution export has nine option pairs and is the only one here with options such as
	/// outputDirectory, save and distributionOutputType. Its Accessors value 33554437 matches part
	/// m.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetDistributionCommandExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The p|ppath= and version= help strings are repeated verbatim from the create export, so
		// editing that text means changing each copy.
		return new ExportDefinition[1]
{
	CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create5("CommandName", "distribution", "CommandHelp", "Builds a distribution", "OptionsHelp", new string[]
	{
		"p|ppath=",
		"Gibt den Pfad zur Quelldatei an. Im Modus \"Erstellen\" handelt es sich hierbei um den Pfad zu den Dateien, die in der zu erstellenden Komponente enthalten sein sollen. In den Modi \"Aktualisieren\" und \"Umbenennen\" führt dieser Pfad zu einem Ordner mit zu aktualisierenden Quelldateien, und Sie können dieses Argument mehrfach angeben, um mehrere verschiedene Ordner gleichzeitig zu aktualisieren. Im Modus \"Distribution erstellen\" führt dieser Pfad zur *.lvproject-Datei, in der sich die zu erstellende *.lvdist-Datei befindet.",
		"dn|distributionDocumentName=",
		"(Gilt nur für den Modus \"Distribution\") Gibt den Namen des zu erstellenden Distributionsdokuments an.",
		"d|outputDirectory=",
		"(Gilt nur im Modus \"Distribution erstellen\".) Gibt ein benutzerdefiniertes Zielverzeichnis für die Distribution an.",
		"version=",
		"Gibt im Modus \"Erstellen\" die Version der neuen Komponente an. Gibt im Modus \"Distribution erstellen\" die Version der Distribution an. Die Build-Version für Distribution wird bei der Arbeit mit diesem Parameter nicht automatisch erhöht.",
		"addonDirectory=",
		"(Gilt nur für den Modus \"Distribution erstellen\".) Gibt den Installationsort für benutzerdefinierte Zusatzpakete an. Per Standardeinstellung ist das Verzeichnis \"Addons\" im EXE-Verzeichnis ausgewählt.",
		"autoAddDependencies",
		"(Gilt nur für den Modus \"Distribution erstellen\".) Gibt an, ob abhängige Komponenten automatisch ermittelt und hinzugefügt werden sollen.",
		"retainIntermediaryOutputDirectory",
		"(Gilt nur im Modus \"Distribution erstellen\".) Gibt an, ob das Zwischenverzeichnis beim Erstellen eines Pakets beibehalten werden soll.",
		"save",
		"(Gilt nur für den Modus \"Distribution erstellen\".) Gibt an, ob die Distribution nach dem Abschluss des Vorgangs gespeichert werden soll. Die Standardeinstellung lautet \"False\".",
		"do|distributionOutputType=",
		"(Gilt nur für den Modus \"Distribution\") Gibt den Typ der zu erstellenden Distribution an. Die Standardeinstellung ist der in der Distribution festgelegte Ausgabetyp. Die unterstützten Ausgabetypen lauten \"directory\", \"nipackage\" und \"nipackageinstaller\"."
	}, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554437))
};
	}
	/// <summary>
	/// The rename export shares its CommandHelp text and all four option pairs with upgrade; only
	/// CommandName and Accessors (33554438, matching part n) tell the two apart.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetRenameCommandExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		return new ExportDefinition[1]
{
	CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create5("CommandName", "rename", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[]
	{
		"p|ppath=",
		"Gibt den Pfad zur Quelldatei an. Im Modus \"Erstellen\" handelt es sich hierbei um den Pfad zu den Dateien, die in der zu erstellenden Komponente enthalten sein sollen. In den Modi \"Aktualisieren\" und \"Umbenennen\" führt dieser Pfad zu einem Ordner mit zu aktualisierenden Quelldateien, und Sie können dieses Argument mehrfach angeben, um mehrere verschiedene Ordner gleichzeitig zu aktualisieren. Im Modus \"Distribution erstellen\" führt dieser Pfad zur *.lvproject-Datei, in der sich die zu erstellende *.lvdist-Datei befindet.",
		"c|cPath|compPath=",
		"(Gilt nur im Modus \"Aktualisieren\".) Gibt einen Pfad zu einer oder mehreren Komponentendateien an. Dieser Pfad muss sich entweder direkt auf die Komponente mit der geänderten API beziehen oder auf einen Ordner, in dem sich mehrere Komponentendateien befinden.",
		"up|upgradeFilePath=",
		"(Gilt nur für die Modi \"Aktualisieren\" und \"Umbenennen\") Gibt im Modus \"Aktualisieren\" den Pfad der zu verwendenden Upgrade-Datei(en) an.",
		"r|recurse",
		"Gibt an, ob beim Erstellen und Aktualisieren von Komponenten die Unterordner auf Quelldateien durchsucht werden sollen."
	}, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554438))
};
	}
	/// <summary>
	/// The upgrade export mirrors rename option for option, and its Accessors value 33554440
	/// matches part o. Edits to the shared option help must be made in both methods for the two to
	/// stay identical.
	/// </summary>
	internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GetUpgradeCommandExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
	{
		// The array order p, c, up, r matches rename's, so the help strings in both sit at the
		// same indexes.
		return new ExportDefinition[1]
{
	CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Create3("ContractName", "NationalInstruments.CommandLineInterface.CommandLineTool", "Metadata", StandardDictionaryGeneratorStub.Create5("CommandName", "upgrade", "CommandHelp", "Applies one or more upgrade files to a folder of source files", "OptionsHelp", new string[]
	{
		"p|ppath=",
		"Gibt den Pfad zur Quelldatei an. Im Modus \"Erstellen\" handelt es sich hierbei um den Pfad zu den Dateien, die in der zu erstellenden Komponente enthalten sein sollen. In den Modi \"Aktualisieren\" und \"Umbenennen\" führt dieser Pfad zu einem Ordner mit zu aktualisierenden Quelldateien, und Sie können dieses Argument mehrfach angeben, um mehrere verschiedene Ordner gleichzeitig zu aktualisieren. Im Modus \"Distribution erstellen\" führt dieser Pfad zur *.lvproject-Datei, in der sich die zu erstellende *.lvdist-Datei befindet.",
		"c|cPath|compPath=",
		"(Gilt nur im Modus \"Aktualisieren\".) Gibt einen Pfad zu einer oder mehreren Komponentendateien an. Dieser Pfad muss sich entweder direkt auf die Komponente mit der geänderten API beziehen oder auf einen Ordner, in dem sich mehrere Komponentendateien befinden.",
		"up|upgradeFilePath=",
		"(Gilt nur für die Modi \"Aktualisieren\" und \"Umbenennen\") Gibt im Modus \"Aktualisieren\" den Pfad der zu verwendenden Upgrade-Datei(en) an.",
		"r|recurse",
		"Gibt an, ob beim Erstellen und Aktualisieren von Komponenten die Unterordner auf Quelldateien durchsucht werden sollen."
	}, "ExportTypeIdentity", "NationalInstruments.CommandLineInterface.CommandLineTool", "System.ComponentModel.Composition.CreationPolicy", (object)global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33554440))
};
	}
}
