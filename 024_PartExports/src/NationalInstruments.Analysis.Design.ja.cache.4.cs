/*
 * Builds the MEF export definitions for a run of signal-processing and PID node types, one static
 * method per type in the partial class ExportsDefinitions0. Each method takes a
 * ComposablePartDefinition and returns a new two-element array, typed as
 * IEnumerable<ExportDefinition>, made by two calls to CachingStub0.CreateExportDefinition with
 * that same part. The first definition is under the SourceModel Node contract and carries an
 * OverloadGroup and an ExportTypeIdentity. The second is under the XmlParserFactoryMethod contract
 * and carries an XML local name, an XML namespace, a constructor-style signature, a "MembertType"
 * of MemberTypes.Method and an Accessors integer. The methods share no state and don't call each
 * other, so they can run in any order.
 */
using System.Reflection;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using System.Linq;

internal static partial class ExportsDefinitions0
{
  /// <summary>
  /// Returns the two exports for NormalizeRange1DDBLNode: a Node export in the "Normalize Range"
  /// overload group, and an XML parser factory export for elements named NormalizeRange1DDBL.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> ama( ComposablePartDefinition part)
  {
    // At the call sites, c gets two key/value pairs, d gets three and e gets four. The Node export
    // has no "MembertType" pair, which is why it goes through d and the parser export goes through
    // e. Accessors here are 33554890 and 100666940. Through the file the first value rises by 1
    // per method and the second by 8, so amb uses 33554891 and 100666948.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Normalize Range", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554890))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "NormalizeRange1DDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.NormalizeRange1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666940))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for NormalizeRange2DDBLNode. It uses the same "Normalize Range" overload
  /// group as ama, so both Node exports carry equal OverloadGroup metadata, and they differ only in
  /// their local name, type identity and accessor numbers.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amb( ComposablePartDefinition part)
  {
    // The XmlLocalName NormalizeRange2DDBL is the class name in the ExportTypeIdentity with its
    // trailing "Node" removed. Every method in this file follows that rule, which helps keep a new
    // entry's name and signature in step.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Normalize Range", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554891))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "NormalizeRange2DDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.NormalizeRange2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666948))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for MapRangesSingleChannelNode. It starts the "Map Ranges" overload group,
  /// which amd, ame and amf share.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amc( ComposablePartDefinition part)
  {
    // Accessors are 33554892 and 100666956, one and eight above amb's pair. Both XmlLocalName and
    // XmlNamespace are passed as one-element string arrays, not as plain strings.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Map Ranges", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554892))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "MapRangesSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.MapRangesSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666956))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for MapRangesMultipleChannelNode, under the same "Map Ranges"
  /// OverloadGroup string as amc.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amd( ComposablePartDefinition part)
  {
    // The parser export's ExportTypeIdentity is a signature string ending in
    // "(NationalInstruments.SourceModel.IElementCreateInfo)", not a bare type name, while the Node
    // export's identity is the Node contract name itself.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Map Ranges", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554893))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "MapRangesMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.MapRangesMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666964))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for MapRanges1DDBLNode, the third of four methods with the "Map Ranges"
  /// overload group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> ame( ComposablePartDefinition part)
  {
    // Accessors are 33554894 and 100666972. The second value is the first of amc's pair of
    // sequences plus 16, two steps of 8 on from amc's 100666956.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Map Ranges", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554894))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "MapRanges1DDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.MapRanges1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666972))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for MapRanges2DDBLNode, the last method in the "Map Ranges" overload
  /// group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amf( ComposablePartDefinition part)
  {
    // Matches ame in every key and differs only in the local name MapRanges2DDBL, the matching
    // ExportTypeIdentity, and Accessors 33554895 and 100666980.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Map Ranges", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554895))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "MapRanges2DDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.MapRanges2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666980))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuousDBLNode, the first method with the
  /// "Resample Constant to Constant Continuous" overload group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amg( ComposablePartDefinition part)
  {
    // Accessors are 33554896 and 100666988. As in every method, the contract names and the
    // "ExportTypeIdentity" and "Accessors" keys are string literals repeated in each call.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554896))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuousDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666988))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuous2DDBLNode in the same "Resample
  /// Constant to Constant Continuous" group as amg.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amh( ComposablePartDefinition part)
  {
    // The local name ResampleConstantToConstantContinuous2DDBL maps to the identity
    // ResampleConstantToConstantContinuous2DDBLNode(IElementCreateInfo), again by dropping the
    // "Node" suffix. Accessors are 33554897 and 100666996.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554897))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuous2DDBL"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuous2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666996))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuousSingleChannelNode. Its
  /// OverloadGroup is an empty verbatim string, while the Resample methods before and after it name
  /// a group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> ami( ComposablePartDefinition part)
  {
    // Only ami and amj pass an empty OverloadGroup. The key is still present, so the Node metadata
    // keeps the same two keys as every other method. Accessors are 33554898 and 100667004.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554898))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuousSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667004))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuousMultipleChannelNode, again with an
  /// empty OverloadGroup string as in ami.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amj( ComposablePartDefinition part)
  {
    // Accessors are 33554899 and 100667012. The parser export's "MembertType" value is boxed
    // System.Reflection.MemberTypes.Method, the same in every method.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554899))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuousMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667012))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuousSingleChannelNewNode. Unlike ami,
  /// it puts its Node export in the "Resample Constant to Constant Continuous" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amk( ComposablePartDefinition part)
  {
    // The local name here ends in "SingleChannelNew", so it differs from ami's only by the "New"
    // suffix and stays a separate XML element name. Accessors are 33554900 and 100667020.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554900))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuousSingleChannelNew"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelNewNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667020))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for ResampleConstantToConstantContinuousMultipleChannelNewNode, in the
  /// same named Resample group as amk.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> aml( ComposablePartDefinition part)
  {
    // Accessors are 33554901 and 100667028. This is the last method in the Resample run; the PID
    // methods that follow switch to groups under "NI:Control:PID".
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Analysis:Signal Processing:Resample Constant to Constant Continuous", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554901))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "ResampleConstantToConstantContinuousMultipleChannelNew"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelNewNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667028))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PContinuousAcademicSingleChannelNode in the "NI:Control:PID:P"
  /// overload group, which amn and amo also use.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amm( ComposablePartDefinition part)
  {
    // Accessors are 33554902 and 100667036. The XML namespace string is the same one used by every
    // parser export in this file.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:P", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554902))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PContinuousAcademicSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PContinuousAcademicSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667036))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PContinuousAcademicMultipleGainMultipleChannelNode, the second method
  /// in the "NI:Control:PID:P" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amn( ComposablePartDefinition part)
  {
    // Accessors are 33554903 and 100667044. Across the PID methods the channel and gain variants
    // follow the order SingleChannel, MultipleGainMultipleChannel, SingleGainMultipleChannel
    // within each group.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:P", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554903))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PContinuousAcademicMultipleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667044))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PContinuousAcademicSingleGainMultipleChannelNode, the last of the
  /// three "NI:Control:PID:P" methods.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amo( ComposablePartDefinition part)
  {
    // Accessors are 33554904 and 100667052. After this entry the group strings gain a fourth
    // segment such as "Academic" or "Parallel".
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:P", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554904))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PContinuousAcademicSingleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667052))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousAcademicSingleChannelNode in the
  /// "NI:Control:PID:PI:Academic" overload group, which amq and amr share.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amp( ComposablePartDefinition part)
  {
    // Accessors are 33554905 and 100667060. The OverloadGroup is a verbatim string, like every
    // group string in this file.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Academic", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554905))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousAcademicSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousAcademicSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667060))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousAcademicMultipleGainMultipleChannelNode in the
  /// "NI:Control:PID:PI:Academic" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amq( ComposablePartDefinition part)
  {
    // Accessors are 33554906 and 100667068, so the gap from the first method's pair is 16 methods:
    // 33554890 plus 16, and 100666940 plus 16 times 8, which is 128.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Academic", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554906))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousAcademicMultipleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667068))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousAcademicSingleGainMultipleChannelNode, closing the
  /// "NI:Control:PID:PI:Academic" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amr( ComposablePartDefinition part)
  {
    // Accessors are 33554907 and 100667076. The local name and the identity class differ only by
    // the trailing "Node".
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Academic", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554907))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousAcademicSingleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousAcademicSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667076))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousParallelSingleChannelNode under a separate
  /// "NI:Control:PID:PI:Parallel" group, so these Node exports never share group metadata with the
  /// Academic PI ones.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> ams( ComposablePartDefinition part)
  {
    // Accessors are 33554908 and 100667084. Apart from the Parallel names, the key set matches the
    // Academic PI methods above.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Parallel", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554908))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousParallelSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousParallelSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667084))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousParallelMultipleGainMultipleChannelNode in the
  /// "NI:Control:PID:PI:Parallel" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amt( ComposablePartDefinition part)
  {
    // Accessors are 33554909 and 100667092. Both integers are cast to object before being passed,
    // like every Accessors value in this file.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Parallel", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554909))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousParallelMultipleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousParallelMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667092))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PIContinuousParallelSingleGainMultipleChannelNode, the third and last
  /// "PI:Parallel" method.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amu( ComposablePartDefinition part)
  {
    // Accessors are 33554910 and 100667100. The second value is the first method's 100666940 plus
    // 20 times 8.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PI:Parallel", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554910))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PIContinuousParallelSingleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PIContinuousParallelSingleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667100))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PDContinuousAcademicSingleChannelNode in the
  /// "NI:Control:PID:PD:Academic" group, shared with amw.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amv( ComposablePartDefinition part)
  {
    // Accessors are 33554911 and 100667108. The parser identity names the
    // PDContinuousAcademicSingleChannelNode signature that takes one IElementCreateInfo.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PD:Academic", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554911))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PDContinuousAcademicSingleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PDContinuousAcademicSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667108))
    }.AsEnumerable();
  }
  /// <summary>
  /// Returns the exports for PDContinuousAcademicMultipleGainMultipleChannelNode, the last method
  /// in this part of the partial class. It stays in the "NI:Control:PID:PD:Academic" group.
  /// </summary>
  internal static System.Collections.Generic.IEnumerable<ExportDefinition> amw( ComposablePartDefinition part)
  {
    // Accessors are 33554912 and 100667116, the highest in this file: 22 steps after ama's pair,
    // at 1 and 8 per step.
    return new ExportDefinition[]{
      CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", @"NI:Control:PID:PD:Academic", "ExportTypeIdentity", @"NationalInstruments.SourceModel.Node"), "Accessors", (object)33554912))
      , CachingStub0.CreateExportDefinition(part, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[] {
          "PDContinuousAcademicMultipleGainMultipleChannel"}, "XmlNamespace", new string[] {
          "http://www.ni.com/LabVIEW.VI"}, "ExportTypeIdentity", @"NationalInstruments.Analysis.SourceModel.PDContinuousAcademicMultipleGainMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100667116))
    }.AsEnumerable();
  }
}
