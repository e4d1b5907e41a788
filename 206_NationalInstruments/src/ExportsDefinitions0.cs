internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Each call returns a new array, and this method caches nothing. Both entries describe the
    /// same exported method, with identical metadata and the same Accessors number. The method is
    /// offered under two contract names: the export-definition factory contract and the XML parser
    /// factory method contract. A lookup by either contract therefore reaches the same method, and
    /// editing one entry's metadata without copying the edit to the other leaves the two out of
    /// step.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ExternalFileTypeExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // Each CreateExportDefinition call in this class gets the part definition and a dictionary
        // of alternating names and values. The entries are ContractName, a nested Metadata
        // dictionary, a MembertType of MemberTypes.Method for method exports, and an Accessors
        // number. ExportTypeIdentity is the standard MEF type-identity key. For a method it is
        // written as the return type followed by the parameter types in parentheses, so here it
        // denotes a method that takes IElementCreateInfo and returns ExternalFileType.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ModelDefinitionType", @"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType", @"StaticBindingKeywords", new string[] { @"ProjectItemDragDropDefaultService", }, @"XmlLocalName", new string[] { @"ExternalFile", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100663401)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ModelDefinitionType", @"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType", @"StaticBindingKeywords", new string[] { @"ProjectItemDragDropDefaultService", }, @"XmlLocalName", new string[] { @"ExternalFile", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100663401)),
        };
    }
    /// <summary>
    /// This follows the same two-contract pattern as ExternalFileTypeExports, but the parser
    /// contract comes first, so code that enumerates the result sees the entries in that order.
    /// ModelDefinitionType is written here as a namespace in braces followed by the local name,
    /// while ExternalFileTypeExports uses a dotted type name. A consumer that compares this value
    /// as a string has to use this exact form.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> WorkbookAssociationExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // The type identity names a method that takes IElementCreateInfo and returns the base
        // Element type. Most parser exports in this class share this identity string.
        // HtmlGuidedHelpSettings, ExternalFileType and the TDMS entries name their own return
        // types instead.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"WorkbookAssociation", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"{http://www.ni.com/PlatformFramework}WorkbookAssociation", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665431)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"WorkbookAssociation", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"{http://www.ni.com/PlatformFramework}WorkbookAssociation", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665431)),
        };
    }
    /// <summary>
    /// Only the parser contract is exported for this element, and its metadata has no
    /// ModelDefinitionType. Unlike WorkbookAssociation, nothing in this method answers a lookup on
    /// the export-definition factory contract or on a model definition type. XmlLocalName and
    /// XmlNamespace are single-element string arrays, so a reader of these keys must expect an
    /// array even when there is only one value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> WorkbookAssociationItemExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"WorkbookAssociationItem", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665438)),
        };
    }
    /// <summary>
    /// This exports an envoy service factory rather than a method, so there is no MembertType key.
    /// BindsToModelDefinitionType ties the factory to the guided-help model definition type, and
    /// ProvidedInterface lists the interface it supplies. HtmlGuidedHelpProjectItemInfoExports
    /// binds to the same model definition type string, so the two factories target one model type.
    /// Changing the string in one place but not the other separates them.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlGuidedHelpFileSupportExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ProvidedInterface", new string[] { @"NationalInstruments.ProjectExplorer.IProjectItemFileSupport", @"NationalInstruments.ProjectExplorer.IProjectItemFileSupport", }, @"BindsToModelDefinitionType", new string[] { @"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554485)),
        };
    }
    /// <summary>
    /// The metadata holds only ExportTypeIdentity, which equals the contract name. Importers can
    /// match this export by contract and type, but they have no further metadata to filter on.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ProjectInitializationExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IProjectInitialization", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IProjectInitialization"), @"Accessors", 33554487)),
        };
    }
    /// <summary>
    /// This method and AlternateGuidedHelpExporterExports export the same contract with identical
    /// metadata and differ only in their Accessors number. If both parts are composed into one
    /// container, a MEF import of this contract that demands exactly one export fails on
    /// cardinality. A collection import sees both exporters.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> GuidedHelpExporterExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.InteractiveDocumentation.View.IGuidedHelpExporter", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.InteractiveDocumentation.View.IGuidedHelpExporter"), @"Accessors", 33554489)),
        };
    }
    /// <summary>
    /// Nothing in the metadata tells this exporter apart from the one in GuidedHelpExporterExports.
    /// A consumer holding both can distinguish them only by the exported object itself.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> AlternateGuidedHelpExporterExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.InteractiveDocumentation.View.IGuidedHelpExporter", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.InteractiveDocumentation.View.IGuidedHelpExporter"), @"Accessors", 33554490)),
        };
    }
    /// <summary>
    /// Like HtmlGuidedHelpFileSupportExports, this binds an envoy service factory to the
    /// guided-help model definition type. It differs by providing two interfaces, IProjectItemInfo
    /// and IImmediateBindService, and by adding an ImmediateBind flag. The flag is stored as a
    /// one-element bool array holding true, so a reader must unwrap the array; casting the metadata
    /// value straight to bool throws.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlGuidedHelpProjectItemInfoExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ProvidedInterface", new string[] { @"NationalInstruments.ProjectExplorer.IProjectItemInfo", @"NationalInstruments.SourceModel.Envoys.IImmediateBindService", }, @"ImmediateBind", new bool[] { true, }, @"BindsToModelDefinitionType", new string[] { @"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554491)),
        };
    }
    /// <summary>
    /// This has the same minimal shape as ProjectInitializationExports, with only
    /// ExportTypeIdentity in its metadata, but for the project explorer initialization contract.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ProjectExplorerInitializationExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.ProjectExplorer.IProjectExplorerInitialization", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.ProjectExplorer.IProjectExplorerInitialization"), @"Accessors", 33554493)),
        };
    }
    /// <summary>
    /// The contract name and type identity name a class rather than an interface, so importers ask
    /// for that concrete type by its full name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlGuidedHelpMapExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpMap"), @"Accessors", 33554494)),
        };
    }
    /// <summary>
    /// This is a single parser factory entry for the Parameter XML element in the shared platform
    /// namespace, and it returns the base Element type. The CssReference, Page and Trigger exports
    /// have the same single-entry shape, also without ModelDefinitionType. They differ only in
    /// XmlLocalName and the Accessors number.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ParameterExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"Parameter", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665539)),
        };
    }
    /// <summary>
    /// This has the same shape as ParameterExports. Its metadata differs from that entry only in
    /// XmlLocalName, so the local name alone tells the two parser entries apart.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> CssReferenceExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"CssReference", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665544)),
        };
    }
    /// <summary>
    /// Returns three entries. The first exports the guided-help type itself under the
    /// ExposeExportedPropertySymbolsAttribute contract, with its own Accessors number and no
    /// MembertType. The second and third offer one method under the parser and export-definition
    /// factory contracts, sharing metadata and Accessors as in ExternalFileTypeExports. As a
    /// result, the parser and the factory agree on the XML name and the model definition type.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlGuidedHelpExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // BindingKeyword is one string that joins an attribute type name and the namespace string
        // used for XmlNamespace, and it ends with a comma. Splitting it on commas therefore gives
        // three parts, the last one empty. AssemblyQualifiedTypeName carries the full identity of
        // the assembly it names, including version and public key token, so it has to be kept in
        // step with that assembly.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"BindingKeyword", new string[] { @"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PlatformFramework,", }, @"AssemblyQualifiedTypeName", new string[] { @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelp, NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d", }, @"ModelDefinitionType", @"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp", @"ExportTypeIdentity", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelp"), @"Accessors", 33554500)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"HtmlGuidedHelp", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665554)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"HtmlGuidedHelp", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"NationalInstruments.HtmlGuidedHelpFramework.Model.HtmlGuidedHelp", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665554)),
        };
    }
    /// <summary>
    /// This is a parser-only export for the Page element, with the same shape as ParameterExports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> PageExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"Page", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665621)),
        };
    }
    /// <summary>
    /// This is a parser-only export for the Trigger XML element. It shares no metadata with the
    /// trigger controller exports further down, which carry Triggers arrays instead of an XML name.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TriggerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"Trigger", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665640)),
        };
    }
    /// <summary>
    /// Unlike the other parser exports, this type identity names HtmlGuidedHelpSettings as the
    /// return type instead of Element. MEF compares type identities as strings, so an import that
    /// requires the Element-returning signature does not match this export. An import that requires
    /// this signature matches nothing else in this class.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> HtmlGuidedHelpSettingsExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"HtmlGuidedHelpSettings", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ExportTypeIdentity", @"NationalInstruments.InteractiveDocumentation.Model.HtmlGuidedHelpSettings(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100665643)),
        };
    }
    /// <summary>
    /// This is a minimal shell window initializer export that carries only its type identity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ShellWindowInitializerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.Shell.IShellWindowInitializer", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.Shell.IShellWindowInitializer"), @"Accessors", 33554507)),
        };
    }
    /// <summary>
    /// ContentProviderName is a plain string rather than an array like XmlLocalName elsewhere, so a
    /// reader of this key gets a string value directly.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> WebServerContentProviderExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.WebServer.IApplicationWebServerContentProvider", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContentProviderName", @"resources", @"ExportTypeIdentity", @"NationalInstruments.WebServer.IApplicationWebServerContentProvider"), @"Accessors", 33554508)),
        };
    }
    /// <summary>
    /// This trigger controller export has a Triggers array with one name. The Triggers arrays of
    /// this export, SourceFileObjectTriggerControllerExports and ShellTriggerControllerExports
    /// share no name. Each trigger name, for example HIGHLIGHTLOBBYPAGE, therefore appears in
    /// exactly one of the three exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> LobbyPageTriggerControllerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.HelpServer.Triggers.ITriggerController", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"Triggers", new string[] { @"HIGHLIGHTLOBBYPAGE", }, @"ExportTypeIdentity", @"NationalInstruments.HelpServer.Triggers.ITriggerController"), @"Accessors", 33554517)),
        };
    }
    /// <summary>
    /// This uses the same contract as the lobby-page controller, keyed on
    /// HIGHLIGHTSOURCEFILEOBJECT. Only the Triggers array and the Accessors number separate the two
    /// exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> SourceFileObjectTriggerControllerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.HelpServer.Triggers.ITriggerController", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"Triggers", new string[] { @"HIGHLIGHTSOURCEFILEOBJECT", }, @"ExportTypeIdentity", @"NationalInstruments.HelpServer.Triggers.ITriggerController"), @"Accessors", 33554518)),
        };
    }
    /// <summary>
    /// Exports the trigger controller factory under its own class name. Its metadata has no
    /// Triggers key, so it is not one of the ITriggerController entries.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TriggerControllerFactoryExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.HelpServer.Triggers.TriggerControllerFactory"), @"Accessors", 33554524)),
        };
    }
    /// <summary>
    /// One controller covers seven trigger names: opening documents and projects, and highlighting
    /// palette, pane, menu, toolbar and configuration pane items. For example, a consumer that
    /// scans ITriggerController exports in this class for OPENPROJECT finds it only in this array.
    /// Adding a name that already appears in another controller's array would give that trigger two
    /// matching exports.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> ShellTriggerControllerExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.HelpServer.Triggers.ITriggerController", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"Triggers", new string[] { @"HIGHLIGHTPALETTEITEM", @"OPENDOCUMENT", @"OPENPROJECT", @"HIGHLIGHTPANE", @"HIGHLIGHTMENUITEM", @"HIGHLIGHTDOCUMENTTOOLBARITEM", @"HIGHLIGHTCONFIGURATIONPANEITEM", }, @"ExportTypeIdentity", @"NationalInstruments.HelpServer.Triggers.ITriggerController"), @"Accessors", 33554527)),
        };
    }
    /// <summary>
    /// This is a minimal export of the push command content contract, described only by its type
    /// identity.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> PushCommandContentExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", 33554551)),
        };
    }
    /// <summary>
    /// The TypeIdentifier metadata lists three names: a GObjectProxy prefix followed by Size,
    /// Position or Bounds. The value is a string array, so a reader checking for one identifier
    /// must search the array rather than compare the whole value.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DiagramTypeIdResolverExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"TypeIdentifier", new string[] { @"GObjectProxy_Size", @"GObjectProxy_Position", @"GObjectProxy_Bounds", }, @"ExportTypeIdentity", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver"), @"Accessors", 33554554)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"TypeIdentifier", new string[] { @"GObjectProxy_Size", @"GObjectProxy_Position", @"GObjectProxy_Bounds", }, @"ExportTypeIdentity", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver"), @"Accessors", 33554554)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"TypeIdentifier", new string[] { @"GObjectProxy_Size", @"GObjectProxy_Position", @"GObjectProxy_Bounds", }, @"ExportTypeIdentity", @"NationalInstruments.DataTypes.IDiagramTypeIdResolver"), @"Accessors", 33554554)),
        };
    }
    /// <summary>
    /// This exports a type converter under the standard System.ComponentModel.TypeConverter
    /// contract. ConvertedType gives the full name of the converted type, and ConvertedTypeTag
    /// gives a separate tag string. Both values are plain strings, not arrays.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> RefnumAttributesConverterExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"System.ComponentModel.TypeConverter", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ConvertedType", @"NationalInstruments.DataTypes.RefnumAttributes", @"ConvertedTypeTag", @"NI_PlatformFramework_RefnumAttributes", @"ExportTypeIdentity", @"System.ComponentModel.TypeConverter"), @"Accessors", 33554600)),
        };
    }
    /// <summary>
    /// This has the same shape as RefnumAttributesConverterExports, but the two tags follow
    /// different patterns. A tag therefore has to be read from the metadata rather than built from
    /// ConvertedType by a fixed rule.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> NativeMethodFieldsConverterExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"System.ComponentModel.TypeConverter", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ConvertedType", @"NationalInstruments.DataTypes.NativeMethodFields", @"ConvertedTypeTag", @"NativeMethodFieldsConverter", @"ExportTypeIdentity", @"System.ComponentModel.TypeConverter"), @"Accessors", 33554610)),
        };
    }
    /// <summary>
    /// The same member is offered under the parser and the export-definition factory contracts,
    /// with matching metadata. StaticBindingKeywords lists two opt-out keywords, one for default
    /// copy-paste and one for drag-drop. ModelDefinitionType is the short string DataDepot, the
    /// same string that the two DataDepot envoy service factory exports below list in
    /// BindsToKeywords.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DataDepotExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"DataDepot", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"DataDepot", @"StaticBindingKeywords", new string[] { @"ProjectDefaultCopyPasteServiceOptOut", @"ProjectDefaultDragDropServiceOptOut", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100667142)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"XmlLocalName", new string[] { @"DataDepot", }, @"XmlNamespace", new string[] { @"http://www.ni.com/PlatformFramework", }, @"ModelDefinitionType", @"DataDepot", @"StaticBindingKeywords", new string[] { @"ProjectDefaultCopyPasteServiceOptOut", @"ProjectDefaultDragDropServiceOptOut", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100667142)),
        };
    }
    /// <summary>
    /// This binds an envoy service factory that provides ITargetInfoService by keyword rather than
    /// by model definition type, unlike the guided-help factories above. The keyword equals the
    /// DataDepot ModelDefinitionType in DataDepotExports, so changing only one of these strings
    /// makes them differ.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DataDepotTargetInfoExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ProvidedInterface", new string[] { @"NationalInstruments.SourceModel.Envoys.ITargetInfoService", }, @"BindsToKeywords", new string[] { @"DataDepot", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554665)),
        };
    }
    /// <summary>
    /// This is a second keyword-bound factory for the same DataDepot keyword, providing
    /// ICreateItemsInScopeRules. Its metadata differs from DataDepotTargetInfoExports only in
    /// ProvidedInterface.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> DataDepotCreateItemsInScopeRulesExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ProvidedInterface", new string[] { @"NationalInstruments.SourceModel.Envoys.ICreateItemsInScopeRules", }, @"BindsToKeywords", new string[] { @"DataDepot", }, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554666)),
        };
    }
    /// <summary>
    /// The export-definition factory contract comes first here, then the parser contract, and both
    /// have identical metadata and Accessors. This is the only entry in the class whose
    /// XmlNamespace is not the shared platform namespace. Its type identity returns
    /// TDMSDataProjectItemDefinition, while ModelDefinitionType and XmlLocalName are
    /// TDMSDataItemDefinition, so neither name can be derived from the other.
    /// </summary>
    internal static global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.Composition.Primitives.ExportDefinition> TdmsDataItemDefinitionExports(global::System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
    {
        // These entries carry the same two StaticBindingKeywords as DataDepotExports, in the same
        // order. The keywords are stored as a string array, just as XmlLocalName and XmlNamespace
        // are.
        return new global::System.ComponentModel.Composition.Primitives.ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ModelDefinitionType", @"TDMSDataItemDefinition", @"StaticBindingKeywords", new string[] { @"ProjectDefaultCopyPasteServiceOptOut", @"ProjectDefaultDragDropServiceOptOut", }, @"XmlLocalName", new string[] { @"TDMSDataItemDefinition", }, @"XmlNamespace", new string[] { @"http://www.ni.com/Data", }, @"ExportTypeIdentity", @"NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100667309)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.Dictionary<string, object>(@"ModelDefinitionType", @"TDMSDataItemDefinition", @"StaticBindingKeywords", new string[] { @"ProjectDefaultCopyPasteServiceOptOut", @"ProjectDefaultDragDropServiceOptOut", }, @"XmlLocalName", new string[] { @"TDMSDataItemDefinition", }, @"XmlNamespace", new string[] { @"http://www.ni.com/Data", }, @"ExportTypeIdentity", @"NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", global::System.Reflection.MemberTypes.Method, @"Accessors", 100667309)),
        };
    }
}
