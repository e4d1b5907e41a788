internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds three exports for one part and returns them as a three-element array: a type export
    /// of LiveSystemDefinition and two method exports that share one set of metadata. Each entry
    /// goes through CachingStub0.CreateExportDefinition with the same partDefinition.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ads(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The first entry's ExportTypeIdentity is a bare type name, and its CreationPolicy is
        // NonShared, under which MEF gives each importer its own instance. The second and third
        // entries carry identical metadata and the same Accessors value. That metadata holds
        // ModelDefinitionType, the XmlLocalName and XmlNamespace arrays, an identity with an
        // IElementCreateInfo parameter, and MembertType set to MemberTypes.Method. The two differ
        // only in contract name: ExportDefinitionFactory and XmlParserFactoryMethod.
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SystemDiagram.SourceModel.LiveSystemDefinition", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.LiveSystemDefinition", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555607)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "SystemManagementDefinition", "XmlLocalName", new string[] {
            "SystemManagementDefinition"
        }, "XmlNamespace", new string[] {
            "http://www.ni.com/SystemDesigner/SystemDiagram"
        }, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.LiveSystemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670983)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("ModelDefinitionType", "SystemManagementDefinition", "XmlLocalName", new string[] {
            "SystemManagementDefinition"
        }, "XmlNamespace", new string[] {
            "http://www.ni.com/SystemDesigner/SystemDiagram"
        }, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.LiveSystemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670983))};
    }
    
    /// <summary>
    /// Returns one export under the ICatalogItemDisplayInfo contract. Its metadata is filled in one
    /// entry at a time in a dictionary instead of being passed inline.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // A one-slot array; target below refers to this same array, so the write through
        // target[index] with index 0 is what fills exports[0] before exports is returned.
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        // The contract name and the ExportTypeIdentity at the end of the method hold the same
        // string.
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo";
        string metadataKey = "Metadata";
        // The capacity of 25 equals the number of Add calls below, so the dictionary does not
        // resize while it is filled. Dictionary.Add throws ArgumentException on a repeated key, so
        // each key here must stay unique.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(25);
        // Null values are stored as real entries: the key is present with a null value, which is
        // not the same as the key being absent for code that checks ContainsKey.
        metadata.Add("ErrorMessage", null);
        metadata.Add("DisplayName", "Add file...");
        metadata.Add("ShortName", "Add file...");
        // Synonyms is an empty string array, not null, while SynonymResourceKeys further down is
        // null; the two are stored differently.
        metadata.Add("Synonyms", new string[0]);
        metadata.Add("Tooltip", "Add file...");
        // Names use the {namespace}LocalName form. The parent is the same NotInPalette qualified
        // name that adv uses as its ExpandedItemName.
        metadata.Add("FullyQualifiedParentName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        // The three resource-key entries sit beside the literal DisplayName, ShortName and Tooltip
        // text "Add file..." set above.
        metadata.Add("DisplayNameResourceKey", "SystemDiagramCatalogDisplayInfoBuilder_AddFile_Display");
        metadata.Add("TooltipResourceKey", "SystemDiagramCatalogDisplayInfoBuilder_AddFile_Tooltip");
        metadata.Add("ShortNameResourceKey", "SystemDiagramCatalogDisplayInfoBuilder_AddFile_ShortName");
        metadata.Add("SynonymResourceKeys", null);
        metadata.Add("FullyQualifiedCatalogItemName", "{http://www.ni.com/SystemDesigner/SystemDiagram}Browse");
        // Four of the icon paths are empty strings; only SmallIconPath below holds a non-empty
        // value, a pack URI into the PlatformFramework assembly.
        metadata.Add("IconViewIconPath", "");
        metadata.Add("LargeIconPath", "");
        metadata.Add("PaletteIconPath", "");
        metadata.Add("PartsViewIconPath", "");
        metadata.Add("SmallIconPath", "pack://application:,,,/NationalInstruments.PlatformFramework;component/Shell/Images/AddToProjectFile_16x16.png");
        // Weight is stored as a boxed double 0.5, so a reader that unboxes the value must unbox it
        // as double, not as float or int.
        metadata.Add("Weight", 0.5);
        metadata.Add("ModelDefinitionTypeLocalName", null);
        metadata.Add("ModelDefinitionTypeNamespace", null);
        metadata.Add("ContextHelpDomain", null);
        metadata.Add("ContextHelpId", null);
        metadata.Add("ContextHelpMoc", null);
        metadata.Add("ContextHelpDifferentiator", null);
        metadata.Add("ExampleIdentifier", null);
        // ExportTypeIdentity equals the contract name, as it does in each export here whose
        // identity has no parameter list.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.ICatalogItemDisplayInfo");
        // The contract name, the whole metadata dictionary and the Accessors value 33555608 go to
        // CreateExportDefinition together with part, which is the same object as partDefinition.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555608));
        return exports;
    }
    
    /// <summary>
    /// One method export under XmlParserFactoryMethod for the ProcessFromCatalog XML element. Its
    /// ExportTypeIdentity names Element taking an IElementCreateInfo. Unlike the method exports in
    /// ads, its metadata has no ModelDefinitionType or CreationPolicy entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
            "ProcessFromCatalog"
        }, "XmlNamespace", new string[] {
            "http://www.ni.com/SystemDesigner/SystemDiagram"
        }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671031))};
    }
    
    /// <summary>
    /// One palette-category export for the NotInPalette name, built the same way as aea and aec.
    /// Most metadata values are one-element arrays, and Keys, Types and SerializedValues are
    /// parallel lists.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        // Capacity 16 equals the number of Add calls in this method, so no resize happens while it
        // is filled.
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/SystemDiagram}NotInPalette");
        metadata.Add("ErrorMessage", null);
