#pragma warning disable 1591
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns one export definition for the category whose expanded item name is
    /// AvionicsCommunicationBuses, placed under ElectronicTestAndInstrumentation with weight text
    /// 0.842. The part definition argument is only forwarded to CachingStub0.CreateExportDefinition
    /// and is not inspected here, so a null argument reaches that call unchanged.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> 
aih(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@as)
    {
        // The result array has exactly one slot, filled at index @if (0) near the end; by and @do
        // name the same array, so the write through @do is what the caller receives.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
@do = by;
        int 
@if = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@in = @as;
        // These strings become the first two name/value arguments given to @d: the name
        // ContractName paired with the contract string, and the name Metadata paired with the
        // dictionary built below.
        string 
@is = "ContractName";
        string 
on = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string 
@or = "Metadata";
        // Capacity 16 matches the sixteen keys this method adds, ExpandedItemName through
        // ExportTypeIdentity, so the dictionary does not have to grow; Add throws
        // ArgumentException if any key is added twice, so every new key must be distinct from
        // these.
        System.Collections.Generic.Dictionary<string, object> 
@add = new System.Collections.Generic.Dictionary<string, object>(16);
        @add.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}AvionicsCommunicationBuses");
        // Dictionary values may be null, so ErrorMessage is stored with a null value rather than
        // left out; a lookup of this key succeeds and yields null.
        @add.Add("ErrorMessage", (object)null);
        // @and and each later alias (anh, ank, ann and so on) refer to the same dictionary as
        // @add, so every Add in this method lands in one map.
        System.Collections.Generic.Dictionary<string, object> 
@and = @add;
        string 
anf = "PaletteIconPath";
        // Each placeholder entry from here through ParentCategories is wrapped in a one-element
        // array of its element type: string arrays holding null, a double array holding 0, an
        // IEnumerable<string> array holding an empty array, and Type arrays holding null or an
        // empty Type array.
        string[] 
ang = new string[1];
        ang[0] = null;
        @and.Add(anf, (object)ang);
        System.Collections.Generic.Dictionary<string, object> 
anh = @add;
        string 
ani = "Weight";
        double[] 
anj = new double[1];
        anj[0] = 0;
        anh.Add(ani, (object)anj);
        System.Collections.Generic.Dictionary<string, object> 
ank = @add;
        string 
anl = "SmallIconPath";
        string[] 
anm = new string[1];
        anm[0] = null;
        ank.Add(anl, (object)anm);
        System.Collections.Generic.Dictionary<string, object> 
ann = @add;
        string 
ano = "BackgroundImagePath";
        string[] 
anp = new string[1];
        anp[0] = null;
        ann.Add(ano, (object)anp);
        System.Collections.Generic.Dictionary<string, object> 
anq = @add;
        string 
anr = "TooltipResourceKey";
        string[] 
ans = new string[1];
        ans[0] = null;
        anq.Add(anr, (object)ans);
        System.Collections.Generic.Dictionary<string, object> 
ant = @add;
        string 
anu = "ShortNameResourceKey";
        string[] 
anv = new string[1];
        anv[0] = null;
        ant.Add(anu, (object)anv);
        System.Collections.Generic.Dictionary<string, object> 
anw = @add;
        string 
anx = "SynonymResourceKeys";
        // SynonymResourceKeys gets an empty string array as its one element, not null, so code
        // enumerating that element sees zero items instead of a null reference.
        System.Collections.Generic.IEnumerable<string>[] 
any = new System.Collections.Generic.IEnumerable<string>[1];
        any[0] = new string[0];
        anw.Add(anx, (object)any);
        System.Collections.Generic.Dictionary<string, object> 
anz = @add;
        string 
aoa = "ParentCategory";
        // ParentCategory holds a single null Type while ParentCategories below holds an empty Type
        // sequence; the parent actually named by this export is carried only as text in slot 2 of
        // SerializedValues.
        System.Type[] 
aob = new System.Type[1];
        aob[0] = null;
        anz.Add(aoa, (object)aob);
        System.Collections.Generic.Dictionary<string, object> 
aoc = @add;
        string 
