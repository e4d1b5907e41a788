/*
 * Builds MEF export definitions for composable parts. Each internal static method takes the
 * ComposablePartDefinition it receives and pairs it with a literal dictionary holding a
 * ContractName string, a Metadata dictionary and an Accessors integer. It passes both to
 * CachingStub0.CreateExportDefinition and returns the results in a new array. The methods read
 * nothing but their argument and share no state, so they can run in any order and any number of
 * times, and each call builds fresh dictionaries and a fresh array. Every method returns one
 * definition except si, which returns three for the same part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;

#pragma warning disable 0169, 1591
#region NationalInstruments.SystemDesigner
#line 1 "PartDefinitions_NationalInstruments.SystemDesigner.cs"
internal static partial class ExportsDefinitions0 {
#pragma warning disable 0169

    /// <summary>
    /// Returns one SymbolsExport definition bound to the given part. The metadata holds only a
    /// namespace name and an ExportTypeIdentity equal to the contract name. Under MEF's matching
    /// rules, an import that requires a type identity must name that exact string, so renaming one
    /// without the other stops the match. With no CreationPolicy key, MEF treats the export as
    /// allowing any policy. The Accessors integer is passed along unchanged, and nothing in this
    /// class derives, checks or decodes it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rv(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554436 },
                        })};}

    /// <summary>
    /// Returns one Kind definition describing a concrete kind: IsAbstract is false. Both kind names
    /// use the form {namespace}LocalName, where the braces hold the namespace and the rest is the
    /// local name. The base kind named here is the same base that sf gives the
    /// SharedResourceCollection kind, so the two kinds share one parent. ErrorMessage is added with
    /// a null value rather than left out, so the key is present and a TryGetValue on it succeeds
    /// and yields null instead of reporting a missing key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rw(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.Kind" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "FullyQualifiedKindName", "{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanel" },
                                    { "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software" },
                                    { "IsAbstract", false },
                                    { "ErrorMessage", null },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" },
                                }
                            },
                            { "Accessors", 33554437 },
                        })};}

    /// <summary>
    /// Returns one INamespaceSchema definition for the same namespace that rv exports symbols for,
    /// so that namespace gets its symbols and its schema from two separate definitions.
    /// SchemaVersion is kept as a string, and nothing here parses or compares it. The
    /// CreationPolicy entry uses MEF's own metadata key with CreationPolicy.Shared. Under MEF, that
    /// means a container hands one instance to every import of this export, and imports that demand
    /// NonShared do not match it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rx(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel" },
                                    { "SchemaVersion", "4.5.0f0" },
                                    { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                                }
                            },
                            { "Accessors", 33554438 },
                        })};}

    /// <summary>
    /// Returns one definition for the ISoftFrontPanelProvider contract. Its metadata holds only the
    /// type identity and a Shared creation policy, so importers can pick it out by contract and
    /// type alone, with no extra keys to filter on. Shared means one instance per container is
    /// reused for every import that resolves to this export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ry(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "ExportTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                                }
                            },
                            { "Accessors", 33554443 },
                        })};}

    /// <summary>
    /// Returns one definition under the ExportDocumentAndFileTypeKey contract whose
    /// ExportTypeIdentity names a different type, SharedResourceCollectionDocumentType, so
    /// type-identity matching looks for that type rather than the contract's. ModelDefinitionType
    /// equals the value carried by si and se, and FileExtension is the suffix of se's serialized
    /// file name. SmallImage equals CreateNewSmallImage, and LargeImage equals CreateNewLargeImage.
    /// Each ResourcePath entry repeats the Uri inside its image XML, so an icon change means
    /// editing every copy. FileDescription and CommandLineArguments keep their brace placeholders
    /// unfilled here. Both default(...) entries give those types' default values.
    /// </summary>
    internal static IEnumerable<ExportDefinition> rz(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "Name", "리소스 집합" },
                                    { "MenuName", "리소스 집합(_R)" },
                                    { "ModelDefinitionType", "SharedResourceCollection" },
                                    { "RelativeImportance", 0.77 },
                                    { "FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.Resources.ico" },
                                    { "FileExtension", ".grsc" },
                                    { "FileExtensionName", "" },
                                    { "FileDescription", "{1}" },
                                    { "DynamicFileTypeSupport", false },
                                    { "DefaultFileName", "리소스" },
                                    { "Zipped", false },
                                    { "RegistersFileExtension", true },
                                    { "RegisterAsDefaultEditor", true },
                                    { "CommandLineArguments", "openDocument {0}" },
                                    { "AutoCreatesProject", false },
                                    { "CanEditInProject", true },
                                    { "CanEditInProjectAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
                                    { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
                                    { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
                                    { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
                                    { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml" },
                                    { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
                                    { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml" },
                                    { "PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M32,23.298c-0.658,5.973-5.699,10.626-11.838,10.667c1.797-0.135,3.233-2.58,4.007-5.361   C28.381,27.791,31.493,25.752,32,23.298 M23.244,24.061c0-7.61-8.473-12.889-12.471-9.74c-1.174,1.4-2.774,3.297-2.774,8.42   c0,5.948,6.048,11.021,9.971,11.021C21.168,33.762,23.244,27.714,23.244,24.061 M20.006,9.976c-2.917,0-5.588,1.042-7.667,2.772   h0.007c0.011-0.009,0.02-0.019,0.03-0.028c4.831-2.345,12.427,3.265,12.427,11.656c-0.009,0.806-0.096,1.676-0.253,2.553   c4.011-0.861,6.948-2.843,7.448-5.217C31.858,15.206,26.543,9.976,20.006,9.976z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>" },
                                    { "PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml" },
                                    { "UserCreatable", true },
                                    { "UserAddable", default(global::NationalInstruments.Shell.UserAddableState) },
                                    { "UserCreatableAtReadiness", default(global::NationalInstruments.Core.CodeReadiness) },
                                    { "CreateNewCommandParent", null },
                                    { "ProvidesOverlayHelp", true },
                                    { "Localizable", false },
                                    { "Targetable", true },
                                    { "SingleThreaded", false },
                                    { "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentType" },
                                }
                            },
                            { "Accessors", 33554451 },
                        })};}

    /// <summary>
    /// Returns one SourceFileDocument definition whose metadata is just the type identity and
    /// CreationPolicy.NonShared. Under MEF, NonShared means each import that resolves to this
    /// export gets its own new instance, and an import that requires Shared will not match it.
    /// Switching the policy to Shared would make every import resolving here receive one common
    /// instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sa(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.Shell.SourceFileDocument" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                                }
                            },
                            { "Accessors", 33554453 },
                        })};}

    /// <summary>
    /// Returns one SymbolsExport definition for the namespace that sd describes with a schema and
    /// that se and sf use for the SharedResourceCollection item and kind. Its shape matches rv's;
    /// only NamespaceName and Accessors differ. NamespaceName is therefore the only metadata an
    /// importer can use to tell these symbol exports apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sb(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554457 },
                        })};}

    /// <summary>
    /// Returns one INamespaceSchema definition for a namespace that no other method here names,
    /// carrying the same SchemaVersion string as sd. Because sc, sd, rx and sj all share this
    /// contract and type identity, an importer of INamespaceSchema sees several exports and has to
    /// choose among them by NamespaceName. An import expecting exactly one would find more than one
    /// if these definitions reach the same container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sc(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/GResources/SystemModel" },
                                    { "SchemaVersion", "4.7.0f0" },
                                    { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                                }
                            },
                            { "Accessors", 33554458 },
                        })};}

    /// <summary>
    /// Returns one INamespaceSchema definition for the SharedResourceCollection namespace, the
    /// partner of sb's symbol export for that namespace. The schema version is held as an opaque
    /// string that nothing in this class reads back. Shared creation policy applies as in rx, so
    /// within a container one instance serves every import that resolves to this export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sd(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel" },
                                    { "SchemaVersion", "4.7.0f0" },
                                    { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                                }
                            },
                            { "Accessors", 33554460 },
                        })};}

    /// <summary>
    /// Returns one ICatalogItemExport definition whose item and kind names are identical and match
    /// the kind sf declares. Keys, Types and SerializedValues are parallel arrays: each outer array
    /// holds one sequence, and the three inner sequences line up by position. For example, the
    /// third key pairs with typeof(bool) and True, text that Boolean.Parse accepts.
    /// MetadataErrorMessages has one element, matching the single outer sequence. Changing one key
    /// means editing the same position in all three arrays.
    /// </summary>
    internal static IEnumerable<ExportDefinition> se(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.ICatalogItemExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "ExpandedItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection" },
                                    { "ExpandedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection" },
                                    { "AccessModifier", global::NationalInstruments.SourceModel.CatalogAccessModifier.Published },
                                    { "ErrorMessage", null },
                                    { "Keys",
                                        new IEnumerable<string>[] {	new[] {	"{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString", "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess" },
                                        }},
                                    { "Types",
                                        new IEnumerable<Type>[] {	new[] {	typeof(string), typeof(string), typeof(bool) },
                                        }},
                                    { "SerializedValues",
                                        new IEnumerable<string>[] {	new[] {	"SharedResourceCollection", "Resources.grsc", "True" },
                                        }},
                                    { "MetadataErrorMessages",
                                        new[] {	"" 
                                        }},
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport" },
                                }
                            },
                            { "Accessors", 33554461 },
                        })};}

    /// <summary>
    /// Returns one concrete Kind definition for SharedResourceCollection. Its
    /// FullyQualifiedKindName must stay character-for-character equal to se's ExpandedKindName if
    /// the two are to refer to one kind, since both are plain strings with nothing linking them in
    /// code. Its base kind equals rw's base. The metadata keys appear in a different order than in
    /// rw, which does not matter because they sit in a Dictionary that is read by key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sf(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.Kind" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "IsAbstract", false },
                                    { "FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection" },
                                    { "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software" },
                                    { "ErrorMessage", null },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" },
                                }
                            },
                            { "Accessors", 33554462 },
                        })};}

    /// <summary>
    /// Returns one Kind definition with IsAbstract set to true for the SharedResource kind, in the
    /// same namespace as sf's kind. Unlike sf and rw, its base kind is the bare Process kind in a
    /// separate core namespace rather than Process.Software. The shared resource kind and the
    /// collection kind therefore do not name the same base.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sg(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.Kind" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "IsAbstract", true },
                                    { "FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource" },
                                    { "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process" },
                                    { "ErrorMessage", null },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind" },
                                }
                            },
                            { "Accessors", 33554463 },
                        })};}

    /// <summary>
    /// Returns one IStringResourceProvider definition whose only distinguishing metadata is
    /// ResourceDictionary, which names a resource dictionary by plain text. No CreationPolicy key
    /// is set, so under MEF the export accepts any policy the import asks for. An importer that
    /// wants this provider rather than another one under the same contract can only filter on that
    /// string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sh(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "ResourceDictionary", "SharedResourceCollectionErrors" },
                                    { "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider" },
                                }
                            },
                            { "Accessors", 33554465 },
                        })};}

    /// <summary>
    /// Returns three definitions for one part, the only method here with more than one. The first
    /// exports the part as the SharedResourceCollection type with NonShared policy. The second and
    /// third are method exports (MembertType set to MemberTypes.Method) with equal metadata content
    /// and equal Accessors values but different contracts: XmlParserFactoryMethod and
    /// ExportDefinitionFactory. Their type identity is written as a signature taking
    /// IElementCreateInfo. The two metadata dictionaries are separate objects, so an edit to one
    /// must be copied to the other. XmlLocalName, XmlNamespace and StaticBindingKeywords are
    /// one-element string arrays, not single strings.
    /// </summary>
    internal static IEnumerable<ExportDefinition> si(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "ModelDefinitionType", "SharedResourceCollection" },
                                    { "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                                }
                            },
                            { "Accessors", 33554467 },
                        }),
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "XmlLocalName", new[] {	"SharedResourceCollection" }},
                                    { "XmlNamespace", new[] {	"http://www.ni.com/SharedResourceCollection" }},
                                    { "ModelDefinitionType", "SharedResourceCollection" },
                                    { "EnableLinking", false },
                                    { "StaticBindingKeywords", new[] {	"NationalInstruments.SharedResourceCollection.Moc" }},
                                    { "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                                }
                            },
                            { "MembertType", System.Reflection.MemberTypes.Method },
                            { "Accessors", 100663593 },
                        }),
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "ExportDefinitionFactory" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "XmlLocalName", new[] {	"SharedResourceCollection" }},
                                    { "XmlNamespace", new[] {	"http://www.ni.com/SharedResourceCollection" }},
                                    { "ModelDefinitionType", "SharedResourceCollection" },
                                    { "EnableLinking", false },
                                    { "StaticBindingKeywords", new[] {	"NationalInstruments.SharedResourceCollection.Moc" }},
                                    { "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                                }
                            },
                            { "MembertType", System.Reflection.MemberTypes.Method },
                            { "Accessors", 100663593 },
                        })};}

    /// <summary>
    /// Returns one INamespaceSchema definition for the MetaDiagram namespace, with a SchemaVersion
    /// string distinct from those used by rx, sc and sd. sk exports the symbols of this same
    /// namespace, so the two methods together cover both the schema and the symbols for it. Shared
    /// policy applies as in the other schema exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sj(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram" },
                                    { "SchemaVersion", "5.0.0f0" },
                                    { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                                    { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                                }
                            },
                            { "Accessors", 33554473 },
                        })};}

    /// <summary>
    /// Returns one SymbolsExport definition for the MetaDiagram namespace, pairing with sj's schema
    /// for it. The shape is identical to rv's; only NamespaceName and the Accessors value change.
    /// The Accessors value here differs from every other method's value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sk(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554474 },
                        })};}

    /// <summary>
    /// Returns one SymbolsExport definition whose contract and metadata are identical to sp's, so
    /// the two differ only in Accessors. An importer that filters this contract by NamespaceName
    /// therefore receives both and cannot tell them apart through metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sl(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554525 },
                        })};}

    /// <summary>
    /// Returns one SymbolsExport definition for a common namespace that sn and sq also use with
    /// identical metadata. Three separate methods thus produce definitions that are equal in
    /// everything but Accessors. Each call still builds its own dictionaries, so no metadata object
    /// is shared between these methods or between calls.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sm(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554526 },
                        })};}

    /// <summary>
    /// Builds the same contract and metadata as sm and sq, and only the Accessors value
    /// distinguishes it. Keep the NamespaceName text identical across the three if they are meant
    /// to be found together by a namespace filter.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sn(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554527 },
                        })};}

    /// <summary>
    /// Returns one SymbolsExport definition for a decoration namespace that no other method here
    /// uses. As with every method, its Accessors integer is handed over unchanged, and the class
    /// never computes or validates it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> so(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554528 },
                        })};}

    /// <summary>
    /// Duplicates sl's contract and metadata with a different Accessors value. Since NamespaceName
    /// is the only descriptive key, removing or altering this method changes how many SymbolsExport
    /// definitions exist for that namespace, and no other code here would reflect the change.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sp(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554537 },
                        })};}

    /// <summary>
    /// Gives a third definition with sm's and sn's contract and metadata, differing only in
    /// Accessors. Like every other method, it allocates a new one-element array per call, so
    /// callers may keep or alter the returned array without affecting later calls.
    /// </summary>
    internal static IEnumerable<ExportDefinition> sq(ComposablePartDefinition @as) {
        return new ExportDefinition[] {
                    CachingStub0.CreateExportDefinition(@as, new System.Collections.Generic.Dictionary<string, object> {
                            { "ContractName", "NationalInstruments.SourceModel.SymbolsExport" },
                            { "Metadata", new System.Collections.Generic.Dictionary<string, object> {
                                    { "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel" },
                                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport" },
                                }
                            },
                            { "Accessors", 33554539 },
                        })};}

#pragma warning restore 0169
}
#endregion
#pragma warning restore 0169, 1591
