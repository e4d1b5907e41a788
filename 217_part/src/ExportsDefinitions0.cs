/*
 * Builds export definitions for one assembly's composable parts from literal data. Each internal
 * static method takes a ComposablePartDefinition and returns a new array of ExportDefinition
 * objects. Every definition comes from passing that part and a fresh dictionary to
 * CachingStub0.CreateExportDefinition. Each dictionary holds a ContractName, a nested Metadata
 * dictionary that always carries ExportTypeIdentity, and an Accessors integer; method and
 * nested-type exports also add a MembertType entry. The methods share no state and can be called
 * in any order. Several return two or three definitions for one part, either pairing a parser
 * contract with ExportDefinitionFactory under identical metadata or exporting one part under more
 * than one contract.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Shell;


/// <summary>
/// Creates the ExportDefinitions of this assembly's parts while loading assemblies,
/// directly instead of by reflection.
/// </summary>
static class ExportsDefinitions0
{
    /// <summary>
    /// Exports a view-model provider for the component document edit control. ExportsDefinition108
    /// builds the same contract for the distribution document edit control, so the two entries
    /// differ only in DiagramType and Accessors. The DiagramType string also serves as the
    /// BindsToKeywords value in ExportsDefinition87.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition1(ComposablePartDefinition part)
    {
        // PresentationTypes is stored as an empty string rather than left out, so code that reads
        // the key gets a value instead of finding no entry. The returned array is created anew on
        // every call, so callers never share it.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IProvideViewModels" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DiagramType", "NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl" }, { "PresentationTypes", "" }, { "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels" }
                        }
                    },
                    { "Accessors", 0x02000003 }
                })
        };
    }

    /// <summary>
    /// Exports a view-model factory selected by keywords. RequiredKeywords holds ProjectItem and
    /// BindsToKeywords holds ComponentDefinition. ExportsDefinition3 has the same shape with
    /// NameScopingEnvoy in place of ComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition2(ComposablePartDefinition part)
    {
        // Each keyword value is a one-element string array, not a bare string, matching the array
        // form that every keyword list in this class uses. A reader expecting an array would get a
        // string if this form were dropped.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IViewModelFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "RequiredKeywords", new string[]{"ProjectItem"}}, { "BindsToKeywords", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory" }
                        }
                    },
                    { "Accessors", 0x02000004 }
                })
        };
    }

    /// <summary>
    /// Second project-item view-model factory. It differs from ExportsDefinition2 only in its
    /// BindsToKeywords value and its Accessors, so both factories can exist side by side under one
    /// contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition3(ComposablePartDefinition part)
    {
        // NameScopingEnvoy is also the BindsToKeywords value in ExportsDefinition88, which
        // registers project-item info and file-support services for the same keyword.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IViewModelFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "RequiredKeywords", new string[]{"ProjectItem"}}, { "BindsToKeywords", new string[]{"NameScopingEnvoy"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IViewModelFactory" }
                        }
                    },
                    { "Accessors", 0x02000005 }
                })
        };
    }

    /// <summary>
    /// First of many IEnvoyServiceFactory exports. They all share the one contract and are told
    /// apart only by ProvidedInterface and by what they bind to, either model definition types or
    /// keywords.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition4(ComposablePartDefinition part)
    {
        // Binds by model definition type (ComponentDefinition) rather than by keyword.
        // ProvidedInterface names a single storage-path lookup service as a one-element array.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IFindEnvoyForStoragePathService"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000008 }
                })
        };
    }

    /// <summary>
    /// Exports a component information provider whose metadata holds nothing but its type identity,
    /// so there is no other value an importer could filter this export on.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition5(ComposablePartDefinition part)
    {
        // No CreationPolicy key is given. MEF treats an export without that key as
        // CreationPolicy.Any when it matches an import's required policy.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Compiler.IComponentInformationProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Compiler.IComponentInformationProvider" }
                        }
                    },
                    { "Accessors", 0x02000009 }
                })
        };
    }

    /// <summary>
    /// Exports a method, not a type, as an XML parser factory. The MembertType entry set to
    /// MemberTypes.Method is what marks it so; type exports in this class leave that key out.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition6(ComposablePartDefinition part)
    {
        // XmlLocalName (ComponentConfigurationReference) and the type named in ExportTypeIdentity
        // (ComponentConfigurationDirectReference) differ here. The identity uses the
        // Type(ParameterType) form that describes a method signature taking an IElementCreateInfo.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentConfigurationReference"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.ComponentConfigurationDirectReference(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x0600002C }
                })
        };
    }

    /// <summary>
    /// Parser factory method for ComponentConfigurationReferenceDependencySource elements, in the
    /// same XmlNamespace string that the other component parsers here use.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition7(ComposablePartDefinition part)
    {
        // Here the element name and the constructed type name match, unlike ExportsDefinition6.
        // XmlLocalName and XmlNamespace are both one-element arrays.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentConfigurationReferenceDependencySource"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.ComponentConfigurationReferenceDependencySource(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000046 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for duplicate handling of package references. It binds to the
    /// PackageInterfaceDefinition model type, the same target as ExportsDefinition11 and
    /// ExportsDefinition12.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition8(ComposablePartDefinition part)
    {
        // ProvidedInterface and BindsToModelDefinitionType each hold one entry. The service type
        // sits in the ComponentEditor namespace, while the factory contract sits in the shared
        // envoys namespace.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IPackageReferenceDuplicateSupport"}}, { "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200000C }
                })
        };
    }

    /// <summary>
    /// Parser factory method for the WeakDefaultComponentConfigurationReference element. It is one
    /// of three configuration-reference parsers in this class, with ExportsDefinition6 and
    /// ExportsDefinition7.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition9(ComposablePartDefinition part)
    {
        // The element name matches the type in ExportTypeIdentity. The Accessors value follows the
        // same pattern as the other method exports, which all carry MembertType.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"WeakDefaultComponentConfigurationReference"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.Restricted.ComponentEditor.SourceModel.WeakDefaultComponentConfigurationReference(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000063 }
                })
        };
    }

    /// <summary>
    /// Exports a component name provider under the linking contract. Its metadata holds only the
    /// type identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition10(ComposablePartDefinition part)
    {
        // No creation policy key and no binding metadata are given, so the export is told apart
        // from others only by its contract name.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Linking.IComponentNameProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Linking.IComponentNameProvider" }
                        }
                    },
                    { "Accessors", 0x0200000F }
                })
        };
    }

    /// <summary>
    /// Envoy service factory with two provided interfaces, both customizers of envoy-manager hints.
    /// They are listed as separate array elements rather than one comma-joined string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition11(ComposablePartDefinition part)
    {
        // Binds on two axes at once: the PackageInterfaceDefinition model type and the
        // EnvoyManager keyword. This is the only envoy export in this class that sets both
        // BindsToModelDefinitionType and BindsToKeywords.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IEnvoyManagerResolveHintsCustomizer","NationalInstruments.SourceModel.Envoys.IEnvoyManagerEnvoyIndexHintsCustomizer"}}, { "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}}, { "BindsToKeywords", new string[]{"EnvoyManager"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000010 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for hints shown when a resolve fails, bound to
    /// PackageInterfaceDefinition like ExportsDefinition8 and ExportsDefinition11.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition12(ComposablePartDefinition part)
    {
        // Only one provided interface and one model type are given. It sets neither ImmediateBind
        // nor MustSignalModelLoadedFromUIThread.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IResolveFailedHintService"}}, { "BindsToModelDefinitionType", new string[]{"PackageInterfaceDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000011 }
                })
        };
    }

    /// <summary>
    /// Returns two definitions for one factory method that builds the
    /// ComponentDefinitionContentReferenceRoot element. One is under the ExportDefinitionFactory
    /// contract and one under the XML parser contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition13(ComposablePartDefinition part)
    {
        // Both entries carry identical metadata and the same Accessors value, so they describe the
        // same method under two contracts. ModelDefinitionType uses the {namespace}LocalName form,
        // and ExportTypeIdentity names the generic Element(IElementCreateInfo) signature, not a
        // specific type.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot"}, { "StaticBindingKeywords", new string[]{"ComponentDefinitionContentReferenceRoot"}}, { "XmlLocalName", new string[]{"ComponentDefinitionContentReferenceRoot"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000084 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionContentReferenceRoot"}, { "StaticBindingKeywords", new string[]{"ComponentDefinitionContentReferenceRoot"}}, { "XmlLocalName", new string[]{"ComponentDefinitionContentReferenceRoot"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000084 }
                })
        };
    }

    /// <summary>
    /// Same two-contract pattern as ExportsDefinition13, for the
    /// ComponentDefinitionEnvoyHierarchyRoot element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition14(ComposablePartDefinition part)
    {
        // ExportDefinitionFactory comes first in this array, as in ExportsDefinition13. The later
        // paired methods list the parser contract first. The two metadata dictionaries are
        // identical, including StaticBindingKeywords.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot"}, { "StaticBindingKeywords", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}}, { "XmlLocalName", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x0600008A }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ModelDefinitionType", "{http://www.ni.com/GComponent.xsd}ComponentDefinitionEnvoyHierarchyRoot"}, { "StaticBindingKeywords", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}}, { "XmlLocalName", new string[]{"ComponentDefinitionEnvoyHierarchyRoot"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Element(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x0600008A }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for an icon layer provider. It binds to two model definition types,
    /// ComponentDefinition and SparseEnvoyManager.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition15(ComposablePartDefinition part)
    {
        // BindsToModelDefinitionType is a two-element array, so the service is offered for either
        // model type.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IIconLayerProvider"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition","SparseEnvoyManager"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000014 }
                })
        };
    }

    /// <summary>
    /// Binds the Component member content type to the Files distribution group for .gcomp files.
    /// The shared .gcomp extension links it to the document type in ExportsDefinition100.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition16(ComposablePartDefinition part)
    {
        // Component is the only content type here bound to the Files group alone. Conversion,
        // Eula, License, Palette and SupportFile each get a second binding to the OtherFiles
        // group. CreationPolicy.Shared means MEF reuses one instance for every import.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Component"}, { "FileExtension", ".gcomp"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000015 }
                })
        };
    }

    /// <summary>
    /// Group factory for FilesDistributionGroupViewModel, the GroupId that most member bindings in
    /// this class point to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition17(ComposablePartDefinition part)
    {
        // Its metadata has only GroupId beyond identity and policy. Bindings match it through the
        // same GroupId string, so renaming either string on one side alone breaks the pairing.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000016 }
                })
        };
    }

    /// <summary>
    /// Binds Conversion content with the .gconversion extension to the Files group.
    /// ExportsDefinition20 binds the same content type and extension to OtherFiles.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition19(ComposablePartDefinition part)
    {
        // The MemberContentTypeId value Conversion matches the DistributionMemberContentType
        // export in ExportsDefinition33.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Conversion"}, { "FileExtension", ".gconversion"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000018 }
                })
        };
    }

    /// <summary>
    /// OtherFiles counterpart of ExportsDefinition19. Only GroupId and Accessors differ between the
    /// two.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition20(ComposablePartDefinition part)
    {
        // OtherFilesDistributionGroupViewModel has its own group factory in ExportsDefinition86.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Conversion"}, { "FileExtension", ".gconversion"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000019 }
                })
        };
    }

    /// <summary>
    /// Group factory for DependenciesDistributionGroupViewModel. None of the member item group
    /// bindings in this class uses this GroupId.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition21(ComposablePartDefinition part)
    {
        // Shared creation policy, like the other group factories in this class,
        // ExportsDefinition17, 85 and 86.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "DependenciesDistributionGroupViewModel"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200001A }
                })
        };
    }

    /// <summary>
    /// Binds Eula content with the .rtf extension to the Files group. It pairs with
    /// ExportsDefinition23 for OtherFiles and ExportsDefinition34 for the content type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition22(ComposablePartDefinition part)
    {
        // The FileExtension includes its leading dot, as in every non-empty extension value in
        // this class.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Eula"}, { "FileExtension", ".rtf"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000023 }
                })
        };
    }

    /// <summary>
    /// OtherFiles counterpart of the Eula binding in ExportsDefinition22.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition23(ComposablePartDefinition part)
    {
        // Same MemberContentTypeId and FileExtension as ExportsDefinition22, so the two differ in
        // group alone.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Eula"}, { "FileExtension", ".rtf"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000024 }
                })
        };
    }

    /// <summary>
    /// Binds License content with the .lc extension to the Files group. The content type itself is
    /// exported in ExportsDefinition38.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition24(ComposablePartDefinition part)
    {
        // Pairs with ExportsDefinition25, which repeats everything except GroupId and Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "License"}, { "FileExtension", ".lc"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000027 }
                })
        };
    }

    /// <summary>
    /// OtherFiles counterpart of the License binding in ExportsDefinition24.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition25(ComposablePartDefinition part)
    {
        // MemberContentTypeId License and extension .lc stay the same across both License
        // bindings.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "MemberContentTypeId", "License"}, { "FileExtension", ".lc"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000028 }
                })
        };
    }

    /// <summary>
    /// Binds Palette content with the .pal extension to the Files group. The content type is
    /// exported in ExportsDefinition49.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition26(ComposablePartDefinition part)
    {
        // Pairs with ExportsDefinition27 for the OtherFiles group.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Palette"}, { "FileExtension", ".pal"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200002A }
                })
        };
    }

    /// <summary>
    /// OtherFiles counterpart of the Palette binding in ExportsDefinition26.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition27(ComposablePartDefinition part)
    {
        // Identical to ExportsDefinition26 apart from GroupId and Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "MemberContentTypeId", "Palette"}, { "FileExtension", ".pal"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200002B }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for a document alert pusher. It has no BindsTo entries of any kind, so
    /// nothing in its metadata narrows which model or keyword it applies to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition28(ComposablePartDefinition part)
    {
        // ExportsDefinition62 and ExportsDefinition68 share this shape: a single ProvidedInterface
        // and no binding keys.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Shell.IPushDocumentAlert"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200002C }
                })
        };
    }

    /// <summary>
    /// Exports a component subtype with Identifier Source and ComponentType Library.
    /// ExportsDefinition78 exports the same Identifier and ComponentType from another part.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition29(ComposablePartDefinition part)
    {
        // HideFromExplicitComponents is stored as a boxed bool false, not omitted. The
        // ComponentType value is an enum member, not a string.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "Source"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200003A }
                })
        };
    }

    /// <summary>
    /// Exports a property type under the ExposeExportedPropertySymbolsAttribute contract.
    /// ExportTypeIdentity names the concrete property type, not the contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition30(ComposablePartDefinition part)
    {
        // BindingKeyword is one comma-separated string: an attribute type name, a namespace
        // string, then an empty last field. ExportsDefinition45 and ExportsDefinition46 fill that
        // last field with output-type keywords. AssemblyQualifiedTypeName is a one-element array.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.DisabledPackageReferencesProperty, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DisabledPackageReferencesProperty" }
                        }
                    },
                    { "Accessors", 0x0200003C }
                })
        };
    }

    /// <summary>
    /// Envoy initializer bound to DistributionDefinition. ExportsDefinition53, 60 and 77 give the
    /// same interface for ComponentDefinition, BuildSpecification and
    /// ReferencedComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition31(ComposablePartDefinition part)
    {
        // Binding goes by model definition type, with no ImmediateBind flag.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}}, { "BindsToModelDefinitionType", new string[]{"DistributionDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200003F }
                })
        };
    }

    /// <summary>
    /// Declares the Component distribution member content type. Its MemberContentTypeId is the key
    /// that the group binding in ExportsDefinition16 refers to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition32(ComposablePartDefinition part)
    {
        // Shared creation policy, as in all six content-type exports (Component, Conversion, Eula,
        // License, Palette, SupportFile).
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "Component"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000044 }
                })
        };
    }

    /// <summary>
    /// Declares the Conversion content type referenced by ExportsDefinition19 and
    /// ExportsDefinition20.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition33(ComposablePartDefinition part)
    {
        // Only MemberContentTypeId separates this from the other content-type exports.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "Conversion"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000045 }
                })
        };
    }

    /// <summary>
    /// Declares the Eula content type referenced by ExportsDefinition22 and ExportsDefinition23.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition34(ComposablePartDefinition part)
    {
        // Same metadata shape as the other content types; only MemberContentTypeId and Accessors
        // vary.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "Eula"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000048 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for BuildOutput elements. The element and type names match.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition35(ComposablePartDefinition part)
    {
        // The identity string names a constructor-like signature taking IElementCreateInfo.
        // MembertType marks the export as a method.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"BuildOutput"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildOutput(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000214 }
                })
        };
    }

    /// <summary>
    /// Declares the Directory distribution output type. Its OutputTypeIdentifier,
    /// DistributionOutputType:Directory, is also the BindsToKeywords value of the content provider
    /// in ExportsDefinition84.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition36(ComposablePartDefinition part)
    {
        // RelativeImportance 0.1 is the lowest of the four output types here (Package 0.2, Package
        // Installer 0.3, OPackage 0.5). This export carries no BindingKeyword or
        // AssemblyQualifiedTypeName.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Directory"}, { "OutputTypeIdentifier", "DistributionOutputType:Directory"}, { "CommandLineBuilderName", "directory"}, { "BindingKeywords", new string[]{"DistributionOutputType:Directory"}}, { "RelativeImportance", 0.1d}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x0200004C }
                })
        };
    }

    /// <summary>
    /// Parser factory method for DistributionOutput elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition37(ComposablePartDefinition part)
    {
        // Element name and identity type name match; XmlNamespace is the same string as the other
        // component parsers.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionOutput"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionOutput(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000226 }
                })
        };
    }

    /// <summary>
    /// Declares the License content type referenced by ExportsDefinition24 and ExportsDefinition25.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition38(ComposablePartDefinition part)
    {
        // Shared policy and one identifying string, like the other content-type exports.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "License"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000059 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for the NativeApplicationOutputTypeProperties element.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition39(ComposablePartDefinition part)
    {
        // XmlLocalName and the type in ExportTypeIdentity
        // (NativeApplicationComponentSubtypeProperties) differ here, so the element name written
        // in files is the XmlLocalName value, not the type name.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"NativeApplicationOutputTypeProperties"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.NativeApplicationComponentSubtypeProperties(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000273 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for ComponentDependencyContent elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition40(ComposablePartDefinition part)
    {
        // Same single-entry parser shape as ExportsDefinition35 and ExportsDefinition37.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentDependencyContent"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x0600028F }
                })
        };
    }

    /// <summary>
    /// Envoy service factory bound to BuildSpecification that asks for immediate binding and for
    /// the model-loaded signal to come from the UI thread.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition41(ComposablePartDefinition part)
    {
        // The first ProvidedInterface element joins six type names with commas in one string, and
        // the second element names IBindOnLoadedService alone. ImmediateBind and
        // MustSignalModelLoadedFromUIThread are one-element bool arrays.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ComponentDependencyTargetExportService,NationalInstruments.SourceModel.IDependencyTargetExport,NationalInstruments.SourceModel.SimpleDependencyExportService,NationalInstruments.SourceModel.Envoys.DependencyTargetExportService,NationalInstruments.SourceModel.Envoys.TransactionStateChangedEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}}, { "BindsToModelDefinitionType", new string[]{"BuildSpecification"}}, { "ImmediateBind", new bool[]{true}}, { "MustSignalModelLoadedFromUIThread", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000062 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory that initializes component-type envoy keywords. It binds by the
    /// ComponentDefinition keyword, whereas ExportsDefinition43 binds to ComponentDefinition as a
    /// model type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition42(ComposablePartDefinition part)
    {
        // Keyword binding and model-type binding use different metadata keys, so the same name
        // string can serve either role.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IComponentTypeEnvoyKeywordsInitializer"}}, { "BindsToKeywords", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000065 }
                })
        };
    }

    /// <summary>
    /// Document-lock envoy service for ComponentDefinition. ExportsDefinition50 and
    /// ExportsDefinition82 provide the same interface for ReferencedComponentDefinition and
    /// DistributionDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition43(ComposablePartDefinition part)
    {
        // One provided interface and one model type, with no immediate-bind flags.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000067 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for component configurations with immediate, UI-thread-signalled
    /// binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition44(ComposablePartDefinition part)
    {
        // BindsToModelDefinitionType uses the namespace-qualified
        // {namespace}ComponentConfiguration form rather than a bare name. The first
        // ProvidedInterface element joins two names with a comma.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IComponentConfigurationDependencyTargetExport,NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}}, { "BindsToModelDefinitionType", new string[]{"{http://www.ni.com/GComponent.xsd}ComponentConfiguration"}}, { "ImmediateBind", new bool[]{true}}, { "MustSignalModelLoadedFromUIThread", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000070 }
                })
        };
    }

    /// <summary>
    /// Returns three definitions. The first two export the Package output type under the
    /// IDistributionOutputType contract and its own type's ExposeExportedPropertySymbolsAttribute
    /// contract. The third exports the shared base type under the same attribute contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition45(ComposablePartDefinition part)
    {
        // The first two metadata dictionaries are identical apart from ExportTypeIdentity and
        // share Accessors 0x02000075. The third carries only BindingKeyword,
        // AssemblyQualifiedTypeName and identity, and its BindingKeyword lists both NiPackage and
        // NiPackageInstaller as the last fields.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Package"}, { "OutputTypeIdentifier", "DistributionOutputType:NiPackage"}, { "CommandLineBuilderName", "nipackage"}, { "BindingKeywords", new string[]{"DistributionOutputType:NiPackage"}}, { "RelativeImportance", 0.2d}, { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x02000075 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Package"}, { "OutputTypeIdentifier", "DistributionOutputType:NiPackage"}, { "CommandLineBuilderName", "nipackage"}, { "BindingKeywords", new string[]{"DistributionOutputType:NiPackage"}}, { "RelativeImportance", 0.2d}, { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x02000075 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage,DistributionOutputType:NiPackageInstaller"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase" }
                        }
                    },
                    { "Accessors", 0x02000077 }
                })
        };
    }

    /// <summary>
    /// Same three-entry layout as ExportsDefinition45 for the Package Installer output type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition46(ComposablePartDefinition part)
    {
        // The third entry is identical to the third entry of ExportsDefinition45, down to
        // Accessors 0x02000077, so both parts export the same base-type definition.
        // RelativeImportance here is 0.3.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Package Installer"}, { "OutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller"}, { "CommandLineBuilderName", "nipackageinstaller"}, { "BindingKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}}, { "RelativeImportance", 0.3d}, { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackageInstaller"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x02000079 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Package Installer"}, { "OutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller"}, { "CommandLineBuilderName", "nipackageinstaller"}, { "BindingKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}}, { "RelativeImportance", 0.3d}, { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackageInstaller"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageInstallerDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x02000079 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.ExposeExportedPropertySymbolsAttribute" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindingKeyword", new string[]{"NationalInstruments.SourceModel.ExposeAttachedPropertiesAttribute,http://www.ni.com/GComponent.xsd,DistributionOutputType:NiPackage,DistributionOutputType:NiPackageInstaller"}}, { "AssemblyQualifiedTypeName", new string[]{"NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase, NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.VelleviaPackageDistributionOutputTypeBase" }
                        }
                    },
                    { "Accessors", 0x02000077 }
                })
        };
    }

    /// <summary>
    /// Declares the OPackage output type with a single entry and no property-symbol exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition47(ComposablePartDefinition part)
    {
        // RelativeImportance 0.5 is the highest of the four output types. Its OutputTypeIdentifier
        // is the BindsToKeywords value of the content provider in ExportsDefinition92.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "OPackage"}, { "OutputTypeIdentifier", "DistributionOutputType:OPackage"}, { "CommandLineBuilderName", "opackage"}, { "BindingKeywords", new string[]{"DistributionOutputType:OPackage"}}, { "RelativeImportance", 0.5d}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IDistributionOutputType" }
                        }
                    },
                    { "Accessors", 0x0200007B }
                })
        };
    }

    /// <summary>
    /// Palette loader with PaletteIdentifier PaletteEditorResources and a Shared policy.
    /// ExportsDefinition95 and ExportsDefinition98 export loaders for PaletteEditor without a
    /// policy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition48(ComposablePartDefinition part)
    {
        // Loaders are told apart by the PaletteIdentifier string alone.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.IPaletteLoader" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "PaletteIdentifier", "PaletteEditorResources"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200007F }
                })
        };
    }

    /// <summary>
    /// Declares the Palette content type referenced by ExportsDefinition26 and ExportsDefinition27.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition49(ComposablePartDefinition part)
    {
        // Same shape as the other five content-type exports.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "Palette"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000082 }
                })
        };
    }

    /// <summary>
    /// Document-lock service for ReferencedComponentDefinition, matching ExportsDefinition43 for
    /// ComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition50(ComposablePartDefinition part)
    {
        // Differs from ExportsDefinition43 only in model type and Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument"}}, { "BindsToModelDefinitionType", new string[]{"ReferencedComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000083 }
                })
        };
    }

    /// <summary>
    /// Envoy accessibility provider, exported with a Shared policy so MEF hands every importer the
    /// same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition51(ComposablePartDefinition part)
    {
        // No binding metadata is given; only identity and policy appear.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.SourceModel.IEnvoyAccessibilityProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.SourceModel.IEnvoyAccessibilityProvider" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000086 }
                })
        };
    }

    /// <summary>
    /// Declares the SupportFile content type. Its group bindings in ExportsDefinition96 and
    /// ExportsDefinition97 use an empty FileExtension.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition52(ComposablePartDefinition part)
    {
        // Same shape as the other content types.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "MemberContentTypeId", "SupportFile"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentType" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000087 }
                })
        };
    }

    /// <summary>
    /// Envoy initializer for ComponentDefinition, one of four IInitializeEnvoy exports that differ
    /// only in model type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition53(ComposablePartDefinition part)
    {
        // The BindsToModelDefinitionType array has one element.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200008B }
                })
        };
    }

    /// <summary>
    /// Owning-component information provider whose metadata holds only its type identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition54(ComposablePartDefinition part)
    {
        // No policy or binding keys are given.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IOwningComponentInformationProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IOwningComponentInformationProvider" }
                        }
                    },
                    { "Accessors", 0x0200008E }
                })
        };
    }

    /// <summary>
    /// Exports the Application subtype under both IComponentSubtype and its own
    /// ApplicationComponentSubtype contract. The two entries share Accessors 0x02000092 and every
    /// metadata value except ExportTypeIdentity. The Identifier Application is also the
    /// JobTypeIdentifier of the build-queue job factory in ExportsDefinition136.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition55(ComposablePartDefinition part)
    {
        // ComponentType.Application sets this subtype apart from the Library subtypes
        // "Source" and "G Library".
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "Application"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Application}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000092 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "Application"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Application}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ApplicationComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000092 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for component edit notifications, bound to ComponentDefinition with
    /// immediate binding and UI-thread load signalling.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition56(ComposablePartDefinition part)
    {
        // The first ProvidedInterface element joins the service type with EnvoyService, and the
        // second names IBindOnLoadedService, the same layout ExportsDefinition41 and
        // ExportsDefinition44 use.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ComponentEditNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition"}}, { "ImmediateBind", new bool[]{true}}, { "MustSignalModelLoadedFromUIThread", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000099 }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for BuildSpecificationReferenceDefinition elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition57(ComposablePartDefinition part)
    {
        // ModelDefinitionType BuildSpecificationReference differs from the element name
        // BuildSpecificationReferenceDefinition. Both entries carry identical metadata and
        // Accessors 0x06000423.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"BuildSpecificationReferenceDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BuildSpecificationReference"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000423 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"BuildSpecificationReferenceDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BuildSpecificationReference"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationReferenceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000423 }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for ComponentDefinition elements, the model type
    /// that many envoy services in this class bind to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition58(ComposablePartDefinition part)
    {
        // StaticBindingKeywords holds one keyword string distinct from the model type name. The
        // parser entry comes first, unlike ExportsDefinition13 and ExportsDefinition14.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "ComponentDefinition"}, { "StaticBindingKeywords", new string[]{"NationalInstruments.Component.Moc"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000441 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "ComponentDefinition"}, { "StaticBindingKeywords", new string[]{"NationalInstruments.Component.Moc"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000441 }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for BuildSpecificationDefinition elements, whose
    /// model type BuildSpecification is the target of ExportsDefinition41 and ExportsDefinition60.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition59(ComposablePartDefinition part)
    {
        // EnableLinking is set to false explicitly; no other parser here sets it.
        // StaticBindingKeywords BuildSpecification matches the BindsToKeywords value in
        // ExportsDefinition126.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"BuildSpecificationDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BuildSpecification"}, { "StaticBindingKeywords", new string[]{"BuildSpecification"}}, { "EnableLinking", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000497 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"BuildSpecificationDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BuildSpecification"}, { "StaticBindingKeywords", new string[]{"BuildSpecification"}}, { "EnableLinking", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.BuildSpecificationDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000497 }
                })
        };
    }

    /// <summary>
    /// Envoy initializer for BuildSpecification, the model type declared by ExportsDefinition59.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition60(ComposablePartDefinition part)
    {
        // Same shape as the other IInitializeEnvoy exports.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}}, { "BindsToModelDefinitionType", new string[]{"BuildSpecification"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000A2 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for ComponentConfiguration elements; ExportsDefinition44 binds an
    /// envoy service to the namespace-qualified form of the same name.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition61(ComposablePartDefinition part)
    {
        // A single entry, with no ExportDefinitionFactory companion and no ModelDefinitionType.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentConfiguration"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentConfiguration(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060004DA }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for merge-script data with no binding keys. ExportsDefinition68 has
    /// identical metadata from another part.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition62(ComposablePartDefinition part)
    {
        // The two merge-script exports differ only in Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000A6 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for ComponentItemProperties elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition63(ComposablePartDefinition part)
    {
        // Element and type names match.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ComponentItemProperties"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentItemProperties(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060005A4 }
                })
        };
    }

    /// <summary>
    /// Namespace schema export for the same XmlNamespace string that the component parsers here
    /// use, with a Shared policy.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition64(ComposablePartDefinition part)
    {
        // NamespaceName is a verbatim string literal, and SchemaVersion is kept as a string, not
        // parsed.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.DynamicProperties.INamespaceSchema" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "NamespaceName", @"http://www.ni.com/GComponent.xsd"}, { "SchemaVersion", "6.2.0f0"}, { "ExportTypeIdentity", "NationalInstruments.DynamicProperties.INamespaceSchema" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020000AC }
                })
        };
    }

    /// <summary>
    /// Envoy service for overriding the add-parent of file types, bound to ProjectSettings.
    /// ExportsDefinition137 also binds to ProjectSettings.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition65(ComposablePartDefinition part)
    {
        // One interface, one model type, no immediate-bind flag.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IOverrideFileTypeAddParent"}}, { "BindsToModelDefinitionType", new string[]{"ProjectSettings"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000CC }
                })
        };
    }

    /// <summary>
    /// Project initialization export with Weight 0.1f. ExportsDefinition79 and ExportsDefinition139
    /// use the same weight, and ExportsDefinition80 uses 1f.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition66(ComposablePartDefinition part)
    {
        // The f suffix stores Weight as a float. All four IProjectInitialization weights here are
        // floats, while most other Weight values in this class are doubles.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 0.1f}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" }
                        }
                    },
                    { "Accessors", 0x020000CD }
                })
        };
    }

    /// <summary>
    /// Parser factory method for DistributionDependencyContent elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition67(ComposablePartDefinition part)
    {
        // Element and type names match.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionDependencyContent"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060006A5 }
                })
        };
    }

    /// <summary>
    /// Merge-script envoy service identical in metadata to ExportsDefinition62.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition68(ComposablePartDefinition part)
    {
        // Only Accessors sets it apart.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IProvideMergeScriptData"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000CF }
                })
        };
    }

    /// <summary>
    /// Project-item info service for DistributionDefinition models.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition69(ComposablePartDefinition part)
    {
        // It binds by model type; ExportsDefinition88 gives the same interface by keyword for
        // NameScopingEnvoy.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo"}}, { "BindsToModelDefinitionType", new string[]{"DistributionDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000D0 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for GllConfiguration elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition70(ComposablePartDefinition part)
    {
        // Element and type names match.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"GllConfiguration"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.GllConfiguration(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060006D5 }
                })
        };
    }

    /// <summary>
    /// Exports the G Library subtype under IComponentSubtype and its own GLibraryComponentSubtype
    /// contract. The Identifier matches the JobTypeIdentifier of ExportsDefinition145.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition71(ComposablePartDefinition part)
    {
        // Both entries share Accessors 0x020000D6 and all metadata except ExportTypeIdentity;
        // ComponentType is Library, as for the Source subtypes.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "G Library"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020000D6 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.GLibraryComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "G Library"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.GLibraryComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020000D6 }
                })
        };
    }

    /// <summary>
    /// Storage type export for generic project and package references.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition72(ComposablePartDefinition part)
    {
        // SmallImage and LargeImage are stored as null, not empty strings, and Weight is a float
        // 0f. UniqueId is a fixed string, so changing it changes the storage type's identity.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IStorageType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "UniqueId", "55045807-9584-4DF6-AF9D-5C28DB013BD7"}, { "Scheme", "ref"}, { "Name", @"Generic project/package reference storage type"}, { "SmallImage", null}, { "LargeImage", null}, { "Weight", 0f}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IStorageType" }
                        }
                    },
                    { "Accessors", 0x020000D9 }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for DistributionDefinition elements, the model type
    /// behind the document type in ExportsDefinition106.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition73(ComposablePartDefinition part)
    {
        // Both entries share Accessors 0x06000713 and identical metadata, including
        // ModelDefinitionType DistributionDefinition.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "DistributionDefinition"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000713 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "DistributionDefinition"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000713 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for DistributionMemberDependencySource elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition74(ComposablePartDefinition part)
    {
        // Element and type names match.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionMemberDependencySource"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06000770 }
                })
        };
    }

    /// <summary>
    /// Package locator export with identity-only metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition75(ComposablePartDefinition part)
    {
        // No policy or binding keys are given.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IPackageLocator" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IPackageLocator" }
                        }
                    },
                    { "Accessors", 0x020000E2 }
                })
        };
    }

    /// <summary>
    /// Package upgrade manager export with identity-only metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition76(ComposablePartDefinition part)
    {
        // No policy or binding keys are given.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IPackageUpgradeManager" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IPackageUpgradeManager" }
                        }
                    },
                    { "Accessors", 0x020000E3 }
                })
        };
    }

    /// <summary>
    /// Envoy initializer for ReferencedComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition77(ComposablePartDefinition part)
    {
        // Completes the four IInitializeEnvoy exports, which differ only in model type and
        // Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"}}, { "BindsToModelDefinitionType", new string[]{"ReferencedComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000E4 }
                })
        };
    }

    /// <summary>
    /// Exports the Source subtype under IComponentSubtype and SourceLibraryComponentSubtype.
    /// ExportsDefinition29 also exports Identifier Source with ComponentType Library under
    /// IComponentSubtype alone.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition78(ComposablePartDefinition part)
    {
        // The JobTypeIdentifier Source in ExportsDefinition144 matches this Identifier. Both
        // entries share Accessors 0x020000E6.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "Source"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.IComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020000E6 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.SourceLibraryComponentSubtype" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Identifier", "Source"}, { "ComponentType", NationalInstruments.MocCommon.Components.SourceModel.ComponentType.Library}, { "HideFromExplicitComponents", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.SourceLibraryComponentSubtype" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020000E6 }
                })
        };
    }

    /// <summary>
    /// Project initialization with Weight 0.1f, equal to ExportsDefinition66 and
    /// ExportsDefinition139.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition79(ComposablePartDefinition part)
    {
        // Equal weights give no ordering between these three exports through metadata.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 0.1f}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" }
                        }
                    },
                    { "Accessors", 0x020000E8 }
                })
        };
    }

    /// <summary>
    /// Project initialization with Weight 1f, the largest IProjectInitialization weight in this
    /// class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition80(ComposablePartDefinition part)
    {
        // Weight is a float, like the other initialization weights here.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 1f}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" }
                        }
                    },
                    { "Accessors", 0x020000E9 }
                })
        };
    }

    /// <summary>
    /// Envoy service for loading external package file types.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition81(ComposablePartDefinition part)
    {
        // BindsToModelDefinitionType here is a full dotted type name, unlike the bare or
        // {namespace}-qualified model names elsewhere.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.SourceModel.IPackageExternalFileTypeLoader"}}, { "BindsToModelDefinitionType", new string[]{"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000EE }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for DistributionDefinition that provides document locking and a build
    /// monitor.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition82(ComposablePartDefinition part)
    {
        // ILockDocument appears twice: as its own element and again inside the comma-joined second
        // element, next to DistributionBuildMonitorService and EnvoyService.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.ILockDocument","NationalInstruments.ComponentEditor.PackageBuilder.DistributionBuildMonitorService,NationalInstruments.SourceModel.Envoys.ILockDocument,NationalInstruments.SourceModel.Envoys.EnvoyService"}}, { "BindsToModelDefinitionType", new string[]{"DistributionDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000F1 }
                })
        };
    }

    /// <summary>
    /// Envoy service that retrieves the owning package, bound by the FileReference keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition83(ComposablePartDefinition part)
    {
        // Binds by keyword only, with no model type.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.PackageManagement.SourceModel.IOwningPackageRetrievalService"}}, { "BindsToKeywords", new string[]{"FileReference"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020000FA }
                })
        };
    }

    /// <summary>
    /// Content provider for the Directory output type. Its BuildQueueJobIdentifier
    /// Distribution:Directory matches the JobTypeIdentifier of the job factory in
    /// ExportsDefinition140.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition84(ComposablePartDefinition part)
    {
        // DistributionOutputTypeIdentifier and the single BindsToKeywords value are the same
        // string, the OutputTypeIdentifier of ExportsDefinition36.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:Directory"}, { "BuildQueueJobIdentifier", "Distribution:Directory"}, { "BuildQueueJobDisplayName", "Directory"}, { "BindsToKeywords", new string[]{"DistributionOutputType:Directory"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" }
                        }
                    },
                    { "Accessors", 0x02000129 }
                })
        };
    }

    /// <summary>
    /// Group factory for InformationDistributionGroupViewModel.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition85(ComposablePartDefinition part)
    {
        // Shared policy; no member binding in this class targets this GroupId.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "InformationDistributionGroupViewModel"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200012D }
                })
        };
    }

    /// <summary>
    /// Group factory for OtherFilesDistributionGroupViewModel, the second GroupId used by member
    /// bindings here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition86(ComposablePartDefinition part)
    {
        // Shared policy, matching the other group factories.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionGroupFactory" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000156 }
                })
        };
    }

    /// <summary>
    /// Command content bound to the component document edit control by keyword. The keyword is the
    /// same string used as DiagramType in ExportsDefinition1.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition87(ComposablePartDefinition part)
    {
        // Only BindsToKeywords narrows where this content applies.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindsToKeywords", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x02000158 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory offering project-item info and file support for the NameScopingEnvoy
    /// keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition88(ComposablePartDefinition part)
    {
        // The two interfaces are separate array elements, not a comma-joined string.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ProjectExplorer.IProjectItemInfo","NationalInstruments.ProjectExplorer.IProjectItemFileSupport"}}, { "BindsToKeywords", new string[]{"NameScopingEnvoy"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200017A }
                })
        };
    }

    /// <summary>
    /// Exports the Package content provider under both IPushCommandContent and
    /// IDistributionOutputTypeContentProvider, with identical metadata except ExportTypeIdentity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition89(ComposablePartDefinition part)
    {
        // BuildQueueJobIdentifier Distribution:NiPackagePartial matches the job factory in
        // ExportsDefinition142, and BindsToKeywords matches the Package OutputTypeIdentifier in
        // ExportsDefinition45.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackage"}, { "BuildQueueJobIdentifier", "Distribution:NiPackagePartial"}, { "BuildQueueJobDisplayName", "Package"}, { "BindsToKeywords", new string[]{"DistributionOutputType:NiPackage"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x0200017E }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackage"}, { "BuildQueueJobIdentifier", "Distribution:NiPackagePartial"}, { "BuildQueueJobDisplayName", "Package"}, { "BindsToKeywords", new string[]{"DistributionOutputType:NiPackage"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" }
                        }
                    },
                    { "Accessors", 0x0200017E }
                })
        };
    }

    /// <summary>
    /// Command content bound to both the NiPackage and NiPackageInstaller output-type keywords.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition90(ComposablePartDefinition part)
    {
        // The two-element BindsToKeywords array lets one export serve both package output types.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindsToKeywords", new string[]{"DistributionOutputType:NiPackage","DistributionOutputType:NiPackageInstaller"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x0200017F }
                })
        };
    }

    /// <summary>
    /// Package Installer counterpart of ExportsDefinition89, exported under the same two contracts.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition91(ComposablePartDefinition part)
    {
        // BuildQueueJobIdentifier Distribution:NiPackageInstaller matches ExportsDefinition143.
        // The display name Package Installer equals the output type Name in ExportsDefinition46.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller"}, { "BuildQueueJobIdentifier", "Distribution:NiPackageInstaller"}, { "BuildQueueJobDisplayName", "Package Installer"}, { "BindsToKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x02000180 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:NiPackageInstaller"}, { "BuildQueueJobIdentifier", "Distribution:NiPackageInstaller"}, { "BuildQueueJobDisplayName", "Package Installer"}, { "BindsToKeywords", new string[]{"DistributionOutputType:NiPackageInstaller"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" }
                        }
                    },
                    { "Accessors", 0x02000180 }
                })
        };
    }

    /// <summary>
    /// Content provider for the OPackage output type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition92(ComposablePartDefinition part)
    {
        // BuildQueueJobIdentifier is null here, unlike the other three content providers, whose
        // identifiers each match a build-queue job factory export in this class.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DistributionOutputTypeIdentifier", "DistributionOutputType:OPackage"}, { "BuildQueueJobIdentifier", null}, { "BuildQueueJobDisplayName", "OPackage"}, { "BindsToKeywords", new string[]{"DistributionOutputType:OPackage"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.IDistributionOutputTypeContentProvider" }
                        }
                    },
                    { "Accessors", 0x02000181 }
                })
        };
    }

    /// <summary>
    /// Command content bound to the project edit control by keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition93(ComposablePartDefinition part)
    {
        // A single keyword, the full type name of the control.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "BindsToKeywords", new string[]{"NationalInstruments.ProjectExplorer.Design.ProjectEditControl"}}, { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x02000186 }
                })
        };
    }

    /// <summary>
    /// Project document view export ordered by Weight and named by Identifier.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition94(ComposablePartDefinition part)
    {
        // Weight 0d is a double zero. Identifier holds the full type name of the
        // reference-management control.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Design.IPushProjectDocumentView" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 0d}, { "Identifier", "NationalInstruments.ComponentEditor.Design.PackageReferenceManagementControl"}, { "ExportTypeIdentity", "NationalInstruments.Design.IPushProjectDocumentView" }
                        }
                    },
                    { "Accessors", 0x02000187 }
                })
        };
    }

    /// <summary>
    /// Palette loader for PaletteEditor with no creation policy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition95(ComposablePartDefinition part)
    {
        // ExportsDefinition98 carries identical metadata, so both loaders share one
        // PaletteIdentifier.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.IPaletteLoader" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "PaletteIdentifier", "PaletteEditor"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader" }
                        }
                    },
                    { "Accessors", 0x0200018A }
                })
        };
    }

    /// <summary>
    /// Binds SupportFile content to the Files group with an empty FileExtension.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition96(ComposablePartDefinition part)
    {
        // An empty FileExtension, instead of a dotted extension, sets the SupportFile bindings
        // apart from all other member bindings here.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "FilesDistributionGroupViewModel"}, { "MemberContentTypeId", "SupportFile"}, { "FileExtension", ""}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200019C }
                })
        };
    }

    /// <summary>
    /// OtherFiles counterpart of the SupportFile binding in ExportsDefinition96.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition97(ComposablePartDefinition part)
    {
        // Also uses an empty FileExtension.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "GroupId", "OtherFilesDistributionGroupViewModel"}, { "MemberContentTypeId", "SupportFile"}, { "FileExtension", ""}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionMemberItemGroupBinding" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200019D }
                })
        };
    }

    /// <summary>
    /// Second PaletteEditor loader, identical in metadata to ExportsDefinition95.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition98(ComposablePartDefinition part)
    {
        // Only Accessors differs from ExportsDefinition95.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.IPaletteLoader" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "PaletteIdentifier", "PaletteEditor"}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader" }
                        }
                    },
                    { "Accessors", 0x020001A3 }
                })
        };
    }

    /// <summary>
    /// Project creation participant with identity-only metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition99(ComposablePartDefinition part)
    {
        // No policy or ordering keys are given.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IProjectCreationParticipant" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.IProjectCreationParticipant" }
                        }
                    },
                    { "Accessors", 0x020001AB }
                })
        };
    }

    /// <summary>
    /// Document and file type for the .gcomp component document, whose ModelDefinitionType
    /// ComponentDefinition ties it to the parser in ExportsDefinition58.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition100(ComposablePartDefinition part)
    {
        // Of the five document types here, only this one sets UserAddable to Addable and sets
        // RequiresItemFolder. FileDescription "{0} for {1}" is a two-placeholder format string.
        // UserCreatable is false, and all image keys are empty strings or null.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Application/Library"}, { "MenuName", "Application/Library"}, { "ModelDefinitionType", "ComponentDefinition"}, { "RelativeImportance", 0.498d}, { "FileAssociationIcon", @"Icons\NationalInstruments.Component.ico"}, { "FileExtension", ".gcomp"}, { "FileExtensionName", ""}, { "FileDescription", "{0} for {1}"}, { "DynamicFileTypeSupport", false}, { "DefaultFileName", "Component"}, { "Zipped", false}, { "RegistersFileExtension", true}, { "RegisterAsDefaultEditor", true}, { "CommandLineArguments", "openDocument {0}"}, { "AutoCreatesProject", false}, { "CanEditInProject", true}, { "CanEditInProjectAtReadiness", CodeReadiness.Development}, { "SmallImage", ""}, { "LargeImage", ""}, { "CreateNewSmallImage", ""}, { "CreateNewSmallImageResourcePath", null}, { "CreateNewLargeImage", ""}, { "CreateNewLargeImageResourcePath", null}, { "PaletteImage", ""}, { "PaletteImageResourcePath", null}, { "UserCreatable", false}, { "UserAddable", UserAddableState.Addable}, { "UserCreatableAtReadiness", CodeReadiness.Development}, { "CreateNewCommandParent", null}, { "ProvidesOverlayHelp", false}, { "Localizable", false}, { "Targetable", true}, { "SingleThreaded", false}, { "RequiresItemFolder", true}, { "CreationDisallowedForModelDefinitionTypes", new string[]{"ComponentDefinition"}}, { "IsEnvoyManagerContainer", true}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.ComponentDocumentType" }
                        }
                    },
                    { "Accessors", 0x020001AC }
                })
        };
    }

    /// <summary>
    /// Project-item envoy service for ComponentDefinition and ReferencedComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition101(ComposablePartDefinition part)
    {
        // Its single ProvidedInterface element joins ten type names with commas, starting with
        // ComponentProjectItemInfoService and ending with EnvoyService.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.ComponentEditor.Design.ComponentProjectItemInfoService,NationalInstruments.ProjectExplorer.IProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems,NationalInstruments.ProjectExplorer.IProjectItemContainerInfo,NationalInstruments.ProjectExplorer.ProjectItemContainerInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoSourceFileReferenceDefaultService,NationalInstruments.ProjectExplorer.ProjectItemInfoDefaultService,NationalInstruments.ProjectExplorer.ProjectItemEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService"}}, { "BindsToModelDefinitionType", new string[]{"ComponentDefinition","ReferencedComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020001AF }
                })
        };
    }

    /// <summary>
    /// Document and file type for .gll files, modelled as BinaryComponentDefinition, the keyword
    /// ExportsDefinition104 binds to and the ModelDefinitionType of the parser in
    /// ExportsDefinition120.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition102(ComposablePartDefinition part)
    {
        // SmallImage and LargeImage hold inline CachedImage XML strings rather than paths, while
        // the create-new and palette image keys stay empty. FileDescription uses only the {1}
        // placeholder, and RelativeImportance 0.475 is the lowest of the document types.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "?: NationalInstruments.ComponentEditor.Design.GllInterfaceDocument"}, { "MenuName", "?: NationalInstruments.ComponentEditor.Design.GllInterfaceDocument"}, { "ModelDefinitionType", "BinaryComponentDefinition"}, { "RelativeImportance", 0.475d}, { "FileAssociationIcon", @"Icons\NationalInstruments.Library.ico"}, { "FileExtension", ".gll"}, { "FileExtensionName", ""}, { "FileDescription", "{1}"}, { "DynamicFileTypeSupport", false}, { "DefaultFileName", "?: NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition"}, { "Zipped", false}, { "RegistersFileExtension", true}, { "RegisterAsDefaultEditor", true}, { "CommandLineArguments", "openDocument {0}"}, { "AutoCreatesProject", false}, { "CanEditInProject", true}, { "CanEditInProjectAtReadiness", CodeReadiness.Development}, { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Library_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAAA7SURBVDhPY6AUMIKIzLzi/2AeiWD6pF5GJiibbMACpcEAZCKUCQbEuIxiFwy8AQMfC6MGDAYDKAQMDACEfAwdQQTADAAAAABJRU5ErkJggg==]]></CachedImage>"}, { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Library_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsMAAA7DAcdvqGQAAABQSURBVFhHYxjxgBFKM2TmFf+HMukCpk/qBdvNBOYNIBh1AM40AIsjXIDSNDOaBmBg1AGjDhhwB4zWBaMOGHXAqANGHTDqgFEHjDpgpAMGBgDmyxA23U+qiAAAAABJRU5ErkJggg==]]></CachedImage>"}, { "CreateNewSmallImage", ""}, { "CreateNewSmallImageResourcePath", null}, { "CreateNewLargeImage", ""}, { "CreateNewLargeImageResourcePath", null}, { "PaletteImage", ""}, { "PaletteImageResourcePath", null}, { "UserCreatable", false}, { "UserAddable", UserAddableState.DefaultToUserCreatable}, { "UserCreatableAtReadiness", CodeReadiness.Development}, { "CreateNewCommandParent", null}, { "ProvidesOverlayHelp", false}, { "Localizable", false}, { "Targetable", true}, { "SingleThreaded", false}, { "CreationDisallowedForModelDefinitionTypes", new string[]{"ComponentDefinition"}}, { "IsEnvoyManagerContainer", true}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocumentType" }
                        }
                    },
                    { "Accessors", 0x020001B1 }
                })
        };
    }

    /// <summary>
    /// Exports the GLL interface document type with a NonShared policy, so MEF builds a new
    /// instance for each import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition103(ComposablePartDefinition part)
    {
        // It has no binding keys, so the contract name alone selects it.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocument" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.GllInterfaceDocument" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                        }
                    },
                    { "Accessors", 0x020001B2 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for referenced-file and dirty-state services on
    /// BinaryComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition104(ComposablePartDefinition part)
    {
        // The two service names sit in one comma-joined element. Weight is a double 1d, unlike the
        // float weights of project initialization.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"}}, { "BindsToKeywords", new string[]{"BinaryComponentDefinition"}}, { "Weight", 1d}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020001B3 }
                })
        };
    }

    /// <summary>
    /// Command content with no BindsToKeywords, so nothing in its metadata limits where it applies.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition105(ComposablePartDefinition part)
    {
        // Only the type identity is given.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IPushCommandContent" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent" }
                        }
                    },
                    { "Accessors", 0x020001BC }
                })
        };
    }

    /// <summary>
    /// Document and file type for .lvdist distribution documents, modelled as
    /// DistributionDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition106(ComposablePartDefinition part)
    {
        // This is the only document type here with UserCreatable true and Targetable false. It
        // fills the create-new images and their resource paths with the same CachedImage XML and
        // pack URIs as SmallImage and LargeImage. The underscore in MenuName marks the menu access
        // key.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "Package/Installer"}, { "MenuName", "Package/_Installer"}, { "ModelDefinitionType", "DistributionDefinition"}, { "RelativeImportance", 0.499d}, { "FileAssociationIcon", @"Icons\NationalInstruments.Distribution.ico"}, { "FileExtension", ".lvdist"}, { "FileExtensionName", "Package/Installer"}, { "FileDescription", "{0} for {1}"}, { "DynamicFileTypeSupport", false}, { "DefaultFileName", "Package"}, { "Zipped", false}, { "RegistersFileExtension", true}, { "RegisterAsDefaultEditor", true}, { "CommandLineArguments", "openDocument {0}"}, { "AutoCreatesProject", false}, { "CanEditInProject", true}, { "CanEditInProjectAtReadiness", CodeReadiness.Development}, { "SmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,3v3h3L13,3z M6,11v5h10v-5H6z M12,7V3H6v5h10V7H12z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v8h5V2h1V0H0z M0,11v2h5v-2H0z M7,0v2h2L7,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M16,10H0V9h16V10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}, { "LargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M26,6v6h6L26,6z M12,22v10h20V22H12z M24,14V6H12v10h20v-2H24z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h10V4h2V0H0z M0,22v4h10v-4H0z M14,0v4h4L14,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,20H0v-2h32V20z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}, { "CreateNewSmallImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M13,3v3h3L13,3z M6,11v5h10v-5H6z M12,7V3H6v5h10V7H12z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v8h5V2h1V0H0z M0,11v2h5v-2H0z M7,0v2h2L7,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M16,10H0V9h16V10z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}, { "CreateNewSmallImageResourcePath", "pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_16x16.xml"}, { "CreateNewLargeImage", "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"32\" Width=\"32\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M26,6v6h6L26,6z M12,22v10h20V22H12z M24,14V6H12v10h20v-2H24z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M0,0v16h10V4h2V0H0z M0,22v4h10v-4H0z M14,0v4h4L14,0z\"/>\r\n        <NineGridPath Color=\"#FF696E73\" Data=\"F1 M32,20H0v-2h32V20z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}, { "CreateNewLargeImageResourcePath", "pack://application:,,,/NationalInstruments.ComponentEditor, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/Distribution_32x32.xml"}, { "PaletteImage", ""}, { "PaletteImageResourcePath", null}, { "UserCreatable", true}, { "UserAddable", UserAddableState.DefaultToUserCreatable}, { "UserCreatableAtReadiness", CodeReadiness.Development}, { "CreateNewCommandParent", null}, { "ProvidesOverlayHelp", false}, { "Localizable", false}, { "Targetable", false}, { "SingleThreaded", false}, { "CreationDisallowedForModelDefinitionTypes", new string[]{"ComponentDefinition"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.DistributionDocumentType" }
                        }
                    },
                    { "Accessors", 0x020001C4 }
                })
        };
    }

    /// <summary>
    /// Exports a source file document with a NonShared policy, one instance per import.
    /// ExportsDefinition110, 112 and 113 repeat the same metadata from other parts.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition107(ComposablePartDefinition part)
    {
        // The four source file document exports differ only in Accessors.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.SourceFileDocument" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                        }
                    },
                    { "Accessors", 0x020001C5 }
                })
        };
    }

    /// <summary>
    /// View-model provider for the distribution document edit control, the counterpart of
    /// ExportsDefinition1.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition108(ComposablePartDefinition part)
    {
        // PresentationTypes is again an empty string.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IProvideViewModels" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "DiagramType", "NationalInstruments.ComponentEditor.Design.DistributionDocumentEditControl" }, { "PresentationTypes", "" }, { "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels" }
                        }
                    },
                    { "Accessors", 0x020001C6 }
                })
        };
    }

    /// <summary>
    /// Document and file type for .niaddon files, modelled as PackageInterfaceDefinition, the model
    /// type that ExportsDefinition8, 11 and 12 bind to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition109(ComposablePartDefinition part)
    {
        // FileAssociationIcon is empty, and RelativeImportance 0.5 ties with ExportsDefinition111.
        // It sets IsEnvoyManagerContainer and CreationDisallowedForModelDefinitionTypes like the
        // component and GLL document types.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "PackageInterface"}, { "MenuName", "PackageInterface"}, { "ModelDefinitionType", "PackageInterfaceDefinition"}, { "RelativeImportance", 0.5d}, { "FileAssociationIcon", ""}, { "FileExtension", ".niaddon"}, { "FileExtensionName", ""}, { "FileDescription", "{1}"}, { "DynamicFileTypeSupport", false}, { "DefaultFileName", "PackageInterface"}, { "Zipped", false}, { "RegistersFileExtension", true}, { "RegisterAsDefaultEditor", true}, { "CommandLineArguments", "openDocument {0}"}, { "AutoCreatesProject", false}, { "CanEditInProject", true}, { "CanEditInProjectAtReadiness", CodeReadiness.Development}, { "SmallImage", ""}, { "LargeImage", ""}, { "CreateNewSmallImage", ""}, { "CreateNewSmallImageResourcePath", null}, { "CreateNewLargeImage", ""}, { "CreateNewLargeImageResourcePath", null}, { "PaletteImage", ""}, { "PaletteImageResourcePath", null}, { "UserCreatable", false}, { "UserAddable", UserAddableState.DefaultToUserCreatable}, { "UserCreatableAtReadiness", CodeReadiness.Development}, { "CreateNewCommandParent", null}, { "ProvidesOverlayHelp", false}, { "Localizable", false}, { "Targetable", true}, { "SingleThreaded", false}, { "CreationDisallowedForModelDefinitionTypes", new string[]{"ComponentDefinition"}}, { "IsEnvoyManagerContainer", true}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.PackageInterfaceDocumentType" }
                        }
                    },
                    { "Accessors", 0x020001C7 }
                })
        };
    }

    /// <summary>
    /// NonShared source file document export, identical to ExportsDefinition107 apart from
    /// Accessors.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition110(ComposablePartDefinition part)
    {
        // A new instance per import under MEF's NonShared policy.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.SourceFileDocument" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                        }
                    },
                    { "Accessors", 0x020001C8 }
                })
        };
    }

    /// <summary>
    /// Document and file type for .lvdeps files, modelled as PackageReferencesDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition111(ComposablePartDefinition part)
    {
        // Unlike the other four document types, it sets neither
        // CreationDisallowedForModelDefinitionTypes nor IsEnvoyManagerContainer. FileDescription
        // uses only {1}.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Name", "PackagesReferences"}, { "MenuName", "PackagesReferences"}, { "ModelDefinitionType", "PackageReferencesDefinition"}, { "RelativeImportance", 0.5d}, { "FileAssociationIcon", ""}, { "FileExtension", ".lvdeps"}, { "FileExtensionName", ""}, { "FileDescription", "{1}"}, { "DynamicFileTypeSupport", false}, { "DefaultFileName", "PackagesReferences"}, { "Zipped", false}, { "RegistersFileExtension", true}, { "RegisterAsDefaultEditor", true}, { "CommandLineArguments", "openDocument {0}"}, { "AutoCreatesProject", false}, { "CanEditInProject", true}, { "CanEditInProjectAtReadiness", CodeReadiness.Development}, { "SmallImage", ""}, { "LargeImage", ""}, { "CreateNewSmallImage", ""}, { "CreateNewSmallImageResourcePath", null}, { "CreateNewLargeImage", ""}, { "CreateNewLargeImageResourcePath", null}, { "PaletteImage", ""}, { "PaletteImageResourcePath", null}, { "UserCreatable", false}, { "UserAddable", UserAddableState.DefaultToUserCreatable}, { "UserCreatableAtReadiness", CodeReadiness.Development}, { "CreateNewCommandParent", null}, { "ProvidesOverlayHelp", false}, { "Localizable", false}, { "Targetable", true}, { "SingleThreaded", false}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.Design.PackageReferencesDocumentType" }
                        }
                    },
                    { "Accessors", 0x020001C9 }
                })
        };
    }

    /// <summary>
    /// NonShared source file document export, the third of four with identical metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition112(ComposablePartDefinition part)
    {
        // Only Accessors differs.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.SourceFileDocument" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                        }
                    },
                    { "Accessors", 0x020001CA }
                })
        };
    }

    /// <summary>
    /// NonShared source file document export, the last of four with identical metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition113(ComposablePartDefinition part)
    {
        // Only Accessors differs.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.SourceFileDocument" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Shell.SourceFileDocument" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.NonShared }
                        }
                    },
                    { "Accessors", 0x020001D1 }
                })
        };
    }

    /// <summary>
    /// Tool window for package references, created at application startup and always available.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition114(ComposablePartDefinition part)
    {
        // DefaultLocation Docked, Weight 0.22 and VisibleInApplicationMenu Always contrast with
        // the build queue window in ExportsDefinition135. UniqueID is a fixed braced string that
        // identifies the window, so it must not change.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IToolWindowType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "UniqueID", "{9AF82915-EBBC-4DAA-BBB5-C83432FFABA4}"}, { "Name", "Package references"}, { "MenuName", "Package references"}, { "SmallImagePath", "pack://application:,,,/NationalInstruments.ComponentEditor;component/Resources/ProjectReferences_16x16.png"}, { "LargeImagePath", ""}, { "DefaultCreationTime", ToolWindowCreationTime.OnApplicationStartup}, { "DefaultCreationMode", ToolWindowCreationMode.AlwaysAvailable}, { "DefaultLocation", ToolWindowLocation.Docked}, { "AssociatedDocumentType", ""}, { "Weight", 0.22d}, { "ForceOpenPinned", true}, { "VisibleInApplicationMenu", VisibilityOption.Always}, { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
                        }
                    },
                    { "Accessors", 0x020001DA }
                })
        };
    }

    /// <summary>
    /// Feature toggle provider that describes twenty toggles as parallel arrays indexed by
    /// position.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition115(ComposablePartDefinition part)
    {
        // FeatureCategory, FeatureName, FeatureTogglePreferenceName, RequiredFeatureToggles,
        // EnabledAtReadiness and UserVisibleAtReadiness each have twenty entries, and entry i of
        // each describes the same toggle. For example, entry 13 (Treat source libraries as GLLs)
        // requires ComponentEditor.FeatureToggle.Glls, the preference name of entry 12. Entries 17
        // to 19 require entry 16's preference name. Adding a toggle means appending to all six
        // arrays at the same position.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 0d}, { "FeatureCategory", new string[]{"Application/Library execution","Application/Library execution","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Application/Library editor","Distribution Document","Distribution Document","Distribution Document","Distribution Document","Distribution Document","Distribution Document"}}, { "FeatureName", new string[]{"Enable the Command Line Arguments node on palette","Build GLL/EXE into its own self-named directory under the build output folder","Enable the filter button on the tool bar","Conditional compile symbols editing","Application/Library-level conditional compile symbols editing","Use new embedded component definition source model","Do not automatically reference any installed packages on load","Do not automatically clean any un-installed package references on project load","Enable deleting Component configurations that are set active on some target","Enable multiple component configurations","Enable drag/drop from Windows Explorer to Application/Library document","Enable GLLs","Treat source libraries as GLLs on desktop (Must enable the Enable GLLs toggle)","Enable weak dependency from CCR to for-edit Configuration which doesn't run resolve handlers on registration","Default Distribution Document Information","Use new Distribution Document UX","Use improved alerts for Distribution Dependencies","Enable Distribution Document anchor links","Enable auto-calculation of dependencies on adding members to Distribution Document","Enable combination of source and binary distributions"}}, { "FeatureTogglePreferenceName", new string[]{"ComponentEditor.FeatureToggle.GetCommandLineArgumentsNode","ComponentEditor.FeatureToggle.NewGllDependencyLayout","ComponentEditor.FeatureToggle.ToolBarFilterButton","ComponentEditor.FeatureToggle.ConditionalCompileSymbolEditing","ComponentEditor.FeatureToggle.ComponentLevelConditionalCompileSymbolEditing","ComponentEditor.FeatureToggle.NewEmbeddedComponentDefinitionSourceModel","ComponentEditor.FeatureToggle.DontAutoReferencePackages","ComponentEditor.FeatureToggle.PreserveUninstalledReferencedPackages","ComponentEditor.FeatureToggle.DeleteActiveConfigurations","ComponentEditor.FeatureToggle.MultipleComponentConfigurations","ComponentEditor.FeatureToggle.DragDropFromWindowsExplorer","ComponentEditor.FeatureToggle.Glls","ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls","ComponentEditor.FeatureToggle.WeakDependencyFromConfigReferenceToForEditConfig","ComponentEditor.FeatureToggle.DistributionDocumentAutopopulate","ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements","ComponentEditor.FeatureToggle.DistributionDocumentImprovedDependencyAlert","ComponentEditor.FeatureToggle.DistributionDocumentAnchorLinkPanel","ComponentEditor.FeatureToggle.DistributionDocumentAutoCalculateDependenciesOnAdd","ComponentEditor.FeatureToggle.CombinationSourceAndBinaryDistributions"}}, { "RequiredFeatureToggles", new IEnumerable<string>[]{new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{}, new string[]{"ComponentEditor.FeatureToggle.Glls"}, new string[]{}, new string[]{}, new string[]{}, new string[]{"ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements"}, new string[]{"ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements"}, new string[]{"ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements"}, new string[]{}}}, { "EnabledAtReadiness", new int[]{0, -1, -1, -1, -1, -1, -1, 2, -1, -1, -1, -1, -1, 1, 0, 0, 0, -1, 0, 2}}, { "UserVisibleAtReadiness", new int[]{2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2}}, { "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider" }
                        }
                    },
                    { "Accessors", 0x020001E0 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for CompileSignature elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition116(ComposablePartDefinition part)
    {
        // Its XmlNamespace string differs from the component parsers, and the element name differs
        // from the ComponentExportSignature type in ExportTypeIdentity. This literal is not
        // verbatim, unlike the others, which makes no difference to a string without escapes.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"CompileSignature"}}, { "XmlNamespace", new string[]{"http://www.ni.com/PlatformFramework"}}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ComponentExportSignature(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060012EF }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for ExportedFunction elements, whose
    /// ModelDefinitionType ExportedFunction is the keyword ExportsDefinition118 binds to.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition117(ComposablePartDefinition part)
    {
        // Both entries use a separate binary-component XmlNamespace string, and they share
        // metadata and Accessors 0x060012F6.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ExportedFunction"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/BinaryComponent"}}, { "ModelDefinitionType", "ExportedFunction"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunction(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060012F6 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ExportedFunction"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/BinaryComponent"}}, { "ModelDefinitionType", "ExportedFunction"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunction(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x060012F6 }
                })
        };
    }

    /// <summary>
    /// Envoy service factory for exported functions, with immediate binding and UI-thread load
    /// signalling.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition118(ComposablePartDefinition part)
    {
        // ProvidedInterface has three elements. IDependencyTargetExport appears both inside the
        // first comma-joined element and as the second element on its own, and the third is
        // IBindOnLoadedService.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.IMethodCallTarget,NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.IDependencyTargetExport","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"}}, { "BindsToKeywords", new string[]{"ExportedFunction"}}, { "ImmediateBind", new bool[]{true}}, { "MustSignalModelLoadedFromUIThread", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x020001E5 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for ImportedFunctionDiagramParameter elements.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition119(ComposablePartDefinition part)
    {
        // The element name begins with Imported while the type in ExportTypeIdentity begins with
        // Exported, so the two names cannot be derived from each other.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"ImportedFunctionDiagramParameter"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/BinaryComponent"}}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.ExportedFunctionDiagramParameter(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06001321 }
                })
        };
    }

    /// <summary>
    /// Parser plus ExportDefinitionFactory pair for GllInterfaceDefinition elements, modelled as
    /// BinaryComponentDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition120(ComposablePartDefinition part)
    {
        // StaticBindingKeywords holds the GllInterfaceDefinition.Moc keyword that the compiler
        // envoy service in ExportsDefinition132 binds to.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"GllInterfaceDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BinaryComponentDefinition"}, { "StaticBindingKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06001329 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "ExportDefinitionFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"GllInterfaceDefinition"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ModelDefinitionType", "BinaryComponentDefinition"}, { "StaticBindingKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x06001329 }
                })
        };
    }

    /// <summary>
    /// Component plugin export with a Shared policy. ExportsDefinition129, 130, 133 and 134 export
    /// the same contract from other parts.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition121(ComposablePartDefinition part)
    {
        // Identity and policy are the only metadata, so the plugins are told apart by part alone.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020001EC }
                })
        };
    }

    /// <summary>
    /// Owning-component provider with identity-only metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition122(ComposablePartDefinition part)
    {
        // No policy key is given, unlike the plugin and linking-handler exports around it.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.IOwningComponentProvider" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.IOwningComponentProvider" }
                        }
                    },
                    { "Accessors", 0x020001EE }
                })
        };
    }

    /// <summary>
    /// Linking message handler with a Shared policy, the first of three with identical metadata
    /// (ExportsDefinition123 to 125).
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition123(ComposablePartDefinition part)
    {
        // Only Accessors separates the three handlers.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020001F3 }
                })
        };
    }

    /// <summary>
    /// Second of three Shared linking message handlers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition124(ComposablePartDefinition part)
    {
        // Same metadata as ExportsDefinition123.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020001F4 }
                })
        };
    }

    /// <summary>
    /// Third of three Shared linking message handlers.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition125(ComposablePartDefinition part)
    {
        // Same metadata as ExportsDefinition123 and ExportsDefinition124.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Compiler.ILinkingMessageHandler" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.Compiler.ILinkingMessageHandler" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x020001F5 }
                })
        };
    }

    /// <summary>
    /// Symbol table provider bound by the BuildSpecification keyword with immediate binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition126(ComposablePartDefinition part)
    {
        // ImmediateBind is set without MustSignalModelLoadedFromUIThread, and the second interface
        // is IBindOnTargetedService rather than IBindOnLoadedService.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Compiler.ISymbolTableProvider","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}}, { "BindsToKeywords", new string[]{"BuildSpecification"}}, { "ImmediateBind", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000212 }
                })
        };
    }

    /// <summary>
    /// Compiler envoy service bound by the ComponentMoC keyword with immediate binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition127(ComposablePartDefinition part)
    {
        // The first ProvidedInterface element joins seven names, from CompilerService to
        // EnvoyService. The second is IBindOnTargetedService; ExportsDefinition131 and
        // ExportsDefinition132 use IImmediateBindService there instead.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IBindOnTargetedService"}}, { "BindsToKeywords", new string[]{"ComponentMoC"}}, { "ImmediateBind", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000214 }
                })
        };
    }

    /// <summary>
    /// Symbol table provider for the ComponentMoC keyword, without immediate binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition128(ComposablePartDefinition part)
    {
        // It shares its keyword with ExportsDefinition127 but sets no ImmediateBind flag.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Compiler.ISymbolTableProvider"}}, { "BindsToKeywords", new string[]{"ComponentMoC"}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000218 }
                })
        };
    }

    /// <summary>
    /// Shared component plugin export with identity and policy only.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition129(ComposablePartDefinition part)
    {
        // Same metadata as ExportsDefinition121.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200021C }
                })
        };
    }

    /// <summary>
    /// Shared component plugin export with identity and policy only.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition130(ComposablePartDefinition part)
    {
        // Same metadata as ExportsDefinition121.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200021F }
                })
        };
    }

    /// <summary>
    /// Compiler envoy service bound by an ExportedFunction.Moc keyword with immediate binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition131(ComposablePartDefinition part)
    {
        // The seven joined names match ExportsDefinition127, and IImmediateBindService takes the
        // place of IBindOnTargetedService.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}}, { "BindsToKeywords", new string[]{"NationalInstruments.ComponentEditor.SourceModel.ExportedFunction.Moc"}}, { "ImmediateBind", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000228 }
                })
        };
    }

    /// <summary>
    /// Compiler envoy service for the GllInterfaceDefinition.Moc keyword declared as
    /// StaticBindingKeywords in ExportsDefinition120.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition132(ComposablePartDefinition part)
    {
        // Same ProvidedInterface array as ExportsDefinition131; only the keyword and Accessors
        // differ.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.Compiler.CompilerService,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.SourceModel.IDependencyTargetExportChanged,NationalInstruments.Composition.IUseComposition,NationalInstruments.SourceModel.Envoys.IReferencedFileRefreshedObserver,NationalInstruments.SourceModel.Envoys.IUserPriorityEnvoyService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}}, { "BindsToKeywords", new string[]{"NationalInstruments.MocCommon.Components.SourceModel.GllInterfaceDefinition.Moc"}}, { "ImmediateBind", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x0200022C }
                })
        };
    }

    /// <summary>
    /// Exports one plugin part under IComponentMocPluginPlugin and its own
    /// GllComponentMocPluginPlugin contract.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition133(ComposablePartDefinition part)
    {
        // Both entries share Accessors 0x02000232 and the Shared policy, and differ only in
        // contract and identity.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000232 }
                }),
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.GllComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.GllComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000232 }
                })
        };
    }

    /// <summary>
    /// Shared component plugin export with identity and policy only.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition134(ComposablePartDefinition part)
    {
        // Same metadata as ExportsDefinition121.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.Compiler.IComponentMocPluginPlugin" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x02000233 }
                })
        };
    }

    /// <summary>
    /// The build queue window's creation time, mode, location and menu entry are those its export
    /// attribute (BuildQueueType) gives.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition135(ComposablePartDefinition part)
    {
        // Weight 0.75 and DefaultLocation Error set this window apart from the package references
        // window in ExportsDefinition114, and LargeImagePath is an empty string.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.Shell.IToolWindowType" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "UniqueID", "{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}"}, { "SmallImagePath", "pack://application:,,,/NationalInstruments.ComponentEditor;component/Resources/Build_16x16.png"}, { "LargeImagePath", ""}, { "DefaultCreationTime", ToolWindowCreationTime.AfterMainWindowShow}, { "DefaultCreationMode", ToolWindowCreationMode.Lazy}, { "DefaultLocation", ToolWindowLocation.Error}, { "AssociatedDocumentType", ""}, { "Weight", 0.75d}, { "ForceOpenPinned", true}, { "Name", "Build Queue"}, { "MenuName", "_Build Queue"}, { "VisibleInApplicationMenu", VisibilityOption.Yes}, { "ExportTypeIdentity", "NationalInstruments.Shell.IToolWindowType" }
                        }
                    },
                    { "Accessors", 0x02000234 }
                })
        };
    }

    /// <summary>
    /// Build-queue job factory for the Application job type, whose identifier matches the
    /// Application subtype in ExportsDefinition55.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition136(ComposablePartDefinition part)
    {
        // JobTypeIdentifier is the only selecting metadata, so each job factory needs its own
        // string.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "Application"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x0200023F }
                })
        };
    }

    /// <summary>
    /// Envoy service bound to ProjectSettings with immediate binding.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition137(ComposablePartDefinition part)
    {
        // EnvoyService and IImmediateBindService are two separate array elements.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ProvidedInterface", new string[]{"NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"}}, { "BindsToModelDefinitionType", new string[]{"ProjectSettings"}}, { "ImmediateBind", new bool[]{true}}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory" }
                        }
                    },
                    { "Accessors", 0x02000241 }
                })
        };
    }

    /// <summary>
    /// Files-and-folders exclusion list export with identity-only metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition138(ComposablePartDefinition part)
    {
        // ExportsDefinition146 exports a nested type whose name suggests the same role, under its
        // own contract.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.SourceModel.IFilesAndFoldersBlacklist" }
                        }
                    },
                    { "Accessors", 0x02000242 }
                })
        };
    }

    /// <summary>
    /// Project initialization with Weight 0.1f, the third at that weight.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition139(ComposablePartDefinition part)
    {
        // Float weight, like the other initialization exports.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "Weight", 0.1f}, { "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IProjectInitialization" }
                        }
                    },
                    { "Accessors", 0x02000248 }
                })
        };
    }

    /// <summary>
    /// Job factory for Distribution:Directory, the job identifier named by the content provider in
    /// ExportsDefinition84.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition140(ComposablePartDefinition part)
    {
        // Keeps the same string on both sides of that pairing.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "Distribution:Directory"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x0200024B }
                })
        };
    }

    /// <summary>
    /// Shared job collection, so MEF hands every importer the one instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition141(ComposablePartDefinition part)
    {
        // Identity and policy are the only metadata.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IJobCollection" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IJobCollection" }, { "System.ComponentModel.Composition.CreationPolicy", CreationPolicy.Shared }
                        }
                    },
                    { "Accessors", 0x0200024F }
                })
        };
    }

    /// <summary>
    /// Job factory for Distribution:NiPackagePartial, named by the Package content provider in
    /// ExportsDefinition89.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition142(ComposablePartDefinition part)
    {
        // The identifier ends in Partial, while the installer job in ExportsDefinition143 does
        // not.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "Distribution:NiPackagePartial"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x02000254 }
                })
        };
    }

    /// <summary>
    /// Job factory for Distribution:NiPackageInstaller, named by the content provider in
    /// ExportsDefinition91.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition143(ComposablePartDefinition part)
    {
        // Only JobTypeIdentifier sets it apart from the other job factories.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "Distribution:NiPackageInstaller"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x02000256 }
                })
        };
    }

    /// <summary>
    /// Job factory for the Source job type, matching the Source subtype Identifier in
    /// ExportsDefinition29 and ExportsDefinition78.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition144(ComposablePartDefinition part)
    {
        // No Distribution: prefix, since this job type follows the subtype naming.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "Source"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x02000259 }
                })
        };
    }

    /// <summary>
    /// Job factory for G Library, matching the subtype Identifier in ExportsDefinition71.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition145(ComposablePartDefinition part)
    {
        // The identifier contains a space, so it must match the subtype string exactly.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "JobTypeIdentifier", "G Library"}, { "ExportTypeIdentity", "NationalInstruments.MocCommon.Components.BuildQueue.Model.IBuildQueueJobFactory" }
                        }
                    },
                    { "Accessors", 0x0200025A }
                })
        };
    }

    /// <summary>
    /// Exports a nested type; MembertType NestedType marks it so instead of Method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition146(ComposablePartDefinition part)
    {
        // The + in the contract name is the CLR's separator between a declaring type and its
        // nested type.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.ComponentEditor.SourceModel.ComponentMemberFileTypeSupport+ComponentMemberBlacklist" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.ComponentMemberFileTypeSupport+ComponentMemberBlacklist" }
                        }
                    },
                    { "MembertType", MemberTypes.NestedType },
                    { "Accessors", 0x020002A2 }
                })
        };
    }

    /// <summary>
    /// Parser factory method for DistributionBuildTarget elements, built by a nested type of
    /// DistributionDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition147(ComposablePartDefinition part)
    {
        // The identity string uses the + nested-type separator inside the Type(ParameterType)
        // form.
        return new[]
        {
            CachingStub0.CreateExportDefinition(
                part,
                new Dictionary<string, object>
                {
                    { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                    { "Metadata", new Dictionary<string, object>
                        {
                            { "XmlLocalName", new string[]{"DistributionBuildTarget"}}, { "XmlNamespace", new string[]{@"http://www.ni.com/GComponent.xsd"}}, { "ExportTypeIdentity", "NationalInstruments.ComponentEditor.SourceModel.DistributionDefinition+DistributionBuildTarget(NationalInstruments.SourceModel.IElementCreateInfo)" }
                        }
                    },
                    { "MembertType", MemberTypes.Method },
                    { "Accessors", 0x0600194C }
                })
        };
    }
}
