/*
 * Supplies, one static method per node kind, the fixed export metadata for a composition part
 * built on the System.ComponentModel.Composition primitives. Each method takes the part
 * definition, passes it to CachingStub0.CreateExportDefinition twice, and returns a newly built
 * two-element array. The first entry is an export under the node contract, carrying an
 * OverloadGroup and a type identity. The second is an export under the XML parser factory method
 * contract, carrying an XML local name, an XML namespace, a method-style type identity and a
 * MembertType of Method. The methods keep no state of their own; only the literal strings and the
 * two Accessors numbers change from one method to the next.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;

internal static partial class ExportsDefinitions0
{
   /// <summary>
   /// Builds the export pair for the LinearScale1DCDB node, the first of two members of the Linear
   /// Scale overload group (agu is the other). The metadata arguments are written as alternating
   /// keys and values. The node export therefore has three top-level pairs (ContractName, Metadata,
   /// Accessors) and two nested inside Metadata (OverloadGroup, ExportTypeIdentity); the parser
   /// export adds a fourth top-level pair, MembertType. Every call allocates a new array, so two
   /// calls return different arrays, while repeated enumeration of one result yields the same two
   /// definitions.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agt(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // Enumeration yields the node export before the parser export. In the node export, the
      // nested ExportTypeIdentity repeats the ContractName string. In the parser export, it names
      // LinearScale1DCDBNode with one IElementCreateInfo parameter, which fits the MembertType of
      // Method, and the XmlLocalName equals that type name minus its Node suffix. XmlLocalName and
      // XmlNamespace are passed as one-element string arrays, not as plain strings. Both Accessors
      // values are boxed ints: 33554753 for the node entry and 100665844 for the parser entry.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554753)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "LinearScale1DCDB"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScale1DCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665844))
      };
   }

   /// <summary>
   /// Uses the same layout as agt, for the LinearScale2DCDB node, the second member of the Linear
   /// Scale overload group. Only the local name, the parser type identity and the two Accessors
   /// values differ from agt; the node export's metadata is otherwise identical.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agu(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values step on from agt in a fixed pattern: 33554753 + 1 = 33554754 for the
      // node export, and 100665844 + 8 = 100665852 for the parser export. The same two steps, +1
      // and +8, hold between each pair of consecutive methods in the rest of the file.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Linear Scale", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554754)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "LinearScale2DCDB"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.LinearScale2DCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665852))
      };
   }

   /// <summary>
   /// Exports the NormalizeRangeDBL node. It is the only method whose OverloadGroup string is
   /// Normalize Range, so no other method here shares its group. The Normalize group used by ahm to
   /// ahp is a different string.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agv(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are two steps past agt: 33554753 + 2 = 33554755, and 100665844 + 2 ×
      // 8 = 100665860. The parser export again pairs the XmlLocalName NormalizeRangeDBL with the
      // NormalizeRangeDBLNode identity, keeping the local name equal to the type name without
      // Node.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize Range", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554755)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "NormalizeRangeDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeRangeDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665860))
      };
   }

   /// <summary>
   /// Exports the MapRangesDBL node, the sole member of the Map Ranges overload group. Although the
   /// wording is close, this group string is separate from Map Table, which agx through ahb share.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agw(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554756 and 100665868 (100665860 + 8). As in every method here,
      // the parser export's XmlNamespace array holds the same single namespace string. Parser
      // entries in this file therefore differ only in local name, type identity and Accessors,
      // never in namespace.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Ranges", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554756)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapRangesDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapRangesDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665868))
      };
   }

   /// <summary>
   /// Opens the Map Table overload group, which five consecutive methods share: agx, agy, agz, aha
   /// and ahb. They cover the SingleChannel, MultipleChannel, DBL, 1DDBL and 2DDBL variants, in
   /// that order.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agx(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554757 and 100665876. Within a group, the node export's
      // metadata is the same for every member except Accessors. The Accessors value and the paired
      // parser export are therefore the only parts that tell the five Map Table entries apart.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554757)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableSingleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665876))
      };
   }

   /// <summary>
   /// Exports the Map Table MultipleChannel variant, which shares its OverloadGroup with agx and
   /// follows it in the sequence.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agy(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554758 and 100665884. The local name MapTableMultipleChannel
      // differs from agx's only in the channel word. A method copied from a neighbour therefore
      // has four literals to change: the local name, the parser type identity and both Accessors
      // values.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554758)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableMultipleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665884))
      };
   }

   /// <summary>
   /// Exports the Map Table DBL variant, the third of the five Map Table members. Unlike the
   /// channel variants, its name carries only the DBL suffix.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> agz(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554759 and 100665892. As a worked check, agx's 100665876 plus
      // two steps of 8 gives 100665892, and agx's 33554757 plus two gives 33554759.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554759)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665892))
      };
   }

   /// <summary>
   /// Exports the Map Table 1DDBL variant. The dimension tag appears in both the local name
   /// MapTable1DDBL and the type identity MapTable1DDBLNode.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aha(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554760 and 100665900. The parser export carries no
      // OverloadGroup. Its nested Metadata instead holds three pairs (XmlLocalName, XmlNamespace,
      // ExportTypeIdentity), against the two pairs nested in the node export.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554760)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTable1DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTable1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665900))
      };
   }

   /// <summary>
   /// Exports the Map Table 2DDBL variant, the last of the five members of the Map Table group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahb(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554761 and 100665908. These are 33554757 + 4 and 100665876 + 4
      // × 8, counted from the first Map Table method, agx.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554761)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTable2DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTable2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665908))
      };
   }

   /// <summary>
   /// Opens the Map Table Arrays overload group (ahc to ahg). It repeats the five Map Table
   /// variants in the same order, with Arrays inserted into each local name and type name, for
   /// example MapTableArraysSingleChannel.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahc(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554762 and 100665916. The group changes at this method, but the
      // two Accessors sequences do not restart; they continue directly from ahb's 33554761 and
      // 100665908.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Arrays", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554762)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableArraysSingleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableArraysSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665916))
      };
   }

   /// <summary>
   /// Exports the Map Table Arrays MultipleChannel variant, the second member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahd(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554763 and 100665924. The OverloadGroup string here must be
      // read in full, because Map Table Arrays and Map Table differ only by the trailing word.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Arrays", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554763)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableArraysMultipleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableArraysMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665924))
      };
   }

   /// <summary>
   /// Exports the Map Table Arrays DBL variant, the third member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahe(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554764 and 100665932, one step of +1 and +8 past ahd.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Arrays", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554764)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableArraysDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableArraysDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665932))
      };
   }

   /// <summary>
   /// Exports the Map Table Arrays 1DDBL variant, the fourth member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahf(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554765 and 100665940. The parser export's type identity names
      // MapTableArrays1DDBLNode taking an IElementCreateInfo.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Arrays", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554765)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableArrays1DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableArrays1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665940))
      };
   }

   /// <summary>
   /// Exports the Map Table Arrays 2DDBL variant, the last member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahg(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554766 and 100665948. These are 33554762 + 4 and 100665916 + 4
      // × 8, counted from ahc at the start of the group.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Arrays", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554766)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableArrays2DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableArrays2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665948))
      };
   }

   /// <summary>
   /// Opens the Map Table Cluster overload group (ahh to ahl). It follows the same five-variant
   /// order as the Map Table and Map Table Arrays groups, with Cluster inserted into each name.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahh(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554767 and 100665956, continuing from ahg without a gap.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Cluster", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554767)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableClusterSingleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableClusterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665956))
      };
   }

   /// <summary>
   /// Exports the Map Table Cluster MultipleChannel variant, the second member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahi(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554768 and 100665964.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Cluster", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554768)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableClusterMultipleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableClusterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665964))
      };
   }

   /// <summary>
   /// Exports the Map Table Cluster DBL variant, the third member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahj(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554769 and 100665972. As elsewhere, the local name
      // MapTableClusterDBL plus Node gives the type named in ExportTypeIdentity.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Cluster", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554769)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableClusterDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableClusterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665972))
      };
   }

   /// <summary>
   /// Exports the Map Table Cluster 1DDBL variant, the fourth member of its group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahk(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554770 and 100665980.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Cluster", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554770)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableCluster1DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableCluster1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665980))
      };
   }

   /// <summary>
   /// Exports the Map Table Cluster 2DDBL variant, the last member of the Map Table Cluster group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahl(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554771 and 100665988. These are 33554767 + 4 and 100665956 + 4
      // × 8, counted from ahh.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Map Table Cluster", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554771)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "MapTableCluster2DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.MapTableCluster2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665988))
      };
   }

   /// <summary>
   /// Opens the Normalize overload group of four methods, ahm to ahp. The group has SingleChannel,
   /// MultipleChannel, 1DDBL and 2DDBL variants but, unlike the Map Table groups, no plain DBL
   /// variant.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahm(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554772 and 100665996. The local name is NormalizeSingleChannel,
      // and the parser identity is NormalizeSingleChannelNode taking an IElementCreateInfo.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554772)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "NormalizeSingleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100665996))
      };
   }

   /// <summary>
   /// Exports the Normalize MultipleChannel variant, the second of the four Normalize members.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahn(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554773 and 100666004. The parser value crosses from 100665996
      // to 100666004 with the usual step of 8.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554773)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "NormalizeMultipleChannel"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.NormalizeMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666004))
      };
   }

   /// <summary>
   /// Exports the Normalize 1DDBL variant, the third of the four Normalize members.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> aho(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554774 and 100666012.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554774)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "Normalize1DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.Normalize1DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666012))
      };
   }

   /// <summary>
   /// Exports the Normalize 2DDBL variant, the last method in the file and the last member of the
   /// Normalize group.
   /// </summary>
   internal static System.Collections.Generic.IEnumerable<System.ComponentModel.Composition.Primitives.ExportDefinition> ahp(System.ComponentModel.Composition.Primitives.ComposablePartDefinition partDefinition)
   {
      // The Accessors values are 33554775 and 100666020, the highest in the file. They equal
      // 33554753 + 22 and 100665844 + 22 × 8: one step for each of the 22 methods after agt.
      return new System.ComponentModel.Composition.Primitives.ExportDefinition[]
      {
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Analysis:Signal Processing:Normalize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", (object)33554775)),
         CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[1]
         {
            "Normalize2DDBL"
         }, "XmlNamespace", new string[1]
         {
            "http://www.ni.com/LabVIEW.VI"
         }, "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.Normalize2DDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", (object)System.Reflection.MemberTypes.Method, "Accessors", (object)100666020))
      };
   }
}