aod = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoe = new System.Collections.Generic.IEnumerable<System.Type>[1];
        aoe[0] = new System.Type[0];
        aoc.Add(aod, (object)aoe);
        System.Collections.Generic.Dictionary<string, object> 
aof = @add;
        string 
aog = "Keys";
        // Keys, Types and SerializedValues each hold one five-element array, and the three line up
        // by index: slot 0 pairs AssemblyType with string, slot 1 DisplayName with string, slot 2
        // ParentCategories with string[], slot 3 PaletteIconPath with string, slot 4 Weight with
        // double. Reordering or resizing one array without the other two breaks that pairing.
        System.Collections.Generic.IEnumerable<string>[] 
aoh = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aoi = aoh;
        int 
aoj = 0;
        string[] 
aok = new string[5];
        aok[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        aok[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        aok[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        aok[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        aok[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        // aoi is an alias of aoh and aoj is 0, so this stores the five key names as the single
        // element of the array added under Keys.
        aoi[aoj] = aok;
        aof.Add(aog, (object)aoh);
        System.Collections.Generic.Dictionary<string, object> 
aol = @add;
        string 
aom = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aon = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoo = aon;
        int 
aop = 0;
        // The type list follows the key order above slot for slot, so Weight at slot 4 is declared
        // double and ParentCategories at slot 2 is declared string[].
        System.Type[] 
aoq = new System.Type[5];
        aoq[0] = typeof (string);
        aoq[1] = typeof (string);
        aoq[2] = typeof (string[]);
        aoq[3] = typeof (string);
        aoq[4] = typeof (double);
        aoo[aop] = aoq;
        aol.Add(aom, (object)aon);
        System.Collections.Generic.Dictionary<string, object> 
aor = @add;
        string 
aos = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] 
aot = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aou = aot;
        int 
aov = 0;
        // All five serialized values are text even where the type list says string[] or double:
        // slot 0 is an assembly-qualified type name, slot 1 the display-name value, slot 2 the
        // expanded item name of the parent category, slot 3 a pack URI for the icon, and slot 4
        // the weight written as 0.842.
        string[] 
aow = new string[5];
        aow[0] = "NationalInstruments.SystemDiagram.Design.PxiAvionicsCommunicationBusesPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        aow[1] = "SDPalette_Avionics_Communication_Buses";
        aow[2] = "{http://www.ni.com/SystemDesigner/Pxi}ElectronicTestAndInstrumentation";
        // The icon path is two string literals joined with +, which the compiler folds into one
        // constant, so a single string is stored in slot 3.
        aow[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/" + 
            "Palette/AvionicsCommunicationBusesPaletteCategory_40x40.xml";
        aow[4] = "0.842";
        aou[aov] = aow;
        aor.Add(aos, (object)aot);
        System.Collections.Generic.Dictionary<string, object> 
aox = @add;
        string 
aoy = "MetadataErrorMessages";
        // MetadataErrorMessages follows the same one-element wrapping as the other entries,
        // holding a string array of length 1.
        string[] 
aoz = new string[1];
        aoz[0] = "";
        aox.Add(aoy, (object)aoz);
        // ExportTypeIdentity is added last as the sixteenth entry and repeats the contract name
        // string exactly; it uses Add like the rest, so it must not collide with any key added
        // earlier.
        @add.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // @d receives three name/value pairs: ContractName with the contract, Metadata with the
        // filled dictionary, and Accessors with a boxed int. The accessor number here is 33555999,
        // and the next four methods use 33556000 through 33556003, one higher each; the value
        // CreateExportDefinition returns is written into slot 0.
        @do[@if] = CachingStub0.CreateExportDefinition(@in, StandardDictionaryGeneratorStub.@d(@is, on, @or, @add, "Accessors", ((object)(33555999))));
        // Returns the filled array; nothing is deferred, so the dictionary and all its arrays are
        // built during each call, and a second call builds a fresh set.
        return by;
    }
    
    /// <summary>
    /// Exports the Synchronization category under PXIModules with weight text 0.85 and accessor
    /// number 33556000. Only the expanded item name, the five serialized values and the accessor
    /// number differ from aih; every other key, placeholder and type slot is the same.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> 
aii(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@as)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
@do = by;
        int 
@if = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@in = @as;
        string 
@is = "ContractName";
        string 
on = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string 
@or = "Metadata";
        // A new dictionary is created on each call, so nothing from aih or an earlier call carries
        // over; sixteen keys again fill the capacity of 16.
        System.Collections.Generic.Dictionary<string, object> 
@add = new System.Collections.Generic.Dictionary<string, object>(16);
        // No method in this class names Synchronization as its parent, unlike
        // WirelessDesignAndTest, which two later methods use.
        @add.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}Synchronization");
        @add.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> 
@and = @add;
        string 
anf = "PaletteIconPath";
        string[] 
ang = new string[1];
        ang[0] = null;
        @and.Add(anf, (object)ang);
        System.Collections.Generic.Dictionary<string, object> 
anh = @add;
        string 
ani = "Weight";
        double[] 
anj = new double[1];
        anj[0] = 0;
        anh.Add(ani, (object)anj);
        System.Collections.Generic.Dictionary<string, object> 
ank = @add;
        string 
anl = "SmallIconPath";
        string[] 
anm = new string[1];
        anm[0] = null;
        ank.Add(anl, (object)anm);
        System.Collections.Generic.Dictionary<string, object> 
ann = @add;
        string 
ano = "BackgroundImagePath";
        string[] 
anp = new string[1];
        anp[0] = null;
        ann.Add(ano, (object)anp);
        System.Collections.Generic.Dictionary<string, object> 
anq = @add;
        string 
anr = "TooltipResourceKey";
        string[] 
ans = new string[1];
        ans[0] = null;
        anq.Add(anr, (object)ans);
        System.Collections.Generic.Dictionary<string, object> 
ant = @add;
        string 
anu = "ShortNameResourceKey";
        string[] 
anv = new string[1];
        anv[0] = null;
        ant.Add(anu, (object)anv);
        System.Collections.Generic.Dictionary<string, object> 
anw = @add;
        string 
anx = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] 
any = new System.Collections.Generic.IEnumerable<string>[1];
        any[0] = new string[0];
        anw.Add(anx, (object)any);
        System.Collections.Generic.Dictionary<string, object> 
anz = @add;
        string 
aoa = "ParentCategory";
        System.Type[] 
aob = new System.Type[1];
        aob[0] = null;
        anz.Add(aoa, (object)aob);
        System.Collections.Generic.Dictionary<string, object> 
aoc = @add;
        string 
aod = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoe = new System.Collections.Generic.IEnumerable<System.Type>[1];
        aoe[0] = new System.Type[0];
        aoc.Add(aod, (object)aoe);
        System.Collections.Generic.Dictionary<string, object> 
aof = @add;
        string 
aog = "Keys";
        System.Collections.Generic.IEnumerable<string>[] 
aoh = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aoi = aoh;
        int 
aoj = 0;
        string[] 
aok = new string[5];
        aok[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        aok[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        aok[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        aok[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        aok[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        aoi[aoj] = aok;
        aof.Add(aog, (object)aoh);
        System.Collections.Generic.Dictionary<string, object> 
aol = @add;
        string 
aom = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aon = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoo = aon;
        int 
aop = 0;
        System.Type[] 
aoq = new System.Type[5];
        aoq[0] = typeof (string);
        aoq[1] = typeof (string);
        aoq[2] = typeof (string[]);
        aoq[3] = typeof (string);
        aoq[4] = typeof (double);
        aoo[aop] = aoq;
        aol.Add(aom, (object)aon);
        System.Collections.Generic.Dictionary<string, object> 
aor = @add;
        string 
aos = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] 
aot = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aou = aot;
        int 
aov = 0;
        string[] 
aow = new string[5];
        // Slot 0 names PxiSynchronizationPaletteCategory; slot 2 points at PXIModules, the same
        // parent aij uses, and slot 4 holds 0.85, between aih's 0.842 and aij's 0.86.
        aow[0] = "NationalInstruments.SystemDiagram.Design.PxiSynchronizationPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        aow[1] = "SDPalette_Synchronization";
        aow[2] = "{http://www.ni.com/SystemDesigner/Pxi}PXIModules";
        aow[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/" + 
            "Palette/SynchronizationPaletteCategory_40x40.xml";
        aow[4] = "0.85";
        aou[aov] = aow;
        aor.Add(aos, (object)aot);
        System.Collections.Generic.Dictionary<string, object> 
aox = @add;
        string 
aoy = "MetadataErrorMessages";
        string[] 
aoz = new string[1];
        aoz[0] = "";
        aox.Add(aoy, (object)aoz);
        @add.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessor number 33556000, one above aih's; the rest of the call matches aih.
        @do[@if] = CachingStub0.CreateExportDefinition(@in, StandardDictionaryGeneratorStub.@d(@is, on, @or, @add, "Accessors", ((object)(33556000))));
        return by;
    }
    
    /// <summary>
    /// Exports the WirelessDesignAndTest category under PXIModules with weight text 0.86 and
    /// accessor number 33556001. Its expanded item name is the parent named in slot 2 by aik and
    /// ail, so those two categories nest under this one; renaming it here alone would leave their
    /// parent text naming an item this class no longer exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> 
aij(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@as)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
@do = by;
        int 
@if = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@in = @as;
        string 
@is = "ContractName";
        string 
on = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string 
@or = "Metadata";
        System.Collections.Generic.Dictionary<string, object> 
@add = new System.Collections.Generic.Dictionary<string, object>(16);
        // This expanded item name must stay identical to the parent string in slot 2 of aik and
        // ail for the nesting described above to hold.
        @add.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest");
        @add.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> 
@and = @add;
        string 
anf = "PaletteIconPath";
        string[] 
ang = new string[1];
        ang[0] = null;
        @and.Add(anf, (object)ang);
        System.Collections.Generic.Dictionary<string, object> 
anh = @add;
        string 
ani = "Weight";
        double[] 
anj = new double[1];
        anj[0] = 0;
        anh.Add(ani, (object)anj);
        System.Collections.Generic.Dictionary<string, object> 
ank = @add;
        string 
anl = "SmallIconPath";
        string[] 
anm = new string[1];
        anm[0] = null;
        ank.Add(anl, (object)anm);
        System.Collections.Generic.Dictionary<string, object> 
ann = @add;
        string 
ano = "BackgroundImagePath";
        string[] 
anp = new string[1];
        anp[0] = null;
        ann.Add(ano, (object)anp);
        System.Collections.Generic.Dictionary<string, object> 
anq = @add;
        string 
anr = "TooltipResourceKey";
        string[] 
ans = new string[1];
        ans[0] = null;
        anq.Add(anr, (object)ans);
        System.Collections.Generic.Dictionary<string, object> 
ant = @add;
        string 
anu = "ShortNameResourceKey";
        string[] 
anv = new string[1];
        anv[0] = null;
        ant.Add(anu, (object)anv);
        System.Collections.Generic.Dictionary<string, object> 
anw = @add;
        string 
anx = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] 
any = new System.Collections.Generic.IEnumerable<string>[1];
        any[0] = new string[0];
        anw.Add(anx, (object)any);
        System.Collections.Generic.Dictionary<string, object> 
anz = @add;
        string 
aoa = "ParentCategory";
        System.Type[] 
aob = new System.Type[1];
        aob[0] = null;
        anz.Add(aoa, (object)aob);
        System.Collections.Generic.Dictionary<string, object> 
aoc = @add;
        string 
aod = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoe = new System.Collections.Generic.IEnumerable<System.Type>[1];
        aoe[0] = new System.Type[0];
        aoc.Add(aod, (object)aoe);
        System.Collections.Generic.Dictionary<string, object> 
aof = @add;
        string 
aog = "Keys";
        System.Collections.Generic.IEnumerable<string>[] 
aoh = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aoi = aoh;
        int 
aoj = 0;
        string[] 
aok = new string[5];
        // The five key names are identical in every method; only SerializedValues changes between
        // categories, so a new category needs new slot values but the same keys and types.
        aok[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        aok[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        aok[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        aok[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        aok[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        aoi[aoj] = aok;
        aof.Add(aog, (object)aoh);
        System.Collections.Generic.Dictionary<string, object> 
aol = @add;
        string 
aom = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aon = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoo = aon;
        int 
aop = 0;
        System.Type[] 
aoq = new System.Type[5];
        aoq[0] = typeof (string);
        aoq[1] = typeof (string);
        aoq[2] = typeof (string[]);
        aoq[3] = typeof (string);
        aoq[4] = typeof (double);
        aoo[aop] = aoq;
        aol.Add(aom, (object)aon);
        System.Collections.Generic.Dictionary<string, object> 
aor = @add;
        string 
aos = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] 
aot = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aou = aot;
        int 
aov = 0;
        string[] 
aow = new string[5];
        aow[0] = "NationalInstruments.SystemDiagram.Design.PxiWirelessDesignAndTestPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        // Slot 1 holds SDPalette_Wireless_Design_and_Test, the display-name value for this
        // category, matched to DisplayName by its slot position.
        aow[1] = "SDPalette_Wireless_Design_and_Test";
        aow[2] = "{http://www.ni.com/SystemDesigner/Pxi}PXIModules";
        aow[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/" + 
            "Palette/WirelessDesignAndTestPaletteCategory_40x40.xml";
        // Weight text 0.86 is lower than the 0.861 and 0.862 used by the two child categories in
        // aik and ail.
        aow[4] = "0.86";
        aou[aov] = aow;
        aor.Add(aos, (object)aot);
        System.Collections.Generic.Dictionary<string, object> 
aox = @add;
        string 
aoy = "MetadataErrorMessages";
        string[] 
aoz = new string[1];
        aoz[0] = "";
        aox.Add(aoy, (object)aoz);
        @add.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessor number 33556001 follows aii's 33556000.
        @do[@if] = CachingStub0.CreateExportDefinition(@in, StandardDictionaryGeneratorStub.@d(@is, on, @or, @add, "Accessors", ((object)(33556001))));
        return by;
    }
    
    /// <summary>
    /// Exports the NetworkAnalyzers category under WirelessDesignAndTest, the category exported by
    /// aij, with weight text 0.861 and accessor number 33556002.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> 
aik(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@as)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
@do = by;
        int 
@if = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@in = @as;
        string 
@is = "ContractName";
        string 
on = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string 
@or = "Metadata";
        System.Collections.Generic.Dictionary<string, object> 
@add = new System.Collections.Generic.Dictionary<string, object>(16);
        @add.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}NetworkAnalyzers");
        @add.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> 
@and = @add;
        string 
anf = "PaletteIconPath";
        string[] 
ang = new string[1];
        ang[0] = null;
        @and.Add(anf, (object)ang);
        System.Collections.Generic.Dictionary<string, object> 
anh = @add;
        string 
ani = "Weight";
        double[] 
anj = new double[1];
        anj[0] = 0;
        anh.Add(ani, (object)anj);
        System.Collections.Generic.Dictionary<string, object> 
ank = @add;
        string 
anl = "SmallIconPath";
        string[] 
anm = new string[1];
        anm[0] = null;
        ank.Add(anl, (object)anm);
        System.Collections.Generic.Dictionary<string, object> 
ann = @add;
        string 
ano = "BackgroundImagePath";
        string[] 
anp = new string[1];
        anp[0] = null;
        ann.Add(ano, (object)anp);
        System.Collections.Generic.Dictionary<string, object> 
anq = @add;
        string 
anr = "TooltipResourceKey";
        string[] 
ans = new string[1];
        ans[0] = null;
        anq.Add(anr, (object)ans);
        System.Collections.Generic.Dictionary<string, object> 
ant = @add;
        string 
anu = "ShortNameResourceKey";
        string[] 
anv = new string[1];
        anv[0] = null;
        ant.Add(anu, (object)anv);
        System.Collections.Generic.Dictionary<string, object> 
anw = @add;
        string 
anx = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] 
any = new System.Collections.Generic.IEnumerable<string>[1];
        any[0] = new string[0];
        anw.Add(anx, (object)any);
        System.Collections.Generic.Dictionary<string, object> 
anz = @add;
        string 
aoa = "ParentCategory";
        System.Type[] 
aob = new System.Type[1];
        aob[0] = null;
        anz.Add(aoa, (object)aob);
        System.Collections.Generic.Dictionary<string, object> 
aoc = @add;
        string 
aod = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoe = new System.Collections.Generic.IEnumerable<System.Type>[1];
        aoe[0] = new System.Type[0];
        aoc.Add(aod, (object)aoe);
        System.Collections.Generic.Dictionary<string, object> 
aof = @add;
        string 
aog = "Keys";
        System.Collections.Generic.IEnumerable<string>[] 
aoh = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aoi = aoh;
        int 
aoj = 0;
        // aok is a new array on each call, so no two exports share the same key array instance
        // even though the contents match.
        string[] 
aok = new string[5];
        aok[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        aok[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        aok[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        aok[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        aok[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        aoi[aoj] = aok;
        aof.Add(aog, (object)aoh);
        System.Collections.Generic.Dictionary<string, object> 
aol = @add;
        string 
aom = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aon = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoo = aon;
        int 
aop = 0;
        System.Type[] 
aoq = new System.Type[5];
        aoq[0] = typeof (string);
        aoq[1] = typeof (string);
        aoq[2] = typeof (string[]);
        aoq[3] = typeof (string);
        aoq[4] = typeof (double);
        aoo[aop] = aoq;
        aol.Add(aom, (object)aon);
        System.Collections.Generic.Dictionary<string, object> 
aor = @add;
        string 
aos = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] 
aot = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aou = aot;
        int 
aov = 0;
        string[] 
aow = new string[5];
        aow[0] = "NationalInstruments.SystemDiagram.Design.PxiNetworkAnalyzersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        aow[1] = "SDPalette_Network_Analyzers";
        // The parent here is the expanded item name exported by aij, and the weight 0.861 sits
        // just above aij's 0.86 and just below ail's 0.862.
        aow[2] = "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest";
        aow[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/" + 
            "Palette/NetworkAnalyzersPaletteCategory_40x40.xml";
        aow[4] = "0.861";
        aou[aov] = aow;
        aor.Add(aos, (object)aot);
        System.Collections.Generic.Dictionary<string, object> 
aox = @add;
        string 
aoy = "MetadataErrorMessages";
        string[] 
aoz = new string[1];
        aoz[0] = "";
        aox.Add(aoy, (object)aoz);
        @add.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessor number 33556002, one above aij's.
        @do[@if] = CachingStub0.CreateExportDefinition(@in, StandardDictionaryGeneratorStub.@d(@is, on, @or, @add, "Accessors", ((object)(33556002))));
        return by;
    }
    
    /// <summary>
    /// Exports the RFAmplifiers category, the second child of WirelessDesignAndTest next to aik,
    /// with weight text 0.862 and accessor number 33556003, the highest in this class.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> 
ail(System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@as)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
by = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] 
@do = by;
        int 
@if = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition 
@in = @as;
        string 
@is = "ContractName";
        string 
on = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string 
@or = "Metadata";
        System.Collections.Generic.Dictionary<string, object> 
@add = new System.Collections.Generic.Dictionary<string, object>(16);
        @add.Add("ExpandedItemName", (object)"{http://www.ni.com/SystemDesigner/Pxi}RFAmplifiers");
        @add.Add("ErrorMessage", (object)null);
        System.Collections.Generic.Dictionary<string, object> 
@and = @add;
        string 
anf = "PaletteIconPath";
        string[] 
ang = new string[1];
        ang[0] = null;
        @and.Add(anf, (object)ang);
        System.Collections.Generic.Dictionary<string, object> 
anh = @add;
        string 
ani = "Weight";
        double[] 
anj = new double[1];
        anj[0] = 0;
        anh.Add(ani, (object)anj);
        System.Collections.Generic.Dictionary<string, object> 
ank = @add;
        string 
anl = "SmallIconPath";
        string[] 
anm = new string[1];
        anm[0] = null;
        ank.Add(anl, (object)anm);
        System.Collections.Generic.Dictionary<string, object> 
ann = @add;
        string 
ano = "BackgroundImagePath";
        string[] 
anp = new string[1];
        anp[0] = null;
        ann.Add(ano, (object)anp);
        System.Collections.Generic.Dictionary<string, object> 
anq = @add;
        string 
anr = "TooltipResourceKey";
        string[] 
ans = new string[1];
        ans[0] = null;
        anq.Add(anr, (object)ans);
        System.Collections.Generic.Dictionary<string, object> 
ant = @add;
        string 
anu = "ShortNameResourceKey";
        string[] 
anv = new string[1];
        anv[0] = null;
        ant.Add(anu, (object)anv);
        System.Collections.Generic.Dictionary<string, object> 
anw = @add;
        string 
anx = "SynonymResourceKeys";
        System.Collections.Generic.IEnumerable<string>[] 
any = new System.Collections.Generic.IEnumerable<string>[1];
        any[0] = new string[0];
        anw.Add(anx, (object)any);
        System.Collections.Generic.Dictionary<string, object> 
anz = @add;
        string 
aoa = "ParentCategory";
        System.Type[] 
aob = new System.Type[1];
        aob[0] = null;
        anz.Add(aoa, (object)aob);
        System.Collections.Generic.Dictionary<string, object> 
aoc = @add;
        string 
aod = "ParentCategories";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoe = new System.Collections.Generic.IEnumerable<System.Type>[1];
        aoe[0] = new System.Type[0];
        aoc.Add(aod, (object)aoe);
        System.Collections.Generic.Dictionary<string, object> 
aof = @add;
        string 
aog = "Keys";
        System.Collections.Generic.IEnumerable<string>[] 
aoh = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aoi = aoh;
        int 
aoj = 0;
        string[] 
aok = new string[5];
        aok[0] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType";
        aok[1] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName";
        aok[2] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.ParentCategories";
        aok[3] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath";
        aok[4] = "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight";
        aoi[aoj] = aok;
        aof.Add(aog, (object)aoh);
        System.Collections.Generic.Dictionary<string, object> 
aol = @add;
        string 
aom = "Types";
        System.Collections.Generic.IEnumerable<System.Type>[] 
aon = new System.Collections.Generic.IEnumerable<System.Type>[1];
        System.Collections.Generic.IEnumerable<System.Type>[] 
aoo = aon;
        int 
aop = 0;
        // The type list is unchanged from the other four methods, so the double declared at slot 4
        // again matches the weight text in SerializedValues slot 4.
        System.Type[] 
aoq = new System.Type[5];
        aoq[0] = typeof (string);
        aoq[1] = typeof (string);
        aoq[2] = typeof (string[]);
        aoq[3] = typeof (string);
        aoq[4] = typeof (double);
        aoo[aop] = aoq;
        aol.Add(aom, (object)aon);
        System.Collections.Generic.Dictionary<string, object> 
aor = @add;
        string 
aos = "SerializedValues";
        System.Collections.Generic.IEnumerable<string>[] 
aot = new System.Collections.Generic.IEnumerable<string>[1];
        System.Collections.Generic.IEnumerable<string>[] 
aou = aot;
        int 
aov = 0;
        string[] 
aow = new string[5];
        aow[0] = "NationalInstruments.SystemDiagram.Design.PxiRFAmplifiersPaletteCategory, NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d";
        aow[1] = "SDPalette_RF_Amplifiers";
        // Same parent as aik, so both children of the category exported by aij are set up in this
        // class, aik first and this one second.
        aow[2] = "{http://www.ni.com/SystemDesigner/Pxi}WirelessDesignAndTest";
        aow[3] = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/" + 
            "Palette/RFAmplifiersPaletteCategory_40x40.xml";
        // Weight text 0.862 is the largest of the five; the values rise in method order: 0.842,
        // 0.85, 0.86, 0.861, 0.862.
        aow[4] = "0.862";
        aou[aov] = aow;
        aor.Add(aos, (object)aot);
        System.Collections.Generic.Dictionary<string, object> 
aox = @add;
        string 
aoy = "MetadataErrorMessages";
        string[] 
aoz = new string[1];
        aoz[0] = "";
        aox.Add(aoy, (object)aoz);
        @add.Add("ExportTypeIdentity", (object)"NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessor number 33556003 closes the run of five consecutive numbers starting at aih's
        // 33555999.
        @do[@if] = CachingStub0.CreateExportDefinition(@in, StandardDictionaryGeneratorStub.@d(@is, on, @or, @add, "Accessors", ((object)(33556003))));
        return by;
    }
}
#pragma warning restore 1591
