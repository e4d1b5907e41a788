/*
 * Builds composition export descriptions for the Managed Extensibility Framework as literal data.
 * Every method takes a ComposablePartDefinition and passes it unchanged to
 * CachingStub0.CreateExportDefinition, along with a key/value set that names the contract, its
 * metadata and an Accessors number. Each method returns the results in a new ExportDefinition
 * array. Most methods return one export; ar, at and bb return two, whose values match apart from
 * the contract name and, in ar and at, the ExportTypeIdentity. The class declares no fields and no
 * method here calls another, so nothing in this code sets a call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

/// <summary>
/// Holds only static methods, so there is no instance state. In these call sites the
/// StandardDictionaryGeneratorStub letter tracks the argument count: b is called with one key/value
/// pair, c with two, d with three, e with four and f with five. For example, ay's outer call passes
/// four pairs (ContractName, Metadata, MembertType, Accessors) and uses e, while the plain exports
/// pass three and use d.
/// </summary>
internal static class ExportsDefinitions0
{
    /// <summary>
    /// Returns two exports, under the HitActions and IHitActionsMetadata contracts. Their metadata
    /// has the same shape: a one-element Categories array, an ExportTypeIdentity equal to the
    /// contract name, and the CreationPolicy.Shared value under the key MEF reads as the part
    /// creation policy. Shared means one instance is reused for every importer in a container. Both
    /// entries pass the same Accessors value, so editing one entry alone makes the pair diverge.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ar(ComposablePartDefinition _)
    {
        // The parameter goes to both CreateExportDefinition calls as-is and is not checked for
        // null here. ExportTypeIdentity mirrors the contract name because MEF imports match on the
        // contract name and, when they require a type identity, on that metadata value; a mismatch
        // would keep such an import from seeing this export.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.HitActions","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Data"},"ExportTypeIdentity","NationalInstruments.Search.HitActions","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554436))
,CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IHitActionsMetadata","Metadata",StandardDictionaryGeneratorStub.d("Categories",new string[]{"Data"},"ExportTypeIdentity","NationalInstruments.Search.IHitActionsMetadata","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554436))};
    }
    /// <summary>
    /// Returns two exports, IndexGeneratorNonPersistent and IIndexMetadata, with equal metadata
    /// apart from ExportTypeIdentity. That metadata holds Category and DisplayName text, a
    /// one-element ClientIds array and a Weight of 0.5. It has no creation-policy key, which MEF
    /// treats as CreationPolicy.Any. Both entries share one Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> at(ComposablePartDefinition _)
    {
        // Weight is boxed as the double 0.5. A reader must unbox it with (double); an unbox to
        // float would throw InvalidCastException because unboxing requires the exact boxed type.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IndexGeneratorNonPersistent","Metadata",StandardDictionaryGeneratorStub.f("Category","Data","DisplayName","Data items","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",(object)0.5,"ExportTypeIdentity","NationalInstruments.Search.IndexGeneratorNonPersistent"),"Accessors",(object)33554437))
,CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Search.IIndexMetadata","Metadata",StandardDictionaryGeneratorStub.f("Category","Data","DisplayName","Data items","ClientIds",new string[]{"{C4421260-2122-48A1-B7A8-3910667D2D0A}"},"Weight",(object)0.5,"ExportTypeIdentity","NationalInstruments.Search.IIndexMetadata"),"Accessors",(object)33554437))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory whose metadata lists one ProvidedInterface name,
    /// IProjectDragDropSupport, three BindsToKeywords entries and a Weight of 0.75. It is the only
    /// envoy export here that targets several names at once through BindsToKeywords.
    /// </summary>
    internal static IEnumerable<ExportDefinition> au(ComposablePartDefinition _)
    {
        // BindsToKeywords holds three model definition names in a string array. be, bl, bm, bn and
        // bp put their target under BindsToModelDefinitionType instead, so a reader looking up one
        // key will not find values stored under the other.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.ProjectExplorer.IProjectDragDropSupport"},"BindsToKeywords",new string[]{"TDMSDataItemDefinition","TDMSGroupDefinition","TDMSRootDefinition"},"Weight",(object)0.75,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554439))};
    }
    /// <summary>
    /// Exports IImportData with only ExportTypeIdentity in its metadata. ax exports the same
    /// contract with identical metadata and a different Accessors value, so this file alone yields
    /// two IImportData exports, and an importer sees both only through a collection import.
    /// </summary>
    internal static IEnumerable<ExportDefinition> av(ComposablePartDefinition _)
    {
        // The metadata call passes a single pair, so this export carries no creation-policy key.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.IImportData","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.Design.IImportData"),"Accessors",(object)33554441))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory that provides IPreProjectCloseService and binds by keyword
    /// to DataIndexDefinition. The keyword is written in brace form, with the XML namespace in
    /// braces followed by the local name, the same shape XName.ToString produces.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aw(ComposablePartDefinition _)
    {
        // Unlike au, this metadata has no Weight key, so three pairs are passed rather than four.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.d("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.IPreProjectCloseService"},"BindsToKeywords",new string[]{"{http://www.ni.com/Data}DataIndexDefinition"},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554442))};
    }
    /// <summary>
    /// Second IImportData export. Its metadata is identical to av's; only the Accessors value tells
    /// the two entries apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ax(ComposablePartDefinition _)
    {
        // Changing this ExportTypeIdentity without changing av's would leave the two IImportData
        // exports with different identities.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.IImportData","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.Design.IImportData"),"Accessors",(object)33554445))};
    }
    /// <summary>
    /// Exports a method, not a type, under the XmlParserFactoryMethod contract. The outer set adds
    /// MembertType with MemberTypes.Method, and ExportTypeIdentity is a method signature string
    /// ending in its parameter list (IElementCreateInfo). XmlLocalName and XmlNamespace are
    /// one-element string arrays naming the element this entry describes.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ay(ComposablePartDefinition _)
    {
        // Because of the MembertType pair the outer call has four pairs instead of three. The
        // ExportTypeIdentity text includes the parenthesised parameter type, so renaming that
        // parameter type changes the identity string too.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.d("XmlLocalName",new string[]{"DataPanePresentationConfigurationSettings"},"XmlNamespace",new string[]{"http://www.ni.com/Data"},"ExportTypeIdentity","NationalInstruments.Restricted.DataManagement.Design.PresentationConfigurationSetting(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",(object)System.Reflection.MemberTypes.Method,"Accessors",(object)100663571))};
    }
    /// <summary>
    /// Exports an IToolWindowType whose metadata is spelled out in a typed
    /// Dictionary&lt;string,object&gt; rather than a stub call. The dictionary holds identity,
    /// display names, an image path, enum-valued creation time, mode and location, sizes written as
    /// 0d, a Weight of 0.4 and several boolean flags.
    /// </summary>
    internal static IEnumerable<ExportDefinition> az(ComposablePartDefinition _)
    {
        // The capacity 27 equals the 27 initializer entries, so the dictionary is sized once. The
        // initializer calls Add per pair, so a repeated key throws ArgumentException when this
        // method runs. HelpID is null, which the dictionary allows for values; only keys must be
        // non-null.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IToolWindowType","Metadata",new System.Collections.Generic.Dictionary<string,object>(27){{"UniqueID","{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}"}
,{"HelpID",null}
,{"Name","Captured Data"}
,{"MenuName","_Captured Data"}
,{"MinWidth",(object)0d}
,{"SmallImagePath","Resources/Data_16x16.xml"}
,{"LargeImagePath",""}
,{"DefaultCreationTime",(object)NationalInstruments.Shell.ToolWindowCreationTime.OnApplicationStartup}
,{"DefaultCreationMode",(object)NationalInstruments.Shell.ToolWindowCreationMode.Pinned}
,{"DefaultLocation",(object)NationalInstruments.Shell.ToolWindowLocation.Left}
,{"AssociatedDocumentType",""}
,{"ActivateByDefault",(object)false}
,{"Weight",(object)0.4}
,{"ForceOpenPinned",(object)false}
,{"FloatsOnCreation",(object)false}
,{"StandardWidth",(object)0d}
,{"StandardHeight",(object)0d}
,{"UsesRestrictedDockHarbor",(object)false}
,{"ShowWindowTabBarWhileDocked",(object)true}
,{"ShowWindowTabBarWhileFloating",(object)true}
,{"CanMaximizeRestoreAndClose",(object)false}
,{"InitialFloatingLocation",(object)NationalInstruments.Shell.ToolWindowInitialFloatingLocation.RelativeToWindow}
,{"InitialFloatingLocationXOffset",(object)0d}
,{"InitialFloatingLocationYOffset",(object)0d}
,{"VisibleInApplicationMenu",(object)NationalInstruments.Shell.VisibilityOption.Visible}
,{"ShouldSerialize",(object)true}
,{"ExportTypeIdentity","NationalInstruments.Shell.IToolWindowType"}
},"Accessors",(object)33554462))};
    }
    /// <summary>
    /// Exports DataIOHelper with CreationPolicy.Shared, so MEF hands every importer in a container
    /// the same instance.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ba(ComposablePartDefinition _)
    {
        // The metadata call passes two pairs, ExportTypeIdentity and the creation-policy key; the
        // contract name and ExportTypeIdentity strings are the same text.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.IO.DataIOHelper","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.DataManagement.IO.DataIOHelper","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554466))};
    }
    /// <summary>
    /// Returns two method exports that share every metadata value, the MembertType and the
    /// Accessors number; only the contract name differs (ExportDefinitionFactory versus
    /// XmlParserFactoryMethod). Both describe the same DataIndexDefinition(IElementCreateInfo)
    /// signature.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bb(ComposablePartDefinition _)
    {
        // ModelDefinitionType stores the brace form, while XmlLocalName and XmlNamespace hold the
        // same two parts split into separate one-element arrays. For example, namespace N with
        // local name DataIndexDefinition gives {N}DataIndexDefinition. Renaming the element
        // therefore means updating all three values in both entries.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.e("ContractName","ExportDefinitionFactory","Metadata",StandardDictionaryGeneratorStub.e("ModelDefinitionType","{http://www.ni.com/Data}DataIndexDefinition","XmlLocalName",new string[]{"DataIndexDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/Data"},"ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.DataIndexDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",(object)System.Reflection.MemberTypes.Method,"Accessors",(object)100664032))
,CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.e("ContractName","NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod","Metadata",StandardDictionaryGeneratorStub.e("ModelDefinitionType","{http://www.ni.com/Data}DataIndexDefinition","XmlLocalName",new string[]{"DataIndexDefinition"},"XmlNamespace",new string[]{"http://www.ni.com/Data"},"ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.DataIndexDefinition(NationalInstruments.SourceModel.IElementCreateInfo)"),"MembertType",(object)System.Reflection.MemberTypes.Method,"Accessors",(object)100664032))};
    }
    /// <summary>
    /// Exports an IProjectMutationFactory tagged with NamespaceName and Version strings. bi exports
    /// the same contract with the same NamespaceName and a different Version, so the Version value
    /// is what tells the two exports apart.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bc(ComposablePartDefinition _)
    {
        // Version is kept as plain text, not System.Version, and nothing here parses or compares
        // it.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IProjectMutationFactory","Metadata",StandardDictionaryGeneratorStub.d("NamespaceName","http://www.ni.com/Data","Version","6.2.0d0","ExportTypeIdentity","NationalInstruments.SourceModel.IProjectMutationFactory"),"Accessors",(object)33554475))};
    }
    /// <summary>
    /// Exports an IFileType for the DataIndexDefinition model type. It sets RelativeImportance 0.1,
    /// empty icon and extension strings, a default file name, RegistersFileExtension true and
    /// UserAddableState.Addable.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bd(ComposablePartDefinition _)
    {
        // Capacity 17 matches the 17 entries. FileDescription and CommandLineArguments hold
        // composite-format placeholders ({1} and {0}) as literal text, and nothing in this file
        // substitutes them.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IFileType","Metadata",new System.Collections.Generic.Dictionary<string,object>(17){{"Name","Data Index"}
,{"ModelDefinitionType","{http://www.ni.com/Data}DataIndexDefinition"}
,{"RelativeImportance",(object)0.1}
,{"FileAssociationIcon",""}
,{"FileExtension",""}
,{"FileExtensionName",""}
,{"FileDescription","{1}"}
,{"DefaultFileName","data.xml"}
,{"Zipped",(object)false}
,{"Localizable",(object)false}
,{"Targetable",(object)false}
,{"UserAddable",(object)NationalInstruments.Shell.UserAddableState.Addable}
,{"RegistersFileExtension",(object)true}
,{"RegisterAsDefaultEditor",(object)true}
,{"SingleThreaded",(object)false}
,{"CommandLineArguments","openDocument {0}"}
,{"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IFileType"}
},"Accessors",(object)33554488))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory bound to DataIndexDefinition through
    /// BindsToModelDefinitionType. Its ProvidedInterface array has two elements, the second
    /// IBindOnLoadedService. It also carries ImmediateBind and MustSignalModelLoadedFromUIThread
    /// flags, five metadata pairs in all.
    /// </summary>
    internal static IEnumerable<ExportDefinition> be(ComposablePartDefinition _)
    {
        // ImmediateBind and MustSignalModelLoadedFromUIThread are one-element bool arrays, not
        // bools. A reader must cast them to bool[]; a direct (bool) unbox of these values throws
        // InvalidCastException.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.f("ProvidedInterface",new string[]{"","NationalInstruments.SourceModel.Envoys.IBindOnLoadedService"},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/Data}DataIndexDefinition"},"ImmediateBind",new bool[]{true},"MustSignalModelLoadedFromUIThread",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554489))};
    }
    /// <summary>
    /// Exports DataPaneObserver with CreationPolicy.Shared, so one instance is reused across
    /// importers within a container.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bf(ComposablePartDefinition _)
    {
        // The contract name and ExportTypeIdentity are the same string, as in ba.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.SourceModel.DataPaneObserver","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.DataPaneObserver","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.Shared),"Accessors",(object)33554491))};
    }
    /// <summary>
    /// Exports IDataCaptureTypeTransform with only ExportTypeIdentity in its metadata. bk exports
    /// the same contract with identical metadata and another Accessors value, so a collection
    /// import sees both.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bg(ComposablePartDefinition _)
    {
        // The single metadata pair leaves out a creation-policy key, which MEF reads as Any.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"),"Accessors",(object)33554492))};
    }
    /// <summary>
    /// Exports IProjectInitialization with a Weight of 0.9, boxed as a float because of the f
    /// suffix.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bh(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IProjectInitialization","Metadata",StandardDictionaryGeneratorStub.c("Weight",(object)0.9f,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IProjectInitialization"),"Accessors",(object)33554502))};
    }
    /// <summary>
    /// Second IProjectMutationFactory export. It has the same NamespaceName as bc and its own
    /// Version string and Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bi(ComposablePartDefinition _)
    {
        // Keeping NamespaceName equal to bc's while the Version differs keeps both exports under
        // one namespace.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IProjectMutationFactory","Metadata",StandardDictionaryGeneratorStub.d("NamespaceName","http://www.ni.com/Data","Version","4.5.0f1","ExportTypeIdentity","NationalInstruments.SourceModel.IProjectMutationFactory"),"Accessors",(object)33554503))};
    }
    /// <summary>
    /// Exports DataItemUsageDataLogging, with the contract name repeated as ExportTypeIdentity and
    /// no other metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bj(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.SourceModel.DataItemUsageDataLogging","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.DataItemUsageDataLogging"),"Accessors",(object)33554505))};
    }
    /// <summary>
    /// Second IDataCaptureTypeTransform export. It matches bg apart from the Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bk(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.IDataCaptureTypeTransform"),"Accessors",(object)33554515))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory bound to DataIndexDefinition with a Weight of 0.75.
    /// ProvidedInterface has one element whose text names two interfaces, IReferencedFileService
    /// and IDirtyStateNotificationService, separated by a comma.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bl(ComposablePartDefinition _)
    {
        // The comma is inside a single string literal, so the ProvidedInterface array has length
        // 1, not 2. Code reading one interface per element would get one string naming two types.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService"},"BindsToModelDefinitionType",new string[]{"{http://www.ni.com/Data}DataIndexDefinition"},"Weight",(object)0.75,"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554517))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory bound to TDMSDataItemDefinition with ImmediateBind set.
    /// ProvidedInterface has four strings: a six-name comma list starting with
    /// TDMSBaseProjectItemInfo, the single name IDataPaneItemAccessor, a seven-name list starting
    /// with TDMSDataProjectItemInfo, and IImmediateBindService.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bm(ComposablePartDefinition _)
    {
        // ProvidedInterface has 4 elements while ImmediateBind has 1. The two arrays are
        // independent values, and their lengths do not depend on each other here.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor","NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"},"BindsToModelDefinitionType",new string[]{"TDMSDataItemDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554520))};
    }
    /// <summary>
    /// Twin of bm for TDMSGroupDefinition. It differs only in the third ProvidedInterface string,
    /// which starts with TDMSGroupProjectItemInfo, in the bind target and in the Accessors value. A
    /// change to the shared comma lists has to be made in both methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bn(ComposablePartDefinition _)
    {
        // The first, second and fourth ProvidedInterface strings are identical to those in bm.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor","NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemInfo,NationalInstruments.SourceModel.IModelObserver,NationalInstruments.DataManagement.SourceModel.IDataPaneItemAccessor,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.DataManagement.SourceModel.TDMSBaseProjectItemInfo,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"},"BindsToModelDefinitionType",new string[]{"TDMSGroupDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554526))};
    }
    /// <summary>
    /// Exports an IFileType for TDMSRootDefinition, keyed by the plain name rather than the brace
    /// form bd uses. The keys match bd's, but RegistersFileExtension is false here and true in bd.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bo(ComposablePartDefinition _)
    {
        // Capacity 17 matches the 17 entries. FileDescription and CommandLineArguments carry the
        // same placeholder text as in bd.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IFileType","Metadata",new System.Collections.Generic.Dictionary<string,object>(17){{"Name","TDMS Root Project Item"}
,{"ModelDefinitionType","TDMSRootDefinition"}
,{"RelativeImportance",(object)0.1}
,{"FileAssociationIcon",""}
,{"FileExtension",""}
,{"FileExtensionName",""}
,{"FileDescription","{1}"}
,{"DefaultFileName","NotARealFile.xml"}
,{"Zipped",(object)false}
,{"Localizable",(object)false}
,{"Targetable",(object)false}
,{"UserAddable",(object)NationalInstruments.Shell.UserAddableState.Addable}
,{"RegistersFileExtension",(object)false}
,{"RegisterAsDefaultEditor",(object)true}
,{"SingleThreaded",(object)false}
,{"CommandLineArguments","openDocument {0}"}
,{"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IFileType"}
},"Accessors",(object)33554529))};
    }
    /// <summary>
    /// Exports an IEnvoyServiceFactory bound to TDMSRootDefinition with ImmediateBind set.
    /// ProvidedInterface has three strings: a two-name list, a four-name list starting with
    /// TDMSRootProjectItemInfo, and IImmediateBindService. It lacks the IModelObserver and
    /// IDataPaneItemAccessor names found in bm and bn.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bp(ComposablePartDefinition _)
    {
        // The first string holds two comma-separated names inside one literal, so it counts as one
        // element of the three.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory","Metadata",StandardDictionaryGeneratorStub.e("ProvidedInterface",new string[]{"NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService","NationalInstruments.DataManagement.SourceModel.TDMSRootProjectItemInfo,NationalInstruments.SourceModel.Envoys.IReferencedFileService,NationalInstruments.SourceModel.Envoys.IDirtyStateNotificationService,NationalInstruments.SourceModel.Envoys.EnvoyService","NationalInstruments.SourceModel.Envoys.IImmediateBindService"},"BindsToModelDefinitionType",new string[]{"TDMSRootDefinition"},"ImmediateBind",new bool[]{true},"ExportTypeIdentity","NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"),"Accessors",(object)33554550))};
    }
    /// <summary>
    /// Exports IExportData with only ExportTypeIdentity in its metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bq(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.SourceModel.IExportData","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.SourceModel.IExportData"),"Accessors",(object)33554553))};
    }
    /// <summary>
    /// Exports IPushCommandContent bound by keyword to StudioWindow.
    /// </summary>
    internal static IEnumerable<ExportDefinition> br(ComposablePartDefinition _)
    {
        // BindsToKeywords is a one-element array even though it holds a single keyword, keeping
        // the array shape used by the other keyword lists.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.Shell.IPushCommandContent","Metadata",StandardDictionaryGeneratorStub.c("BindsToKeywords",new string[]{"StudioWindow"},"ExportTypeIdentity","NationalInstruments.Shell.IPushCommandContent"),"Accessors",(object)33554566))};
    }
    /// <summary>
    /// Exports IFilesAndFoldersBlacklist with only ExportTypeIdentity in its metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bs(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.IFilesAndFoldersBlacklist","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.SourceModel.IFilesAndFoldersBlacklist"),"Accessors",(object)33554608))};
    }
    /// <summary>
    /// Exports IDataPaneProvider with only ExportTypeIdentity in its metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bt(ComposablePartDefinition _)
    {
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.IDataPaneProvider","Metadata",StandardDictionaryGeneratorStub.b("ExportTypeIdentity","NationalInstruments.DataManagement.Design.IDataPaneProvider"),"Accessors",(object)33554640))};
    }
    /// <summary>
    /// Exports DataViewerDocument with CreationPolicy.NonShared, so MEF creates a new instance for
    /// every import. The other policy-tagged exports here use Shared.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bu(ComposablePartDefinition _)
    {
        // Changing NonShared to Shared would make every importer in a container receive the same
        // document object.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.DataViewerDocument","Metadata",StandardDictionaryGeneratorStub.c("ExportTypeIdentity","NationalInstruments.DataManagement.Design.DataViewerDocument","System.ComponentModel.Composition.CreationPolicy",(object)System.ComponentModel.Composition.CreationPolicy.NonShared),"Accessors",(object)33554642))};
    }
    /// <summary>
    /// Exports an ExportDocumentAndFileTypeKey whose ExportTypeIdentity, DataViewerDocumentType,
    /// differs from the contract name, unlike most entries here. An import that requires a type
    /// identity must therefore ask for that identity, not the contract name. The model type is
    /// TDMSDataItemDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bv(ComposablePartDefinition _)
    {
        // Capacity 33 matches the 33 entries. SmallImage and LargeImage embed whole serialized
        // text literals, and bw repeats both literals, so a change to one must be copied to the
        // other. The resource paths and CreateNewCommandParent are null, which the dictionary
        // accepts as values.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey","Metadata",new System.Collections.Generic.Dictionary<string,object>(33){{"Name","Data viewer"}
,{"MenuName","Data viewer"}
,{"ModelDefinitionType","TDMSDataItemDefinition"}
,{"RelativeImportance",(object)0.5}
,{"FileAssociationIcon",""}
,{"FileExtension",""}
,{"FileExtensionName",""}
,{"FileDescription","{1}"}
,{"DefaultFileName","Data viewer"}
,{"Zipped",(object)false}
,{"RegistersFileExtension",(object)true}
,{"RegisterAsDefaultEditor",(object)true}
,{"CommandLineArguments","openDocument {0}"}
,{"AutoCreatesProject",(object)false}
,{"CanEditInProject",(object)true}
,{"CanEditInProjectAtReadiness",(object)NationalInstruments.Core.CodeReadiness.Release}
,{"SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/Data_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E75\" Data=\"F1 M7.998,1C3.874,1,1.001,2.074,1.001,3.039c0,0.462,0.666,0.95,1.808,1.332   c0.132,0.045,0.269,0.087,0.415,0.128c0.149,0.042,0.305,0.083,0.469,0.122c1.156,0.278,2.624,0.458,4.305,0.458   c1.682,0,3.152-0.18,4.308-0.458c0.164-0.039,0.32-0.08,0.47-0.123c0.145-0.04,0.282-0.082,0.415-0.127   c1.144-0.382,1.81-0.87,1.81-1.332C15.001,2.074,12.125,1,7.998,1 M15,11.755l-0.059,0.043c-0.125,0.105-0.261,0.207-0.421,0.302   l-0.041,0.026c-0.174,0.101-0.372,0.195-0.583,0.283l-0.015,0.006l-0.13,0.053l-0.205,0.07c-0.12,0.043-0.236,0.086-0.361,0.125   l-0.126,0.043l-0.08,0.023c-0.235,0.067-0.48,0.127-0.735,0.184l-0.168,0.037c-0.273,0.057-0.555,0.107-0.846,0.152l-0.171,0.024   c-0.271,0.039-0.546,0.074-0.827,0.101l-0.13,0.016c-0.309,0.027-0.622,0.05-0.935,0.067l-0.209,0.009   c-0.322,0.013-0.642,0.022-0.961,0.022c-0.318,0-0.64-0.009-0.96-0.022L6.826,13.31c-0.311-0.017-0.624-0.04-0.932-0.067   l-0.133-0.016c-0.281-0.029-0.554-0.062-0.823-0.101l-0.17-0.024c-0.291-0.045-0.576-0.095-0.849-0.152l-0.166-0.037   c-0.257-0.057-0.504-0.117-0.738-0.186l-0.074-0.02l-0.128-0.044c-0.123-0.039-0.242-0.082-0.36-0.125l-0.209-0.07l-0.128-0.053   l-0.012-0.006c-0.212-0.088-0.412-0.182-0.586-0.283L1.48,12.102c-0.161-0.095-0.299-0.199-0.423-0.304L1,11.755v1.283   c0,0.463,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127c0.15,0.043,0.305,0.084,0.47,0.123   c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459c0.164-0.039,0.32-0.08,0.47-0.123   c0.143-0.041,0.282-0.082,0.413-0.126c1.144-0.384,1.81-0.87,1.81-1.333V11.755z M15,8.417L14.941,8.46   c-0.125,0.105-0.261,0.207-0.421,0.302l-0.041,0.026c-0.174,0.101-0.372,0.194-0.583,0.283l-0.015,0.006l-0.13,0.053L13.546,9.2   c-0.12,0.043-0.236,0.086-0.361,0.125l-0.126,0.043l-0.08,0.023c-0.235,0.066-0.48,0.128-0.735,0.183l-0.168,0.037   c-0.273,0.058-0.555,0.109-0.846,0.153l-0.171,0.024c-0.271,0.039-0.546,0.073-0.827,0.101l-0.13,0.015   C9.793,9.932,9.48,9.955,9.167,9.971L8.958,9.98c-0.322,0.014-0.642,0.023-0.961,0.023c-0.318,0-0.64-0.009-0.96-0.023L6.826,9.971   C6.515,9.955,6.202,9.932,5.894,9.904L5.761,9.889C5.48,9.86,5.207,9.827,4.938,9.788l-0.17-0.024   C4.477,9.72,4.192,9.669,3.919,9.611L3.753,9.574C3.496,9.519,3.249,9.457,3.015,9.389l-0.074-0.02L2.813,9.325   C2.69,9.286,2.571,9.243,2.453,9.2L2.244,9.129L2.116,9.077L2.104,9.071C1.892,8.982,1.692,8.889,1.518,8.788L1.48,8.764   C1.319,8.669,1.181,8.565,1.057,8.459L1,8.417V9.7c0,0.462,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127   c0.15,0.043,0.305,0.084,0.47,0.123c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459   c0.164-0.039,0.32-0.08,0.47-0.123c0.143-0.041,0.282-0.082,0.413-0.126C14.334,10.649,15,10.162,15,9.7V8.417z M15,5.079   l-0.059,0.043c-0.125,0.105-0.261,0.207-0.421,0.302L14.479,5.45c-0.174,0.101-0.372,0.194-0.583,0.283l-0.015,0.006l-0.13,0.053   l-0.205,0.07c-0.12,0.043-0.236,0.086-0.361,0.125L13.059,6.03l-0.08,0.023c-0.235,0.066-0.48,0.127-0.735,0.183l-0.168,0.037   c-0.273,0.058-0.555,0.109-0.846,0.154L11.059,6.45c-0.271,0.039-0.546,0.073-0.827,0.101l-0.13,0.015   C9.793,6.595,9.48,6.617,9.167,6.633l-0.209,0.01C8.636,6.656,8.316,6.665,7.997,6.665c-0.318,0-0.64-0.009-0.96-0.022l-0.211-0.01   C6.515,6.617,6.202,6.595,5.894,6.566L5.761,6.551C5.48,6.522,5.207,6.489,4.938,6.45l-0.17-0.023   C4.477,6.382,4.192,6.331,3.919,6.273L3.753,6.236C3.496,6.18,3.249,6.119,3.015,6.052L2.941,6.031L2.813,5.987   C2.69,5.948,2.571,5.905,2.453,5.862L2.244,5.791L2.116,5.739L2.104,5.733C1.892,5.644,1.692,5.551,1.518,5.45L1.48,5.426   C1.319,5.331,1.181,5.227,1.057,5.121L1,5.079v1.283c0,0.462,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127   c0.15,0.043,0.305,0.084,0.47,0.123c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459   c0.164-0.039,0.32-0.08,0.47-0.123c0.143-0.041,0.282-0.082,0.413-0.126C14.334,7.311,15,6.824,15,6.362V5.079z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}
,{"LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/DataPane_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAARYSURBVFhHxddLqFV1FMfxa1qmlWmp0Qt7YIiZYKG9GxRRNmgUTZo0bVA6qEFBURE2FZ1Is6AIVBoUZClE7ygIJcoeFhmVpqWZr55qv8/xrOu+p3NuJ/HoD77sffc9Z//Xf63fWnufMffd/+BQh04JZ4cLwsxwWbg4TA+unxF8Znw4KdDB8Ef4M+wJP4ftYXP4KnwRvg87gs8MqxnAWWFOuCPcFC4ME9ucGo5Ggtof9oXvwlvhlfBJ2BlaAdjFwrA4LAiTwiC1O3wYloY1Y+dffd2jOXkqzA3SOmhZ45JwS5hg93Z+TjjesuZiAaxr/XlitE4Ai8ITYUv4Owxa1rCWNRfxwN6cvBleDpx6ehgb6OQw5vDpUUuLWkNrcv/y8Eh4MeztNgcmh4sCU14ezAIzYWrQjoIaFwRWc+BA+2h3f4XfgwX1/qZg4Y/Dt2FXGJYA7slRW/hgpzj2tDChfTQTtKlhJBDXSa8LQouhev+39tE86JSNzRfAtpzgyfBBMK3cYBCyAdP0mvBYmCYAaVNzUX4Z3g1vh0+DwGoHI0ZoH6pxLXNa7opwfRvj3f8OCMCi0tHUr22MS/McgjHffwlM1ZlWN2TgKWFaODfMCPxkzJ/ZpqlNArg3Jw8HUY0mGWAwGVNv7m6KIWWSQflDBkaTjT+tDTfk5I3A1SKXsmrDplxzU53AfPWgKlzzP5/p9n2yAa3+QngorJWBHFvyxUvDteHmMC8wjJvWjfudCYeCEkFLMvb68Hp4P3wdWp4SgP7Ws02pJdSOPzw81NRn1VgtK9VkZ/UuwCPuZ9p9E7Q3L/ENmpoqgOdzsiasDKM5vRaEFKt5ZcSOeYI/ahg59pJs3h0WCqCi8lBaHd4JOkD7udGxkKB5S+ZuCHeFW0OrBCaXyUYGkHqZAR+FjUEKpdVUq07QBXZdI1hGZMOxOoAplUsJZ4ergtHOV0xLewQg/bcf/vtfkgVBqa06Ck4wrkuxI9mdEjlalFf4h48s5no3vSoAEZoDdwbR/R/JAvXbHSUbeSksMQfs7LWg9tJcj2M76tXPJQv3s7iy8ZWJuip4DjwTtstAjsOyqEevml0Z6nFslkul/1dg3bqAJ6oTlO7H4LW8PPVZ+CEMm1sAN+b4efipdeWILNKsodoqkdo2fxtYnDlrDnR6RSA6rQxbMnVnC8BU8rKwJHD8iBeGAag6w1vRXAGITDo97aRpbTAuTTHRG6Wd0fcrWTTGZdGvK2P+tqC8ynpQAGpyXihZUBaksH5WeZXaGgTpuhnfOaT0v5LYoZvX43hW8Ixx3euegEpbBCAVDwRf6qVasIYQk3Vmpdk5NbIF1Es2s0wbvpcTLmUKdPuSG9d0k07m9G7YpAzrMz7rO91k8noLt/FnBcDFzOdHo+eBbnAD1+2UP3rd7L8kcxbUFTrtufB4WBEY/5AS5DhCFtdu5wdvSVDLehzbqTpKcVPKU2/BHsc8wzvefMBrAmk8cYeG/gEzwDcf/mUCBAAAAABJRU5ErkJggg==]]></CachedImage>"}
,{"CreateNewSmallImage",""}
,{"CreateNewSmallImageResourcePath",null}
,{"CreateNewLargeImage",""}
,{"CreateNewLargeImageResourcePath",null}
,{"PaletteImage",""}
,{"PaletteImageResourcePath",null}
,{"UserCreatable",(object)false}
,{"UserAddable",(object)NationalInstruments.Shell.UserAddableState.Addable}
,{"UserCreatableAtReadiness",(object)NationalInstruments.Core.CodeReadiness.Release}
,{"CreateNewCommandParent",(object)null}
,{"ProvidesOverlayHelp",(object)false}
,{"Localizable",(object)false}
,{"Targetable",(object)false}
,{"SingleThreaded",(object)false}
,{"ExportTypeIdentity","NationalInstruments.DataManagement.Design.DataViewerDocumentType"}
},"Accessors",(object)33554644))};
    }
    /// <summary>
    /// Twin of bv. It differs in ModelDefinitionType (TDMSGroupDefinition), in ExportTypeIdentity
    /// (CaptureDataViewerDocumentType) and in the Accessors value. Both export the same contract,
    /// so the type identity and model type are what separate them.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bw(ComposablePartDefinition _)
    {
        // Capacity 33 again matches the entry count. Adding a key in bv without adding it here
        // would make the two metadata sets differ in shape.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey","Metadata",new System.Collections.Generic.Dictionary<string,object>(33){{"Name","Data viewer"}
,{"MenuName","Data viewer"}
,{"ModelDefinitionType","TDMSGroupDefinition"}
,{"RelativeImportance",(object)0.5}
,{"FileAssociationIcon",""}
,{"FileExtension",""}
,{"FileExtensionName",""}
,{"FileDescription","{1}"}
,{"DefaultFileName","Data viewer"}
,{"Zipped",(object)false}
,{"RegistersFileExtension",(object)true}
,{"RegisterAsDefaultEditor",(object)true}
,{"CommandLineArguments","openDocument {0}"}
,{"AutoCreatesProject",(object)false}
,{"CanEditInProject",(object)true}
,{"CanEditInProjectAtReadiness",(object)NationalInstruments.Core.CodeReadiness.Release}
,{"SmallImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/Data_16x16.xml\"><![CDATA[\uFEFF<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<NineGridDictionary>\r\n  <ColorTable/>\r\n  <Items>\r\n    <NineGridPathList Height=\"16\" Width=\"16\">\r\n      <Paths>\r\n        <NineGridPath Color=\"#FF696E75\" Data=\"F1 M7.998,1C3.874,1,1.001,2.074,1.001,3.039c0,0.462,0.666,0.95,1.808,1.332   c0.132,0.045,0.269,0.087,0.415,0.128c0.149,0.042,0.305,0.083,0.469,0.122c1.156,0.278,2.624,0.458,4.305,0.458   c1.682,0,3.152-0.18,4.308-0.458c0.164-0.039,0.32-0.08,0.47-0.123c0.145-0.04,0.282-0.082,0.415-0.127   c1.144-0.382,1.81-0.87,1.81-1.332C15.001,2.074,12.125,1,7.998,1 M15,11.755l-0.059,0.043c-0.125,0.105-0.261,0.207-0.421,0.302   l-0.041,0.026c-0.174,0.101-0.372,0.195-0.583,0.283l-0.015,0.006l-0.13,0.053l-0.205,0.07c-0.12,0.043-0.236,0.086-0.361,0.125   l-0.126,0.043l-0.08,0.023c-0.235,0.067-0.48,0.127-0.735,0.184l-0.168,0.037c-0.273,0.057-0.555,0.107-0.846,0.152l-0.171,0.024   c-0.271,0.039-0.546,0.074-0.827,0.101l-0.13,0.016c-0.309,0.027-0.622,0.05-0.935,0.067l-0.209,0.009   c-0.322,0.013-0.642,0.022-0.961,0.022c-0.318,0-0.64-0.009-0.96-0.022L6.826,13.31c-0.311-0.017-0.624-0.04-0.932-0.067   l-0.133-0.016c-0.281-0.029-0.554-0.062-0.823-0.101l-0.17-0.024c-0.291-0.045-0.576-0.095-0.849-0.152l-0.166-0.037   c-0.257-0.057-0.504-0.117-0.738-0.186l-0.074-0.02l-0.128-0.044c-0.123-0.039-0.242-0.082-0.36-0.125l-0.209-0.07l-0.128-0.053   l-0.012-0.006c-0.212-0.088-0.412-0.182-0.586-0.283L1.48,12.102c-0.161-0.095-0.299-0.199-0.423-0.304L1,11.755v1.283   c0,0.463,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127c0.15,0.043,0.305,0.084,0.47,0.123   c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459c0.164-0.039,0.32-0.08,0.47-0.123   c0.143-0.041,0.282-0.082,0.413-0.126c1.144-0.384,1.81-0.87,1.81-1.333V11.755z M15,8.417L14.941,8.46   c-0.125,0.105-0.261,0.207-0.421,0.302l-0.041,0.026c-0.174,0.101-0.372,0.194-0.583,0.283l-0.015,0.006l-0.13,0.053L13.546,9.2   c-0.12,0.043-0.236,0.086-0.361,0.125l-0.126,0.043l-0.08,0.023c-0.235,0.066-0.48,0.128-0.735,0.183l-0.168,0.037   c-0.273,0.058-0.555,0.109-0.846,0.153l-0.171,0.024c-0.271,0.039-0.546,0.073-0.827,0.101l-0.13,0.015   C9.793,9.932,9.48,9.955,9.167,9.971L8.958,9.98c-0.322,0.014-0.642,0.023-0.961,0.023c-0.318,0-0.64-0.009-0.96-0.023L6.826,9.971   C6.515,9.955,6.202,9.932,5.894,9.904L5.761,9.889C5.48,9.86,5.207,9.827,4.938,9.788l-0.17-0.024   C4.477,9.72,4.192,9.669,3.919,9.611L3.753,9.574C3.496,9.519,3.249,9.457,3.015,9.389l-0.074-0.02L2.813,9.325   C2.69,9.286,2.571,9.243,2.453,9.2L2.244,9.129L2.116,9.077L2.104,9.071C1.892,8.982,1.692,8.889,1.518,8.788L1.48,8.764   C1.319,8.669,1.181,8.565,1.057,8.459L1,8.417V9.7c0,0.462,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127   c0.15,0.043,0.305,0.084,0.47,0.123c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459   c0.164-0.039,0.32-0.08,0.47-0.123c0.143-0.041,0.282-0.082,0.413-0.126C14.334,10.649,15,10.162,15,9.7V8.417z M15,5.079   l-0.059,0.043c-0.125,0.105-0.261,0.207-0.421,0.302L14.479,5.45c-0.174,0.101-0.372,0.194-0.583,0.283l-0.015,0.006l-0.13,0.053   l-0.205,0.07c-0.12,0.043-0.236,0.086-0.361,0.125L13.059,6.03l-0.08,0.023c-0.235,0.066-0.48,0.127-0.735,0.183l-0.168,0.037   c-0.273,0.058-0.555,0.109-0.846,0.154L11.059,6.45c-0.271,0.039-0.546,0.073-0.827,0.101l-0.13,0.015   C9.793,6.595,9.48,6.617,9.167,6.633l-0.209,0.01C8.636,6.656,8.316,6.665,7.997,6.665c-0.318,0-0.64-0.009-0.96-0.022l-0.211-0.01   C6.515,6.617,6.202,6.595,5.894,6.566L5.761,6.551C5.48,6.522,5.207,6.489,4.938,6.45l-0.17-0.023   C4.477,6.382,4.192,6.331,3.919,6.273L3.753,6.236C3.496,6.18,3.249,6.119,3.015,6.052L2.941,6.031L2.813,5.987   C2.69,5.948,2.571,5.905,2.453,5.862L2.244,5.791L2.116,5.739L2.104,5.733C1.892,5.644,1.692,5.551,1.518,5.45L1.48,5.426   C1.319,5.331,1.181,5.227,1.057,5.121L1,5.079v1.283c0,0.462,0.664,0.949,1.808,1.332c0.13,0.045,0.269,0.086,0.413,0.127   c0.15,0.043,0.305,0.084,0.47,0.123c1.155,0.278,2.624,0.459,4.306,0.459c1.684,0,3.154-0.181,4.31-0.459   c0.164-0.039,0.32-0.08,0.47-0.123c0.143-0.041,0.282-0.082,0.413-0.126C14.334,7.311,15,6.824,15,6.362V5.079z\"/>\r\n      </Paths>\r\n    </NineGridPathList>\r\n  </Items>\r\n</NineGridDictionary>]]></CachedImage>"}
,{"LargeImage","<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.DataManagement, Version=8.0.0.0, Culture=neutral, PublicKeyToken=null;component/Resources/DataPane_32x32.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAACAAAAAgCAYAAABzenr0AAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAARYSURBVFhHxddLqFV1FMfxa1qmlWmp0Qt7YIiZYKG9GxRRNmgUTZo0bVA6qEFBURE2FZ1Is6AIVBoUZClE7ygIJcoeFhmVpqWZr55qv8/xrOu+p3NuJ/HoD77sffc9Z//Xf63fWnufMffd/+BQh04JZ4cLwsxwWbg4TA+unxF8Znw4KdDB8Ef4M+wJP4ftYXP4KnwRvg87gs8MqxnAWWFOuCPcFC4ME9ucGo5Ggtof9oXvwlvhlfBJ2BlaAdjFwrA4LAiTwiC1O3wYloY1Y+dffd2jOXkqzA3SOmhZ45JwS5hg93Z+TjjesuZiAaxr/XlitE4Ai8ITYUv4Owxa1rCWNRfxwN6cvBleDpx6ehgb6OQw5vDpUUuLWkNrcv/y8Eh4MeztNgcmh4sCU14ezAIzYWrQjoIaFwRWc+BA+2h3f4XfgwX1/qZg4Y/Dt2FXGJYA7slRW/hgpzj2tDChfTQTtKlhJBDXSa8LQouhev+39tE86JSNzRfAtpzgyfBBMK3cYBCyAdP0mvBYmCYAaVNzUX4Z3g1vh0+DwGoHI0ZoH6pxLXNa7opwfRvj3f8OCMCi0tHUr22MS/McgjHffwlM1ZlWN2TgKWFaODfMCPxkzJ/ZpqlNArg3Jw8HUY0mGWAwGVNv7m6KIWWSQflDBkaTjT+tDTfk5I3A1SKXsmrDplxzU53AfPWgKlzzP5/p9n2yAa3+QngorJWBHFvyxUvDteHmMC8wjJvWjfudCYeCEkFLMvb68Hp4P3wdWp4SgP7Ws02pJdSOPzw81NRn1VgtK9VkZ/UuwCPuZ9p9E7Q3L/ENmpoqgOdzsiasDKM5vRaEFKt5ZcSOeYI/ahg59pJs3h0WCqCi8lBaHd4JOkD7udGxkKB5S+ZuCHeFW0OrBCaXyUYGkHqZAR+FjUEKpdVUq07QBXZdI1hGZMOxOoAplUsJZ4ergtHOV0xLewQg/bcf/vtfkgVBqa06Ck4wrkuxI9mdEjlalFf4h48s5no3vSoAEZoDdwbR/R/JAvXbHSUbeSksMQfs7LWg9tJcj2M76tXPJQv3s7iy8ZWJuip4DjwTtstAjsOyqEevml0Z6nFslkul/1dg3bqAJ6oTlO7H4LW8PPVZ+CEMm1sAN+b4efipdeWILNKsodoqkdo2fxtYnDlrDnR6RSA6rQxbMnVnC8BU8rKwJHD8iBeGAag6w1vRXAGITDo97aRpbTAuTTHRG6Wd0fcrWTTGZdGvK2P+tqC8ynpQAGpyXihZUBaksH5WeZXaGgTpuhnfOaT0v5LYoZvX43hW8Ixx3euegEpbBCAVDwRf6qVasIYQk3Vmpdk5NbIF1Es2s0wbvpcTLmUKdPuSG9d0k07m9G7YpAzrMz7rO91k8noLt/FnBcDFzOdHo+eBbnAD1+2UP3rd7L8kcxbUFTrtufB4WBEY/5AS5DhCFtdu5wdvSVDLehzbqTpKcVPKU2/BHsc8wzvefMBrAmk8cYeG/gEzwDcf/mUCBAAAAABJRU5ErkJggg==]]></CachedImage>"}
,{"CreateNewSmallImage",""}
,{"CreateNewSmallImageResourcePath",null}
,{"CreateNewLargeImage",""}
,{"CreateNewLargeImageResourcePath",null}
,{"PaletteImage",""}
,{"PaletteImageResourcePath",null}
,{"UserCreatable",(object)false}
,{"UserAddable",(object)NationalInstruments.Shell.UserAddableState.Addable}
,{"UserCreatableAtReadiness",(object)NationalInstruments.Core.CodeReadiness.Release}
,{"CreateNewCommandParent",(object)null}
,{"ProvidesOverlayHelp",(object)false}
,{"Localizable",(object)false}
,{"Targetable",(object)false}
,{"SingleThreaded",(object)false}
,{"ExportTypeIdentity","NationalInstruments.DataManagement.Design.CaptureDataViewerDocumentType"}
},"Accessors",(object)33554645))};
    }
    /// <summary>
    /// Exports an IDataViewFactory tagged with Identifier Graph and bound to two keywords,
    /// DataDepotItem and DataDepotViewer.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bx(ComposablePartDefinition _)
    {
        // bz exports the same contract, so the Identifier string is the metadata that tells the
        // two factories apart.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.IDataViewFactory","Metadata",StandardDictionaryGeneratorStub.d("Identifier","Graph","BindsToKeywords",new string[]{"DataDepotItem","DataDepotViewer"},"ExportTypeIdentity","NationalInstruments.DataManagement.Design.IDataViewFactory"),"Accessors",(object)33554649))};
    }
    /// <summary>
    /// Exports a second IDataViewFactory with Identifier VITable, bound only to the DataDepotViewer
    /// keyword.
    /// </summary>
    internal static IEnumerable<ExportDefinition> bz(ComposablePartDefinition _)
    {
        // Sharing DataDepotViewer with bx means a lookup by that keyword finds both factories. A
        // lookup by DataDepotItem finds only bx's.
        return new ExportDefinition[]{CachingStub0.CreateExportDefinition
(_,StandardDictionaryGeneratorStub.d("ContractName","NationalInstruments.DataManagement.Design.IDataViewFactory","Metadata",StandardDictionaryGeneratorStub.d("Identifier","VITable","BindsToKeywords",new string[]{"DataDepotViewer"},"ExportTypeIdentity","NationalInstruments.DataManagement.Design.IDataViewFactory"),"Accessors",(object)33554659))};
    }
}
