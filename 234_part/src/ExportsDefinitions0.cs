/*
 * Supplies composition export definitions. Each static method takes the ComposablePartDefinition
 * that owns the exports and returns a new array of ExportDefinition objects. Each object is
 * produced by CachingStub0.CreateExportDefinition from that owner and the result of a
 * StandardDictionaryGeneratorStub call. Those calls list string keys such as ContractName,
 * Metadata and Accessors, each followed by its value, and Metadata is built either the same way or
 * as a Dictionary. Nothing is stored between calls, so the methods can run in any order and any
 * number of times; x and z return two exports each, and every other method returns one.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.Internal;
using Microsoft.Internal.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Static and field-free; each member is called on its own with the part definition whose exports
/// it describes.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Builds one export whose list-valued metadata is held in string arrays:
    /// BindsToModelDefinitionType names both the call and class hierarchy definition types in one
    /// array, so one export carries both. Weight is boxed as a double (0.9), so unboxing it as an
    /// int would throw InvalidCastException.
    /// </summary>
    internal static IEnumerable<ExportDefinition> v(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.e("ProvidedInterface", new string[] { "NationalInstruments.SourceModel.IDiagramAutoLayoutFacade" }, "BindsToModelDefinitionType", new string[] { "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition"}, "Weight", (object)0.9, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object)33554434)) };
    }

    /// <summary>
    /// Describes two toggles through arrays read by position: index 0 of FeatureCategory,
    /// FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles, EnabledAtReadiness and
    /// UserVisibleAtReadiness belongs to the first toggle and index 1 to the second, so every array
    /// must keep the same length. Example: RequiredFeatureToggles[0] is empty, while
    /// RequiredFeatureToggles[1] holds the same string as FeatureTogglePreferenceName[0], tying the
    /// second toggle to the first.
    /// </summary>
    internal static IEnumerable<ExportDefinition> w(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", (object)0.0, "FeatureCategory", new string[] { "ClassHierarchyViewer", "ClassHierarchyViewer" }, "FeatureName", new string[] { "View class hierarchy in a separate document", "Allow user to update class hierarchy" }, "FeatureTogglePreferenceName", new string[] { "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer", "NI.VI.HierarchyViewer.FeatureToggles.UpdateClassHierarchyViewer"}, "RequiredFeatureToggles", new IEnumerable<string>[] { new string[]
						{
						}, new string[] { "NI.VI.HierarchyViewer.FeatureToggles.ClassHierarchyViewer"}}, "EnabledAtReadiness", new int[] { 0, 0 }, "UserVisibleAtReadiness", new int[] { 2, 2 }, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", (object)33554435)) };
    }

    /// <summary>
    /// Returns two exports with identical metadata, Accessors value and MemberTypes.Method entry;
    /// only ContractName differs. The two metadata blocks are written out separately, so a change
    /// to one must be copied to the other or the exports will disagree. ModelDefinitionType is
    /// XmlNamespace in braces followed by XmlLocalName, so those three values must change together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> x(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "CallHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/CallHierarchyViewer"}, "ModelDefinitionType", "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100663322)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "CallHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/CallHierarchyViewer"}, "ModelDefinitionType", "{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.CallHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100663322)) };
    }

    /// <summary>
    /// Puts CreationPolicy.Shared under the standard MEF creation-policy metadata key, which MEF
    /// compares with an import's required creation policy when matching. NamespaceName is the same
    /// namespace that appears in braces in the call hierarchy ModelDefinitionType strings used by v
    /// and x.
    /// </summary>
    internal static IEnumerable<ExportDefinition> y(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/CallHierarchyViewer"
, "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554439)) };
    }

    /// <summary>
    /// Same shape as x for the class hierarchy definition, with its own Accessors value; again one
    /// metadata content is written twice and both copies must stay in step.
    /// </summary>
    internal static IEnumerable<ExportDefinition> z(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "ClassHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/ClassHierarchyViewer"}, "ModelDefinitionType", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100663339)), CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "ExportDefinitionFactory", "Metadata", StandardDictionaryGeneratorStub.e("XmlLocalName", new string[] { "ClassHierarchyDefinition" }, "XmlNamespace", new string[] { "http://www.ni.com/ClassHierarchyViewer"}, "ModelDefinitionType", "{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition", "ExportTypeIdentity", "NationalInstruments.VI.HierarchyViewer.SourceModel.ClassHierarchyDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)MemberTypes.Method, "Accessors", (object)100663339)) };
    }

    /// <summary>
    /// Class hierarchy counterpart of y, differing only in NamespaceName and the Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aa(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema", "Metadata", StandardDictionaryGeneratorStub.e("NamespaceName", "http://www.ni.com/ClassHierarchyViewer"
, "SchemaVersion", "6.1.0f0", "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema", "System.ComponentModel.Composition.CreationPolicy", (object)CreationPolicy.Shared), "Accessors", (object)33554444)) };
    }

    /// <summary>
    /// Metadata holds only ExportTypeIdentity, which repeats the contract name; ae builds the same
    /// dictionary with a different Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ab(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554446)) };
    }

    /// <summary>
    /// Builds a single export whose metadata is filled one Add at a time rather than through a
    /// StandardDictionaryGeneratorStub call. The locals that follow alias the array, the owner and
    /// the key strings; they do not change the result, but they are what the final
    /// CreateExportDefinition call consumes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ac(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportSlots = exports;
        int exportIndex = 0;
        ComposablePartDefinition owner = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        string metadataKey = "Metadata";
        // Capacity 35 equals the entries added below (33 in the run of Adds, then
        // CreationDisallowedForModelDefinitionTypes and ExportTypeIdentity), so the dictionary
        // does not resize. Add throws ArgumentException on a repeated key, so each key may appear
        // only once.
        Dictionary<string, object> metadata = new Dictionary<string, object>(35);
        metadata.Add("Name", (object)"クラス階層");
        metadata.Add("MenuName", (object)"クラス階層");
        // Same string as the ModelDefinitionType in z's exports, which links this document type to
        // that definition.
        metadata.Add("ModelDefinitionType", (object)"{http://www.ni.com/ClassHierarchyViewer}ClassHierarchyDefinition");
        metadata.Add("RelativeImportance", (object)0.9);
        // These keys are present with empty-string values, so a lookup finds the key and gets ""
        // rather than a KeyNotFoundException.
        metadata.Add("FileAssociationIcon", (object)"");
        metadata.Add("FileExtension", (object)"");
        metadata.Add("FileExtensionName", (object)"");
        // The {1} here and the {0} in CommandLineArguments are stored unformatted; nothing in this
        // method substitutes them.
        metadata.Add("FileDescription", (object)"{1}");
        metadata.Add("DynamicFileTypeSupport", (object)false);
        metadata.Add("DefaultFileName", (object)"クラス階層");
        metadata.Add("Zipped", (object)false);
        metadata.Add("RegistersFileExtension", (object)true);
        metadata.Add("RegisterAsDefaultEditor", (object)true);
        metadata.Add("CommandLineArguments", (object)"openDocument {0}");
        metadata.Add("AutoCreatesProject", (object)false);
        metadata.Add("CanEditInProject", (object)true);
        // Casting 0 to the enum type boxes the value as that enum rather than as int, so a type
        // test on the stored value sees the enum type; UserAddable and UserCreatableAtReadiness
        // work the same way.
        metadata.Add("CanEditInProjectAtReadiness", (object)(NationalInstruments.Core.CodeReadiness)0);
        // XML text with an embedded image, stored verbatim as a string value; nothing here parses
        // it, and LargeImage follows the same form.
        metadata.Add("SmallImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer" + ", Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerI" + "con_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQ" + "UAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4" + "RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("LargeImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer" + ", Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerI" + "con_40x40.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQ" + "UAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS" + "/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewSmallImage", (object)"");
        // Dictionary accepts null values, so the key exists and TryGetValue returns true with
        // null, unlike a key that was never added.
        metadata.Add("CreateNewSmallImageResourcePath", (object)null);
        metadata.Add("CreateNewLargeImage", (object)"");
        metadata.Add("CreateNewLargeImageResourcePath", (object)null);
        metadata.Add("PaletteImage", (object)"");
        metadata.Add("PaletteImageResourcePath", (object)null);
        metadata.Add("UserCreatable", (object)false);
        metadata.Add("UserAddable", (object)(NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (object)(NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", (object)null);
        metadata.Add("ProvidesOverlayHelp", (object)false);
        metadata.Add("Localizable", (object)false);
        metadata.Add("Targetable", (object)true);
        metadata.Add("SingleThreaded", (object)false);
        // metadataTarget refers to the same dictionary as metadata, so the next Add lands in the
        // dictionary that is passed on; insertion order does not affect lookups.
        Dictionary<string, object> metadataTarget = metadata;
        string disallowedKey = "CreationDisallowedForModelDefinitionTypes";
        // A one-element array holding the single model definition type name for which creation is
        // disallowed; listing more names needs a larger array.
        string[] disallowedTypes = new string[1];
        disallowedTypes[0] = "ComponentDefinition";
        metadataTarget.Add(disallowedKey, (object)disallowedTypes);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.VI.HierarchyViewer.Design.ClassHierarchyDocumentType");
        // Creates the export from the owner and the finished dictionary and stores it in slot 0
        // through the alias, which fills exports as well.
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(owner, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33554447));
        return exports;
    }
    
    /// <summary>
    /// PresentationTypes is an empty string, not null. DiagramType names the edit control as a
    /// string rather than a Type, so the compiler does not check this name if that type is renamed.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ad(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.HierarchyViewer.Design.HierarchyDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object)33554449)) };
    }

    /// <summary>
    /// Same metadata as ab; the two exports differ only in the Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ae(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object)33554453)) };
    }

    /// <summary>
    /// Mirrors ac for the call hierarchy document type: the same 35 keys in the same order, with
    /// Name, MenuName, DefaultFileName, ModelDefinitionType, ExportTypeIdentity and Accessors
    /// changed. A key added to one of these two methods is not added to the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> af(ComposablePartDefinition partDefinition)
    {
        ExportDefinition[] exports = new ExportDefinition[1];
        ExportDefinition[] exportSlots = exports;
        int exportIndex = 0;
        ComposablePartDefinition owner = partDefinition;
        string contractNameKey = "ContractName";
        string contractName = "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey";
        string metadataKey = "Metadata";
        Dictionary<string, object> metadata = new Dictionary<string, object>(35);
        metadata.Add("Name", (object)"CallHierarchy");
        metadata.Add("MenuName", (object)"CallHierarchy");
        // Same string as the ModelDefinitionType in x, linking this document type to the call
        // hierarchy definition.
        metadata.Add("ModelDefinitionType", (object)"{http://www.ni.com/CallHierarchyViewer}CallHierarchyDefinition");
        metadata.Add("RelativeImportance", (object)0.9);
        metadata.Add("FileAssociationIcon", (object)"");
        metadata.Add("FileExtension", (object)"");
        metadata.Add("FileExtensionName", (object)"");
        metadata.Add("FileDescription", (object)"{1}");
        metadata.Add("DynamicFileTypeSupport", (object)false);
        metadata.Add("DefaultFileName", (object)"CallHierarchy");
        metadata.Add("Zipped", (object)false);
        metadata.Add("RegistersFileExtension", (object)true);
        metadata.Add("RegisterAsDefaultEditor", (object)true);
        metadata.Add("CommandLineArguments", (object)"openDocument {0}");
        metadata.Add("AutoCreatesProject", (object)false);
        metadata.Add("CanEditInProject", (object)true);
        metadata.Add("CanEditInProjectAtReadiness", (object)(NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("SmallImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer" + ", Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerI" + "con_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQ" + "UAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABTSURBVDhPY2TAAjLziv9DmShg+qReDPVMUJpsMGoAAQCKDVwxAgMUuwAcr4" + "RswQVA6YJiF7BAaTBAT2kwl+ESBwHKwwDd/zDbiBUf+IREoQEMDAAQQx75qrvbbwAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("LargeImage", (object)"<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI.HierarchyViewer" + ", Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/HierarchyViewerI" + "con_40x40.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACgAAAAoCAYAAACM/rhtAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQ" + "UAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACASURBVFhH7dcxDkAwGEDh1m0tFuewWByXpYOIJn4P0eR9C0vjJaWtnIL6YVzL7S3LPIWe2ZXrbxlIGUgZSBlIGUgZSIVPMzXHU0701FLjFFMGUm19xfR/4yn7FcApptp+ByO7wVtjnWLKQMpAKl/d3s6WjS" + "/GOsWUgZSBlIFMShsqAyKV7ZAsbQAAAABJRU5ErkJggg==]]></CachedImage>");
        metadata.Add("CreateNewSmallImage", (object)"");
        metadata.Add("CreateNewSmallImageResourcePath", (object)null);
        metadata.Add("CreateNewLargeImage", (object)"");
        metadata.Add("CreateNewLargeImageResourcePath", (object)null);
        metadata.Add("PaletteImage", (object)"");
        metadata.Add("PaletteImageResourcePath", (object)null);
        metadata.Add("UserCreatable", (object)false);
        metadata.Add("UserAddable", (object)(NationalInstruments.Shell.UserAddableState)0);
        metadata.Add("UserCreatableAtReadiness", (object)(NationalInstruments.Core.CodeReadiness)0);
        metadata.Add("CreateNewCommandParent", (object)null);
        metadata.Add("ProvidesOverlayHelp", (object)false);
        metadata.Add("Localizable", (object)false);
        metadata.Add("Targetable", (object)true);
        metadata.Add("SingleThreaded", (object)false);
        Dictionary<string, object> metadataTarget = metadata;
        string disallowedKey = "CreationDisallowedForModelDefinitionTypes";
        string[] disallowedTypes = new string[1];
        disallowedTypes[0] = "ComponentDefinition";
        metadataTarget.Add(disallowedKey, (object)disallowedTypes);
        metadata.Add("ExportTypeIdentity", (object)"NationalInstruments.VI.HierarchyViewer.Design.CallHierarchyDocumentType");
        exportSlots[exportIndex] = CachingStub0.CreateExportDefinition(owner, StandardDictionaryGeneratorStub.d(contractNameKey, contractName, metadataKey, metadata, "Accessors", (object)33554455));
        return exports;
    }
}