// The display fields hold single-element arrays of null. The display name itself is supplied only
// through the Keys and SerializedValues pair below.
metadata.Add("PaletteIconPath", new string[] {
            null});
metadata.Add("SmallIconPath", new string[] {
            null});
metadata.Add("BackgroundImagePath", new string[] {
            null});
// This top-level Weight is a double array holding 0, separate from anything carried in
// SerializedValues.
metadata.Add("Weight", new double[] {
            0});
metadata.Add("TooltipResourceKey", new string[] {
            null});
metadata.Add("ShortNameResourceKey", new string[] {
            null});
metadata.Add("SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[0]});
metadata.Add("ParentCategory", new System.Type[] {
            null});
metadata.Add("ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[0]});
// Keys, Types and SerializedValues line up by position. Key 0, AssemblyType, pairs with
// typeof(string) and the assembly-qualified name of NotInPaletteCategory. Key 1, DisplayName,
// pairs with typeof(string) and NotInPaletteCategory_DisplayName. Keeping all three lists the same
// length keeps each key matched to its type and value.
metadata.Add("Keys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[]{
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName"}});
metadata.Add("Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[] {
            typeof(string),
            typeof(string)}});
// Every value is kept as a string, even where the paired type is not string, so the Types list at
// the same index says how each value is to be read.
metadata.Add("SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
            new string[] {
            "NationalInstruments.SystemDiagram.SourceModel.NotInPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "NotInPaletteCategory_DisplayName"}});
// One empty message string, matching the single element of the other array-valued entries.
metadata.Add("MetadataErrorMessages", new string[] {
            ""});
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Assembled the same way as in adt, with Accessors 33555615.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555615));
        return exports;
    }
    
    /// <summary>
    /// A type export of FilteredRule with NonShared creation. adx and ady build the same export,
    /// and the three definitions differ only in their Accessors value.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555616))};
    }
    
    /// <summary>
    /// Same as adw except for Accessors 33555642.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555642))};
    }
    
    /// <summary>
    /// Same as adw except for Accessors 33555643.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ady(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.FilteredRule", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.FilteredRule", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555643))};
    }
    
    /// <summary>
    /// A method export under XmlParserFactoryMethod for the MoveableTerminalFacadeElement XML
    /// element. Its identity gives that element type built from an IElementCreateInfo, and its
    /// metadata follows the same layout as adu.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> adz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
            "MoveableTerminalFacadeElement"
        }, "XmlNamespace", new string[] {
            "http://www.ni.com/SystemDesigner/SystemDiagram"
        }, "ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.MoveableTerminalFacadeElement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671299))};
    }
    
    /// <summary>
    /// A palette-category export for OfflineHardwarePaletteCategory, with the same layout as adv
    /// but four keys instead of two.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aea(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        // The expanded item name uses the same {namespace}LocalName form as the catalog names in
        // adt.
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/SystemDiagram}OfflineHardwarePaletteCategory");
        metadata.Add("ErrorMessage", null);
metadata.Add("PaletteIconPath", new string[] {
            null});
metadata.Add("SmallIconPath", new string[] {
            null});
metadata.Add("BackgroundImagePath", new string[] {
            null});
metadata.Add("Weight", new double[] {
            0});
metadata.Add("TooltipResourceKey", new string[] {
            null});
metadata.Add("ShortNameResourceKey", new string[] {
            null});
metadata.Add("SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[0]});
metadata.Add("ParentCategory", new System.Type[] {
            null});
metadata.Add("ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[0]});
// The four keys pair by index with the types string, string, string, double. They also pair with
// the four serialized values: the category's assembly-qualified type name,
// OfflineHardwareDisplayName, a pack URI to a 40x40 image, and "0.23".
metadata.Add("Keys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[]{
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}});
// The fourth type is double, so the fourth serialized value, "0.23", is the one typed as a number;
// the separate top-level Weight entry above still holds 0.
metadata.Add("Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[] {
            typeof(string),
            typeof(string),
            typeof(string),
            typeof(double)}});
metadata.Add("SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
            new string[] {
            "NationalInstruments.SystemDiagram.SourceModel.OfflineHardwarePaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "OfflineHardwareDisplayName",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryCatalogHardware_40x40.xml",
            "0.23"}});
