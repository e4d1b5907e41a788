/// <summary>
/// Supplies ready-built MEF export definitions. Each internal static method takes a
/// ComposablePartDefinition and passes it unchanged to CachingStub0.CreateExportDefinition,
/// together with a key/value set of ContractName, Metadata, Accessors and sometimes MembertType. It
/// then returns the results in a new array. The class holds no fields, so the methods share no
/// state and can be called in any order or repeatedly; each call builds fresh arrays and
/// dictionaries. Several methods describe one item from different sides (palette category, catalog
/// entries, kinds), and these link only through equal qualified-name strings. Four methods build
/// the metadata Dictionary by hand; the rest nest StandardDictionaryGeneratorStub calls.
/// </summary>
static class ExportsDefinitions0
{
	/// <summary>
	/// Describes one feature-toggles provider export. Its metadata holds six parallel arrays of 14
	/// entries each, one slot per toggle preference name. FeatureCategory and FeatureName are null
	/// in every slot, and Weight is a single boxed double 0 rather than an array. Index i across
	/// the six arrays describes one toggle. A toggle added or removed must therefore change all six
	/// at the same position, or the slots stop lining up.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// A trace by index: slot 0 pairs the ConsolePrintsOnTestVIs preference name with
		// EnabledAtReadiness -1. Slot 12 is FirstCall with EnabledAtReadiness 3. Slot 13 is
		// FeedbackNode; its RequiredFeatureToggles entry holds just the FirstCall name, the only
		// non-empty required list. UserVisibleAtReadiness is 2 in every slot, and the readiness
		// numbers are stored as plain ints, not as an enum.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.CachingStub8("Weight", (object) 0d, "FeatureCategory", new string[] {null, null, null, null, null, null, null, null, null, null, null, null, null, null}, "FeatureName", new string[] {null, null, null, null, null, null, null, null, null, null, null, null, null, null}, "FeatureTogglePreferenceName", new string[] {"VireoTarget.FeatureToggle.ConsolePrintsOnTestVIs", "VireoTarget.FeatureToggle.EventSupport", "VireoTarget.FeatureToggle.ByteArrayStringConversion", "VireoTarget.FeatureToggle.JSLibrary", "VireoTarget.FeatureToggle.PropertyNodeWithJSInvoke", "VireoTarget.FeatureToggle.OneAndTwoButtonDialogs", "VireoTarget.FeatureToggle.ThreeButtonDialog", "VireoTarget.FeatureToggle.UserFavicon", "VireoTarget.FeatureToggle.VariantSupport", "VireoTarget.FeatureToggle.UnhandledErrorPrinting", "VireoTarget.FeatureToggle.JSOpaqueReference", "VireoTarget.FeatureToggle.Debugging", "VireoTarget.FeatureToggle.FirstCall", "VireoTarget.FeatureToggle.FeedbackNode"}, "RequiredFeatureToggles", new System.Collections.Generic.IEnumerable<string>[] {new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[0], new string[]{"VireoTarget.FeatureToggle.FirstCall"}}, "EnabledAtReadiness", new int[] {-1, 0, 0, 0, 0, 0, 3, 0, 3, 0, 3, 3, 3, 3}, "UserVisibleAtReadiness", new int[] {2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object) 33554434))};
	}
	/// <summary>
	/// Exports the push-command-content contract with BindsToKeywords holding two strings: a
	/// diagram-control type name and a {namespace}local keyword for the JavaScript-library
	/// document. dl exports the same contract with no keywords at all, so the two differ in
	/// metadata and Accessors only.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.CachingStub2("BindsToKeywords", new string[] {"NationalInstruments.VI.Design.VIDiagramControl", "{http://www.ni.com/JavaScriptLibrary}JSLibraryDocument"}, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33554435))};
	}
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bo(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		int ej = 0;
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek = @as;
		string el = "ContractName";
		string em = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
		string en = "Metadata";
		// The capacity of 16 equals the number of Add calls below, so the dictionary is sized
		// once. Dictionary.Add throws ArgumentException on a repeated key, so adding a key twice
		// fails at this call instead of overwriting the earlier value.
		System.Collections.Generic.Dictionary<string, object> eo = new System.Collections.Generic.Dictionary<string, object>(16);
		// This ExpandedItemName string is identical to the FullyQualifiedParentName stored by bp.
		// The palette category and that catalog display entry are linked only by this string
		// equality, so changing one without the other separates them.
		eo.Add("ExpandedItemName", (object) "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}WebPalette");
		eo.Add("ErrorMessage", (object) null);
		System.Collections.Generic.Dictionary<string, object> ep = eo;
		// PaletteIconPath, SmallIconPath, BackgroundImagePath, TooltipResourceKey and
		// ShortNameResourceKey are each stored as a one-element string array whose element is
		// null. The value is therefore a non-null array, not a null reference, which is different
		// from how bp and bq store their icon paths and resource keys as plain scalars.
		string eq = "PaletteIconPath";
		string[] er = new string[1];
		er[0] = null;
		ep.Add(eq, (object) er);
		System.Collections.Generic.Dictionary<string, object> es = eo;
		string et = "SmallIconPath";
		string[] eu = new string[1];
		eu[0] = null;
		es.Add(et, (object) eu);
		System.Collections.Generic.Dictionary<string, object> ev = eo;
		string ew = "BackgroundImagePath";
		string[] ex = new string[1];
		ex[0] = null;
		ev.Add(ew, (object) ex);
		System.Collections.Generic.Dictionary<string, object> ey = eo;
		string ez = "Weight";
		// Weight here is a double[] holding 0, unlike the scalar doubles of bp and bq. It is a
		// separate entry from the Weight text 0.9 in the serialized set below, and nothing here
		// reconciles the two.
		double[] fa = new double[1];
		fa[0] = 0d;
		ey.Add(ez, (object) fa);
		System.Collections.Generic.Dictionary<string, object> fb = eo;
		string fc = "TooltipResourceKey";
		string[] fd = new string[1];
		fd[0] = null;
		fb.Add(fc, (object) fd);
		System.Collections.Generic.Dictionary<string, object> fe = eo;
		string ff = "ShortNameResourceKey";
		string[] fg = new string[1];
		fg[0] = null;
		fe.Add(ff, (object) fg);
		System.Collections.Generic.Dictionary<string, object> fh = eo;
		string fi = "SynonymResourceKeys";
		// SynonymResourceKeys holds an outer array of length 1 whose single element is an empty
		// string array. The outer sequence therefore has one item, while that item has none.
		System.Collections.Generic.IEnumerable<string>[] fj = new System.Collections.Generic.IEnumerable<string>[1];
		fj[0] = new string[0];
		fh.Add(fi, (object) fj);
		System.Collections.Generic.Dictionary<string, object> fk = eo;
		string fl = "ParentCategory";
		// ParentCategory is a Type[1] whose element is null, whereas ParentCategories just below
		// is a one-element array holding an empty Type[]. One is a missing single value and the
		// other an empty list.
		System.Type[] fm = new System.Type[1];
		fm[0] = null;
		fk.Add(fl, (object) fm);
		System.Collections.Generic.Dictionary<string, object> fn = eo;
		string fo = "ParentCategories";
		System.Collections.Generic.IEnumerable<System.Type>[] fp = new System.Collections.Generic.IEnumerable<System.Type>[1];
		fp[0] = new System.Type[0];
		fn.Add(fo, (object) fp);
		System.Collections.Generic.Dictionary<string, object> fq = eo;
		// Keys, Types and SerializedValues each wrap one inner array of four entries, and they are
		// read by position: key i has type i and serialized text i. For example, position 3 pairs
		// the PaletteDisplayInfoMetadata.Weight key with typeof(Double) and the text 0.9.
		// Positions 0 to 2 pair string-typed keys with an assembly-qualified type name, a resource
		// key and a pack URI.
		string fr = "Keys";
		System.Collections.Generic.IEnumerable<string>[] fs = new System.Collections.Generic.IEnumerable<string>[1];
		System.Collections.Generic.IEnumerable<string>[] ft = fs;
		int fu = 0;
		// The four keys share one {namespace}PaletteDisplayInfoMetadata prefix and differ only
		// after the dot. Their order is what pairs each key with its Types and SerializedValues
		// entry, so reordering one array without the others mismatches the pairs.
		string[] fv = new string[4];
		fv[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
		fv[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
		fv[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
		fv[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
		ft[fu] = fv;
		fq.Add(fr, (object) fs);
		System.Collections.Generic.Dictionary<string, object> fw = eo;
		string fx = "Types";
		System.Collections.Generic.IEnumerable<System.Type>[] fy = new System.Collections.Generic.IEnumerable<System.Type>[1];
		System.Collections.Generic.IEnumerable<System.Type>[] fz = fy;
		int ga = 0;
		// Three String types and one Double, in key order. The Double entry still reaches this
		// dictionary as the text 0.9, because SerializedValues holds only strings.
		System.Type[] gb = new System.Type[4];
		gb[0] = typeof(System.String);
		gb[1] = typeof(System.String);
		gb[2] = typeof(System.String);
		gb[3] = typeof(System.Double);
		fz[ga] = gb;
		fw.Add(fx, (object) fy);
		System.Collections.Generic.Dictionary<string, object> gc = eo;
		string gd = "SerializedValues";
		System.Collections.Generic.IEnumerable<string>[] ge = new System.Collections.Generic.IEnumerable<string>[1];
		System.Collections.Generic.IEnumerable<string>[] gf = ge;
		int gg = 0;
		string[] gh = new string[4];
		// The first serialized value is a full assembly-qualified type name with culture and
		// public key token. It is kept as a plain string, so the compiler does not check it if the
		// type or its assembly identity changes.
		gh[0] = "NationalInstruments.VireoTarget.SystemDiagram.Design.WebPaletteCategory, NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
		gh[1] = "WebPaletteCategory_WebPaletteDisplayName";
		gh[2] = "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PaletteCategory_Web_40x40.xml";
		gh[3] = "0.9";
		gf[gg] = gh;
		gc.Add(gd, (object) ge);
		System.Collections.Generic.Dictionary<string, object> gi = eo;
		// MetadataErrorMessages has one entry, matching the single Keys/Types/SerializedValues set
		// above. bs uses the same one-set shape for its own serialized metadata.
		string gj = "MetadataErrorMessages";
		string[] gk = new string[1];
		gk[0] = "";
		gi.Add(gj, (object) gk);
		// ExportTypeIdentity is added last and repeats the contract name. MEF uses this metadata
		// key when an import asks for a particular exported type.
		eo.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
		// The dictionary becomes the Metadata value, beside ContractName, the contract string and
		// the Accessors number. The resulting definition is written through @do into index ej,
		// which is 0, so by holds exactly one definition when it is returned.
		@do[ej] = CachingStub0.CreateExportDefinition(ek, StandardDictionaryGeneratorStub.CachingStub3(el, em, en, eo, "Accessors", (object) 33554441));
		return by;
	}
	/// <summary>
	/// Builds catalog-item display information for one item in a 25-entry dictionary with capacity
	/// 25. The same localized text fills DisplayName, ShortName and Tooltip, and Synonyms is an
	/// empty string array. DisplayNameResourceKey is the only resource key that is set; the
	/// tooltip, short-name and synonym keys are null.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		int ej = 0;
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek = @as;
		string el = "ContractName";
		string em = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
		string en = "Metadata";
		System.Collections.Generic.Dictionary<string, object> eo = new System.Collections.Generic.Dictionary<string, object>(25);
		eo.Add("ErrorMessage", (object) null);
		eo.Add("DisplayName", (object) "웹 서버");
		eo.Add("ShortName", (object) "웹 서버");
		eo.Add("Synonyms", (object) new string[0]);
		eo.Add("Tooltip", (object) "웹 서버");
		// FullyQualifiedParentName equals bo's ExpandedItemName, and FullyQualifiedCatalogItemName
		// below equals the ExpandedItemName that br exports. This display entry, the palette
		// category and the catalog item therefore refer to each other only through these strings.
		eo.Add("FullyQualifiedParentName", (object) "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}WebPalette");
		eo.Add("DisplayNameResourceKey", (object) "WebServerTargetDisplayName");
		eo.Add("TooltipResourceKey", (object) null);
		eo.Add("ShortNameResourceKey", (object) null);
		eo.Add("SynonymResourceKeys", (object) null);
		eo.Add("FullyQualifiedCatalogItemName", (object) "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}VireoDevice");
		// Three icon paths are pack URIs into the same assembly's palette image folder; by their
		// file names they are 160x160, 40x40 and 24x24. LargeIconPath and SmallIconPath are empty
		// strings here, not null.
		eo.Add("IconViewIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/IconView_WebServer_160x160.xml");
		eo.Add("LargeIconPath", (object) "");
		eo.Add("PaletteIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/Palette_WebServer_40x40.xml");
		eo.Add("PartsViewIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PartsView_WebServer_24x24.xml");
		eo.Add("SmallIconPath", (object) "");
		// Weight is a boxed double 0.5 here and 0.2 in bq. Both are plain scalars rather than the
		// one-element arrays used in bo.
		eo.Add("Weight", (object) 0.5);
		// The model-definition, context-help and example keys are all present with null values,
		// not left out. A reader that checks for the key finds it and must still handle null.
		eo.Add("ModelDefinitionTypeLocalName", (object) null);
		eo.Add("ModelDefinitionTypeNamespace", (object) null);
		eo.Add("ContextHelpDomain", (object) null);
		eo.Add("ContextHelpId", (object) null);
		eo.Add("ContextHelpMoc", (object) null);
		eo.Add("ContextHelpDifferentiator", (object) null);
		eo.Add("ExampleIdentifier", (object) null);
		eo.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
		@do[ej] = CachingStub0.CreateExportDefinition(ek, StandardDictionaryGeneratorStub.CachingStub3(el, em, en, eo, "Accessors", (object) 33554442));
		return by;
	}
	/// <summary>
	/// Uses the same 25 keys as bp, added in a different order. Dictionary lookups do not depend on
	/// insertion order, so the two exports differ only in values. Here those are another localized
	/// name, Weight 0.2 and web-application icon paths. The parent is also different: the
	/// NotInPalette category rather than bo's palette item.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		int ej = 0;
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek = @as;
		string el = "ContractName";
		string em = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
		string en = "Metadata";
		// Capacity 25 again matches the Add calls that follow. A key added a second time would
		// make Add throw rather than replace the value.
		System.Collections.Generic.Dictionary<string, object> eo = new System.Collections.Generic.Dictionary<string, object>(25);
		eo.Add("DisplayNameResourceKey", (object) "WebModuleDisplayName");
		eo.Add("PaletteIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/Palette_WebApplications_40x40.xml");
		eo.Add("PartsViewIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/PartsView_WebApplications_40x40.xml");
		eo.Add("IconViewIconPath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget;component/SystemDesigner/VireoBrowser/SystemDiagram/Palette/Images/IconView_WebApplications_160x160.xml");
		eo.Add("Weight", (object) 0.2);
		eo.Add("ErrorMessage", (object) null);
		eo.Add("DisplayName", (object) "웹 어플리케이션");
		eo.Add("ShortName", (object) "웹 어플리케이션");
		eo.Add("Synonyms", (object) new string[0]);
		eo.Add("Tooltip", (object) "웹 어플리케이션");
		eo.Add("FullyQualifiedParentName", (object) "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
		eo.Add("TooltipResourceKey", (object) null);
		eo.Add("ShortNameResourceKey", (object) null);
		eo.Add("SynonymResourceKeys", (object) null);
		// This catalog name equals the ExpandedItemName exported by bs, which pairs this display
		// entry with that catalog item, just as bp pairs with br.
		eo.Add("FullyQualifiedCatalogItemName", (object) "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}VireoModule");
		eo.Add("LargeIconPath", (object) "");
		eo.Add("SmallIconPath", (object) "");
		eo.Add("ModelDefinitionTypeLocalName", (object) null);
		eo.Add("ModelDefinitionTypeNamespace", (object) null);
		eo.Add("ContextHelpDomain", (object) null);
		eo.Add("ContextHelpId", (object) null);
		eo.Add("ContextHelpMoc", (object) null);
		eo.Add("ContextHelpDifferentiator", (object) null);
		eo.Add("ExampleIdentifier", (object) null);
		eo.Add("ExportTypeIdentity", (object) "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
		@do[ej] = CachingStub0.CreateExportDefinition(ek, StandardDictionaryGeneratorStub.CachingStub3(el, em, en, eo, "Accessors", (object) 33554443));
		return by;
	}
	/// <summary>
	/// Declares a catalog item. ExpandedItemName is the string bp uses as
	/// FullyQualifiedCatalogItemName, and ExpandedKindName is the FullyQualifiedKindName that bt
	/// declares. AccessModifier is CatalogAccessModifier cast from 0, and ErrorMessage is a null
	/// value, not a missing key.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> br(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("ExpandedItemName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}VireoDevice", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoDevice", "AccessModifier", (object) (NationalInstruments.SourceModel.CatalogAccessModifier) 0, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object) 33554446))};
	}
	/// <summary>
	/// Declares the second catalog item, paired with bq and with the kind from bu; its
	/// AccessModifier is cast from 1 instead of br's 0. It also carries one
	/// Keys/Types/SerializedValues set with a single entry: the InternalsMetadata.InternalsKind key
	/// is typed String, and its text is the Process kind name that bv declares.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.ICatalogItemExport", "Metadata", StandardDictionaryGeneratorStub.CachingStub9("AccessModifier", (object) (NationalInstruments.SourceModel.CatalogAccessModifier) 1, "ExpandedItemName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}VireoModule", "ExpandedKindName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoModule", "ErrorMessage", null, "Keys", new System.Collections.Generic.IEnumerable<string>[] {new string[] {"{http://www.ni.com/SystemDesigner/SystemModel}InternalsMetadata.InternalsKind"}}, "Types", new System.Collections.Generic.IEnumerable<System.Type>[] {new System.Type[] {typeof(System.String)}}, "SerializedValues", new System.Collections.Generic.IEnumerable<System.String>[] {new string[] {"{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoTarget"}}, "MetadataErrorMessages", new string[] {""}, "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"), "Accessors", (object) 33554447))};
	}
	/// <summary>
	/// Declares a concrete kind (IsAbstract false) whose FullyQualifiedKindName is the
	/// ExpandedKindName used by br. Its FullyQualifiedBaseKindName is the general Process.Device
	/// kind, so the new kind is named relative to that base only by string.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoDevice", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Device", "IsAbstract", (object) false, "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object) 33554448))};
	}
	/// <summary>
	/// Does the same as bt for the module kind used by bs and br's sibling bq. Its base is
	/// Process.Module, and only the key order in the call differs from bt.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoModule", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Module", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object) 33554449))};
	}
	/// <summary>
	/// Does the same for the target kind, based on Process.Target. Its qualified name is the
	/// serialized InternalsKind value stored in bs, which is how the module catalog item refers to
	/// this kind.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Kind", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("IsAbstract", (object) false, "FullyQualifiedKindName", "{http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel}Process.VireoTarget", "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Target", "ErrorMessage", null, "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"), "Accessors", (object) 33554450))};
	}
	/// <summary>
	/// Registers a namespace schema for the namespace used in the qualified names of bo through bv,
	/// with a SchemaVersion string. The System.ComponentModel.Composition.CreationPolicy key is the
	/// metadata name MEF reads for creation policy. Setting it to Shared lets an import that
	/// requires a particular policy filter on this export. cj registers the JavaScript-library
	/// namespace the same way.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("NamespaceName", "http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel", "SchemaVersion", "6.0.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554452))};
	}
	/// <summary>
	/// Declares a document and file type in a 35-entry dictionary with capacity 35, one slot per
	/// Add below. Name and MenuName carry localized text; the underscore in MenuName marks the
	/// access-key letter in WPF menu text. ContractName is ExportDocumentAndFileTypeKey, while
	/// ExportTypeIdentity names the document-type class, so the two metadata identities differ for
	/// this export.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		System.ComponentModel.Composition.Primitives.ExportDefinition[] by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
		System.ComponentModel.Composition.Primitives.ExportDefinition[] @do = by;
		int ej = 0;
		System.ComponentModel.Composition.Primitives.ComposablePartDefinition ek = @as;
		string el = "ContractName";
		string em = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
		string en = "Metadata";
		System.Collections.Generic.Dictionary<string, object> eo = new System.Collections.Generic.Dictionary<string, object>(35);
		eo.Add("Name", (object) "JavaScript 라이브러리 인터페이스");
		eo.Add("MenuName", (object) "JavaScript 라이브러리 인터페이스(_J)");
		eo.Add("ModelDefinitionType", (object) "{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary");
		// RelativeImportance is a boxed double 0.9. FileExtension is .jsli, and FileExtensionName
		// is an empty string rather than null.
		eo.Add("RelativeImportance", (object) 0.9);
		eo.Add("FileAssociationIcon", (object) "Icons/NationalInstruments.VireoTarget.JSLibrary.ico");
		eo.Add("FileExtension", (object) ".jsli");
		eo.Add("FileExtensionName", (object) "");
		// FileDescription and CommandLineArguments keep {0} and {1} placeholders in
		// composite-format style. They are stored unformatted here.
		eo.Add("FileDescription", (object) "{0} for {1}");
		eo.Add("DynamicFileTypeSupport", (object) false);
		eo.Add("DefaultFileName", (object) "라이브러리");
		eo.Add("Zipped", (object) false);
		eo.Add("RegistersFileExtension", (object) true);
		eo.Add("RegisterAsDefaultEditor", (object) true);
		eo.Add("CommandLineArguments", (object) "openDocument {0}");
		eo.Add("AutoCreatesProject", (object) false);
		eo.Add("CanEditInProject", (object) true);
		// CanEditInProjectAtReadiness, UserAddable and UserCreatableAtReadiness store enum values
		// cast from 0, not enum names. A change to those enums' numbering changes what these
		// entries mean without any compile error.
		eo.Add("CanEditInProjectAtReadiness", (object) (NationalInstruments.Core.CodeReadiness) 0);
		// Each image entry is an XML CachedImage wrapper: its Uri attribute names a PNG in the
		// same assembly and its CDATA section carries the cached content, kept verbatim.
		// SmallImage and CreateNewSmallImage name the same 16x16 URI, and LargeImage and
		// CreateNewLargeImage the same 32x32 URI. The ResourcePath entries repeat those URIs on
		// their own.
		eo.Add("SmallImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADnSURBVDhPxZLLbQIxFEUNSgHQASUMHUAFQAVhmw0fUQAVIJJsWCYdABVACemA6SB0AOcYG7EiI7LgSke259nXb+5M7W00O4V/qJ7Gh/V8g5c0qv3qc9FN80A2O4YOHOED9pBVwNLJbQeFh2CY1lkDeIdXmEMPNhB1a9AAb2zFVRJdebO1PlifwAGi/syAjiaYlNBk2YYplNZUlRCXmHyBHWjk62hkNpUM3Ggua/jVCBOf/cDVwJa+E96gcha5bbMwvBITa+YR8q+sm5uUgY0hbkAabi/TKA/7Cd13NXhYVTK4q2cbhHAGmCw9zdM3b1AAAAAASUVORK5CYII=]]></CachedImage>");
		eo.Add("LargeImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAEuSURBVFhH7ZbLbcJAFEVNRAF0QOggJUAFQAWJl2yiRBQAFID4bFiSDqADoALoICmBDuAeeCNZCDwYI1mR5kpHD4+R576PRy51PruHqEC9WCxMhRvwtmA2HZbs50PyPf//tIBMkthyboUhDG9BaEEwEAwEA+GLKIuBBseyQ9eD8/JJa9EWjQRj4VUWA+9qV1+82rXTUobYcCfqRkVr34peZTHwIXri0sDE4khwHxYy+suiT8+YgYpFMoYfsReXRq+qbDGP5sp2r5IzB67vsda+FKlKqp5VgZU23IqRoFV8R2CGuUhVHgNViy7rN0HWVIRBRLQiVfca4JWDmFJrA7JuccOmvSaIyf9gyBm5qXtPQh7uysnmTDobIIZuI/5OV2c1Ba1wA3pT4Sgu2EAUHQH8Y2J6DqmeXQAAAABJRU5ErkJggg==]]></CachedImage>");
		eo.Add("CreateNewSmallImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAADnSURBVDhPxZLLbQIxFEUNSgHQASUMHUAFQAVhmw0fUQAVIJJsWCYdABVACemA6SB0AOcYG7EiI7LgSke259nXb+5M7W00O4V/qJ7Gh/V8g5c0qv3qc9FN80A2O4YOHOED9pBVwNLJbQeFh2CY1lkDeIdXmEMPNhB1a9AAb2zFVRJdebO1PlifwAGi/syAjiaYlNBk2YYplNZUlRCXmHyBHWjk62hkNpUM3Ggua/jVCBOf/cDVwJa+E96gcha5bbMwvBITa+YR8q+sm5uUgY0hbkAabi/TKA/7Cd13NXhYVTK4q2cbhHAGmCw9zdM3b1AAAAAASUVORK5CYII=]]></CachedImage>");
		eo.Add("CreateNewSmallImageResourcePath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_16x16.png");
		eo.Add("CreateNewLargeImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAEuSURBVFhH7ZbLbcJAFEVNRAF0QOggJUAFQAWJl2yiRBQAFID4bFiSDqADoALoICmBDuAeeCNZCDwYI1mR5kpHD4+R576PRy51PruHqEC9WCxMhRvwtmA2HZbs50PyPf//tIBMkthyboUhDG9BaEEwEAwEA+GLKIuBBseyQ9eD8/JJa9EWjQRj4VUWA+9qV1+82rXTUobYcCfqRkVr34peZTHwIXri0sDE4khwHxYy+suiT8+YgYpFMoYfsReXRq+qbDGP5sp2r5IzB67vsda+FKlKqp5VgZU23IqRoFV8R2CGuUhVHgNViy7rN0HWVIRBRLQiVfca4JWDmFJrA7JuccOmvSaIyf9gyBm5qXtPQh7uysnmTDobIIZuI/5OV2c1Ba1wA3pT4Sgu2EAUHQH8Y2J6DqmeXQAAAABJRU5ErkJggg==]]></CachedImage>");
		eo.Add("CreateNewLargeImageResourcePath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_32x32.png");
		// PaletteImage follows the same wrapper form for a 40x40 image, and
		// PaletteImageResourcePath repeats its Uri attribute.
		eo.Add("PaletteImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_40x40.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAF8SURBVFhH7ZfBTcNAEEUdKoAOQgcpgVQAVAAccyFEFEAoAAlx4WoqCFRAOgglpAPcAfw/zBrLymFWw6LImid97azjZH9mZlf2aHZ9+1XtMQc67i1h0EtWDz4/PYw0dJGz5jAzuOs7OdkdVAbDoJc4ZnYRm+Q/CYNewqCXMOglDHqJtzovgyzxGk81U41ber/TQDX0JrNfTqALaCwzAyUySHNT/IkFtNZ5wxhaIn6BzHg3CY3QRDeDV7hWY84sbaBDufpj9FXHG16wUCKDWx370OglZDZHShhkn/HpewsdIWS/LiBmL5sSBucor5gkbAHoETrH9Bj6kA+MlDDIUr7D5AZaQmeQ9CGziuGesZU/MQgD3WODm4BMoDtoBX3inlT6rFLnGuxuAMapXF2DLCPPwGSUtDEzqqGJ3GOGDU9TY2Si7SX8BrMkC+N6+2qqmeW96SiS8kPMrolcg9yNNRZsdDGWba5jgsZ5GPc3wynEY0b60Uo8zXgJgz6q6htgrYvHbqi7RgAAAABJRU5ErkJggg==]]></CachedImage>");
		eo.Add("PaletteImageResourcePath", (object) "pack://application:,,,/NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/JSLibrary/Resources/JSLibrary_40x40.png");
		// UserCreatable, Targetable and the other flags are boxed bools. CreateNewCommandParent is
		// a null value that is present in the dictionary, not absent.
		eo.Add("UserCreatable", (object) true);
		eo.Add("UserAddable", (object) (NationalInstruments.Shell.UserAddableState) 0);
		eo.Add("UserCreatableAtReadiness", (object) (NationalInstruments.Core.CodeReadiness) 0);
		eo.Add("CreateNewCommandParent", (object) null);
		eo.Add("ProvidesOverlayHelp", (object) false);
		eo.Add("Localizable", (object) false);
		eo.Add("Targetable", (object) true);
		eo.Add("SingleThreaded", (object) false);
		System.Collections.Generic.Dictionary<string, object> ep = eo;
		// CreationDisallowedForModelDefinitionTypes is a one-element string array holding the
		// project model type's {namespace}local name. It is the only array-valued entry in this
		// dictionary.
		string eq = "CreationDisallowedForModelDefinitionTypes";
		string[] er = new string[1];
		er[0] = "{http://www.ni.com/PlatformFramework}Project";
		ep.Add(eq, (object) er);
		eo.Add("ExportTypeIdentity", (object) "NationalInstruments.VireoTarget.JSLibrary.Design.JSLibraryDocumentType");
		// As in bo, the single definition goes into by[0] through the @do alias, and by is
		// returned with length 1.
		@do[ej] = CachingStub0.CreateExportDefinition(ek, StandardDictionaryGeneratorStub.CachingStub3(el, em, en, eo, "Accessors", (object) 33554455));
		return by;
	}
	/// <summary>
	/// Exports the source-file document contract with no metadata besides its type identity and
	/// creation policy. It is the only export here whose policy is NonShared, so an import
	/// requiring a shared instance would not match it.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> bz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Shell.SourceFileDocument", "Metadata", StandardDictionaryGeneratorStub.CachingStub2("ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", (object) 33554456))};
	}
	/// <summary>
	/// Exports a view-model provider keyed by DiagramType, which holds the editor class name for
	/// the JavaScript-library document. PresentationTypes is an empty string rather than an array
	/// or null.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ca(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("DiagramType", "NationalInstruments.VireoTarget.JSLibrary.Design.JSLibraryDocumentEditor", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object) 33554458))};
	}
	/// <summary>
	/// Returns two definitions with identical metadata and one shared Accessors value. The first
	/// uses the XmlParserFactoryMethod contract and the second ExportDefinitionFactory. Both carry
	/// MembertType set to MemberTypes.Method, and their ExportTypeIdentity is a member signature
	/// with an IElementCreateInfo parameter, not a plain type name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// XmlLocalName and XmlNamespace are one-element arrays read together as the element name
		// to parse. ModelDefinitionType repeats them in {namespace}local form.
		// StaticBindingKeywords lists three keywords, the first being that model type with a .Moc
		// suffix, which cq uses as its BindsToKeywords.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("XmlLocalName", new string[] {"JavaScriptLibrary"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ModelDefinitionType", "{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary", "StaticBindingKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary.Moc", "ProjectItemInfoDefaultService", "ExternalLibraryPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663602)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("XmlLocalName", new string[] {"JavaScriptLibrary"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ModelDefinitionType", "{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary", "StaticBindingKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary.Moc", "ProjectItemInfoDefaultService", "ExternalLibraryPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663602))};
	}
	/// <summary>
	/// Registers the parser factory for the DependenciesTextBox element in the JavaScript-library
	/// namespace. It has only local name, namespace and member identity, and it carries MembertType
	/// Method like the other parser entries.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"DependenciesTextBox"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDependenciesTextBox(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663630))};
	}
	/// <summary>
	/// Registers the parser factory for the JavaScriptLibraryDiagramParameter element, in the same
	/// shape as cc.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"JavaScriptLibraryDiagramParameter"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663657))};
	}
	/// <summary>
	/// Registers the parser factory for the JavaScriptLibraryDiagramParameterCacheInfo element, in
	/// the same shape as cc.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ce(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"JavaScriptLibraryDiagramParameterCacheInfo"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryDiagramParameterCacheInfo(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663667))};
	}
	/// <summary>
	/// Does the same as cb, but for the entry-point element. It returns two definitions under the
	/// XmlParserFactoryMethod and ExportDefinitionFactory contracts, with identical metadata and
	/// one Accessors value. Its two StaticBindingKeywords start with the entry-point model type
	/// plus .Moc, the keyword cp binds to.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("XmlLocalName", new string[] {"JavaScriptLibraryEntryPoint"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ModelDefinitionType", "{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint", "StaticBindingKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint.Moc", "ExternalEntryPointPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663672)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("XmlLocalName", new string[] {"JavaScriptLibraryEntryPoint"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ModelDefinitionType", "{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint", "StaticBindingKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint.Moc", "ExternalEntryPointPaletteSupport"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryEntryPoint(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663672))};
	}
	/// <summary>
	/// Registers an envoy service factory bound to the entry-point model type. ProvidedInterface
	/// has three strings, and the first joins two interface names with a comma inside one entry.
	/// ImmediateBind and MustSignalModelLoadedFromUIThread are each a one-element bool array
	/// holding true, not a plain bool.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("ProvidedInterface", new string[] {"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.IDependencyTargetExport", "NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, "BindsToModelDefinitionType", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint"}, "ImmediateBind", new bool[] {true}, "MustSignalModelLoadedFromUIThread", new bool[] {true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554486))};
	}
	/// <summary>
	/// Registers the parser factory for the JavaScriptLibraryEntryPointSignatureCache element, in
	/// the same shape as cc.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ch(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"JavaScriptLibraryEntryPointSignatureCache"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryEntryPointSignatureCache(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663690))};
	}
	/// <summary>
	/// Registers an envoy service factory for icon layers, bound to the JavaScript-library model
	/// type. ExcludedIfKeywords holds ContentReference, so its metadata names one keyword for
	/// exclusion alongside the binding.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ci(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("ProvidedInterface", new string[] {"NationalInstruments.SourceModel.IIconLayerProvider"}, "ExcludedIfKeywords", new string[] {"ContentReference"}, "BindsToModelDefinitionType", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554489))};
	}
	/// <summary>
	/// Registers the JavaScript-library namespace schema with its own SchemaVersion string and
	/// Shared creation policy, in the same form as bw.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("NamespaceName", "http://www.ni.com/JavaScriptLibrary", "SchemaVersion", "6.4.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554490))};
	}
	/// <summary>
	/// Registers the parser factory for the JavaScriptLibraryParameter element, in the same shape
	/// as cc.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ck(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"JavaScriptLibraryParameter"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryParameter(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663705))};
	}
	/// <summary>
	/// Registers the parser for the JavaScriptType element. Its ExportTypeIdentity names the
	/// parameter data-type member, so the XML element name and the member name are not the same
	/// text.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"JavaScriptType"}, "XmlNamespace", new string[] {"http://www.ni.com/JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.VireoTarget.JSLibrary.SourceModel.JSLibraryParameterDataType(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100663716))};
	}
	/// <summary>
	/// Registers an envoy service factory bound to the JavaScript-library model type. Its single
	/// ProvidedInterface entry joins a palette-content generator type and the envoy service base
	/// type with a comma.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.MocCommon.SourceModel.ComponentItemPaletteContentGenerator,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554493))};
	}
	/// <summary>
	/// Registers a palette loader under PaletteIdentifier PaletteEditor, with ExcludedIfKeywords
	/// holding Fpga.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("PaletteIdentifier", "PaletteEditor", "ExcludedIfKeywords", new string[] {"Fpga"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object) 33554495))};
	}
	/// <summary>
	/// Registers a target compile-handler factory bound to the VIAEnvironment keyword. cs, cv and
	/// dc carry exactly the same metadata, so only the Accessors value tells these four definitions
	/// apart.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> co(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554497))};
	}
	/// <summary>
	/// Registers a compiler-service factory bound to the entry-point .Moc keyword with
	/// ImmediateBind true. The first ProvidedInterface entry is one comma-joined list of seven type
	/// names, and the second entry is a separate bind-on-targeted interface.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("ProvidedInterface", new string[] {"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibraryEntryPoint.Moc"}, "ImmediateBind", new bool[] {true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554502))};
	}
	/// <summary>
	/// Is identical to cp except that BindsToKeywords names the library .Moc keyword instead of the
	/// entry-point one, and except for the Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("ProvidedInterface", new string[] {"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService", "NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, "BindsToKeywords", new string[] {"{http://www.ni.com/JavaScriptLibrary}JavaScriptLibrary.Moc"}, "ImmediateBind", new bool[] {true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554505))};
	}
	/// <summary>
	/// Registers an execution-service factory. It binds on three conditions: the
	/// ComponentDefinition model type, an application component-base keyword, and an owning target
	/// that has the VIAEnvironment keyword. ProvidedInterface joins three interface names with
	/// commas in one entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cr(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub5("ProvidedInterface", new string[] {"NationalInstruments.MocCommon.Components.Execution.IApplicationExecutionService,NationalInstruments.Compiler.IExecutionService,NationalInstruments.SourceModel.Envoys.ILockDocument"}, "BindsToModelDefinitionType", new string[] {"ComponentDefinition"}, "BindsToKeywords", new string[] {"{http://www.ni.com/GComponent.xsd}ComponentBaseType_Application"}, "BindsIfOwningTargetHasKeyword", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554508))};
	}
	/// <summary>
	/// Has the same metadata as co and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cs(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554516))};
	}
	/// <summary>
	/// Exports a string resource provider whose ResourceDictionary name is VireoTargetErrors. That
	/// name is the only metadata besides the type identity.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ct(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.CachingStub2("ResourceDictionary", "VireoTargetErrors", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object) 33554519))};
	}
	/// <summary>
	/// Exports a System.ComponentModel.TypeConverter. ConvertedType gives the full name of the
	/// converted type as a string, and ConvertedTypeTag gives the converter's tag.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ConvertedType", "NationalInstruments.Vireo.Compiler.JSMethodFields", "ConvertedTypeTag", "JSMethodFieldsConverter", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", (object) 33554549))};
	}
	/// <summary>
	/// Has the same metadata as co and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554555))};
	}
	/// <summary>
	/// Exports a component plugin with only its type identity and Shared creation policy as
	/// metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "Metadata", StandardDictionaryGeneratorStub.CachingStub2("ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554558))};
	}
	/// <summary>
	/// Returns three definitions for one component subtype, all sharing one Accessors value. Their
	/// contracts are the IComponentSubtype interface, the concrete subtype class and an
	/// exposed-property-symbols attribute. The first carries the interface as ExportTypeIdentity,
	/// and the second and third both carry the concrete class name.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		// ComponentType is an enum cast from 1, and HideFromExplicitComponents is false.
		// BindingKeyword is one string ending in a trailing comma, and AssemblyQualifiedTypeName
		// is a full type name with culture and public key token. All of these are copied unchanged
		// into all three definitions.
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.CachingStub7("Identifier", "WebApplication", "ComponentType", (object) (NationalInstruments.MocCommon.Components.SourceModel.ComponentType) 1, "HideFromExplicitComponents", (object) false, "BindingKeyword", new System.String[] {"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel,"}, "AssemblyQualifiedTypeName", new System.String[] {"NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype, NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554560)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype", "Metadata", StandardDictionaryGeneratorStub.CachingStub7("Identifier", "WebApplication", "ComponentType", (object) (NationalInstruments.MocCommon.Components.SourceModel.ComponentType) 1, "HideFromExplicitComponents", (object) false, "BindingKeyword", new System.String[] {"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel,"}, "AssemblyQualifiedTypeName", new System.String[] {"NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype, NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554560)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata", StandardDictionaryGeneratorStub.CachingStub7("Identifier", "WebApplication", "ComponentType", (object) (NationalInstruments.MocCommon.Components.SourceModel.ComponentType) 1, "HideFromExplicitComponents", (object) false, "BindingKeyword", new System.String[] {"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel,"}, "AssemblyQualifiedTypeName", new System.String[] {"NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype, NationalInstruments.LabVIEW.VireoTarget, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, "ExportTypeIdentity", "NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtype", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554560))};
	}
	/// <summary>
	/// Registers the parser factory for the WebApplicationOutputTypeProperties element. Its XML
	/// namespace differs from the JavaScript-library namespace of the other parser entries.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub4("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("XmlLocalName", new string[] {"WebApplicationOutputTypeProperties"}, "XmlNamespace", new string[] {"http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI"}, "ExportTypeIdentity", "NationalInstruments.Vireo.Compiler.WebApplicationComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) System.Reflection.MemberTypes.Method, "Accessors", (object) 100664479))};
	}
	/// <summary>
	/// Exports a build-queue job factory whose JobTypeIdentifier is WebApplication, the same text
	/// as the Identifier in cx's subtype metadata.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> cz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub2("JobTypeIdentifier", "WebApplication", "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory"), "Accessors", (object) 33554567))};
	}
	/// <summary>
	/// Returns two definitions with identical metadata except ExportTypeIdentity, and with one
	/// Accessors value. One is under the envoy-service-factory contract and the other under
	/// ITargetCompilerServices. TargetModel is VIAEnvironment, DefaultDefaultWeighting is a boxed
	/// int 100 rather than a double, and UserFriendlyName is the single character "?".
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> da(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub6("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompilerServices"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "TargetModel", "VIAEnvironment", "UserFriendlyName", "?", "DefaultDefaultWeighting", (object) 100, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554578)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Compiler.ITargetCompilerServices", "Metadata", StandardDictionaryGeneratorStub.CachingStub6("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompilerServices"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "TargetModel", "VIAEnvironment", "UserFriendlyName", "?", "DefaultDefaultWeighting", (object) 100, "ExportTypeIdentity", "NationalInstruments.Compiler.ITargetCompilerServices"), "Accessors", (object) 33554578))};
	}
	/// <summary>
	/// Registers a symbol-table provider factory bound to the VIAEnvironment keyword.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> db(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ISymbolTableProvider"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554580))};
	}
	/// <summary>
	/// Has the same metadata as co and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.Compiler.ITargetCompileHandlerFactory"}, "BindsToKeywords", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554584))};
	}
	/// <summary>
	/// Registers a process service builder for the namespace used by bo through bv.
	/// IsRestrictedToInternalNamespaces is false and the policy is Shared. de, df, dg, dh and dk
	/// repeat exactly this metadata, so these six definitions differ only in their Accessors
	/// values.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554594))};
	}
	/// <summary>
	/// Has the same metadata as dd and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> de(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554595))};
	}
	/// <summary>
	/// Has the same metadata as dd and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> df(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554596))};
	}
	/// <summary>
	/// Has the same metadata as dd and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554597))};
	}
	/// <summary>
	/// Has the same metadata as dd and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554598))};
	}
	/// <summary>
	/// Registers an envoy factory for create-items-in-scope rules bound to the AnyTarget keyword.
	/// dj carries the same metadata with a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> di(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[] {"AnyTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554599))};
	}
	/// <summary>
	/// Has the same metadata as di and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub3("ProvidedInterface", new string[] {"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules"}, "BindsToKeywords", new string[] {"AnyTarget"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554600))};
	}
	/// <summary>
	/// Has the same metadata as dd and only a different Accessors value.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("AssociatedNamespaces", new string[] {"http://www.ni.com/SystemDesigner/VireoBrowser/SystemModel"}, "IsRestrictedToInternalNamespaces", (object) false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", (object) System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", (object) 33554601))};
	}
	/// <summary>
	/// Exports push-command content with only its type identity. It is the same contract as bn but
	/// without bn's BindsToKeywords entry.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.CachingStub1("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33554602))};
	}
	/// <summary>
	/// Registers a component-operation command-service factory. It binds to the ComponentDefinition
	/// model type when the owning target has the VIAEnvironment keyword, with no further keyword
	/// condition, unlike cr.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.CachingStub4("ProvidedInterface", new string[] {"NationalInstruments.ComponentEditor.Design.ComponentOperationCommandService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, "BindsToModelDefinitionType", new string[] {"ComponentDefinition"}, "BindsIfOwningTargetHasKeyword", new string[] {"VIAEnvironment"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33554603))};
	}
	/// <summary>
	/// Exports an assembly-license contract whose metadata is only its type identity. It is the
	/// last single-definition method and follows the same one-element array pattern as the rest.
	/// </summary>
	internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> dn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition @as)
	{
		return new System.ComponentModel.Composition.Primitives.ExportDefinition[] {CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.CachingStub3("ContractName", "NationalInstruments.Restricted.Vireo.AssemblyLicense", "Metadata", StandardDictionaryGeneratorStub.CachingStub1("ExportTypeIdentity", "NationalInstruments.Restricted.Vireo.AssemblyLicense"), "Accessors", (object) 33554604))};
	}
}
