/*
 * Supplies MEF ExportDefinition objects for a set of composable parts. Every method takes the
 * part's ComposablePartDefinition and returns a fresh array of one, two or three exports, each
 * built by CachingStub0.CreateExportDefinition. The methods are static, share no state and can be
 * called in any order. Each export's arguments give a ContractName, a Metadata set and an
 * Accessors number. Method exports, marked with MemberTypes.Method, carry a signature string as
 * their ExportTypeIdentity; the other exports repeat the contract name there, except aww, which
 * names its document type instead.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Exports a method under the XmlParserFactoryMethod contract for the XML element named
  /// LoopTunnel. The ExportTypeIdentity has the form of a result type followed by its parameter
  /// type in parentheses: here LoopTunnel built from an IElementCreateInfo. XmlLocalName and
  /// XmlNamespace are one-element string arrays rather than bare strings, so any reader of this
  /// metadata receives arrays.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avu(ComposablePartDefinition partDefinition)
  {
    // The arguments alternate between a key and its value: ContractName, Metadata, MembertType,
    // then Accessors. The nested metadata follows the same key-then-value layout.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "LoopTunnel"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LoopTunnel(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674612))
    };
  }

  /// <summary>
  /// Follows the same pattern as avu, for the RightShiftRegister element. Only the local name, the
  /// signature in ExportTypeIdentity and the Accessors number differ. Another element parser export
  /// can copy this method and change those three values.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avv(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "RightShiftRegister"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RightShiftRegister(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674655))
    };
  }

  /// <summary>
  /// Envoy service factory bound to the VirtualInstrument model definition type. It lists two
  /// provided interfaces, IProjectItemInfo and IProjectItemProvideContextMenuItems, in one
  /// two-element array, so a single export advertises both. Unlike the parser exports, it carries
  /// no MembertType entry.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avw(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", (string[]) new string[2]
      {
        "NationalInstruments.ProjectExplorer.IProjectItemInfo",
        "NationalInstruments.ProjectExplorer.IProjectItemProvideContextMenuItems"
      }, "BindsToModelDefinitionType", (string[]) new string[1]
      {
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33555419))
    };
  }

  /// <summary>
  /// One part exports under two contracts, IEnvoyServiceFactory and IWiringMetadata, with the same
  /// Accessors value 33555422. Both metadata sets are written out separately with identical
  /// content, so editing one leaves the other unchanged.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avx(ComposablePartDefinition partDefinition)
  {
    // Order is the string "1" while ComponentOrder is the boxed integer 1. The two keys therefore
    // carry different runtime types even though both read as one.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[2]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.g("Order", "1", "ProvidedInterface", (string[]) new string[1]
      {
        "NationalInstruments.SourceModel.IWiringBehavior"
      }, "ComponentOrder", (object) 1, "ExportType", "VirtualInstrumentWiringBehavior", "BindsToModelDefinitionType", (string[]) new string[1]
      {
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33555422)),
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IWiringMetadata", "Metadata", StandardDictionaryGeneratorStub.g("Order", "1", "ProvidedInterface", (string[]) new string[1]
      {
        "NationalInstruments.SourceModel.IWiringBehavior"
      }, "ComponentOrder", (object) 1, "ExportType", "VirtualInstrumentWiringBehavior", "BindsToModelDefinitionType", (string[]) new string[1]
      {
        "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IWiringMetadata"), "Accessors", (object) 33555422))
    };
  }

  /// <summary>
  /// XML parser factory method export for the Wait element. It has the same namespace array and the
  /// same method marking as the other parser exports.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avy(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "Wait"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Wait(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674720))
    };
  }

  /// <summary>
  /// XML parser factory method export for the WhileLoop element. Its signature string names
  /// WhileLoop as the result built from an IElementCreateInfo.
  /// </summary>
  internal static IEnumerable<ExportDefinition> avz(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "WhileLoop"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.WhileLoop(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674727))
    };
  }

  /// <summary>
  /// XML parser factory method export for the BuildWaveformNode element. Only the element name, the
  /// signature and the Accessors number 100674739 change from the neighbouring parser exports.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awa(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "BuildWaveformNode"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.BuildWaveformNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674739))
    };
  }

  /// <summary>
  /// XML parser factory method export for the FeedbackNode element, with Accessors number
  /// 100674767.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awb(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", (string[]) new string[1]
      {
        "FeedbackNode"
      }, "XmlNamespace", (string[]) new string[1]
      {
        "http://www.ni.com/LabVIEW.VI"
      }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FeedbackNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object) MemberTypes.Method, "Accessors", (object) 100674767))
    };
  }

  /// <summary>
  /// Exports an IStringResourceProvider whose only metadata beyond the type identity is
  /// ResourceDictionary, set to the type name VI.Dfir.VI.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awc(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.CommonModel.IStringResourceProvider", "Metadata", StandardDictionaryGeneratorStub.c("ResourceDictionary", "NationalInstruments.VI.Dfir.VI", "ExportTypeIdentity", "NationalInstruments.CommonModel.IStringResourceProvider"), "Accessors", (object) 33555528))
    };
  }

  /// <summary>
  /// Exports ITemplateRepository with the standard MEF creation-policy key set to Shared. In MEF
  /// that means one instance per container, reused for every import of the contract.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awd(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Dfir.ITemplateRepository", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.Dfir.ITemplateRepository", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555694))
    };
  }

  /// <summary>
  /// One part exports three contracts: the refnum JSON serializer helper, UdrNativeExecutionHelper
  /// and the refnum data-type helper. All three use Shared and the same Accessors value 33555709.
  /// If the container applies the Shared policy to the part, importers of any of the three
  /// contracts obtain the same instance.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awe(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[3]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeExecutionJSONSerializerHelper", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555709)),
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Dfir.UdrNativeExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Dfir.UdrNativeExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555709)),
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.NativeTarget.Runtime.IRefnumNativeDataTypeToValriTorExecutionHelper", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555709))
    };
  }

  /// <summary>
  /// Data-view factory export whose Identifier is IsReferenceType. The contract and identity are
  /// shared with the other IDataViewFactory exports in this class.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awf(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "IsReferenceType", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555719))
    };
  }

  /// <summary>
  /// Same contract and identity as awf; only Identifier (EnumObject) and the Accessors number tell
  /// the two exports apart.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awg(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "EnumObject", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555721))
    };
  }

  /// <summary>
  /// View-model provider export for the MenuDocumentEditControl diagram type. PresentationTypes is
  /// an empty string, and no creation-policy key is given, unlike awr.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awh(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.PanelCommon.Design.MenuDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object) 33555723))
    };
  }

  /// <summary>
  /// Exports NativeVIDocument with CreationPolicy NonShared. In MEF this gives a new instance for
  /// each import that requests it, rather than one shared instance.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awi(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.NativeVIDocument", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.NativeVIDocument", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33555748))
    };
  }

  /// <summary>
  /// Document-close prompt export; its metadata holds only the type identity.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awj(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPromptForDocumentClose", "Metadata", StandardDictionaryGeneratorStub.b("ExportTypeIdentity", "NationalInstruments.Shell.IPromptForDocumentClose"), "Accessors", (object) 33555757))
    };
  }

  /// <summary>
  /// Envoy service factory that binds by BindsToKeywords (the TypeDefinition name) instead of by
  /// BindsToModelDefinitionType. It provides IProjectBasedPaletteService.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awk(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", (string[]) new string[1]
      {
        "NationalInstruments.ComponentEditor.Design.IProjectBasedPaletteService"
      }, "BindsToKeywords", (string[]) new string[1]
      {
        "NationalInstruments.MocCommon.Modeling.TypeDefinition"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33555767))
    };
  }

  /// <summary>
  /// Palette loader export for the palette identifier PaletteEditor. It is listed under
  /// ExcludedIfKeywords with the single keyword SCL, held in a one-element array.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awl(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteLoader", "Metadata", StandardDictionaryGeneratorStub.d("PaletteIdentifier", "PaletteEditor", "ExcludedIfKeywords", (string[]) new string[1]
      {
        "SCL"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteLoader"), "Accessors", (object) 33555771))
    };
  }

  /// <summary>
  /// Palette type export with six metadata pairs. PaletteName contains escaped double quotes, so
  /// the stored name includes literal quote marks around G-Panel. Weight is the boxed double 0.2
  /// and UserCreatable is a boxed true.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awm(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.IPaletteType", "Metadata", StandardDictionaryGeneratorStub.g("PaletteIdentifier", "Panel", "PaletteTypeIdentifier", "PanelPaletteType", "PaletteName", "Palette \"G-Panel\"", "Weight", (object) 0.2, "UserCreatable", (object) true, "ExportTypeIdentity", "NationalInstruments.SourceModel.IPaletteType"), "Accessors", (object) 33555787))
    };
  }

  /// <summary>
  /// Data-view factory with Identifier SMBrush. This and the next three methods repeat awf's layout
  /// and change only Identifier and Accessors.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awn(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "SMBrush", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555805))
    };
  }

  /// <summary>
  /// Data-view factory with Identifier SMColor and Accessors number 33555807.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awo(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "SMColor", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555807))
    };
  }

  /// <summary>
  /// Data-view factory with Identifier SMEmbeddedImageSource and Accessors number 33555810.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awp(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "SMEmbeddedImageSource", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555810))
    };
  }

  /// <summary>
  /// Data-view factory with Identifier SMPathGeometry and Accessors number 33555812.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awq(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.DataManagement.Design.IDataViewFactory", "Metadata", StandardDictionaryGeneratorStub.c("Identifier", "SMPathGeometry", "ExportTypeIdentity", "NationalInstruments.DataManagement.Design.IDataViewFactory"), "Accessors", (object) 33555812))
    };
  }

  /// <summary>
  /// View-model provider for the VIDiagramControl diagram type, marked NonShared. Each import gets
  /// its own provider instance, whereas aws and awh give no creation policy at all.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awr(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.e("DiagramType", "NationalInstruments.VI.Design.VIDiagramControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.NonShared), "Accessors", (object) 33555890))
    };
  }

  /// <summary>
  /// View-model provider for PanelDocumentEditControl. awt exports presentation resources for the
  /// same control type name under a different contract.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aws(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvideViewModels", "Metadata", StandardDictionaryGeneratorStub.d("DiagramType", "NationalInstruments.PanelCommon.Design.PanelDocumentEditControl", "PresentationTypes", "", "ExportTypeIdentity", "NationalInstruments.Shell.IProvideViewModels"), "Accessors", (object) 33555921))
    };
  }

  /// <summary>
  /// Presentation-resource provider keyed by DictionaryType rather than DiagramType. Here
  /// PresentationTypes is null, while the view-model exports use an empty string, so the two kinds
  /// of export carry distinct values under that key.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awt(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IProvidePresentationResources", "Metadata", StandardDictionaryGeneratorStub.d("DictionaryType", "NationalInstruments.PanelCommon.Design.PanelDocumentEditControl", "PresentationTypes", (string) null, "ExportTypeIdentity", "NationalInstruments.Shell.IProvidePresentationResources"), "Accessors", (object) 33555925))
    };
  }

  /// <summary>
  /// Command-content export with BindsToKeywords holding two entries, VIDiagramControl and
  /// ProjectOpen, in one array.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awu(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.Shell.IPushCommandContent", "Metadata", StandardDictionaryGeneratorStub.c("BindsToKeywords", (string[]) new string[2]
      {
        "NationalInstruments.VI.Design.VIDiagramControl",
        "ProjectOpen"
      }, "ExportTypeIdentity", "NationalInstruments.Shell.IPushCommandContent"), "Accessors", (object) 33555928))
    };
  }

  /// <summary>
  /// Exports TestPanelHostProvider with CreationPolicy Shared, so one instance per container serves
  /// every import.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awv(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.VI.Design.TestPanelHostProvider", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.VI.Design.TestPanelHostProvider", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555974))
    };
  }

  /// <summary>
  /// Describes a document and file type for VIModesPaletteDocumentType. The metadata is built as a
  /// separate Dictionary instead of inline. Its capacity of 34 equals the 34 entries listed, so
  /// filling it causes no regrowth. Adding an entry still works but triggers one resize. A repeated
  /// key would make the collection initializer's Add throw ArgumentException each time this method
  /// runs, so every key must appear once.
  /// </summary>
  internal static IEnumerable<ExportDefinition> aww(ComposablePartDefinition partDefinition)
  {
    // Values are boxed with their own types: RelativeImportance is the double 0.5, both readiness
    // keys are CodeReadiness.Prototype, and UserAddable is an enum value. The braces in
    // FileDescription and CommandLineArguments are stored literally, since nothing here
    // substitutes them. SmallImage and CreateNewSmallImage hold the same cached-image XML with the
    // same resource path, which CreateNewSmallImageResourcePath repeats, so changing the icon
    // means editing all three. The large-image and palette paths are null while their image
    // entries are empty strings.
    Dictionary<string, object> metadata = new Dictionary<string, object>(34)
    {
      { "Name", (object) "Multimoduselement" },
      { "MenuName", (object) "Multimodus_element" },
      { "ModelDefinitionType", (object) "NationalInstruments.VI.Design.VIModesPaletteDocumentType" },
      { "RelativeImportance", (object) 0.5 },
      { "FileAssociationIcon", (object) "" },
      { "FileExtension", (object) ".fsd" },
      { "FileExtensionName", (object) "" },
      { "FileDescription", (object) "{1}" },
      { "DynamicFileTypeSupport", (object) false },
      { "DefaultFileName", (object) "Unbenannt" },
      { "Zipped", (object) false },
      { "RegistersFileExtension", (object) true },
      { "RegisterAsDefaultEditor", (object) true },
      { "CommandLineArguments", (object) "openDocument {0}" },
      { "AutoCreatesProject", (object) false },
      { "CanEditInProject", (object) true },
      { "CanEditInProjectAtReadiness", (object) CodeReadiness.Prototype },
      { "SmallImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Resources/ModesDocument_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAD6SURBVDhPlZPREcFAGIQvRiHRAR1QCR69mDEKMCnAixePlKADStCBdBL7nbvzi4hkZ9Ymv9u9/+6fZKv1tnLO3cTieNijvTAICq4Kg4vw3gk+QDvPJBOxFE8KeXQNSh0o5C4u9TgSOUqnIHsEp8WVQso+QSkAs9VfQfxnYY+QWTXIxfHr0Qd9wI+xwUQnU8lORC/iRiSMWi4PnbkhPxY1IzsyIT+dUAPnoO+AFiO1eIGpE62/ov4OwgsEGLm8ucilYY6BmOmEtX4jO8Y2o61jpJMRU0qXpy5Ijq1iLMT6EXxdRtTDBqSPSvxrjGga31cnTcaIpoAen7dzT4WBgKaM1TxpAAAAAElFTkSuQmCC]]></CachedImage>" },
      { "LargeImage", (object) "" },
      { "CreateNewSmallImage", (object) "<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<CachedImage Uri=\"pack://application:,,,/NationalInstruments.VI;component/Resources/ModesDocument_16x16.png\"><![CDATA[iVBORw0KGgoAAAANSUhEUgAAABAAAAAQCAYAAAAf8/9hAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAD6SURBVDhPlZPREcFAGIQvRiHRAR1QCR69mDEKMCnAixePlKADStCBdBL7nbvzi4hkZ9Ymv9u9/+6fZKv1tnLO3cTieNijvTAICq4Kg4vw3gk+QDvPJBOxFE8KeXQNSh0o5C4u9TgSOUqnIHsEp8WVQso+QSkAs9VfQfxnYY+QWTXIxfHr0Qd9wI+xwUQnU8lORC/iRiSMWi4PnbkhPxY1IzsyIT+dUAPnoO+AFiO1eIGpE62/ov4OwgsEGLm8ucilYY6BmOmEtX4jO8Y2o61jpJMRU0qXpy5Ijq1iLMT6EXxdRtTDBqSPSvxrjGga31cnTcaIpoAen7dzT4WBgKaM1TxpAAAAAElFTkSuQmCC]]></CachedImage>" },
      { "CreateNewSmallImageResourcePath", (object) "pack://application:,,,/NationalInstruments.VI;component/Resources/ModesDocument_16x16.png" },
      { "CreateNewLargeImage", (object) "" },
      { "CreateNewLargeImageResourcePath", (object) null },
      { "PaletteImage", (object) "" },
      { "PaletteImageResourcePath", (object) null },
      { "UserCreatable", (object) true },
      { "UserAddable", (object) UserAddableState.DefaultToUserCreatable },
      { "UserCreatableAtReadiness", (object) CodeReadiness.Prototype },
      { "CreateNewCommandParent", (object) null },
      { "ProvidesOverlayHelp", (object) false },
      { "Localizable", (object) true },
      { "Targetable", (object) true },
      { "SingleThreaded", (object) false },
      { "ExportTypeIdentity", (object) "NationalInstruments.VI.Design.VIModesPaletteDocumentType" }
    };
    // The prepared dictionary becomes the Metadata of an ExportDocumentAndFileTypeKey export. This
    // is the one export here whose ExportTypeIdentity (VIModesPaletteDocumentType) differs from
    // its contract name.
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.ExportDocumentAndFileTypeKey", "Metadata", metadata, "Accessors", (object) 33555975))
    };
  }

  /// <summary>
  /// Envoy service factory providing IInitializeEnvoy. It binds by the same
  /// VIModesPaletteDocumentType text that aww stores as ModelDefinitionType, so both refer to one
  /// document type by that string.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awx(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.d("ProvidedInterface", (string[]) new string[1]
      {
        "NationalInstruments.SourceModel.Envoys.IInitializeEnvoy"
      }, "BindsToModelDefinitionType", (string[]) new string[1]
      {
        "NationalInstruments.VI.Design.VIModesPaletteDocumentType"
      }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory"), "Accessors", (object) 33555977))
    };
  }

  /// <summary>
  /// Envoy service factory for the same document type, providing IPaletteService and
  /// IImmediateBindService. It is excluded under the NullTarget keyword and marked Shared.
  /// ImmediateBind is a one-element bool array holding true, matching the array form used for the
  /// other list-valued keys.
  /// </summary>
  internal static IEnumerable<ExportDefinition> awy(ComposablePartDefinition partDefinition)
  {
    return (IEnumerable<ExportDefinition>) new ExportDefinition[1]
    {
      CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "Metadata", StandardDictionaryGeneratorStub.g("ProvidedInterface", (string[]) new string[2]
      {
        "NationalInstruments.SourceModel.IPaletteService",
        "NationalInstruments.SourceModel.Envoys.IImmediateBindService"
      }, "BindsToModelDefinitionType", (string[]) new string[1]
      {
        "NationalInstruments.VI.Design.VIModesPaletteDocumentType"
      }, "ExcludedIfKeywords", (string[]) new string[1]
      {
        "NullTarget"
      }, "ImmediateBind", (bool[]) new bool[1]{ true }, "ExportTypeIdentity", "NationalInstruments.SourceModel.Envoys.IEnvoyServiceFactory", "System.ComponentModel.Composition.CreationPolicy", (object) CreationPolicy.Shared), "Accessors", (object) 33555979))
    };
  }
}
