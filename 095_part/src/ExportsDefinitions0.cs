/*
 * Describes a composable part's exports in static form. Each method takes a
 * ComposablePartDefinition and returns an array of ExportDefinition objects made by
 * CachingStub0.CreateExportDefinition from a contract name, a metadata set and an Accessors
 * number. Metadata is passed as alternating key and value arguments to
 * StandardDictionaryGeneratorStub helpers, or as a literal Dictionary for the two document-type
 * exports in bp and cb. The methods share no state and need no call order; each call rebuilds its
 * array from constants and passes the part argument through unchanged. Several methods are linked
 * only by equal strings, such as model definition types and XML namespaces, so those strings must
 * be edited together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Holds no fields, only internal static methods, so only this assembly (or one it grants internals
/// to) can call them, and no call affects another. In every call here the
/// StandardDictionaryGeneratorStub letter matches the count of key/value pairs passed: b one, c
/// two, d three, e four, f five, i eight. Outer calls use e exactly when a MembertType pair is
/// present. That happens for the XmlParserFactoryMethod and ExportDefinitionFactory contracts and
/// no other.
/// </summary>
internal static class ExportsDefinitions0 {

    /// <summary>
    /// Yields one export under the XmlParserFactoryMethod contract. It links the XML local name
    /// ProjectThemeSet in the theme-template namespace to an ExportTypeIdentity written as a member
    /// signature with an IElementCreateInfo parameter. The local name and namespace are each
    /// wrapped in a one-element array, while ExportTypeIdentity is a plain string. A reader of this
    /// metadata receives exactly these shapes, so turning an array into a scalar changes the type
    /// it sees.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition part) {
        // A fresh array is created on each call and CreateExportDefinition runs again each time;
        // any reuse of its result across calls is up to that method. The array converts to
        // IEnumerable<ExportDefinition> implicitly, with no copy.
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ProjectThemeSet"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon/ThemeTemplate"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ThemeSet(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100663317)), 
        };
    }

    /// <summary>
    /// Same shape as bl, for the ThemeDefinitionCache element in the same namespace; only the local
    /// name, the identity string and the Accessors number differ. The identity names a type in a
    /// different .NET namespace than bl's, and no shared constant exists, so renaming either type
    /// means editing its own string here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ThemeDefinitionCache"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon/ThemeTemplate"}, @"ExportTypeIdentity", @"NationalInstruments.ThemeEditor.SourceModel.ThemeDefinitionCache(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100663321)), 
        };
    }

    /// <summary>
    /// Yields two exports with identical metadata and the same Accessors number, one under
    /// XmlParserFactoryMethod and one under ExportDefinitionFactory, so an importer of either
    /// contract sees the ThemeEditorDefinition element. Its ModelDefinitionType is the dotted
    /// type-name string that bp, bq and bt repeat; those copies must stay equal for the metadata to
    /// agree. Editing one of the two entries here without the other leaves the two contracts
    /// describing different things.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition part) {
        // Array order follows source order: the parser entry comes first and the
        // ExportDefinitionFactory entry second.
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new[] {@"ThemeEditorDefinition"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon/ThemeTemplate"}, @"ModelDefinitionType", @"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition", @"ExportTypeIdentity", @"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100663329)), 
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"XmlLocalName", new[] {@"ThemeEditorDefinition"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon/ThemeTemplate"}, @"ModelDefinitionType", @"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition", @"ExportTypeIdentity", @"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100663329)), 
        };
    }

    /// <summary>
    /// Publishes an INamespaceSchema export. Its NamespaceName is the same theme-template namespace
    /// string that bl, bm and bn use as XmlNamespace, and its SchemaVersion is a plain string. The
    /// CreationPolicy key is the metadata MEF compares against an import's required creation
    /// policy. Because it is Shared, an import that requires NonShared does not match this export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"Metadata", StandardDictionaryGeneratorStub.e(@"NamespaceName", @"http://www.ni.com/PanelCommon/ThemeTemplate", @"SchemaVersion", @"4.8.0f0", @"ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554440)), 
        };
    }

    /// <summary>
    /// Yields one ExportDocumentAndFileTypeKey export for the .gtheme extension, with
    /// ModelDefinitionType equal to the string used by bn, bq and bt. Its ExportTypeIdentity names
    /// a document-type class rather than the contract, so an import that checks type identity must
    /// ask for that class name. FileDescription and CommandLineArguments hold composite-format
    /// placeholders ({1} and {0}), and this file leaves them unformatted. Name, MenuName and
    /// DefaultFileName hold the same accented text, stored as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition part) {
        // The metadata is a literal Dictionary<string, object> with capacity 34, and exactly 34
        // entries follow, so it fills without growing. A collection initializer calls Add, so a
        // repeated key throws ArgumentException when the method runs. Values are boxed:
        // RelativeImportance is the double 0.6, and enum members stay typed. In the verbatim image
        // strings, doubled quotes stand for one quote and the line break after the XML declaration
        // is part of the value. The CDATA payload is opaque and passed through untouched.
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", new Dictionary<string, object>(34) {
                {@"Name", @"Thème"},
                {@"MenuName", @"Thème"},
                {@"ModelDefinitionType", @"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"},
                {@"RelativeImportance", 0.6000},
                {@"FileAssociationIcon", @""},
                {@"FileExtension", @".gtheme"},
                {@"FileExtensionName", @""},
                {@"FileDescription", @"{1}"},
                {@"DynamicFileTypeSupport", false},
                {@"DefaultFileName", @"Thème"},
                {@"Zipped", false},
                {@"RegistersFileExtension", true},
                {@"RegisterAsDefaultEditor", true},
                {@"CommandLineArguments", @"openDocument {0}"},
                {@"AutoCreatesProject", true},
                {@"CanEditInProject", true},
                {@"CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Development},
                {@"SmallImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/ThemeEditor/PlaceHolder_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSRM0o6d0QlnlKaU5+iVnUJqi//xxRawEfMihSoce4c7XG42XwYWFgREhwWngdfd5MtaEhFKqBEhF/HnwUH4zpdZVgQB+7zUOrjB9Vw///Va/Y5meoEqqk4Jj4tgsQNcgcDea8ZVxzDODFj3tWXPJNrBqFjZeCq8zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KY="">]]></CachedImage>"}, 
                {@"LargeImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/ThemeEditor/PlaceHolder_32x32.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSRM0o6d0QlnlKaU5+iVnUJqi//xxRawEfMihSoce4c7XG42XwYWFgREhwWngdfd5MtaEhFKqBEhF/HnwUH4zpdZVgQB+7zUOrjB9Vw///Va/Y5meoEqqk4Jj4tgsQNcgcDea8ZVxzDODFj3tWXPJNrBqFjZeCq8zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KbjOrA2FhZeC68zaUFh4KY="">]]></CachedImage>"}, 
                {@"CreateNewSmallImage", @""}, 
                {@"CreateNewSmallImageResourcePath", null}, 
                {@"CreateNewLargeImage", @""}, 
                {@"CreateNewLargeImageResourcePath", null}, 
                {@"PaletteImage", @""}, 
                {@"PaletteImageResourcePath", null}, 
                {@"UserCreatable", true}, 
                {@"UserAddable", NationalInstruments.Shell.UserAddableState.Addable}, 
                {@"UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Development}, 
                {@"CreateNewCommandParent", null}, 
                {@"ProvidesOverlayHelp", false}, 
                {@"Localizable", true}, 
                {@"Targetable", true}, 
                {@"SingleThreaded", false}, 
                {@"ExportTypeIdentity", @"NationalInstruments.ThemeEditor.Design.ThemeEditorDocumentType"},
            }, @"Accessors", 33554443)), 
        };
    }

    /// <summary>
    /// Registers an IEnvoyServiceFactory export whose ProvidedInterface array lists two interface
    /// names and whose BindsToModelDefinitionType holds the ThemeEditorDefinition string from bn.
    /// Both keys are arrays even with one value, as in every other envoy factory export here (bt,
    /// bu, bw, bx, cd).
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new[] {@"NationalInstruments.ProjectExplorer.IProjectItemInfo", @"NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"}, @"BindsToModelDefinitionType", new[] {@"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554446)), 
        };
    }

    /// <summary>
    /// Exports IProvideViewModels with DiagramType naming a theme editor control class. ce uses the
    /// same contract and keys, so the two differ only in DiagramType and their Accessors numbers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvideViewModels", @"Metadata", StandardDictionaryGeneratorStub.d(@"DiagramType", @"NationalInstruments.ThemeEditor.Design.ThemeEditorEditControl", @"PresentationTypes", @"", @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), @"Accessors", 33554449)), 
        };
    }

    /// <summary>
    /// Exports IFeatureTogglesProvider with eight metadata pairs whose shapes a reader gets as
    /// written. FeatureCategory and FeatureName are string arrays holding one null element, not
    /// null arrays. RequiredFeatureToggles is an array holding one empty string array, so it has
    /// one entry that is itself empty. EnabledAtReadiness and UserVisibleAtReadiness are
    /// one-element int arrays. FeatureTogglePreferenceName is the only key with a non-null string,
    /// and Weight is the double 0.0.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider", @"Metadata", StandardDictionaryGeneratorStub.i(@"Weight", 0.0000, @"FeatureCategory", new string[] {null}, @"FeatureName", new string[] {null}, @"FeatureTogglePreferenceName", new[] {@"PanelCommon.FeatureToggle.LinearNumericUserConfigurableThemeColors"}, @"RequiredFeatureToggles", new IEnumerable<System.String>[] {new string[0]}, @"EnabledAtReadiness", new[] { 1}, @"UserVisibleAtReadiness", new[] { 2}, @"ExportTypeIdentity", @"NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), @"Accessors", 33554452)), 
        };
    }

    /// <summary>
    /// Registers another IEnvoyServiceFactory for the ThemeEditorDefinition string, providing two
    /// interfaces. It adds ImmediateBind and MustSignalModelLoadedFromUIThread, each as a
    /// one-element bool array rather than a bare bool, so a reader of either flag gets a bool[]
    /// from the metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.f(@"ProvidedInterface", new[] {@"NationalInstruments.Restricted.ThemeEditor.SourceModel.IThemeEditorDefinitionService", @"NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}, @"BindsToModelDefinitionType", new[] {@"NationalInstruments.ThemeEditor.SourceModel.ThemeEditorDefinition"}, @"ImmediateBind", new[] { true}, @"MustSignalModelLoadedFromUIThread", new[] { true}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554455)), 
        };
    }

    /// <summary>
    /// Binds an IEnvoyServiceFactory to the ProjectSettings model type. Its ProvidedInterface array
    /// has one element: a single string joining three type names with commas, unlike bq and bt
    /// where each name is its own element. bx uses the same single-string layout.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new[] {@"NationalInstruments.Restricted.ThemeEditor.SourceModel.ThemeEditorEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new[] {@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554456)), 
        };
    }

    /// <summary>
    /// Parser export for the MenuModelCache element in the panel-common namespace, the namespace
    /// whose schema dg publishes. The layout matches bl: an outer call with MembertType set to
    /// MemberTypes.Method and an inner call with local name, namespace and identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"MenuModelCache"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.Restricted.PanelCommon.SourceModel.MenuModelCache(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100663429)), 
        };
    }

    /// <summary>
    /// Envoy factory bound to the braced {namespace}MenuDefinition name. That is the same string cb
    /// gives as ModelDefinitionType and that de and cd also use. It provides
    /// IDependencyTargetExport and IBindOnTargetedService, with ImmediateBind as a one-element true
    /// array. Keeping these braced strings identical is the only thing in this file that ties the
    /// menu exports together.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"ProvidedInterface", new[] {@"NationalInstruments.SourceModel.IDependencyTargetExport", @"NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}, @"BindsToModelDefinitionType", new[] {@"{http://www.ni.com/PanelCommon}MenuDefinition"}, @"ImmediateBind", new[] { true}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554459)), 
        };
    }

    /// <summary>
    /// Binds to ProjectSettings like bu and provides one comma-joined string of three service type
    /// names for the menu definition. Apart from those names and the Accessors number, its metadata
    /// matches bu.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new[] {@"NationalInstruments.Restricted.PanelCommon.SourceModel.MenuDefinitionEnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyIndexUpdateService,NationalInstruments.SourceModel.Envoys.EnvoyService"}, @"BindsToModelDefinitionType", new[] {@"ProjectSettings"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554461)), 
        };
    }

    /// <summary>
    /// Exports IEventSourceProvider with only ExportTypeIdentity and a Shared creation policy. It
    /// matches only imports whose required policy is Shared or Any.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Core.IEventSourceProvider", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.Core.IEventSourceProvider", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554465)), 
        };
    }

    /// <summary>
    /// Exports IAssemblyResources. AssemblyName holds the same assembly name that the WPF pack URIs
    /// in bp and cb start with, so renaming the assembly affects all three places.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ca(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Core.IAssemblyResources", @"Metadata", StandardDictionaryGeneratorStub.d(@"AssemblyName", @"NationalInstruments.PanelCommon", @"ProvidedResourcesPrefix", @"", @"ExportTypeIdentity", @"NationalInstruments.Core.IAssemblyResources"), @"Accessors", 33554467)), 
        };
    }
    
    /// <summary>
    /// Second document-type export, for the .grtm extension and the braced MenuDefinition model
    /// type. Unlike bp, it fills the create-new and palette image entries and their resource paths,
    /// and it sets FileAssociationIcon to an icon path. It also sets ProvidesOverlayHelp true and
    /// AutoCreatesProject false. MenuName equals Name with an underscore inserted, and both are
    /// stored as written.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cb(ComposablePartDefinition part) {
        // Same 34-entry literal dictionary as bp, with the same keys in the same order, so the two
        // can be compared line by line. Each CreateNew...ResourcePath value and
        // PaletteImageResourcePath repeats the Uri attribute of the image string just above it, so
        // changing a resource name means editing both copies. The palette image's CDATA holds
        // readable XML path markup rather than opaque text, and its doubled quotes are
        // verbatim-string escapes.
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", @"Metadata", new Dictionary<string, object>(34) {
                {@"Name", @"Menu d'exécution"},
                {@"MenuName", @"Menu d'exécu_tion"},
                {@"ModelDefinitionType", @"{http://www.ni.com/PanelCommon}MenuDefinition"},
                {@"RelativeImportance", 0.7600},
                {@"FileAssociationIcon", @"Icons/NationalInstruments.PanelCommon.RunTimeMenu.ico"},
                {@"FileExtension", @".grtm"},
                {@"FileExtensionName", @""},
                {@"FileDescription", @"{1}"},
                {@"DynamicFileTypeSupport", false},
                {@"DefaultFileName", @"Menu"},
                {@"Zipped", false},
                {@"RegistersFileExtension", true},
                {@"RegisterAsDefaultEditor", true},
                {@"CommandLineArguments", @"openDocument {0}"},
                {@"AutoCreatesProject", false},
                {@"CanEditInProject", true},
                {@"CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Development},
                {@"SmallImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACBSURBVDhPY8zMK/7PQAFggtLYQCMQf4QwcQOcBkyb2NMApBSAGGQQToDPBSBDPgCpA0B8ESyABeALA0UgBrkiHszDAfC54D4Q49UMAnAXAJ3LCBYhEmTll4D1obgAJggCxLBBgHYuwAXQ1eCNRmIAigHEeANdzcAHIk1zIxGAgQEAUu0+6eHx7t8AAAAASUVORK5CYII=]]></CachedImage>"}, 
                {@"LargeImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_32x32.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAECSURBVFhH7ZYxDsIwDEVTxA5HgBMgbsQKAyDBTtlZWNg5EjcoR+AE4G+SKG0CA0ljhjzpy65VOa7jtK2W691TCTLQVowcBTy0gOszoQKmpOvbTcaWdNe2hVfA5XxqSAty56QbB+MYkWrKOYHV15bgFqw2+zEZFDHjQBxoeU05G1h9bQmdgiMJrWpVGoFZEPlcnwl14EBKtThALpPP9Zkcp+ArdgtoSCqOZIJmgtcV70Ap4H+GUIpyCobaWkxlbkdMDPwaD+VlsAUQoSDXT63uOlDWLfCenvAKCN3UJ1k74M6GwSsgdFOfiB/DMoTiQ/jxTQjcbqSKdykfI/H/AeEOKPUCmcfC/C36Rx8AAAAASUVORK5CYII=]]></CachedImage>"}, 
                {@"CreateNewSmallImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_16x16.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAACBSURBVDhPY8zMK/7PQAFggtLYQCMQf4QwcQOcBkyb2NMApBSAGGQQToDPBSBDPgCpA0B8ESyABeALA0UgBrkiHszDAfC54D4Q49UMAnAXAJ3LCBYhEmTll4D1obgAJggCxLBBgHYuwAXQ1eCNRmIAigHEeANdzcAHIk1zIxGAgQEAUu0+6eHx7t8AAAAASUVORK5CYII=]]></CachedImage>"}, 
                {@"CreateNewSmallImageResourcePath", @"pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_16x16.png"}, 
                {@"CreateNewLargeImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_32x32.png""><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAECSURBVFhH7ZYxDsIwDEVTxA5HgBMgbsQKAyDBTtlZWNg5EjcoR+AE4G+SKG0CA0ljhjzpy65VOa7jtK2W691TCTLQVowcBTy0gOszoQKmpOvbTcaWdNe2hVfA5XxqSAty56QbB+MYkWrKOYHV15bgFqw2+zEZFDHjQBxoeU05G1h9bQmdgiMJrWpVGoFZEPlcnwl14EBKtThALpPP9Zkcp+ArdgtoSCqOZIJmgtcV70Ap4H+GUIpyCobaWkxlbkdMDPwaD+VlsAUQoSDXT63uOlDWLfCenvAKCN3UJ1k74M6GwSsgdFOfiB/DMoTiQ/jxTQjcbqSKdykfI/H/AeEOKPUCmcfC/C36Rx8AAAAASUVORK5CYII=]]></CachedImage>"}, 
                {@"CreateNewLargeImageResourcePath", @"pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_32x32.png"}, 
                {@"PaletteImage", @"<?xml version=""1.0"" encoding=""utf-16""?>
<CachedImage Uri=""pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_40x40.xml""><![CDATA[<NineGridDictionary>
  <ColorTable/>
  <Items>
    <NineGridPathList Height=""40"" Width=""40"">
      <Paths>
        <NineGridPath Color=""#FF696E73"" Data=""M 0,0 L 0,40 L 40,40 L 40,0 L 0,0 Z M 32.379,3.086 L 33.086,2.379 L 34.5,3.793 L 35.914,2.379 L 36.621,3.086 L 35.207,4.5 L 36.621,5.914 L 35.914,6.621 L 34.5,5.207 L 33.086,6.621 L 32.379,5.914 L 33.793,4.5 L 32.379,3.086 Z M 4,2.636 L 8,4.817 L 4,7 L 4,2.636 Z M 38,38 L 2,38 L 2,9 L 38,9 L 38,38 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 1,14 L 39,14 L 39,15 L 1,15 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 18,17 L 21,17 L 21,18 L 18,18 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 25,17 L 28,17 L 28,18 L 25,18 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 11,17 L 14,17 L 14,18 L 11,18 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 32,17 L 32,18 L 35,18 L 35,20 L 36,20 L 36,17 L 32,17 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 35,23 L 36,23 L 36,26 L 35,26 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 35,29 L 36,29 L 36,32 L 35,32 Z""/>
        <NineGridPath Color=""#FF696E73"" Data=""M 4,36 L 7,36 L 7,35 L 4,35 L 4,36 Z M 5,29 L 4,29 L 4,32 L 5,32 L 5,29 Z M 4,20 L 5,20 L 5,18 L 7,18 L 7,17 L 4,17 L 4,20 Z M 5,23 L 4,23 L 4,26 L 5,26 L 5,23 Z M 10,36 L 13,36 L 13,35 L 10,35 L 10,36 Z M 28,36 L 31,36 L 31,35 L 28,35 L 28,36 Z M 34,35 L 34,36 L 36,36 L 36,35 L 34,35 Z M 16,36 L 19,36 L 19,35 L 16,35 L 16,36 Z M 22,36 L 25,36 L 25,35 L 22,35 L 22,36 Z""/>
      </Paths>
    </NineGridPathList>
  </Items>
</NineGridDictionary>]]></CachedImage>"}, 
                {@"PaletteImageResourcePath", @"pack://application:,,,/NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/MenuDocument_40x40.xml"}, 
                {@"UserCreatable", true}, 
                {@"UserAddable", NationalInstruments.Shell.UserAddableState.Addable}, 
                {@"UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Development}, 
                {@"CreateNewCommandParent", null}, 
                {@"ProvidesOverlayHelp", true}, 
                {@"Localizable", true}, 
                {@"Targetable", true}, 
                {@"SingleThreaded", false}, 
                {@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.Design.MenuDocumentType"},
            }, @"Accessors", 33554564)), 
        };
    }

    /// <summary>
    /// Exports the SourceFileDocument contract with NonShared creation policy, the only NonShared
    /// entry in this file. It therefore matches imports that require NonShared or Any, and not
    /// those that require Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cc(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.SourceFileDocument", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.Shell.SourceFileDocument", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared), @"Accessors", 33554565)), 
        };
    }

    /// <summary>
    /// Envoy factory bound to the braced MenuDefinition name, providing only IProjectItemInfo. bq
    /// provides the same interface for the theme editor definition, plus a context-menu interface.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cd(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.d(@"ProvidedInterface", new[] {@"NationalInstruments.ProjectExplorer.IProjectItemInfo"}, @"BindsToModelDefinitionType", new[] {@"{http://www.ni.com/PanelCommon}MenuDefinition"}, @"ExportTypeIdentity", @"NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), @"Accessors", 33554571)), 
        };
    }

    /// <summary>
    /// IProvideViewModels export for a document edit control. br is the sibling with the same keys
    /// and a different DiagramType.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ce(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IProvideViewModels", @"Metadata", StandardDictionaryGeneratorStub.d(@"DiagramType", @"NationalInstruments.Shell.DocumentEditControl", @"PresentationTypes", @"", @"ExportTypeIdentity", @"NationalInstruments.Shell.IProvideViewModels"), @"Accessors", 33554582)), 
        };
    }

    /// <summary>
    /// Exports IPushCommandContent keyed by BindsToKeywords, a one-element array naming a panel
    /// document edit control class. The keyword is a plain string, so renaming that class leaves
    /// this value unchanged unless it is edited here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cf(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.Shell.IPushCommandContent", @"Metadata", StandardDictionaryGeneratorStub.c(@"BindsToKeywords", new[] {@"NationalInstruments.PanelCommon.Design.PanelDocumentEditControl"}, @"ExportTypeIdentity", @"NationalInstruments.Shell.IPushCommandContent"), @"Accessors", 33554602)), 
        };
    }
    
    /// <summary>
    /// Parser export for the Label element in the panel-common namespace. Its identity names
    /// LabelModel, the same model type that dd gives as ModelType for its IGroupedControl export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cg(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"Label"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.LabelModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665481)), 
        };
    }

    /// <summary>
    /// Exports IControlHierarchyValidator with PanelPaletteIdentifier set to Panel, the same
    /// identifier df uses, and a Shared creation policy. cj exports the concrete
    /// ControlHierarchyValidator contract separately, so importers of the interface and of the
    /// class reach different export definitions.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ch(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator", @"Metadata", StandardDictionaryGeneratorStub.d(@"PanelPaletteIdentifier", @"Panel", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IControlHierarchyValidator", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554627)), 
        };
    }

    /// <summary>
    /// Exports a BatchRuleFactory whose SupportedDefinitionTypes names the Definition type as a
    /// plain string. ck has identical metadata and only the Accessors number tells the two apart,
    /// so an import of this contract that accepts many can match both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ci(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.BatchRuleFactory", @"Metadata", StandardDictionaryGeneratorStub.c(@"SupportedDefinitionTypes", @"NationalInstruments.SourceModel.Definition", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.BatchRuleFactory"), @"Accessors", 33554628)), 
        };
    }

    /// <summary>
    /// Exports the concrete ControlHierarchyValidator contract with Shared policy and no metadata
    /// beyond its identity; ch holds the interface export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cj(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.ControlHierarchyValidator", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlHierarchyValidator", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554635)), 
        };
    }

    /// <summary>
    /// Repeats ci's metadata with a different Accessors number. Removing either one changes how
    /// many BatchRuleFactory exports this part offers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ck(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.BatchRuleFactory", @"Metadata", StandardDictionaryGeneratorStub.c(@"SupportedDefinitionTypes", @"NationalInstruments.SourceModel.Definition", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.BatchRuleFactory"), @"Accessors", 33554646)), 
        };
    }

    /// <summary>
    /// Exports IHasGroupedControls with ModelType set to the UIModel type name as a plain string.
    /// cx and db use the same ModelType key with other model names under a different contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cl(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IHasGroupedControls", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.SourceModel.UIModel", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IHasGroupedControls"), @"Accessors", 33554667)), 
        };
    }

    /// <summary>
    /// Exports PanelPropertyBindingInfoServiceFactory with only its identity and no creation policy
    /// key. Without that key, MEF treats the export as having policy Any, so any import's required
    /// policy accepts it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cm(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory"), @"Accessors", 33554668)), 
        };
    }

    /// <summary>
    /// Parser export for ThemeBrush under a third XML namespace. cn, co and cp share that
    /// namespace, which differs from the two whose schemas bo and dg publish.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cn(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ThemeBrush"}, @"XmlNamespace", new[] {@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ThemeBrush(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665823)), 
        };
    }

    /// <summary>
    /// Parser export for ThemeSet in the same namespace as cn. bl maps ProjectThemeSet in the
    /// theme-template namespace to the same ThemeSet identity string, so one identity is reachable
    /// from two element names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> co(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ThemeSet"}, @"XmlNamespace", new[] {@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ThemeSet(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665839)), 
        };
    }
    
    /// <summary>
    /// Parser export for ThemeValue, the last of the cn to cp group. Its identity takes
    /// IElementCreateInfo, as every parser identity in this file does.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cp(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ThemeValue"}, @"XmlNamespace", new[] {@"http://www.ni.com/PlatformFramework"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ThemeValue(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665850)), 
        };
    }

    /// <summary>
    /// Exports ControlBuilder as its own contract, with Shared policy and only identity metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cq(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.ControlBuilder", @"Metadata", StandardDictionaryGeneratorStub.c(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlBuilder", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554684)), 
        };
    }

    /// <summary>
    /// Parser export mapping the ControlBuilderPanel element to a ControlPanelModel identity. The
    /// element name and the type name differ, so searching for one does not find the other.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cr(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ControlBuilderPanel"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlPanelModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665900)), 
        };
    }

    /// <summary>
    /// Parser export for ControlBuilderPanelDefinition. Unlike bn and de, it has no
    /// ModelDefinitionType key and no paired ExportDefinitionFactory export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cs(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ControlBuilderPanelDefinition"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlBuilderPanelDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100665903)), 
        };
    }
    
    /// <summary>
    /// Exports ControlDesignManager with a single-pair metadata set holding its identity. Like cm
    /// and dc, it sets no creation policy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ct(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.ControlDesignManager", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ControlDesignManager"), @"Accessors", 33554691)), 
        };
    }

    /// <summary>
    /// Parser export for UserDefinedMenuItem. It is one of the menu element parsers, together with
    /// cv, di and dj, all in the panel-common namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cu(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"UserDefinedMenuItem"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.UserDefinedMenuItemModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666095)), 
        };
    }

    /// <summary>
    /// Parser export for the Menu element, with identity MenuModel.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cv(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"Menu"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.MenuModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666113)), 
        };
    }

    /// <summary>
    /// Parser export for ArrayViewer; cx publishes property info for the ArrayViewerModel type this
    /// identity names.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cw(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"ArrayViewer"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ArrayViewerModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666161)), 
        };
    }

    /// <summary>
    /// Exports IModelPropertyInfo for ArrayViewerModel, keyed by ModelType as a plain string. db is
    /// the same export for ClusterModel, so ModelType and Accessors are the only values separating
    /// the two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cx(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.PanelCommon.SourceModel.ArrayViewerModel", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"), @"Accessors", 33554739)), 
        };
    }
    
    /// <summary>
    /// Parser export for CachedTypeDefinitionDependency in the panel-common namespace, in the same
    /// bl layout.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cy(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"CachedTypeDefinitionDependency"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.CachedTypeDefinitionDependency(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666286)), 
        };
    }

    /// <summary>
    /// Exports IMarkupExtensionExpression with Name set to ClusterBinding, a plain string that no
    /// other export in this file repeats.
    /// </summary>
    internal static IEnumerable<ExportDefinition> cz(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IMarkupExtensionExpression", @"Metadata", StandardDictionaryGeneratorStub.c(@"Name", @"ClusterBinding", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IMarkupExtensionExpression"), @"Accessors", 33554746)), 
        };
    }

    /// <summary>
    /// Parser export for the Cluster element, with identity ClusterModel, the type db describes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> da(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"Cluster"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ClusterModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666428)), 
        };
    }
    
    /// <summary>
    /// Same layout as cx, but with ModelType naming ClusterModel.
    /// </summary>
    internal static IEnumerable<ExportDefinition> db(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.PanelCommon.SourceModel.ClusterModel", @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IModelPropertyInfo"), @"Accessors", 33554753)), 
        };
    }

    /// <summary>
    /// Exports IControlDesignCollectionProvider with identity-only metadata and no creation policy
    /// key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dc(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IControlDesignCollectionProvider", @"Metadata", StandardDictionaryGeneratorStub.b(@"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IControlDesignCollectionProvider"), @"Accessors", 33554759)), 
        };
    }

    /// <summary>
    /// Exports IGroupedControl with ModelType LabelModel, which matches by string the identity of
    /// the Label parser in cg.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dd(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.SourceModel.IGroupedControl", @"Metadata", StandardDictionaryGeneratorStub.c(@"ModelType", @"NationalInstruments.PanelCommon.SourceModel.LabelModel", @"ExportTypeIdentity", @"NationalInstruments.SourceModel.IGroupedControl"), @"Accessors", 33554826)), 
        };
    }

    /// <summary>
    /// Two exports for MenuDefinition with identical metadata and the same Accessors number, one
    /// per contract, as in bn. The braced ModelDefinitionType matches bw, cd and cb.
    /// StaticBindingKeywords is a one-element array holding a dotted name; both exports carry it,
    /// so editing it in only one splits their metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> de(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.f(@"XmlLocalName", new[] {@"MenuDefinition"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ModelDefinitionType", @"{http://www.ni.com/PanelCommon}MenuDefinition", @"StaticBindingKeywords", new[] {@"NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.MenuDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666953)), 
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"ExportDefinitionFactory", @"Metadata", StandardDictionaryGeneratorStub.f(@"XmlLocalName", new[] {@"MenuDefinition"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ModelDefinitionType", @"{http://www.ni.com/PanelCommon}MenuDefinition", @"StaticBindingKeywords", new[] {@"NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.MenuDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100666953)), 
        };
    }

    /// <summary>
    /// Exports IControlFactory with PanelPaletteIdentifier Panel, a double Weight of 0.2 and Shared
    /// policy. The identifier string matches ch.
    /// </summary>
    internal static IEnumerable<ExportDefinition> df(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.PanelCommon.SourceModel.IControlFactory", @"Metadata", StandardDictionaryGeneratorStub.e(@"PanelPaletteIdentifier", @"Panel", @"Weight", 0.2000, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.IControlFactory", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554834)), 
        };
    }

    /// <summary>
    /// Schema export for the panel-common namespace. That namespace is the XmlNamespace of every
    /// parser entry from bv onward except cn, co and cp. It uses the same four-pair layout as bo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dg(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"Metadata", StandardDictionaryGeneratorStub.e(@"NamespaceName", @"http://www.ni.com/PanelCommon", @"SchemaVersion", @"6.1.0f0", @"ExportTypeIdentity", @"NationalInstruments.DynamicProperties.INamespaceSchema", @"System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), @"Accessors", 33554837)), 
        };
    }
    
    /// <summary>
    /// Exports under the ExposeExportedPropertySymbolsAttribute contract for PanelLabel.
    /// BindingKeyword is one string with comma-separated parts and a trailing comma, and
    /// AssemblyQualifiedTypeName carries the full assembly identity. ExportTypeIdentity gives only
    /// the dotted type name, so it differs from the contract name. dk and dl repeat this layout for
    /// other types.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dh(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new[] {@"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"}, @"AssemblyQualifiedTypeName", new[] {@"NationalInstruments.PanelCommon.SourceModel.PanelLabel, NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.PanelLabel"), @"Accessors", 33554845)), 
        };
    }

    /// <summary>
    /// Parser export for SystemMenuItem in the panel-common namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> di(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"SystemMenuItem"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.SystemMenuItemModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100667182)), 
        };
    }

    /// <summary>
    /// Parser export for MenuSeparator in the panel-common namespace.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dj(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"MenuSeparator"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.MenuSeparatorModel(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100667223)), 
        };
    }

    /// <summary>
    /// Two exports for TypeDefinitionSupport under different contracts and with different Accessors
    /// numbers. The first exposes property symbols as dh does, with an identity carrying no
    /// parameter list. The second parses the TypeDefinitionSupport element, with the
    /// IElementCreateInfo signature.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dk(ComposablePartDefinition part) {
        // Only the second entry carries MembertType, so only it goes through the four-pair outer
        // call.
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new[] {@"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"}, @"AssemblyQualifiedTypeName", new[] {@"NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport, NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport"), @"Accessors", 33554869)), 
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e(@"ContractName", @"NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", @"Metadata", StandardDictionaryGeneratorStub.d(@"XmlLocalName", new[] {@"TypeDefinitionSupport"}, @"XmlNamespace", new[] {@"http://www.ni.com/PanelCommon"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.TypeDefinitionSupport(NationalInstruments.SourceModel.IElementCreateInfo)"), @"MembertType", System.Reflection.MemberTypes.Method, @"Accessors", 100667294)), 
        };
    }

    /// <summary>
    /// Property-symbol export for ThemeDependency, in the same layout as dh with its own type name
    /// in both the assembly-qualified and the dotted forms.
    /// </summary>
    internal static IEnumerable<ExportDefinition> dl(ComposablePartDefinition part) {
        return new[] {
            CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d(@"ContractName", @"NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute", @"Metadata", StandardDictionaryGeneratorStub.d(@"BindingKeyword", new[] {@"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/PanelCommon,"}, @"AssemblyQualifiedTypeName", new[] {@"NationalInstruments.PanelCommon.SourceModel.ThemeDependency, NationalInstruments.PanelCommon, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}, @"ExportTypeIdentity", @"NationalInstruments.PanelCommon.SourceModel.ThemeDependency"), @"Accessors", 33554874)), 
        };
    }
}
