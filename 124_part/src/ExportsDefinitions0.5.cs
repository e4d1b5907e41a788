/*
 * Builds export descriptions of the Managed Extensibility Framework type ExportDefinition from
 * literal data only. Each method takes the ComposablePartDefinition it describes and returns a new
 * one-element array. The array holds whatever CachingStub0.CreateExportDefinition produces from
 * that part and one dictionary. That dictionary carries a contract name, a nested metadata
 * dictionary, an Accessors number and, for some exports, a MembertType value. The methods share no
 * state and need no call order, and every call allocates fresh dictionaries and arrays, so no two
 * calls return the same collection instance.
 */
using System;
using global::System.Collections.Generic;
using global::System.ComponentModel.Composition.Primitives;
internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Describes one export of the document-and-file-type contract for the .lvbitx file extension.
    /// Its metadata dictionary lists exactly 35 entries, matching its capacity of 35, and every key
    /// appears once. The collection initializer adds them through Dictionary.Add, so a key repeated
    /// later would throw ArgumentException as soon as this method runs. Values are boxed as their
    /// literal types: RelativeImportance is a boxed double, 0.475, and must be unboxed as double,
    /// since unboxing it as float throws InvalidCastException. The true and false entries are boxed
    /// bools.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avs(ComposablePartDefinition partDefinition)
    {
        // FileDescription and CommandLineArguments use composite-format placeholders: with
        // String.Format and the single argument a.lvbitx, the command line would read openDocument
        // a.lvbitx, while {1} needs at least two arguments or a FormatException results.
        // SmallImage and PaletteImage are XML text with a CachedImage root whose Uri attribute
        // names a pack resource and whose CDATA section carries the content.
        // PaletteImageResourcePath repeats the palette image's Uri exactly, so the two must change
        // together to stay consistent. Each default(...) entry boxes the zero value of its enum
        // type, and CreationDisallowedForModelDefinitionTypes is a one-element string array.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(3)
            {
                {
                    "ContractName",
                    "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(35)
                    {
                        {
                            "Name",
                            "ビットファイル"
                        },
                        {
                            "MenuName",
                            "ビットファイル"
                        },
                        {
                            "ModelDefinitionType",
                            "NationalInstruments.Restricted.LabVIEW.FPGA.Editor.Project.SourceModel.FpgaBitfileModelDefinition"
                        },
                        {
                            "RelativeImportance",
                            0.475
                        },
                        {
                            "FileAssociationIcon",
                            ""
                        },
                        {
                            "FileExtension",
                            ".lvbitx"
                        },
                        {
                            "FileExtensionName",
                            ""
                        },
                        {
                            "FileDescription",
                            "{1}"
                        },
                        {
                            "DynamicFileTypeSupport",
                            true
                        },
                        {
                            "DefaultFileName",
                            "関数"
                        },
                        {
                            "Zipped",
                            false
                        },
                        {
                            "RegistersFileExtension",
                            true
                        },
                        {
                            "RegisterAsDefaultEditor",
                            true
                        },
                        {
                            "CommandLineArguments",
                            "openDocument {0}"
                        },
                        {
                            "AutoCreatesProject",
                            false
                        },
                        {
                            "CanEditInProject",
                            true
                        },
                        {
                            "CanEditInProjectAtReadiness",
                            default(global::NationalInstruments.Core.CodeReadiness)
                        },
                        {
                            "SmallImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfileExcluded_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAACOSURBVDhPpVNBDoAgDBuGh+Fz9KBHfYJXL37Hp+FKHIHpAbImzZplKRsDijFmTsvGoY7MoPMlBzLCwcWCymBe9ya36zxcrn3nZJ//GTV1jYdbcuqEdDBAtLauMILYQhLIdOIGYZAEMj3A6KD5DryIXiOpN3fgsFcIGLVuozzU/JQ/n0m6KCMz6LzA+BuJHr7BmjdMDjwZAAAAAElFTkSuQmCC]]></CachedImage>"
                        },
                        {
                            "LargeImage",
                            ""
                        },
                        {
                            "CreateNewSmallImage",
                            ""
                        },
                        {
                            "CreateNewSmallImageResourcePath",
                            null
                        },
                        {
                            "CreateNewLargeImage",
                            ""
                        },
                        {
                            "CreateNewLargeImageResourcePath",
                            null
                        },
                        {
                            "PaletteImage",
                            "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml\"><![CDATA[<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n\t<NineGridPathList>\r\n\t  <Paths>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t\t<NineGridPath Width=\"40\" Height=\"40\" X=\"0\" Y=\"0\" Color=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n\t  </Paths>\r\n\t</NineGridPathList>\t\r\n  </Items>\r\n</NineGridDictionary>\r\n<!-- ORIGINAL XAML SNIPPET\r\n<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"  Width=\"40\" Height=\"40\" Clip=\"F1 M 0,0L 40,0L 40,40L 0,40L 0,0\">\r\n\t<Path x:Name=\"Path\" Width=\"29.9999\" Height=\"11.7364\" Canvas.Left=\"3.78137\" Canvas.Top=\"18.5136\" Stretch=\"Fill\" Fill=\"#9A575757\" Data=\"F1 M 3.78137,19.0134L 4.68489,18.5136L 20.508,27.2168L 32.884,20.5199L 33.7813,21.0134L 20.508,28.2168L 3.78137,19.0134 Z M 3.78137,21.0466L 4.68489,20.5468L 20.508,29.25L 32.8839,22.5531L 33.7812,23.0466L 20.508,30.25L 3.78137,21.0466 Z \"/>\r\n\t<Path x:Name=\"Path_0\" Width=\"29.9999\" Height=\"14.99\" Canvas.Left=\"4.03137\" Canvas.Top=\"11.0132\" Stretch=\"Fill\" Fill=\"#FF575757\" Data=\"F1 M 4.03137,16.7664L 9.0313,14.0165L 15.7811,14.0166L 17.5311,15.5166L 19.2811,14.0166L 25.2813,14.0165L 34.0313,18.7664L 20.779,26.0032L 4.03137,16.7664 Z M 21.0313,11.0164L 17.5313,14.2632L 14.0313,11.0132L 21.0313,11.0164 Z M 11.0314,13.0164L 12.0314,12.0164L 13.7813,12.0164L 14.7814,13.0164L 11.0314,13.0164 Z M 23.0313,13.0164L 20.2814,13.0162L 21.2814,12.0162L 22.0313,12.0164L 23.0313,13.0164 Z \"/>\r\n\t<Path x:Name=\"DSPD\" Width=\"17.0916\" Height=\"7.8242\" Canvas.Left=\"11.6272\" Canvas.Top=\"15.75\" Stretch=\"Fill\" Fill=\"#FFC1FFB2\" Data=\"F1 M 27.4719,17.9716L 28.7188,18.6912L 20.0773,23.5742L 18.8289,22.8555L 19.8206,22.2952L 13.2773,18.6457L 13.9842,18.2556L 20.5175,21.9016L 21.7978,21.178L 16.6485,18.3002L 17.3558,17.9098L 22.4933,20.7847L 23.9274,19.9744L 19.828,17.6745L 20.5347,17.2844L 24.6233,19.5811L 25.9754,18.8173L 23.0323,17.1541L 23.7389,16.7637L 26.6668,18.4214L 26.4071,18.5732L 27.4719,17.9716 Z M 13.5979,17.645C 13.5979,17.9733 13.1565,18.2398 12.6127,18.2398C 12.0682,18.2398 11.6272,17.9733 11.6272,17.645C 11.6272,17.3167 12.0682,17.0502 12.6127,17.0502C 13.1565,17.0502 13.5979,17.3167 13.5979,17.645 Z M 15.863,17.9148C 15.3185,17.9148 14.8778,17.6482 14.8778,17.3199C 14.8778,16.9916 15.3185,16.7251 15.863,16.7251C 16.4068,16.7251 16.8482,16.9916 16.8482,17.3199C 16.8482,17.6482 16.4068,17.9148 15.863,17.9148 Z M 19.1134,17.2647C 18.5689,17.2647 18.1282,16.9981 18.1282,16.6699C 18.1282,16.3416 18.5689,16.075 19.1134,16.075C 19.6571,16.075 20.0985,16.3416 20.0985,16.6699C 20.0985,16.9981 19.6571,17.2647 19.1134,17.2647 Z M 22.3637,16.9396C 21.8193,16.9396 21.3785,16.6731 21.3785,16.3448C 21.3785,16.0165 21.8193,15.75 22.3637,15.75C 22.9075,15.75 23.3489,16.0165 23.3489,16.3448C 23.3489,16.6731 22.9075,16.9396 22.3637,16.9396 Z \"/>\r\n</Canvas>\r\n-->]]></CachedImage>"
                        },
                        {
                            "PaletteImageResourcePath",
                            "pack://application:,,,/NationalInstruments.Fpga, Version=6.0.0.0, Culture=neutral, PublicKeyToken=2eaa5af0834e221d;component/Resources/FpgaBitfile_40x40.xml"
                        },
                        {
                            "UserCreatable",
                            false
                        },
                        {
                            "UserAddable",
                            default(global::NationalInstruments.Shell.UserAddableState)
                        },
                        {
                            "UserCreatableAtReadiness",
                            default(global::NationalInstruments.Core.CodeReadiness)
                        },
                        {
                            "CreateNewCommandParent",
                            null
                        },
                        {
                            "ProvidesOverlayHelp",
                            false
                        },
                        {
                            "Localizable",
                            false
                        },
                        {
                            "Targetable",
                            false
                        },
                        {
                            "SingleThreaded",
                            false
                        },
                        {
                            "CreationDisallowedForModelDefinitionTypes",
                            new string[]
                            {
                                "ComponentDefinition"
                            }
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocumentType"
                        }
                    }
                },
                {
                    "Accessors",
                    33558297
                }
            })
        };
    }
    /// <summary>
    /// Exports the bitfile document contract with the contract name and the ExportTypeIdentity
    /// metadata set to the same type name. The key System.ComponentModel.Composition.CreationPolicy
    /// is the metadata name MEF compares with an import's required creation policy. With NonShared
    /// here, an import that requires Shared will not match this export, while one requiring
    /// NonShared or Any will.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avt(ComposablePartDefinition partDefinition)
    {
        // The outer dictionary is given capacity 2 but receives three entries. The capacity is
        // only an initial size, so the dictionary grows during initialization and every listed
        // entry is still added. ExportTypeIdentity is the metadata key MEF checks against an
        // import's required type identity, so changing that string changes which typed imports
        // match even if the contract name stays the same.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(2)
            {
                {
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(2)
                    {
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.FpgaBitfileDocument"
                        },
                        {
                            "System.ComponentModel.Composition.CreationPolicy",
                            global::System.ComponentModel.Composition.CreationPolicy.NonShared
                        }
                    }
                },
                {
                    "Accessors",
                    33558298
                }
            })
        };
    }
    /// <summary>
    /// Exports the compilation-result view-model manager contract, again with the contract name and
    /// ExportTypeIdentity as one identical string. Its creation policy is Shared, so an import
    /// requiring NonShared will not match it, while imports requiring Shared or Any will. Shared
    /// asks the container for a single instance handed to every matching importer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avu(ComposablePartDefinition partDefinition)
    {
        // Apart from the contract string, the identity string and the Accessors number, this input
        // has the same shape as the previous method's. It differs only in the creation-policy
        // value, Shared instead of NonShared.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(2)
            {
                {
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(2)
                    {
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ICompilationResultViewModelManager"
                        },
                        {
                            "System.ComponentModel.Composition.CreationPolicy",
                            global::System.ComponentModel.Composition.CreationPolicy.Shared
                        }
                    }
                },
                {
                    "Accessors",
                    33558302
                }
            })
        };
    }
    /// <summary>
    /// Exports the time view-model factory contract, Shared like the previous export and built in
    /// the same shape, with contract name and identity again equal.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avv(ComposablePartDefinition partDefinition)
    {
        // The metadata capacity of 2 matches its two entries, the identity and the creation-policy
        // key. The outer capacity of 2 is below its three entries, which only costs a resize while
        // the initializer runs.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(2)
            {
                {
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(2)
                    {
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.CompileClient.ViewModel.ITimeViewModelFactory"
                        },
                        {
                            "System.ComponentModel.Composition.CreationPolicy",
                            global::System.ComponentModel.Composition.CreationPolicy.Shared
                        }
                    }
                },
                {
                    "Accessors",
                    33558306
                }
            })
        };
    }
    /// <summary>
    /// Exports a tool-window type whose metadata holds thirteen entries against a capacity of 15,
    /// each key distinct so Dictionary.Add never throws. UniqueID is a braced GUID string, a form
    /// Guid.Parse accepts. Name and MenuName hold the same text. The enum-typed entries are integer
    /// casts or default, which is the zero value of the enum. Each is boxed as its enum type, so a
    /// reader can unbox it directly to that enum or to its underlying integer type.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avw(ComposablePartDefinition partDefinition)
    {
        // Weight is a boxed double, 0.43, and ForceOpenPinned a boxed bool, so consumers must
        // unbox them with exactly those types. SmallImagePath holds a WPF pack URI naming an
        // assembly resource. Unlike the image entries of the first export, it carries only the
        // path, with no embedded content.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(3)
            {
                {
                    "ContractName",
                    "NationalInstruments.Shell.IToolWindowType"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(15)
                    {
                        {
                            "UniqueID",
                            "{217793b7-a7ab-4377-9fd5-ec5de41193fb}"
                        },
                        {
                            "Name",
                            "タイミング違反"
                        },
                        {
                            "MenuName",
                            "タイミング違反"
                        },
                        {
                            "SmallImagePath",
                            "pack://application:,,,/NationalInstruments.Fpga;component/Resources/TimingViolation.png"
                        },
                        {
                            "LargeImagePath",
                            ""
                        },
                        {
                            "DefaultCreationTime",
                            (global::NationalInstruments.Shell.ToolWindowCreationTime)3
                        },
                        {
                            "DefaultCreationMode",
                            default(global::NationalInstruments.Shell.ToolWindowCreationMode)
                        },
                        {
                            "DefaultLocation",
                            (global::NationalInstruments.Shell.ToolWindowLocation)4
                        },
                        {
                            "AssociatedDocumentType",
                            ""
                        },
                        {
                            "Weight",
                            0.43
                        },
                        {
                            "ForceOpenPinned",
                            true
                        },
                        {
                            "VisibleInApplicationMenu",
                            (global::NationalInstruments.Shell.VisibilityOption)2
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Shell.IToolWindowType"
                        }
                    }
                },
                {
                    "Accessors",
                    33558311
                }
            })
        };
    }
    /// <summary>
    /// Exports a method under the XML parser factory method contract, marked by MembertType set to
    /// MemberTypes.Method. ExportTypeIdentity follows MEF's form for methods: return type, then
    /// parameter types in parentheses. The return type is TopLevelComponentDependencyContent,
    /// nested in FpgaOpenSimulationDependencies and joined to it with the reflection + separator
    /// for nested types. The method takes one IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avx(ComposablePartDefinition partDefinition)
    {
        // XmlLocalName and XmlNamespace are each one-element string arrays. The local name is the
        // same word as the simple name of the returned nested type. The namespace string is
        // repeated verbatim by the last two exports in this class, which differ from this one in
        // local name and identity. The outer dictionary again receives four entries against a
        // capacity of 3.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(3)
            {
                {
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(3)
                    {
                        {
                            "XmlLocalName",
                            new string[]
                            {
                                "TopLevelComponentDependencyContent"
                            }
                        },
                        {
                            "XmlNamespace",
                            new string[]
                            {
                                "http://www.ni.com/LabVIEW.FPGA"
                            }
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenSimulationDependencies+TopLevelComponentDependencyContent(NationalInstruments.SourceModel.IElementCreateInfo)"
                        }
                    }
                },
                {
                    "MembertType",
                    global::System.Reflection.MemberTypes.Method
                },
                {
                    "Accessors",
                    100708066
                }
            })
        };
    }
    /// <summary>
    /// Exports a nested type under the decomposition plugin factory contract, marked by MembertType
    /// set to MemberTypes.NestedType. Its one-entry metadata has no creation-policy key. Under
    /// MEF's matching rules a missing policy counts as Any, so this export satisfies imports
    /// whatever creation policy they require.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avy(ComposablePartDefinition partDefinition)
    {
        // Every value passed here is identical to the next method's input except the Accessors
        // number, 33559420 here and 33559422 there. That number is therefore the only part of the
        // input that tells these two exports apart.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(2)
            {
                {
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(1)
                    {
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
                        }
                    }
                },
                {
                    "MembertType",
                    global::System.Reflection.MemberTypes.NestedType
                },
                {
                    "Accessors",
                    33559420
                }
            })
        };
    }
    /// <summary>
    /// A second export of the decomposition plugin factory contract, again for a nested type and
    /// again without a creation-policy key.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_avz(ComposablePartDefinition partDefinition)
    {
        // With two exports of one contract, an import with exactly-one cardinality would find more
        // than one export if both parts are composed in the same container, while an
        // ImportMany-style import would receive both.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(2)
            {
                {
                    "ContractName",
                    "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(1)
                    {
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.Dfir.Hardware.IDecompositionPluginFactory"
                        }
                    }
                },
                {
                    "MembertType",
                    global::System.Reflection.MemberTypes.NestedType
                },
                {
                    "Accessors",
                    33559422
                }
            })
        };
    }
    /// <summary>
    /// Exports a factory method for the FpgaOpenTopVICache XML element, in the same shape as the
    /// earlier method export: one local name, the shared namespace, a method identity and
    /// MemberTypes.Method. Its identity names a return type at the end of a chain of three types
    /// joined by +: FpgaOpenTopVICacheServiceFactory, then FpgaOpenTopVICacheService, then
    /// FpgaOpenTopVICache. The method takes one IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_awa(ComposablePartDefinition partDefinition)
    {
        // The XmlLocalName value and the last segment of the return type name are the same word.
        // Renaming that nested type without updating both literals would leave them out of step.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(3)
            {
                {
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(3)
                    {
                        {
                            "XmlLocalName",
                            new string[]
                            {
                                "FpgaOpenTopVICache"
                            }
                        },
                        {
                            "XmlNamespace",
                            new string[]
                            {
                                "http://www.ni.com/LabVIEW.FPGA"
                            }
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache(NationalInstruments.SourceModel.IElementCreateInfo)"
                        }
                    }
                },
                {
                    "MembertType",
                    global::System.Reflection.MemberTypes.Method
                },
                {
                    "Accessors",
                    100722004
                }
            })
        };
    }
    /// <summary>
    /// Exports the factory method for the FpgaOpenTopVICacheParameterInfo element. Its return type
    /// sits one level deeper than the previous export's, nested inside FpgaOpenTopVICache, so the
    /// identity chain has four segments.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ExportsDefinition_awb(ComposablePartDefinition partDefinition)
    {
        // Only the local name, the identity string and the Accessors number differ from the
        // previous method's input. The namespace array, the Method member type and the capacity of
        // 3 for both dictionaries repeat, and the outer dictionary again receives four entries.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, new Dictionary<string, object>(3)
            {
                {
                    "ContractName",
                    "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod"
                },
                {
                    "Metadata",
                    new Dictionary<string, object>(3)
                    {
                        {
                            "XmlLocalName",
                            new string[]
                            {
                                "FpgaOpenTopVICacheParameterInfo"
                            }
                        },
                        {
                            "XmlNamespace",
                            new string[]
                            {
                                "http://www.ni.com/LabVIEW.FPGA"
                            }
                        },
                        {
                            "ExportTypeIdentity",
                            "NationalInstruments.Restricted.Fpga.SourceModel.FpgaOpenTopVICacheServiceFactory+FpgaOpenTopVICacheService+FpgaOpenTopVICache+FpgaOpenTopVICacheParameterInfo(NationalInstruments.SourceModel.IElementCreateInfo)"
                        }
                    }
                },
                {
                    "MembertType",
                    global::System.Reflection.MemberTypes.Method
                },
                {
                    "Accessors",
                    100722402
                }
            })
        };
    }
}
