#pragma warning disable 1591

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Returns a one-element array holding a symbols export tagged with a single NamespaceName, the
    /// same namespace that rw places its kind in and rx declares a schema for. Besides the contract
    /// and metadata, the outer pairs carry an Accessors number, and that number is different for
    /// each definition in this file except the last two entries of si.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> rv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // Across this file, the letter called on StandardDictionaryGeneratorStub tracks how many
        // key/value pairs are passed: every c call has two pairs, d three, e four, f five, h seven
        // and j nine. So in each shown case, adding or removing a pair goes with a different
        // letter.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554436))
        };
    }

    /// <summary>
    /// Describes a concrete kind (IsAbstract false). Its own name and its base kind name use the
    /// {namespace}LocalName form, the same text that System.Xml.Linq's XName.ToString produces for
    /// a namespaced name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> rw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // ErrorMessage is passed explicitly with a null value rather than left out, as in every
        // kind and catalog export here. The base kind name is the same literal that sf uses.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Kind",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "FullyQualifiedKindName", "{http://www.ni.com/SoftFrontPanel/SystemModel}Process.SoftFrontPanel",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software",
                        "IsAbstract", false,
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
                    "Accessors", 33554437))
        };
    }

    /// <summary>
    /// Declares the schema for the namespace shared with rv and rw, with CreationPolicy.Shared, so
    /// under MEF one container hands the same instance to every import of it.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> rx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // SchemaVersion is a string, not a System.Version. Its "f0" tail would make
        // System.Version.Parse throw FormatException, so the value goes through here as text only.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/SoftFrontPanel/SystemModel",
                        "SchemaVersion", "4.5.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554438))
        };
    }

    /// <summary>
    /// A provider contract marked CreationPolicy.Shared, so every import from one container
    /// receives one instance. Unlike the symbols and schema exports, its metadata carries no
    /// NamespaceName.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ry(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The metadata holds only the type identity and the creation policy. The identity string
        // is the same as the ContractName, as it is in most exports here.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.SoftFrontPanel.Design.ISoftFrontPanelProvider",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554443))
        };
    }

    /// <summary>
    /// Builds the document and file type export. Unlike the other methods, it fills a
    /// Dictionary&lt;string, object&gt; one Add at a time and passes that dictionary as the
    /// Metadata value, then makes the same three-pair outer call as the rest.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> rz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The capacity of 34 equals the number of Add calls below, so the dictionary is sized
        // once; a 35th entry would only make it grow. Add throws ArgumentException on a repeated
        // key, so a key written twice here fails at its second Add instead of overwriting.
        var metadata = new System.Collections.Generic.Dictionary<string, object>(34);
        // Name and DefaultFileName are Chinese display text, and MenuName is Name followed by
        // "(R)". These differ from ModelDefinitionType, an ASCII token that also appears in se and
        // si.
        metadata.Add("Name", "资源集");
        metadata.Add("MenuName", "资源集(R)");
        // This ModelDefinitionType literal matches the one in si's first and later entries and the
        // first serialized value in se.
        metadata.Add("ModelDefinitionType", "SharedResourceCollection");
        // RelativeImportance is stored as a boxed double. A reader must unbox it as double,
        // because unboxing the object straight to float or decimal throws InvalidCastException.
        metadata.Add("RelativeImportance", 0.77);
        metadata.Add("FileAssociationIcon", "Icons\\NationalInstruments.LabVIEW.Resources.ico");
        // The file extension is the one that ends the file name serialized in se.
        metadata.Add("FileExtension", ".grsc");
        metadata.Add("FileExtensionName", "");
        // FileDescription and CommandLineArguments hold composite-format placeholders. For
        // example, string.Format("openDocument {0}", "a.grsc") yields "openDocument a.grsc". The
        // "{1}" here refers to the second format argument, and string.Format given only one
        // argument raises FormatException on it.
        metadata.Add("FileDescription", "{1}");
        // The flags from here down are boxed bools. Zipped and AutoCreatesProject are false, while
        // RegistersFileExtension, RegisterAsDefaultEditor and CanEditInProject are true.
        metadata.Add("DynamicFileTypeSupport", false);
        metadata.Add("DefaultFileName", "资源");
        metadata.Add("Zipped", false);
        metadata.Add("RegistersFileExtension", true);
        metadata.Add("RegisterAsDefaultEditor", true);
        metadata.Add("CommandLineArguments", "openDocument {0}");
        metadata.Add("AutoCreatesProject", false);
        metadata.Add("CanEditInProject", true);
        // CanEditInProjectAtReadiness and UserCreatableAtReadiness both store
        // CodeReadiness.Release as boxed enum values. A reader gets them back by unboxing to that
        // enum or to its underlying integral type.
        metadata.Add("CanEditInProjectAtReadiness", NationalInstruments.Core.CodeReadiness.Release);
        // Each image entry is an XML string that declares utf-16. Its CachedImage element gives a
        // pack URI in the Uri attribute and wraps a second XML document in CDATA. That inner
        // document starts with a U+FEFF byte order mark, and it must never contain "]]>", because
        // that sequence would end the CDATA section early.
        metadata.Add("SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        // CreateNewSmallImage repeats SmallImage character for character, and CreateNewLargeImage
        // repeats LargeImage, so editing one picture leaves its copy as it was.
        metadata.Add("CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M6.578,15.926C4.041,15.926,0,12.579,0,8.611c0-3.402,1.003-4.63,1.82-5.605  C2.287,2.651,2.864,2.47,3.535,2.47c2.52,0,6.329,2.818,6.329,7.066c0,1.282-0.38,2.925-0.969,4.187  C8.511,14.546,7.7,15.926,6.578,15.926z M9.871,15.862c0.55-0.657,1.025-1.605,1.379-2.786c1.733-0.366,3.165-1.01,4.151-1.83  C14.403,13.559,12.349,15.287,9.871,15.862z M11.692,11.004c0.055-0.426,0.085-0.842,0.089-1.241c0-4.979-3.694-8.734-7.119-8.954  c1.042-0.48,2.184-0.734,3.344-0.734c2.106,0,4.093,0.812,5.597,2.286c1.49,1.46,2.34,3.408,2.397,5.49  C15.689,9.178,14.031,10.381,11.692,11.004z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        // Each ResourcePath entry repeats the Uri attribute of the image string just above it, as
        // a bare pack URI with no XML around it.
        metadata.Add("CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_16x16.xml");
        metadata.Add("CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,17.763c-0.877,7.963-7.598,14.167-15.784,14.222c2.396-0.18,4.311-3.44,5.342-7.148  C27.175,23.753,31.324,21.035,32,17.763 M20.326,18.779c0-10.146-11.297-17.184-16.627-12.986C2.134,7.659,0,10.189,0,17.02  c0,7.93,8.064,14.694,13.294,14.694C17.559,31.714,20.326,23.65,20.326,18.779 M16.009,0C12.121,0,8.558,1.389,5.787,3.696h0.009  c0.014-0.012,0.026-0.025,0.04-0.037c6.441-3.126,16.569,4.353,16.569,15.54c-0.012,1.075-0.128,2.235-0.338,3.404  c5.348-1.148,9.263-3.79,9.93-6.956C31.811,6.974,24.725,0,16.009,0z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_32x32.xml");
        // PaletteImage differs from the other pictures. It refers to a 40x40 resource, its inner
        // document has no XML declaration after the byte order mark, and its path uses a different
        // fill color.
        metadata.Add("PaletteImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml\"><![CDATA[\uFEFF<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"40\" Width=\"40\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF4C4C4C\" Data=\"F1 M32,23.298c-0.658,5.973-5.699,10.626-11.838,10.667c1.797-0.135,3.233-2.58,4.007-5.361   C28.381,27.791,31.493,25.752,32,23.298 M23.244,24.061c0-7.61-8.473-12.889-12.471-9.74c-1.174,1.4-2.774,3.297-2.774,8.42   c0,5.948,6.048,11.021,9.971,11.021C21.168,33.762,23.244,27.714,23.244,24.061 M20.006,9.976c-2.917,0-5.588,1.042-7.667,2.772   h0.007c0.011-0.009,0.02-0.019,0.03-0.028c4.831-2.345,12.427,3.265,12.427,11.656c-0.009,0.806-0.096,1.676-0.253,2.553   c4.011-0.861,6.948-2.843,7.448-5.217C31.858,15.206,26.543,9.976,20.006,9.976z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>");
        metadata.Add("PaletteImageResourcePath", "pack://application:,,,/NationalInstruments.SystemDesigner, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/SharedResourceCollections/Design/Images/Document/ResourceDocument_40x40.xml");
        metadata.Add("UserCreatable", true);
        // UserAddable is a UserAddableState enum value, while UserCreatable just above is a bool.
        metadata.Add("UserAddable", NationalInstruments.Shell.UserAddableState.Addable);
        metadata.Add("UserCreatableAtReadiness", NationalInstruments.Core.CodeReadiness.Release);
        // CreateNewCommandParent is added with a null value. Dictionary<string, object> accepts
        // null values, and TryGetValue reports true with a null result, so telling a stored null
        // from an absent key needs ContainsKey.
        metadata.Add("CreateNewCommandParent", null);
        metadata.Add("ProvidesOverlayHelp", true);
        metadata.Add("Localizable", false);
        metadata.Add("Targetable", true);
        metadata.Add("SingleThreaded", false);
        // This ExportTypeIdentity names a document type rather than the
        // ExportDocumentAndFileTypeKey contract used below. In this file, only this export and the
        // last two entries of si have an identity that differs from their ContractName.
        metadata.Add("ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.Design.SharedResourceCollectionDocumentType");

        // The finished dictionary is passed as the single Metadata value, so all 34 entries reach
        // CreateExportDefinition through that one pair.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey",
                    "Metadata", metadata,
                    "Accessors", 33554451))
        };
    }

    /// <summary>
    /// Exports a source file document with CreationPolicy.NonShared. Under MEF, every import then
    /// gets its own new instance, the opposite of the Shared schema and provider exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sa(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.Shell.SourceFileDocument",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
                    "Accessors", 33554453))
        };
    }

    /// <summary>
    /// Symbols export for the namespace whose schema sd declares. sb and sd pair up the same way rv
    /// and rx do.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554457))
        };
    }

    /// <summary>
    /// Schema export for a namespace that none of the symbols exports in this file names. It has
    /// the same SchemaVersion as sd and differs from it only in NamespaceName and Accessors.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/GResources/SystemModel",
                        "SchemaVersion", "4.7.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554458))
        };
    }

    /// <summary>
    /// Schema for the namespace used by sb, se, sf and sg. It is Shared, like the other schema
    /// exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/SharedResourceCollection/SystemModel",
                        "SchemaVersion", "4.7.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554460))
        };
    }

    /// <summary>
    /// Publishes a catalog item. Its item name and its kind name are both the kind that sf
    /// declares, and its access is set to CatalogAccessModifier.Published.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> se(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // Keys, Types and SerializedValues run in parallel: each outer array has one inner array,
        // and position n of each inner array gives one key, its type and its text. In order, these
        // are a string holding the model definition type, a string holding a file name with rz's
        // extension, and a bool written as "True", which bool.Parse accepts. MetadataErrorMessages
        // has one element, matching the one inner array.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.ICatalogItemExport",
                    "Metadata", StandardDictionaryGeneratorStub.j(
                        "ExpandedItemName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection",
                        "ExpandedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection",
                        "AccessModifier", NationalInstruments.SourceModel.CatalogAccessModifier.Published,
                        "ErrorMessage", null,
                        "Keys", new System.Collections.Generic.IEnumerable<string>[]{
                            new string[]{
                                "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.ModelDefinitionTypeLocalName",
                                "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.QualifiedNameString",
                                "{http://www.ni.com/SystemDesigner/SystemModel}SoftwareMetadata.AlwaysCreateProcess"}},
                        "Types", new System.Collections.Generic.IEnumerable<System.Type>[]{
                            new System.Type[]{ typeof(string), typeof(string), typeof(bool) }},
                        "SerializedValues", new System.Collections.Generic.IEnumerable<string>[]{
                            new string[]{ "SharedResourceCollection", "Resources.grsc", "True" }},
                        "MetadataErrorMessages", new string[]{ "" },
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.ICatalogItemExport"),
                    "Accessors", 33554461))
        };
    }

    /// <summary>
    /// Concrete kind for the collection. It derives from the same base kind as rw, and its pairs
    /// list IsAbstract first rather than third.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Kind",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "IsAbstract", false,
                        "FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResourceCollection",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModel}Process.Software",
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
                    "Accessors", 33554462))
        };
    }

    /// <summary>
    /// The only kind here marked abstract. Its base is a plain Process kind from another namespace,
    /// not the software process base that rw and sf use.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.Kind",
                    "Metadata", StandardDictionaryGeneratorStub.f(
                        "IsAbstract", true,
                        "FullyQualifiedKindName", "{http://www.ni.com/SharedResourceCollection/SystemModel}Process.SharedResource",
                        "FullyQualifiedBaseKindName", "{http://www.ni.com/SystemDesigner/SystemModelCore}Process",
                        "ErrorMessage", null,
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.Kind"),
                    "Accessors", 33554463))
        };
    }

    /// <summary>
    /// Registers a string resource provider whose ResourceDictionary value is the literal
    /// SharedResourceCollectionErrors. As in the symbols exports, its metadata has no
    /// CreationPolicy entry.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.CommonModel.IStringResourceProvider",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "ResourceDictionary", "SharedResourceCollectionErrors",
                        "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"),
                    "Accessors", 33554465))
        };
    }

    /// <summary>
    /// The only method that returns more than one definition: the collection type first, then two
    /// method exports. The two method exports differ only in ContractName and otherwise carry
    /// identical metadata and the same Accessors number. The array initializer fixes their order,
    /// so anything iterating the result sees them in this sequence.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> si(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The first entry is NonShared, so each import of the collection type gets a new instance.
        // The later two add a fourth outer pair, MembertType set to MemberTypes.Method, and their
        // XmlLocalName and XmlNamespace are parallel one-element arrays. Their ExportTypeIdentity
        // reads as a signature taking IElementCreateInfo, not a bare type name.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection",
                    "Metadata", StandardDictionaryGeneratorStub.d(
                        "ModelDefinitionType", "SharedResourceCollection",
                        "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
                    "Accessors", 33554467)),
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod",
                    "Metadata", StandardDictionaryGeneratorStub.h(
                        "XmlLocalName", new string[]{ "SharedResourceCollection" },
                        "XmlNamespace", new string[]{ "http://www.ni.com/SharedResourceCollection" },
                        "ModelDefinitionType", "SharedResourceCollection",
                        "EnableLinking", false,
                        "StaticBindingKeywords", new string[]{ "NationalInstruments.SharedResourceCollection.Moc" },
                        "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100663593)),
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.e(
                    "ContractName", "ExportDefinitionFactory",
                    "Metadata", StandardDictionaryGeneratorStub.h(
                        "XmlLocalName", new string[]{ "SharedResourceCollection" },
                        "XmlNamespace", new string[]{ "http://www.ni.com/SharedResourceCollection" },
                        "ModelDefinitionType", "SharedResourceCollection",
                        "EnableLinking", false,
                        "StaticBindingKeywords", new string[]{ "NationalInstruments.SharedResourceCollection.Moc" },
                        "ExportTypeIdentity", "NationalInstruments.SharedResourceCollections.SourceModel.SharedResourceCollection(NationalInstruments.SourceModel.IElementCreateInfo)",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.NonShared),
                    "MembertType", System.Reflection.MemberTypes.Method,
                    "Accessors", 100663593))
        };
    }

    /// <summary>
    /// Schema export with its own SchemaVersion for the namespace whose symbols sk exports.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // The schema is Shared, like every INamespaceSchema export in this file.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema",
                    "Metadata", StandardDictionaryGeneratorStub.e(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram",
                        "SchemaVersion", "5.0.0f0",
                        "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema",
                        "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared),
                    "Accessors", 33554473))
        };
    }

    /// <summary>
    /// Symbols export that pairs with sj's schema through the shared NamespaceName.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/MetaDiagram",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554474))
        };
    }

    /// <summary>
    /// sl and sp export symbols for one namespace and differ only in Accessors, so the container
    /// receives two definitions with the same contract and metadata.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554525))
        };
    }

    /// <summary>
    /// sm, sn and sq all name one namespace and differ only in their Accessors numbers.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554526))
        };
    }

    /// <summary>
    /// Same contract and metadata as sm; only the Accessors number differs.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554527))
        };
    }

    /// <summary>
    /// The only symbols export here for its namespace. It has the same shape as the others: two
    /// metadata pairs and a one-element array.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> so(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554528))
        };
    }

    /// <summary>
    /// Duplicates sl's contract and metadata under a different Accessors number.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554537))
        };
    }

    /// <summary>
    /// The third definition for the namespace that sm and sn also name.
    /// </summary>
    internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> sq(System.ComponentModel.Composition.Primitives.ComposablePartDefinition pd)
    {
        // As in every method here, each call allocates a new array and new dictionaries, so
        // changing a returned array affects only the array from that call.
        return new System.ComponentModel.Composition.Primitives.ExportDefinition[]{
            CachingStub0.CreateExportDefinition(
                pd,
                StandardDictionaryGeneratorStub.d(
                    "ContractName", "NationalInstruments.SourceModel.SymbolsExport",
                    "Metadata", StandardDictionaryGeneratorStub.c(
                        "NamespaceName", "http://www.ni.com/SystemDesigner/Common/SystemModel",
                        "ExportTypeIdentity", "NationalInstruments.SourceModel.SymbolsExport"),
                    "Accessors", 33554539))
        };
    }
}
