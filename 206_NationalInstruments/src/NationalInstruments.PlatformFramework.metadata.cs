/*
 * Builds composition export definitions for a part. Each method takes a ComposablePartDefinition
 * and returns an array with one ExportDefinition per contract the part offers. Each definition is
 * made by CachingStub0.CreateExportDefinition from a contract name, a metadata set and an
 * Accessors number. The methods share no state and can be called in any order, and each call
 * builds new arrays. Most return one export, while ot, ov and pb return two and oy returns three.
 * Several methods repeat the same model type: ou names ProjectInformationIcon under
 * BindsToModelDefinitionType, and ot uses it as its ModelDefinitionType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

using global::NationalInstruments;
using global::NationalInstruments.Core;
using global::NationalInstruments.Shell;
using global::NationalInstruments.SourceModel;
using global::NationalInstruments.SourceModel.Envoys;
using global::NationalInstruments.SourceModel.Persistence;
using global::System.Security.Permissions;

#pragma warning disable 1591
#pragma warning disable 0419
#pragma warning disable 1570,1573,1574,1580,1587

#pragma warning disable 618

/// <summary>
/// Provides parts for multiple exports.
/// </summary>
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Unlike the other methods, this one builds its single export step by step. It fills a
    /// one-slot array at index 0, then fills a metadata dictionary key by key before passing it
    /// with the contract name to StandardDictionaryGeneratorStub.d.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oo(ComposablePartDefinition partDefinition)
    {
    	// result and exports refer to the same array, so the store through exports at index 0 is
    	// what the method returns. With a length of 1, only index 0 is valid, and a second store
    	// at index 1 would throw IndexOutOfRangeException.
    	var result = new ExportDefinition[1];
    	var exports = result;
    	var index = 0;
    	
    	var definition = partDefinition;
    	var contractNameKey = "ContractName";
    	var contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
    	var metadataKey = "Metadata";
    	// The capacity of 34 equals the number of Add calls below, from Name through
    	// ExportTypeIdentity, so the dictionary never resizes while it is filled. Adding more keys
    	// still works but costs one resize. Add throws ArgumentException when a key is already
    	// present, so each key may appear only once.
    	var metadata = new Dictionary<string,object>(34);
    	metadata.Add("Name", @"项目");
    	metadata.Add("MenuName", @"项目");
    	metadata.Add("ModelDefinitionType", @"NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager");
    	// The cast keeps the boxed value a Double. Unboxing an object to double throws
    	// InvalidCastException when the box holds an Int32, so a whole-number value here would
    	// need the cast or a decimal point.
    	metadata.Add("RelativeImportance", (double)0.2);
    	metadata.Add("FileAssociationIcon", @"");
    	metadata.Add("FileExtension", @"");
    	metadata.Add("FileExtensionName", @"");
    	metadata.Add("FileDescription", @"{1}");
    	metadata.Add("DynamicFileTypeSupport", false);
    	metadata.Add("DefaultFileName", @"?: NationalInstruments.ProjectExplorer.Design.ProjectDocumentType");
    	metadata.Add("Zipped", false);
    	metadata.Add("RegistersFileExtension", true);
    	metadata.Add("RegisterAsDefaultEditor", true);
    	metadata.Add("CommandLineArguments", @"openDocument {0}");
    	metadata.Add("AutoCreatesProject", false);
    	metadata.Add("CanEditInProject", true);
    	// Casting 0 to CodeReadiness boxes the enum's zero value as CodeReadiness rather than
    	// Int32. This matters because a boxed Int32 and a boxed enum of equal value do not compare
    	// equal with object.Equals. The same holds for the UserAddableState and
    	// UserCreatableAtReadiness entries below.
    	metadata.Add("CanEditInProjectAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
    	// The value is XML text stored as a plain string. The C# escapes produce literal quotes
    	// and a CR LF break after the declaration, and the Uri attribute and CDATA content are
    	// kept unchanged. LargeImage below has the same shape.
    	metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/ProjectExplorer/Images/ProjectRoot_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAABuSURBVDhPY/z//z8DJYAxM68cbsK0iR2MWfkVBE2EqQPRTCACKk4WYILSZAMWbE7G5yp09WR7AaaPBczDAgi5DBaIWL0AAsS6jOJYwOoFXK7CBphIUYwMYC4n2wswiylOSGR7AQYojgUKszMDAwDKrDl9M1orwwAAAABJRU5ErkJggg==]]></CachedImage>");
    	metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.PlatformFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/ProjectExplorer/Images/ProjectRoot_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAEdSURBVFhH7ZbBDYJAEEWBUIh2oB1oJerRixcLUArw4sUjWIkt2IF2ov9vhs2CQECBiYGXTHayJOvOn59xfU/Y7vYvSS2X88kv2v+BCGceJTcEspIEsZS1Kw4oaIF4INbcCFihVMmNG+LKDx0zQcRMAsrMQJ4qsOKHvnBbkCpgpOkL9wIq9G3CD7RMaFE3YSgroQKVBpSLNkYUdnkiIiYaJrwj5ijGeM1VgBvsP1tQqkRBNZUUqDZDxDiHYzkJcwfyh+mD0gt824Yc6SRM/suEpIUWZHAvUIuWWmBRn4RFDw5eghPRVNtU8hpkzh/s3zEn4YaJyiSE4lOE8ZqGCWfw1fgmtGiZ0KJhwgwaJswwvgn7NqF5BwI7CYeO570B8xaKvuwHFUsAAAAASUVORK5CYII=]]></CachedImage>");
    	metadata.Add("CreateNewSmallImage", @"");
    	// Keys with null values still count as present: ContainsKey returns true and the indexer
    	// returns null. For a missing key, by contrast, the indexer throws KeyNotFoundException.
    	metadata.Add("CreateNewSmallImageResourcePath", null);
    	metadata.Add("CreateNewLargeImage", @"");
    	metadata.Add("CreateNewLargeImageResourcePath", null);
    	metadata.Add("PaletteImage", @"");
    	metadata.Add("PaletteImageResourcePath", null);
    	metadata.Add("UserCreatable", false);
    	metadata.Add("UserAddable", (NationalInstruments.Shell.UserAddableState)0);
    	metadata.Add("UserCreatableAtReadiness", (NationalInstruments.Core.CodeReadiness)0);
    	metadata.Add("CreateNewCommandParent", null);
    	metadata.Add("ProvidesOverlayHelp", true);
    	metadata.Add("Localizable", true);
    	metadata.Add("Targetable", true);
    	metadata.Add("SingleThreaded", false);
    	metadata.Add("ExportTypeIdentity", "NationalInstruments.ProjectExplorer.Design.ProjectDocumentType");
    	// The whole metadata dictionary is passed as the value paired with the Metadata key, after
    	// the ContractName pair. It is followed by the Accessors number.
    	exports[index] = CachingStub0.CreateExportDefinition( definition, StandardDictionaryGeneratorStub.d( contractNameKey, contractName, metadataKey, metadata, "Accessors", 33554991 ) );
        return result;
    }
    
    /// <summary>
    /// Exports one member under the XmlParserFactoryMethod contract for the
    /// ProjectExplorerUserSettings element, with MembertType set to Method. Its ExportTypeIdentity
    /// names the ProjectExplorerUserSettings type followed by a parameter list holding
    /// IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> op(ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and XmlNamespace are one-element string arrays, not plain strings, and
        // every XmlParserFactoryMethod entry in this class keeps that shape.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ProjectExplorerUserSettings"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.Design.ProjectExplorerUserSettings(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100669984)),
        };

    }
    
    /// <summary>
    /// Has the same shape as op but for the ProjectItemUserSetting element. Only the local name,
    /// the ExportTypeIdentity and the Accessors number differ.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oq(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"ProjectItemUserSetting"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.Design.ProjectItemUserSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100669998)),
        };

    }
    
    /// <summary>
    /// Exports under the IPushCommandContent contract with only ExportTypeIdentity in its metadata.
    /// It has no MembertType entry, unlike the parser exports around it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> os(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", 33555005)),
        };

    }
    
    /// <summary>
    /// Exports the same metadata under two contracts, ExportDefinitionFactory and
    /// XmlParserFactoryMethod. The two entries differ only in contract name and share one Accessors
    /// number, so a change to any metadata value must be made in both to keep them matched.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ot(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectInformationIcon", "XmlLocalName", new string[] {"ProjectInformationIcon"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670649)),
            
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectInformationIcon", "XmlLocalName", new string[] {"ProjectInformationIcon"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670649)),
        };

    }
    
    /// <summary>
    /// Registers an IEnvoyServiceFactory whose ProvidedInterface array has two entries, the second
    /// being IImmediateBindService. BindsToModelDefinitionType names ProjectInformationIcon, the
    /// model type exported by ot, and ImmediateBind is a one-element array holding true.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ou(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] {"", "NationalInstruments.SourceModel.Envoys.IImmediateBindService"}, "BindsToModelDefinitionType", new string[] {"NationalInstruments.ProjectExplorer.Modeling.ProjectInformationIcon"}, "ImmediateBind", new bool[] {true}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555020)),
        };

    }
    
    /// <summary>
    /// Follows the same two-contract pattern as ot, but for the ProjectInformation model type and
    /// element. Here ExportTypeIdentity names ProjectInformation itself rather than the general
    /// Element type used in ot.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ov(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectInformation", "XmlLocalName", new string[] {"ProjectInformation"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.Design.ProjectInformation(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670675)),
            
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("ModelDefinitionType", "NationalInstruments.ProjectExplorer.Modeling.ProjectInformation", "XmlLocalName", new string[] {"ProjectInformation"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.ProjectExplorer.Design.ProjectInformation(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100670675)),
        };

    }
    
    /// <summary>
    /// Another IEnvoyServiceFactory export. This one lists only IUserSettingsManager as its
    /// provided interface and has no binding keys, unlike ou.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ow(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.c("ProvidedInterface", new string[] {"NationalInstruments.SourceModel.IUserSettingsManager"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", 33555071)),
        };

    }
    
    /// <summary>
    /// Exports a TypeConverter tied to PanelSizeMode through ConvertedType, with ConvertedTypeTag
    /// repeating the short type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ox(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.SourceModel.PanelSizeMode", "ConvertedTypeTag", "PanelSizeMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33555087)),
        };

    }
    
    /// <summary>
    /// Returns three exports. The first is under the PackageInterfaceDefinition contract itself.
    /// The second and third are an XmlParserFactoryMethod and ExportDefinitionFactory pair that
    /// share all metadata and one Accessors number. All three set CreationPolicy to NonShared,
    /// which in MEF gives each import its own instance. ModelDefinitionType here is the short name
    /// PackageInterfaceDefinition rather than a namespace-qualified type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oy(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.PackageInterfaceDefinition", "Metadata", StandardDictionaryGeneratorStub.d("ModelDefinitionType", "PackageInterfaceDefinition", "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageInterfaceDefinition", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "Accessors", 33555139)),
            
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] {"PackageInterfaceDefinition"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "PackageInterfaceDefinition", "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671422)),
            
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.f("XmlLocalName", new string[] {"PackageInterfaceDefinition"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "PackageInterfaceDefinition", "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.NonShared), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671422)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the PackageInterfaceDefinitionContents element, using the same
    /// XmlNamespace as the other entries.
    /// </summary>
    internal static IEnumerable<ExportDefinition> oz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"PackageInterfaceDefinitionContents"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageInterfaceDefinitionContents(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671437)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the PackageInterfaceDependencyContent element, built the same way
    /// as oz.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pa(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"PackageInterfaceDependencyContent"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageInterfaceDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671448)),
        };

    }
    
    /// <summary>
    /// Follows the two-contract pattern of ot, with the XmlParserFactoryMethod entry first and two
    /// extra keys. StaticBindingKeywords holds one keyword whose braced prefix repeats the
    /// XmlNamespace value, and EnableLinking is false. Both entries must carry identical values.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pb(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.g("XmlLocalName", new string[] {"PackageReferencesDefinition"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "PackageReferencesDefinition", "StaticBindingKeywords", new string[] {"{http://www.ni.com/PlatformFramework}ByReferenceRoot"}, "EnableLinking", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageReferencesDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671464)),
            
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.g("XmlLocalName", new string[] {"PackageReferencesDefinition"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ModelDefinitionType", "PackageReferencesDefinition", "StaticBindingKeywords", new string[] {"{http://www.ni.com/PlatformFramework}ByReferenceRoot"}, "EnableLinking", false, "ExportTypeIdentity", "NationalInstruments.SourceModel.PackageReferencesDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671464)),
        };

    }
    
    /// <summary>
    /// Registers an IDynamicComposition for files with the .pal extension, handled by
    /// FilePaletteCompositionManager, with IsOwner set to false. FileExtensions is an array that
    /// here has a single entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pc(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Composition.IDynamicComposition", "Metadata", StandardDictionaryGeneratorStub.e("FileExtensions", new string[] {".pal"}, "DynamicCompositionType", "NationalInstruments.SourceModel.FilePaletteCompositionManager", "IsOwner", false, "ExportTypeIdentity", "NationalInstruments.Composition.IDynamicComposition"), "Accessors", 33555161)),
        };

    }
    
    /// <summary>
    /// A plain export of StockDiagramUIResources under its own type name, with no creation policy
    /// or other metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.StockDiagramUIResources", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.SourceModel.StockDiagramUIResources"), "Accessors", 33555167)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the DefinitionBoundary element, whose ExportTypeIdentity names the
    /// type of the same name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pe(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"DefinitionBoundary"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.DefinitionBoundary(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100671950)),
        };

    }
    
    /// <summary>
    /// Exports IMessageDescriptorTranslator with CreationPolicy Shared, so MEF gives every importer
    /// one common instance. This is the opposite of the NonShared setting in oy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pf(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.SourceModel.IMessageDescriptorTranslator", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555201)),
        };

    }
    
    /// <summary>
    /// In this parser entry, the XML local name Guideline and the type in ExportTypeIdentity,
    /// GuidelineModel, differ. Renaming one therefore does not rename the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pg(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"Guideline"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.GuidelineModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672037)),
        };

    }
    
    /// <summary>
    /// As in pg, the local name GuidelinePanel differs from the type it names, GuidelinePanelModel.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ph(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"GuidelinePanel"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.GuidelinePanelModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672097)),
        };

    }
    
    /// <summary>
    /// Exports an IPaletteLoader with PaletteIdentifier PlatformFrameworkResources and a Shared
    /// creation policy, so all importers get one instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pi(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PlatformFrameworkResources", "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader", "System.ComponentModel.Composition.CreationPolicy", global::System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33555219)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the InvalidatingCachedDependency element, whose local name matches
    /// its type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"InvalidatingCachedDependency"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.InvalidatingCachedDependency(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672468)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the CachedMethodCallDependency element, whose local name matches
    /// its type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"CachedMethodCallDependency"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.CachedMethodCallDependency(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672476)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the CompilerSymbol element, whose local name matches its type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pl(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"CompilerSymbol"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.CompilerSymbol(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672484)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the FontSetting element, whose local name matches its type name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pm(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"FontSetting"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.FontSetting(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672510)),
        };

    }
    
    /// <summary>
    /// The local name Line maps to the type LineModel, the same name-versus-type split seen in pg
    /// and ph.
    /// </summary>
    internal static IEnumerable<ExportDefinition> pn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"Line"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.LineModel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672577)),
        };

    }
    
    /// <summary>
    /// Registers the parser for the UnknownContent element, following the same one-export shape as
    /// the other parser methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> po(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {"UnknownContent"}, "XmlNamespace", new string[] {"http://www.ni.com/PlatformFramework"}, "ExportTypeIdentity", "NationalInstruments.SourceModel.UnknownContent(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100672601)),
        };

    }
}