metadata.Add("MetadataErrorMessages", new string[] {
            ""});
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Assembled as in adt and adv, with Accessors 33555646.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555646));
        return exports;
    }
    
    /// <summary>
    /// A Shared IProcessServiceBuilder export; in MEF, Shared means the container hands one
    /// instance to every importer. AssociatedNamespaces lists the SystemModel namespace, and
    /// IsRestrictedToInternalNamespaces is false. aed and aef are identical except for Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aeb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
            "http://www.ni.com/SystemDesigner/SystemModel"
        }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555648))};
    }
    
    /// <summary>
    /// A palette-category export for PrototypesPaletteCategory with the same layout as aea. It
    /// differs in its ExpandedItemName, type name, display-name key, image path, and a weight of
    /// "0.2" where aea has "0.23".
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aec(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        System.ComponentModel.Composition.Primitives.ExportDefinition[] exports = new System.ComponentModel.Composition.Primitives.ExportDefinition[1];
        System.ComponentModel.Composition.Primitives.ExportDefinition[] target = exports;
        int index = 0;
        System.ComponentModel.Composition.Primitives.ComposablePartDefinition part = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport";
        string metadataKey = "Metadata";
        System.Collections.Generic.Dictionary<string, object> metadata = new System.Collections.Generic.Dictionary<string, object>(16);
        metadata.Add("ExpandedItemName", "{http://www.ni.com/SystemDesigner/SystemDiagram}PrototypesPaletteCategory");
        metadata.Add("ErrorMessage", null);
metadata.Add("PaletteIconPath", new string[] {
            null});
metadata.Add("SmallIconPath", new string[] {
            null});
metadata.Add("BackgroundImagePath", new string[] {
            null});
metadata.Add("Weight", new double[] {
            0});
metadata.Add("TooltipResourceKey", new string[] {
            null});
metadata.Add("ShortNameResourceKey", new string[] {
            null});
metadata.Add("SynonymResourceKeys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[0]});
metadata.Add("ParentCategory", new System.Type[] {
            null});
metadata.Add("ParentCategories", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[0]});
metadata.Add("Keys", new System.Collections.Generic.IEnumerable<string>[] {
            new string[]{
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.AssemblyType",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.DisplayName",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.PaletteIconPath",
            "{http://www.ni.com/SystemDesigner/SystemModel}PaletteDisplayInfoMetadata.Weight"}});
metadata.Add("Types", new System.Collections.Generic.IEnumerable<System.Type>[] {
            new System.Type[] {
            typeof(string),
            typeof(string),
            typeof(string),
            typeof(double)}});
// The four values are the PrototypesPaletteCategory type name, PrototypesDisplayName, the
// PrototypesCategory image pack URI, and "0.2", which the double in Types marks as numeric.
metadata.Add("SerializedValues", new System.Collections.Generic.IEnumerable<string>[] {
            new string[] {
            "NationalInstruments.SystemDiagram.SourceModel.PrototypesPaletteCategory, NationalInstruments.SystemDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null",
            "PrototypesDisplayName",
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/PrototypesCategory_40x40.xml",
            "0.2"}});
metadata.Add("MetadataErrorMessages", new string[] {
            ""});
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport");
        // Accessors 33555651 completes this export, assembled as in aea.
        target[index] = CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", 33555651));
        return exports;
    }
    
    /// <summary>
    /// Same as aeb except for Accessors 33555652.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aed(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
            "http://www.ni.com/SystemDesigner/SystemModel"
        }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555652))};
    }
    
    /// <summary>
    /// Exports an envoy service factory whose metadata values are all arrays except the identity.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aee(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // ProvidedInterface holds two strings. The first is itself a comma-separated list of three
        // type names, where the + marks a nested type in CLR naming. BindsToModelDefinitionType
        // lists two model definition types, one of them the SystemManagementDefinition that ads
        // also names. ImmediateBind holds a single true. There is no CreationPolicy entry.
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {
            "NationalInstruments.SystemDiagram.SourceModel.InteractiveAutoLayoutSystemDiagramServiceFactory+InteractiveAutoLayoutSystemDiagramService,NationalInstruments.SourceModel.InteractiveAutoLayoutEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService",
            "NationalInstruments.SourceModel.Envoys.IImmediateBindService"
        }, "BindsToModelDefinitionType", new string[] {
            "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition",
            "SystemManagementDefinition"
        }, "ImmediateBind", new bool[] {
            true
        }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555656))};
    }
    
    /// <summary>
    /// Same as aeb except for Accessors 33555659.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aef(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return    new System.ComponentModel.Composition.Primitives.ExportDefinition[]
            {CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IProcessServiceBuilder", "Metadata", StandardDictionaryGeneratorStub.e("AssociatedNamespaces", new string[] {
            "http://www.ni.com/SystemDesigner/SystemModel"
        }, "IsRestrictedToInternalNamespaces", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.IProcessServiceBuilder", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555659))};
    }
}
