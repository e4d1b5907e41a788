/*
 * Supplies MEF export definitions for one composable part. Each method takes the part's
 * ComposablePartDefinition and returns a new ExportDefinition array, usually with one entry and
 * sometimes with two. Each entry is built by CachingStub0.CreateExportDefinition from that part
 * and the result of a StandardDictionaryGeneratorStub call, which is given alternating key and
 * value arguments: a ContractName, a nested Metadata set and an Accessors integer. No method reads
 * or writes shared state, so the methods can be called in any order and any number of times.
 * Exports refer to each other only through equal strings, such as a ModelDefinitionType in a
 * parser export and a BindsToModelDefinitionType in a service factory, so a rename must be made on
 * both sides.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments;
#pragma warning disable 0436

/// <summary>
/// Holds only static methods, so callers reach each export list by method name rather than through
/// an instance. Being internal, it is visible only inside its own assembly and any friend
/// assemblies.
/// </summary>
internal static class ExportsDefinitions0
{
	/// <summary>
	/// Registers the ThemeSet factory under the XmlParserFactoryMethod contract for the XML element
	/// ProjectThemeSet in the theme-template namespace. dt registers the same ExportTypeIdentity
	/// for an element named ThemeSet in another namespace, so two element names lead to one
	/// identity. The MembertType key holds MemberTypes.Method. Every XmlParserFactoryMethod and
	/// ExportDefinitionFactory export in this class carries that key, and the other contracts leave
	/// it out.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition part)
	{
		// XmlLocalName and XmlNamespace are one-element string arrays, not plain strings, here and
		// in every parser export below. The ExportTypeIdentity ends in a parameter list naming
		// IElementCreateInfo. Every parser-factory identity in this class takes that form, while
		// service contracts give a bare type name.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ProjectThemeSet"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon/ThemeTemplate"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ThemeSet(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663319))};
	}
	/// <summary>
	/// Maps the ThemeDefinitionCache element in the theme-template namespace to a theme-editor
	/// source-model type of the same name. It carries no ModelDefinitionType, so no service factory
	/// or document type in this class binds to it by that key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ThemeDefinitionCache"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon/ThemeTemplate"},"ExportTypeIdentity","NationalInstruments.ThemeEditor.SourceModel.ThemeDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663323))};
	}
	/// <summary>
	/// Returns two exports whose metadata matches key for key and differs only in ContractName:
	/// XmlParserFactoryMethod first, then ExportDefinitionFactory. Both also carry the same
	/// Accessors value. ct and eg repeat this two-contract pattern.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition part)
	{
		// ModelDefinitionType is the full type name ThemeEditorDefinition. cj's document type and
		// the service factories in ck and cl repeat that exact string, so editing it here without
		// them breaks the match.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string[]{"ThemeEditorDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon/ThemeTemplate"},"ModelDefinitionType","NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition","ExportTypeIdentity","NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663332)),CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory", "Metadata",StandardDictionaryGeneratorStub.e("XmlLocalName",new string[]{"ThemeEditorDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon/ThemeTemplate"},"ModelDefinitionType","NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition","ExportTypeIdentity","NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663332))};
	}
	/// <summary>
	/// Declares the schema for the theme-template namespace under INamespaceSchema, with its own
	/// SchemaVersion string. The CreationPolicy entry uses MEF's reserved metadata key, and Shared
	/// means one instance is reused within a container. ei declares the matching schema for the
	/// panel-common namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition part)
	{
		// Unlike the parser exports, this one has no MembertType entry.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata",StandardDictionaryGeneratorStub.e("NamespaceName","http://www.ni.com/PanelCommon/ThemeTemplate","SchemaVersion","4.8.0f0","ExportTypeIdentity","NationalInstruments.DynamicProperties.INamespaceSchema","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554442))};
	}
	/// <summary>
	/// Describes the theme document and its file type under ExportDocumentAndFileTypeKey. The
	/// metadata is too long for a nested call, so it is built first as a dictionary and then handed
	/// over whole. ep and er follow the same two-step shape for control-definition and menu
	/// documents.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition part)
	{
		// The capacity of 33 equals the number of entries, so the dictionary never regrows while
		// it fills. The collection initializer calls Add for each pair, so a repeated key would
		// throw ArgumentException every time cj runs. The two default(...) entries are the zero
		// value of their enum types. FileDescription and CommandLineArguments hold
		// composite-format placeholders. AutoCreatesProject is true here and false in ep and er.
		// The CreateNew and Palette image entries are empty, with null resource paths, while
		// SmallImage and LargeImage each hold an XML CachedImage element with a pack URI and an
		// embedded payload.
		Dictionary<string,object> metadata=new Dictionary<string,object>(33){
			{"Name","Theme"},
			{"MenuName","Theme"},
			{"ModelDefinitionType","NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"},
			{"RelativeImportance",0.6},
			{"FileAssociationIcon",""},
			{"FileExtension",".gtheme"},
			{"FileExtensionName",""},
			{"FileDescription","{1}"},
			{"DefaultFileName","Theme"},
			{"Zipped",false},
			{"RegistersFileExtension",true},
			{"RegisterAsDefaultEditor",true},
			{"CommandLineArguments","openDocument {0}"},
			{"AutoCreatesProject",true},
			{"CanEditInProject",true},
			{"CanEditInProjectAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ThemeEditor/PlaceHolder_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAGCSURBVDhPjVPLisJAEOwMEh9RFAIiCvEgivgx/s0uy+55H6xfkLv+gAfBqx8higcRQUUPHnwQTDSbanZkk03UgiJJd3XNdE9GMU2TGo3Gx3w+fzocDjHXdekeNE1zDMNoDYfDV2UwGHxOp9OXZrNJuVzuVxINLLDdbqnb7VKlUvmiTqdjbzYbL+665/P5IQKr1cptt9u22O/3MV3X6XK5sPsjhDafzxNaFtiWoiihBtgqGIxDixqADYCgyBsQzWYzJt6DeYlIg0wmQ7VajdCebdt0PB59eYlIg2KxSMlkkna7HQkhKJvN+vISkQbgeDym0+mE4/qXk7hpYFkWt4B2YPQ3J3E1CEOhUOBWHMfhyYfh5g68n4VGoxEbBHMSbIAAzjUoKpfLVK/XSVVVXxxDxRM1IpVKOev1muLx+DUhmUgk+AgxCxmDBtrlckmoFaVSqdXr9ci7D1yQTqd99G4eU35DgwX7/T7m883XuVqtvi8Wi2fvZ4lxY3eAlVE8mUzefgAAn7z/jPTIswAAAABJRU5ErkJggg==]]></CachedImage>"},
			{"LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ThemeEditor/PlaceHolder_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAACxIAAAsSAdLdfvwAAAIlSURBVFhH1Ze5iiJRFIZPlbg0rrihqJmKBr6AUaUGvordYc8LDBNOz2OYC2YaqLlgoGCm4oJrYuE+/V/6ygR3utuLpd0f/JTlPcVZ7q6cTidqNBpPg8Hg52KxeAgEAmQ2m8kIttstzWYz8ng8eiQS+ZHNZl+Uer3+2G63f+fzeYJzo0HCk8mESqUSpVKpJ6VYLK41TWOZo/EWKIpCw+GQarWari6Xy5s6B/AVDocJvlWfz3f+85YC8K1aLBb2cg/gW337LYzSSHHOAdyLrxOAqExGivM9K4BFpNlsntVqtWiz2Qht/yeOVAXW6zWZTCZyOBzseTgcaDQavbVehlQFvF4vZTIZSiaT5Pf72fcIAsGI7EXiSFXA7XbT8Xik3W7HdjfgdDrZ81KkByGy6HQ6tN/vWUBY2//N7LNIdQE0nU7Z/m632ykej7MuQDAiW5E40hWAM4DxgO7g75fCAhBF+JGCwSDFYjGcblj2Ipv3xJGuQK/XY8IagArIIj0GXC4Xm3Y4zGBbFdm8J450BRBAOp2maDTKukAW6QpAcKzrOpsNovaPBKQrcC2+TgCiEhkpzv0rgAEERFEaKYAzhIrdDDcVzOlboaoq8zmfz0l9nc86TjhWq5U1iKK9ppCozWajfr+PtURXKpVKodvtvuRyOXq9sTIjo0DWAEt4uVymRCLxyK7n1Wq1MB6Pf61Wqwdcl651W+IOORhv2MaReSgUetY07c9fEhhmD9gZ8pgAAAAASUVORK5CYII=]]></CachedImage>"},
			{"CreateNewSmallImage",""},
			{"CreateNewSmallImageResourcePath",null},
			{"CreateNewLargeImage",""},
			{"CreateNewLargeImageResourcePath",null},
			{"PaletteImage",""},
			{"PaletteImageResourcePath",null},
			{"UserCreatable",true},
			{"UserAddable",default(NationalInstruments.Shell.UserAddableState)},
			{"UserCreatableAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"CreateNewCommandParent",null},
			{"ProvidesOverlayHelp",false},
			{"Localizable",true},
			{"Targetable",true},
			{"SingleThreaded",false},
			{"ExportTypeIdentity","NationalInstruments.ThemeEditor.Design.ThemeEditorDocumentType"}
		};
		// Passes the prebuilt dictionary as the Metadata value in place of a nested
		// StandardDictionaryGeneratorStub call. The contract name is the same one ep and er use.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata",metadata,"Accessors",(int)33554445))};
	}
	/// <summary>
	/// A service factory bound to the ThemeEditorDefinition model string from ch. It offers two
	/// project-explorer interfaces, listed in ProvidedInterface. Both ProvidedInterface and
	/// BindsToModelDefinitionType are string arrays, so further entries can be added without
	/// changing the key layout.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo","NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"},"BindsToModelDefinitionType",new string[]{"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33554448))};
	}
	/// <summary>
	/// A second factory for ThemeEditorDefinition, offering IThemeEditorDefinitionService and
	/// IBindOnLoadedService. ImmediateBind and MustSignalModelLoadedFromUIThread are each a
	/// one-element bool array holding true, the same pair of flags cw sets for control definitions.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition part)
	{
		// Uses a different StandardDictionaryGeneratorStub member than ck because the nested
		// metadata here has five key and value pairs instead of three. Across the file, the member
		// called changes with the number of pairs passed.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]{"NationalInstruments.Restricted.ThemeEditor.SourceModel.IThemeEditorDefinitionService","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},"BindsToModelDefinitionType",new string[]{"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"},"ImmediateBind",new bool[]{true},"MustSignalModelLoadedFromUIThread",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33554455))};
	}
	/// <summary>
	/// Declares six front-panel feature toggles in one IFeatureTogglesProvider export. Every
	/// per-feature array has six entries, and entry i in each belongs to the same FeatureName. For
	/// example, entry 2 is "Use Native HTML Panels For New Documents". Its preference name is
	/// NativeHtmlPanelForNewDocuments, and its RequiredFeatureToggles entry lists NativeHtmlPanel,
	/// which is entry 1's preference name. Adding or removing a feature means editing every array
	/// at the same position.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition part)
	{
		// Weight is a plain double outside the arrays, so it applies to the whole export, not to a
		// single feature.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata",StandardDictionaryGeneratorStub.j(
            "Weight",0.0,
			"FeatureCategory",new string[]{"Front Panel","Front Panel","Front Panel","Front Panel","Front Panel","Front Panel"},
			"FeatureName",new string[]{"Enable desktop control definition documents","Enable Native HTML Panel Support","Use Native HTML Panels For New Documents","Enable control definition support for Native HTML panels","Enable numeric value formatting options","Enable move handle for clicking and dragging panel objects"},
			"LearnMoreLink",new string[]{null,null,null,null,null,null},
			"FeatureTogglePreferenceName",new string[]{"PanelCommon.FeatureToggle.DesktopControlDefinitionDocument","PanelCommon.FeatureToggle.NativeHtmlPanel","PanelCommon.FeatureToggle.NativeHtmlPanelForNewDocuments","PanelCommon.FeatureToggle.NativeHtmlPanelControlDefinitions","PanelCommon.FeatureToggle.NumericValueFormattingEnhancements","PanelCommon.FeatureToggle.MoveHandle"},
			"RequiredFeatureToggles",new IEnumerable<string>[]{new string[]{},new string[]{},new string[]{"PanelCommon.FeatureToggle.NativeHtmlPanel"},new string[]{},new string[]{},new string[]{}},
			"EnabledAtReadiness",new int[]{3,-1,-1,-1,0,0},
			"UserVisibleAtReadiness",new int[]{2,2,2,2,2,2},
			"ExportTypeIdentity","NationalInstruments.FeatureToggles.IFeatureTogglesProvider"),
			"Accessors",(int)33554456))};
	}
	/// <summary>
	/// Declares one more toggle in a separate provider with the same key layout, using one-element
	/// arrays. Its preference name, HtmlControlDefinitionDocument, is the second name in ep's
	/// ReplaceExportValueFeatureToggleName; the first comes from cm's entry 0. Unlike cm, its
	/// LearnMoreLink entry is not null.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition part)
	{
		// EnabledAtReadiness -1 and UserVisibleAtReadiness 0 are values cm also uses, but for
		// different features.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata",StandardDictionaryGeneratorStub.j(
            "Weight",0.0,
			"FeatureCategory",new string[]{"Web Module"},
			"FeatureName",new string[]{"Enable Placeholder HTML Containers in WebVI library palettes"},
			"LearnMoreLink",new string[]{"http://docs.example/documentation/en/web-module/5.0/manual/add-custom-ui-palette-to-web-app-library/"},
			"FeatureTogglePreferenceName",new string[]{"PanelCommon.FeatureToggle.HtmlControlDefinitionDocument"},
			"RequiredFeatureToggles",new IEnumerable<string>[]{new string[]{}},
			"EnabledAtReadiness",new int[]{-1},
			"UserVisibleAtReadiness",new int[]{0},
			"ExportTypeIdentity","NationalInstruments.FeatureToggles.IFeatureTogglesProvider"),
			"Accessors",(int)33554457))};
	}
	/// <summary>
	/// Maps the MenuModelCache element in the panel-common namespace to its factory. It sits beside
	/// the other menu exports: eg for the definition, and dz, ea, ek and el for the menu parts.
	/// </summary>
	internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"MenuModelCache"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.Restricted.PanelCommon.SourceModel.MenuModelCache(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663430))};
	}
	/// <summary>
	/// A service factory bound to MenuDefinition, written in the braced namespace-plus-local-name
	/// form that eg's ModelDefinitionType also uses. It provides IDependencyTargetExport and
	/// IBindOnTargetedService with ImmediateBind true. et binds another factory to the same string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/PanelCommon}MenuDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33554459))};
	}
	/// <summary>
	/// Exports an IEventSourceProvider whose only metadata besides its identity is the Shared
	/// creation policy.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IEventSourceProvider", "Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Core.IEventSourceProvider","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554464))};
	}
	/// <summary>
	/// Exports IAssemblyResources naming the panel-common assembly. ProvidedResourcesPrefix is
	/// present but empty.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Core.IAssemblyResources", "Metadata",StandardDictionaryGeneratorStub.d("AssemblyName","NationalInstruments.PanelCommon","ProvidedResourcesPrefix","","ExportTypeIdentity","NationalInstruments.Core.IAssemblyResources"),"Accessors",(int)33554466))};
	}
	/// <summary>
	/// Offers a BatchRuleFactory for the Definition type. dm and dp export the same contract with
	/// identical metadata, and only the Accessors value tells the three apart.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cs(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.BatchRuleFactory", "Metadata",StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes","NationalInstruments.SourceModel.Definition","ExportTypeIdentity","NationalInstruments.SourceModel.BatchRuleFactory"),"Accessors",(int)33554477))};
	}
	/// <summary>
	/// Produces two exports for the ControlDefinition element in the same way ch does. Here
	/// ModelDefinitionType uses the braced namespace form, and StaticBindingKeywords adds
	/// ProjectItemInfoDefaultService. cu, cw and ep's document type repeat that ModelDefinitionType
	/// string exactly.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ct(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string[]{"ControlDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ModelDefinitionType","{http://www.ni.com/PanelCommon}ControlDefinition","StaticBindingKeywords",new string[]{"ProjectItemInfoDefaultService"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663881)),CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory", "Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string[]{"ControlDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ModelDefinitionType","{http://www.ni.com/PanelCommon}ControlDefinition","StaticBindingKeywords",new string[]{"ProjectItemInfoDefaultService"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663881))};
	}
	/// <summary>
	/// Binds an IProvideMergeScriptData factory to ControlDefinition models. Its Weight of 0.25 is
	/// the only weight among the service factories in this class.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/PanelCommon}ControlDefinition"},"Weight",0.25,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33554484))};
	}
	/// <summary>
	/// Maps the ControlDefinitionPanel element to ControlDefinitionPanelModel. The element name and
	/// the type name differ, so a search for one will not find the other.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ControlDefinitionPanel"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlDefinitionPanelModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663932))};
	}
	/// <summary>
	/// Binds a factory to ControlDefinition with the same ImmediateBind and UI-thread flags as cl.
	/// The first ProvidedInterface entry is one string holding three comma-separated type names, so
	/// the array has two entries, not four.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]{"NationalInstruments.PanelCommon.SourceModel.ControlDefinitionPanelWebServerEnvoyService,NationalInstruments.PanelCommon.SourceModel.PanelDefinitionWebServerEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},"ImmediateBind",new bool[]{true},"MustSignalModelLoadedFromUIThread",new bool[]{true},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/PanelCommon}ControlDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33554490))};
	}
	/// <summary>
	/// Registers a TypeConverter for FlexibleLayoutDirection. ConvertedTypeTag is the last segment
	/// of ConvertedType, and cy and cz follow the same pairing, so both values change together on a
	/// rename.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","System.ComponentModel.TypeConverter", "Metadata",StandardDictionaryGeneratorStub.d("ConvertedType","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutDirection","ConvertedTypeTag","FlexibleLayoutDirection","ExportTypeIdentity","System.ComponentModel.TypeConverter"),"Accessors",(int)33554496))};
	}
	/// <summary>
	/// The TypeConverter for FlexibleLayoutHorizontalContentAlignment, with the tag again equal to
	/// the type's short name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cy(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","System.ComponentModel.TypeConverter", "Metadata",StandardDictionaryGeneratorStub.d("ConvertedType","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutHorizontalContentAlignment","ConvertedTypeTag","FlexibleLayoutHorizontalContentAlignment","ExportTypeIdentity","System.ComponentModel.TypeConverter"),"Accessors",(int)33554498))};
	}
	/// <summary>
	/// The TypeConverter for FlexibleLayoutVerticalContentAlignment, which completes the set of
	/// three flexible-layout converters.
	/// </summary>
	internal static IEnumerable<ExportDefinition> cz(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","System.ComponentModel.TypeConverter", "Metadata",StandardDictionaryGeneratorStub.d("ConvertedType","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutVerticalContentAlignment","ConvertedTypeTag","FlexibleLayoutVerticalContentAlignment","ExportTypeIdentity","System.ComponentModel.TypeConverter"),"Accessors",(int)33554500))};
	}
	/// <summary>
	/// Maps the FlexibleLayoutComponent element to FlexibleLayoutComponentModel. In da, db, dc and
	/// dd the type name is the element name plus "Model".
	/// </summary>
	internal static IEnumerable<ExportDefinition> da(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"FlexibleLayoutComponent"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutComponentModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663959))};
	}
	/// <summary>
	/// The FlexibleLayoutContainer element goes to FlexibleLayoutContainerModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> db(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"FlexibleLayoutContainer"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutContainerModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663965))};
	}
	/// <summary>
	/// The FlexibleLayoutGroup element goes to FlexibleLayoutGroupModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dc(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"FlexibleLayoutGroup"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutGroupModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663977))};
	}
	/// <summary>
	/// The FlexibleLayoutWrapper element goes to FlexibleLayoutWrapperModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dd(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"FlexibleLayoutWrapper"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.FlexibleLayoutWrapperModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100663997))};
	}
	/// <summary>
	/// Binds IPaletteDefinitionService and IImmediateBindService to PaletteDocument models. It is
	/// the only service factory here that also sets ExcludedIfKeywords (NullTarget) and a Shared
	/// creation policy. That is eight metadata pairs, which is why it uses yet another
	/// StandardDictionaryGeneratorStub member.
	/// </summary>
	internal static IEnumerable<ExportDefinition> de(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.g("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.IPaletteDefinitionService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"},"BindsToModelDefinitionType",new string[]{"NationalInstruments.SourceModel.PaletteDocument"},"ExcludedIfKeywords",new string[]{"NullTarget"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554518))};
	}
	/// <summary>
	/// Maps the TransientPlaceholderControl element to TransientPlaceholderControlModel. dg exports
	/// property information for that same model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> df(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"TransientPlaceholderControl"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.TransientPlaceholderControlModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664106))};
	}
	/// <summary>
	/// Exports IModelPropertyInfo for TransientPlaceholderControlModel. ModelType is a full type
	/// name and must equal the type named in df's ExportTypeIdentity, minus its parameter list.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", "Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.PanelCommon.SourceModel.TransientPlaceholderControlModel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"),"Accessors",(int)33554526))};
	}
	/// <summary>
	/// Exports a shared IPaletteLoader whose PaletteIdentifier is ControlDefinitionResources.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dh(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IPaletteLoader", "Metadata",StandardDictionaryGeneratorStub.d("PaletteIdentifier","ControlDefinitionResources","ExportTypeIdentity","NationalInstruments.SourceModel.IPaletteLoader","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554527))};
	}
	/// <summary>
	/// Maps the ArrayViewer element to ArrayViewerModel. eb supplies IModelPropertyInfo for that
	/// model.
	/// </summary>
	internal static IEnumerable<ExportDefinition> di(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ArrayViewer"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ArrayViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664196))};
	}
	/// <summary>
	/// Maps the Cluster element to ClusterModel. ed adds property information for it, and ec
	/// registers the ClusterBinding markup extension.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dj(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"Cluster"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ClusterModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664315))};
	}
	/// <summary>
	/// Maps the Label element to LabelModel. ef exports IGroupedControl for the same model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dk(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"Label"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.LabelModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664564))};
	}
	/// <summary>
	/// Exports a shared IControlHierarchyValidator tied to the palette identifier Panel. eh uses
	/// that same identifier for IControlFactory. dn separately exports the concrete
	/// ControlHierarchyValidator contract.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dl(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator", "Metadata",StandardDictionaryGeneratorStub.d("PanelPaletteIdentifier","Panel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554585))};
	}
	/// <summary>
	/// Same contract and metadata as cs and dp, with a different Accessors value.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dm(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.BatchRuleFactory", "Metadata",StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes","NationalInstruments.SourceModel.Definition","ExportTypeIdentity","NationalInstruments.SourceModel.BatchRuleFactory"),"Accessors",(int)33554586))};
	}
	/// <summary>
	/// Exports ControlHierarchyValidator under its own type name as a Shared part, alongside dl's
	/// interface export.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dn(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.ControlHierarchyValidator", "Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlHierarchyValidator","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554592))};
	}
	/// <summary>
	/// The third BatchRuleFactory export, identical to cs and dm apart from Accessors.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dp(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.BatchRuleFactory", "Metadata",StandardDictionaryGeneratorStub.c("SupportedDefinitionTypes","NationalInstruments.SourceModel.Definition","ExportTypeIdentity","NationalInstruments.SourceModel.BatchRuleFactory"),"Accessors",(int)33554602))};
	}
	/// <summary>
	/// Exports IHasGroupedControls for the base UIModel type, while ef exports IGroupedControl for
	/// LabelModel specifically.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IHasGroupedControls", "Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.SourceModel.UIModel","ExportTypeIdentity","NationalInstruments.SourceModel.IHasGroupedControls"),"Accessors",(int)33554621))};
	}
	/// <summary>
	/// Exports PanelPropertyBindingInfoServiceFactory with nothing in its metadata but
	/// ExportTypeIdentity and no creation policy. dy and ee share that minimal form.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dr(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory", "Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory"),"Accessors",(int)33554623))};
	}
	/// <summary>
	/// Maps the ThemeBrush element in the platform-framework namespace to a panel-common ThemeBrush
	/// type. ds, dt and du are the exports in this class that use that namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ds(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ThemeBrush"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ThemeBrush(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664914))};
	}
	/// <summary>
	/// Maps the ThemeSet element in the platform-framework namespace to the same ExportTypeIdentity
	/// that cf uses for ProjectThemeSet.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dt(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ThemeSet"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ThemeSet(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664930))};
	}
	/// <summary>
	/// Maps the ThemeValue element in the platform-framework namespace to ThemeValue.
	/// </summary>
	internal static IEnumerable<ExportDefinition> du(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ThemeValue"},"XmlNamespace",new string[]{"http://www.ni.com/PlatformFramework"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ThemeValue(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664941))};
	}
	/// <summary>
	/// Exports ControlBuilder as a Shared part, with no contract metadata besides its identity.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dv(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.ControlBuilder", "Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlBuilder","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554639))};
	}
	/// <summary>
	/// Maps the ControlBuilderPanel element to ControlPanelModel. The two names share little text,
	/// so a search by element name will not find the type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dw(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ControlBuilderPanel"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlPanelModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664991))};
	}
	/// <summary>
	/// Maps the ControlBuilderPanelDefinition element to a type of the same name, with no
	/// ModelDefinitionType, unlike the definition exports in ch, ct and eg.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dx(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"ControlBuilderPanelDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlBuilderPanelDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100664994))};
	}
	/// <summary>
	/// Exports ControlDesignManager with identity-only metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dy(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.ControlDesignManager", "Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ControlDesignManager"),"Accessors",(int)33554647))};
	}
	/// <summary>
	/// Maps the UserDefinedMenuItem element to UserDefinedMenuItemModel, one of four menu-part
	/// parsers together with ea, ek and el.
	/// </summary>
	internal static IEnumerable<ExportDefinition> dz(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"UserDefinedMenuItem"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.UserDefinedMenuItemModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100665195))};
	}
	/// <summary>
	/// Maps the Menu element to MenuModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ea(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"Menu"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.MenuModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100665213))};
	}
	/// <summary>
	/// Property information for ArrayViewerModel, the type di constructs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eb(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", "Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.PanelCommon.SourceModel.ArrayViewerModel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"),"Accessors",(int)33554694))};
	}
	/// <summary>
	/// Exports an IMarkupExtensionExpression under the name ClusterBinding. Name is the only
	/// contract-specific key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ec(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IMarkupExtensionExpression", "Metadata",StandardDictionaryGeneratorStub.c("Name","ClusterBinding","ExportTypeIdentity","NationalInstruments.SourceModel.IMarkupExtensionExpression"),"Accessors",(int)33554700))};
	}
	/// <summary>
	/// Property information for ClusterModel, the type dj constructs.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ed(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", "Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.PanelCommon.SourceModel.ClusterModel","ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"),"Accessors",(int)33554706))};
	}
	/// <summary>
	/// Exports IControlDesignCollectionProvider with identity-only metadata.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ee(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IControlDesignCollectionProvider", "Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IControlDesignCollectionProvider"),"Accessors",(int)33554712))};
	}
	/// <summary>
	/// Marks LabelModel as an IGroupedControl through the ModelType key.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ef(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IGroupedControl", "Metadata",StandardDictionaryGeneratorStub.c("ModelType","NationalInstruments.PanelCommon.SourceModel.LabelModel","ExportTypeIdentity","NationalInstruments.SourceModel.IGroupedControl"),"Accessors",(int)33554783))};
	}
	/// <summary>
	/// Produces two exports for MenuDefinition, as ch does for theme definitions. The braced
	/// ModelDefinitionType string is the one cp, et and er's document type refer to.
	/// StaticBindingKeywords holds a single dotted name.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eg(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string[]{"MenuDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ModelDefinitionType","{http://www.ni.com/PanelCommon}MenuDefinition","StaticBindingKeywords",new string[]{"NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.MenuDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100665854)),CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory", "Metadata",StandardDictionaryGeneratorStub.f("XmlLocalName",new string[]{"MenuDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ModelDefinitionType","{http://www.ni.com/PanelCommon}MenuDefinition","StaticBindingKeywords",new string[]{"NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.MenuDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100665854))};
	}
	/// <summary>
	/// Exports a shared IControlFactory for the Panel palette, with Weight 0.2.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eh(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.SourceModel.IControlFactory", "Metadata",StandardDictionaryGeneratorStub.e("PanelPaletteIdentifier","Panel","Weight",0.2,"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.IControlFactory","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554790))};
	}
	/// <summary>
	/// The panel-common namespace schema, with its own SchemaVersion string and Shared policy,
	/// paired with ci's theme-template schema.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ei(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata",StandardDictionaryGeneratorStub.e("NamespaceName","http://www.ni.com/PanelCommon","SchemaVersion","6.1.0f0","ExportTypeIdentity","NationalInstruments.DynamicProperties.INamespaceSchema","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.Shared),"Accessors",(int)33554793))};
	}
	/// <summary>
	/// Exports ExposeExportedPropertySymbolsAttribute metadata for PanelLabel. BindingKeyword is a
	/// comma-joined string that ends in a trailing comma. The full type name inside
	/// AssemblyQualifiedTypeName equals ExportTypeIdentity, and em and en follow the same layout.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ej(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"},"AssemblyQualifiedTypeName",new string[]{"NationalInstruments.PanelCommon.SourceModel.PanelLabel, NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.PanelLabel"),"Accessors",(int)33554800))};
	}
	/// <summary>
	/// Maps the SystemMenuItem element to SystemMenuItemModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ek(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"SystemMenuItem"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.SystemMenuItemModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100666081))};
	}
	/// <summary>
	/// Maps the MenuSeparator element to MenuSeparatorModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> el(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"MenuSeparator"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.MenuSeparatorModel(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100666120))};
	}
	/// <summary>
	/// Returns two exports under different contracts. The first exposes property symbols for
	/// TypeDefinitionSupport, as ej does for PanelLabel. The second registers an XML parser factory
	/// for the TypeDefinitionSupport element, so only the second carries MembertType.
	/// </summary>
	internal static IEnumerable<ExportDefinition> em(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"},"AssemblyQualifiedTypeName",new string[]{"NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport, NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport"),"Accessors",(int)33554824)),CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"TypeDefinitionSupport"},"XmlNamespace",new string[]{"http://www.ni.com/PanelCommon"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",MemberTypes.Method,"Accessors",(int)100666189))};
	}
	/// <summary>
	/// Property-symbol metadata for ThemeDependency, in the same layout as ej.
	/// </summary>
	internal static IEnumerable<ExportDefinition> en(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", "Metadata",StandardDictionaryGeneratorStub.d("BindingKeyword",new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"},"AssemblyQualifiedTypeName",new string[]{"NationalInstruments.PanelCommon.SourceModel.ThemeDependency, NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null"},"ExportTypeIdentity","NationalInstruments.PanelCommon.SourceModel.ThemeDependency"),"Accessors",(int)33554833))};
	}
	/// <summary>
	/// Exports ControlDefinitionDocument as NonShared, which in MEF means each request receives a
	/// new instance, unlike the Shared parts above.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eo(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.PanelCommon.Design.ControlDefinitionDocument", "Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.PanelCommon.Design.ControlDefinitionDocument","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared),"Accessors",(int)33554836))};
	}
	/// <summary>
	/// Describes the control-definition document and its file type. Its shape matches cj, plus
	/// three ReplaceExportValue keys.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ep(ComposablePartDefinition part)
	{
		// The capacity of 36 is cj's 33 keys plus the three ReplaceExportValue arrays. The three
		// arrays pair up by position: entry 0 and entry 1 each name a toggle (from cm and cn), the
		// metadata key UserCreatable and the value true. So the base UserCreatable false sits
		// beside two overrides to true. The CreateNew and Palette ResourcePath values repeat the
		// Uri attribute inside their image strings, so a resource move changes both.
		// ProvidesOverlayHelp is true.
		Dictionary<string,object> metadata=new Dictionary<string,object>(36){
			{"Name","Control Definition"},
			{"MenuName","Control Definition"},
			{"ModelDefinitionType","{http://www.ni.com/PanelCommon}ControlDefinition"},
			{"RelativeImportance",0.75},
			{"FileAssociationIcon","Resources/NationalInstruments.LabVIEW.ControlDefinition.ico"},
			{"FileExtension",".gctrl"},
			{"FileExtensionName",""},
			{"FileDescription","{1}"},
			{"DefaultFileName","Control Definition"},
			{"Zipped",false},
			{"RegistersFileExtension",true},
			{"RegisterAsDefaultEditor",true},
			{"CommandLineArguments","openDocument {0}"},
			{"AutoCreatesProject",false},
			{"CanEditInProject",true},
			{"CanEditInProjectAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"15.9999996692495\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h16V0H0z M3.804,13.141C2.692,12.05,2,10.535,2,8.859c0-3.309,2.692-6,6-6   c1.352,0,2.596,0.454,3.6,1.21c-0.333,0.081-0.77,0.253-1.151,0.634l-0.422,0.422C9.425,4.796,8.734,4.61,8,4.61   c-2.343,0-4.25,1.906-4.25,4.25c0,1.193,0.498,2.27,1.293,3.042L3.804,13.141z M8.001,10.229c-0.757,0-1.37-0.613-1.37-1.37   c0-0.099,0.011-0.196,0.033-0.29l0.033-0.109L6.75,8.301l0.012-0.033l0.014-0.014c0.133-0.269,0.35-0.485,0.618-0.618L7.41,7.621   L7.442,7.61l0.159-0.055l0.108-0.033C7.804,7.501,7.9,7.489,8.001,7.489c0.1,0,0.196,0.012,0.291,0.033L8.4,7.555L8.559,7.61   l0.032,0.011l2.39-2.387c0.484-0.485,1.13-0.485,1.13-0.485s0,0.646-0.485,1.13L9.236,8.268l0.008,0.026L9.31,8.475l0.028,0.092   C9.359,8.662,9.37,8.759,9.37,8.858C9.37,9.616,8.757,10.229,8.001,10.229z M12.196,13.141l-1.239-1.24   c0.794-0.772,1.292-1.849,1.292-3.042c0-0.734-0.187-1.425-0.516-2.028l0.422-0.422c0.381-0.38,0.553-0.817,0.633-1.15   C13.546,6.263,14,7.507,14,8.859C14,10.535,13.309,12.051,12.196,13.141z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32.0000000020409\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v32h32V0H0z M7.608,26.282C5.385,24.101,4,21.069,4,17.718c0-6.618,5.384-12,12-12   c2.705,0,5.193,0.909,7.2,2.421c-0.666,0.162-1.539,0.506-2.301,1.268l-0.843,0.843C18.85,9.593,17.469,9.219,16,9.219   c-4.686,0-8.499,3.813-8.499,8.499c0,2.386,0.996,4.539,2.586,6.084L7.608,26.282z M16.002,20.457c-1.513,0-2.741-1.226-2.741-2.74   c0-0.198,0.023-0.392,0.066-0.581l0.066-0.219l0.108-0.315l0.024-0.066l0.029-0.028c0.266-0.537,0.701-0.971,1.236-1.236l0.03-0.03   l0.065-0.022l0.318-0.109l0.216-0.066c0.189-0.042,0.383-0.066,0.583-0.066c0.199,0,0.393,0.024,0.582,0.066l0.216,0.066   l0.318,0.109l0.065,0.022l4.779-4.774c0.969-0.97,2.26-0.97,2.26-0.97s0,1.291-0.97,2.26l-4.779,4.779l0.017,0.051l0.13,0.363   l0.055,0.185c0.044,0.189,0.066,0.384,0.066,0.582C18.741,19.232,17.513,20.457,16.002,20.457z M24.393,26.282l-2.478-2.479   c1.589-1.545,2.585-3.698,2.585-6.084c0-1.469-0.374-2.85-1.032-4.056l0.844-0.844c0.762-0.76,1.105-1.633,1.266-2.299   c1.513,2.008,2.422,4.495,2.422,7.2C28,21.069,26.617,24.102,24.393,26.282z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"CreateNewSmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"15.9999996692495\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h16V0H0z M3.804,13.141C2.692,12.05,2,10.535,2,8.859c0-3.309,2.692-6,6-6   c1.352,0,2.596,0.454,3.6,1.21c-0.333,0.081-0.77,0.253-1.151,0.634l-0.422,0.422C9.425,4.796,8.734,4.61,8,4.61   c-2.343,0-4.25,1.906-4.25,4.25c0,1.193,0.498,2.27,1.293,3.042L3.804,13.141z M8.001,10.229c-0.757,0-1.37-0.613-1.37-1.37   c0-0.099,0.011-0.196,0.033-0.29l0.033-0.109L6.75,8.301l0.012-0.033l0.014-0.014c0.133-0.269,0.35-0.485,0.618-0.618L7.41,7.621   L7.442,7.61l0.159-0.055l0.108-0.033C7.804,7.501,7.9,7.489,8.001,7.489c0.1,0,0.196,0.012,0.291,0.033L8.4,7.555L8.559,7.61   l0.032,0.011l2.39-2.387c0.484-0.485,1.13-0.485,1.13-0.485s0,0.646-0.485,1.13L9.236,8.268l0.008,0.026L9.31,8.475l0.028,0.092   C9.359,8.662,9.37,8.759,9.37,8.858C9.37,9.616,8.757,10.229,8.001,10.229z M12.196,13.141l-1.239-1.24   c0.794-0.772,1.292-1.849,1.292-3.042c0-0.734-0.187-1.425-0.516-2.028l0.422-0.422c0.381-0.38,0.553-0.817,0.633-1.15   C13.546,6.263,14,7.507,14,8.859C14,10.535,13.309,12.051,12.196,13.141z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"CreateNewSmallImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_16x16.xml"},
			{"CreateNewLargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32.0000000020409\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v32h32V0H0z M7.608,26.282C5.385,24.101,4,21.069,4,17.718c0-6.618,5.384-12,12-12   c2.705,0,5.193,0.909,7.2,2.421c-0.666,0.162-1.539,0.506-2.301,1.268l-0.843,0.843C18.85,9.593,17.469,9.219,16,9.219   c-4.686,0-8.499,3.813-8.499,8.499c0,2.386,0.996,4.539,2.586,6.084L7.608,26.282z M16.002,20.457c-1.513,0-2.741-1.226-2.741-2.74   c0-0.198,0.023-0.392,0.066-0.581l0.066-0.219l0.108-0.315l0.024-0.066l0.029-0.028c0.266-0.537,0.701-0.971,1.236-1.236l0.03-0.03   l0.065-0.022l0.318-0.109l0.216-0.066c0.189-0.042,0.383-0.066,0.583-0.066c0.199,0,0.393,0.024,0.582,0.066l0.216,0.066   l0.318,0.109l0.065,0.022l4.779-4.774c0.969-0.97,2.26-0.97,2.26-0.97s0,1.291-0.97,2.26l-4.779,4.779l0.017,0.051l0.13,0.363   l0.055,0.185c0.044,0.189,0.066,0.384,0.066,0.582C18.741,19.232,17.513,20.457,16.002,20.457z M24.393,26.282l-2.478-2.479   c1.589-1.545,2.585-3.698,2.585-6.084c0-1.469-0.374-2.85-1.032-4.056l0.844-0.844c0.762-0.76,1.105-1.633,1.266-2.299   c1.513,2.008,2.422,4.495,2.422,7.2C28,21.069,26.617,24.102,24.393,26.282z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"CreateNewLargeImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_32x32.xml"},
			{"PaletteImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_40x40.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40.0000003181358\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v40h40V0H0z M9.389,33c-2.811-2.758-4.561-6.591-4.561-10.828C4.828,13.805,11.634,7,20,7   c3.419,0,6.566,1.149,9.104,3.061c-0.842,0.205-1.946,0.639-2.909,1.603l-1.066,1.066c-1.525-0.831-3.272-1.303-5.128-1.303   c-5.925,0-10.746,4.821-10.746,10.746c0,3.017,1.259,5.739,3.27,7.693L9.389,33z M20.002,25.636c-1.914,0-3.465-1.549-3.465-3.465   c0-0.25,0.028-0.495,0.083-0.734l0.083-0.277l0.137-0.398l0.03-0.083l0.036-0.036c0.336-0.679,0.886-1.227,1.563-1.563l0.038-0.038   l0.082-0.028l0.402-0.138l0.273-0.083c0.239-0.053,0.484-0.083,0.738-0.083c0.252,0,0.497,0.03,0.736,0.083l0.273,0.083   l0.402,0.138l0.082,0.028l6.042-6.037c1.225-1.227,2.858-1.227,2.858-1.227s0,1.633-1.227,2.858l-6.042,6.042l0.021,0.064   l0.165,0.459l0.07,0.233c0.055,0.239,0.083,0.485,0.083,0.736C23.465,24.086,21.914,25.636,20.002,25.636z M30.611,33l-3.133-3.135   c2.008-1.953,3.268-4.675,3.268-7.693c0-1.857-0.472-3.603-1.305-5.128l1.068-1.068c0.963-0.962,1.398-2.065,1.601-2.907   c1.914,2.54,3.063,5.684,3.063,9.104C35.172,26.409,33.424,30.244,30.611,33z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"PaletteImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/ControlDefinition_40x40.xml"},
			{"UserCreatable",false},
			{"UserAddable",default(NationalInstruments.Shell.UserAddableState)},
			{"UserCreatableAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"CreateNewCommandParent",null},
			{"ProvidesOverlayHelp",true},
			{"Localizable",true},
			{"Targetable",true},
			{"SingleThreaded",false},
			{"ReplaceExportValueFeatureToggleName",new string[]{"PanelCommon.FeatureToggle.DesktopControlDefinitionDocument","PanelCommon.FeatureToggle.HtmlControlDefinitionDocument"}},
			{"ReplaceExportValueMetadataKey",new string[]{"UserCreatable","UserCreatable"}},
			{"ReplaceExportValueReplacementValue",new bool[]{true,true}},
			{"ExportTypeIdentity","NationalInstruments.PanelCommon.Design.ControlDefinitionDocumentType"}
		};
		// Same contract as cj and er.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata",metadata,"Accessors",(int)33554840))};
	}
	/// <summary>
	/// An IProvideViewModels export for MenuDocumentEditControl. SupportedModels is a namespace
	/// string, which eu and ew share, while ev names a single model type.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eq(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels", "Metadata",StandardDictionaryGeneratorStub.d("SupportedEditorType","NationalInstruments.PanelCommon.Design.MenuDocumentEditControl","SupportedModels","NationalInstruments.PanelCommon.SourceModel","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels"),"Accessors",(int)33554889))};
	}
	/// <summary>
	/// Describes the run-time menu document type, with a key set identical to cj's.
	/// </summary>
	internal static IEnumerable<ExportDefinition> er(ComposablePartDefinition part)
	{
		// Capacity 33 again matches the entry count. MenuName differs from Name only by the
		// underscore before T, the WPF access-key marker. ModelDefinitionType is eg's braced
		// MenuDefinition string. The small and large images come from PNG resources, while
		// PaletteImage points to an XML resource.
		Dictionary<string,object> metadata=new Dictionary<string,object>(33){
			{"Name","Run-Time Menu"},
			{"MenuName","Run-_Time Menu"},
			{"ModelDefinitionType","{http://www.ni.com/PanelCommon}MenuDefinition"},
			{"RelativeImportance",0.76},
			{"FileAssociationIcon","Icons/NationalInstruments.PanelCommon.RunTimeMenu.ico"},
			{"FileExtension",".grtm"},
			{"FileExtensionName",""},
			{"FileDescription","{1}"},
			{"DefaultFileName","Menu"},
			{"Zipped",false},
			{"RegistersFileExtension",true},
			{"RegisterAsDefaultEditor",true},
			{"CommandLineArguments","openDocument {0}"},
			{"AutoCreatesProject",false},
			{"CanEditInProject",true},
			{"CanEditInProjectAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACBSURBVDhPY8zMK/7PQAFggtLYQCMQf4QwcQOcBkyb2NMApBSAGGQQToDPBSBDPgCpA0B8ESyABeALA0UgBrkiHszDAfC54D4Q49UMAnAXAJ3LCBYhEmTll4D1obgAJggCxLBBgHYuwAXQ1eCNRmIAigHEeANdzcAHIk1zIxGAgQEAUu0+6eHx7t8AAAAASUVORK5CYII=]]></CachedImage>"},
			{"LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAECSURBVFhH7ZYxDsIwDEVTxA5HgBMgbsQKAyDBTtlZWNg5EjcoR+AE4G+SKG0CA0ljhjzpy65VOa7jtK2W691TCTLQVowcBTy0gOszoQKmpOvbTcaWdNe2hVfA5XxqSAty56QbB+MYkWrKOYHV15bgFqw2+zEZFDHjQBxoeU05G1h9bQmdgiMJrWpVGoFZEPlcnwl14EBKtThALpPP9Zkcp+ArdgtoSCqOZIJmgtcV70Ap4H+GUIpyCobaWkxlbkdMDPwaD+VlsAUQoSDXT63uOlDWLfCenvAKCN3UJ1k74M6GwSsgdFOfiB/DMoTiQ/jxTQjcbqSKdykfI/H/AeEOKPUCmcfC/C36Rx8AAAAASUVORK5CYII=]]></CachedImage>"},
			{"CreateNewSmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACBSURBVDhPY8zMK/7PQAFggtLYQCMQf4QwcQOcBkyb2NMApBSAGGQQToDPBSBDPgCpA0B8ESyABeALA0UgBrkiHszDAfC54D4Q49UMAnAXAJ3LCBYhEmTll4D1obgAJggCxLBBgHYuwAXQ1eCNRmIAigHEeANdzcAHIk1zIxGAgQEAUu0+6eHx7t8AAAAASUVORK5CYII=]]></CachedImage>"},
			{"CreateNewSmallImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_16x16.png"},
			{"CreateNewLargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAECSURBVFhH7ZYxDsIwDEVTxA5HgBMgbsQKAyDBTtlZWNg5EjcoR+AE4G+SKG0CA0ljhjzpy65VOa7jtK2W691TCTLQVowcBTy0gOszoQKmpOvbTcaWdNe2hVfA5XxqSAty56QbB+MYkWrKOYHV15bgFqw2+zEZFDHjQBxoeU05G1h9bQmdgiMJrWpVGoFZEPlcnwl14EBKtThALpPP9Zkcp+ArdgtoSCqOZIJmgtcV70Ap4H+GUIpyCobaWkxlbkdMDPwaD+VlsAUQoSDXT63uOlDWLfCenvAKCN3UJ1k74M6GwSsgdFOfiB/DMoTiQ/jxTQjcbqSKdykfI/H/AeEOKPUCmcfC/C36Rx8AAAAASUVORK5CYII=]]></CachedImage>"},
			{"CreateNewLargeImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_32x32.png"},
			{"PaletteImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_40x40.xml\"><![CDATA[<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 0,0 L 0,40 L 40,40 L 40,0 L 0,0 Z M 32.379,3.086 L 33.086,2.379 L 34.5,3.793 L 35.914,2.379 L 36.621,3.086 L 35.207,4.5 L 36.621,5.914 L 35.914,6.621 L 34.5,5.207 L 33.086,6.621 L 32.379,5.914 L 33.793,4.5 L 32.379,3.086 Z M 4,2.636 L 8,4.817 L 4,7 L 4,2.636 Z M 38,38 L 2,38 L 2,9 L 38,9 L 38,38 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 1,14 L 39,14 L 39,15 L 1,15 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 18,17 L 21,17 L 21,18 L 18,18 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 25,17 L 28,17 L 28,18 L 25,18 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 11,17 L 14,17 L 14,18 L 11,18 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 32,17 L 32,18 L 35,18 L 35,20 L 36,20 L 36,17 L 32,17 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 35,23 L 36,23 L 36,26 L 35,26 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 35,29 L 36,29 L 36,32 L 35,32 Z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"M 4,36 L 7,36 L 7,35 L 4,35 L 4,36 Z M 5,29 L 4,29 L 4,32 L 5,32 L 5,29 Z M 4,20 L 5,20 L 5,18 L 7,18 L 7,17 L 4,17 L 4,20 Z M 5,23 L 4,23 L 4,26 L 5,26 L 5,23 Z M 10,36 L 13,36 L 13,35 L 10,35 L 10,36 Z M 28,36 L 31,36 L 31,35 L 28,35 L 28,36 Z M 34,35 L 34,36 L 36,36 L 36,35 L 34,35 Z M 16,36 L 19,36 L 19,35 L 16,35 L 16,36 Z M 22,36 L 25,36 L 25,35 L 22,35 L 22,36 Z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"},
			{"PaletteImageResourcePath","pack://application:,,,/NationalInstruments.PanelCommon, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/MenuDocument_40x40.xml"},
			{"UserCreatable",true},
			{"UserAddable",default(NationalInstruments.Shell.UserAddableState)},
			{"UserCreatableAtReadiness",default(NationalInstruments.Core.CodeReadiness)},
			{"CreateNewCommandParent",null},
			{"ProvidesOverlayHelp",true},
			{"Localizable",true},
			{"Targetable",true},
			{"SingleThreaded",false},
			{"ExportTypeIdentity","NationalInstruments.PanelCommon.Design.MenuDocumentType"}
		};
		// Same contract as cj and ep, with its own Accessors value.
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata",metadata,"Accessors",(int)33554997))};
	}
	/// <summary>
	/// Exports SourceFileDocument as NonShared, like eo.
	/// </summary>
	internal static IEnumerable<ExportDefinition> es(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.SourceFileDocument", "Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.Shell.SourceFileDocument","System.ComponentModel.Composition.CreationPolicy",CreationPolicy.NonShared),"Accessors",(int)33554998))};
	}
	/// <summary>
	/// Binds an IProjectItemInfo factory to MenuDefinition, the counterpart of ck for theme
	/// definitions, but with a single provided interface.
	/// </summary>
	internal static IEnumerable<ExportDefinition> et(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/PanelCommon}MenuDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(int)33555004))};
	}
	/// <summary>
	/// View models for PanelDocumentEditControl. ex's BindsToKeywords repeats this exact
	/// editor-type string.
	/// </summary>
	internal static IEnumerable<ExportDefinition> eu(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels", "Metadata",StandardDictionaryGeneratorStub.d("SupportedEditorType","NationalInstruments.PanelCommon.Design.PanelDocumentEditControl","SupportedModels","NationalInstruments.PanelCommon.SourceModel","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels"),"Accessors",(int)33555016))};
	}
	/// <summary>
	/// View models for the general DocumentEditControl, limited to GuidelineModel.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ev(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels", "Metadata",StandardDictionaryGeneratorStub.d("SupportedEditorType","NationalInstruments.Shell.DocumentEditControl","SupportedModels","NationalInstruments.SourceModel.GuidelineModel","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels"),"Accessors",(int)33555017))};
	}
	/// <summary>
	/// View models for ControlDefinitionDocumentEditControl within the panel-common source-model
	/// namespace.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ew(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IProvideViewModels", "Metadata",StandardDictionaryGeneratorStub.d("SupportedEditorType","NationalInstruments.PanelCommon.Design.ControlDefinitionDocumentEditControl","SupportedModels","NationalInstruments.PanelCommon.SourceModel","ExportTypeIdentity","NationalInstruments.Shell.IProvideViewModels"),"Accessors",(int)33555018))};
	}
	/// <summary>
	/// Exports IPushCommandContent keyed to PanelDocumentEditControl through a one-element
	/// BindsToKeywords array.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ex(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent", "Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[]{"NationalInstruments.PanelCommon.Design.PanelDocumentEditControl"},"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",(int)33555037))};
	}
	/// <summary>
	/// Exports an IDiagramTypeIdResolver whose TypeIdentifier array holds the single entry
	/// ControlProxy_Label.
	/// </summary>
	internal static IEnumerable<ExportDefinition> ey(ComposablePartDefinition part)
	{
		return new ExportDefinition[]{CachingStub0.CreateExportDefinition(part,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataTypes.IDiagramTypeIdResolver", "Metadata",StandardDictionaryGeneratorStub.c("TypeIdentifier",new string[]{"ControlProxy_Label"},"ExportTypeIdentity","NationalInstruments.DataTypes.IDiagramTypeIdResolver"),"Accessors",(int)33555044))};
	}
}
