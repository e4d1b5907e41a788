/******************************************************************************
 * File: ExportsDefinitions0.cs
 *
 * This file defines the exports for a MEF class catalog. 
 *
 *****************************************************************************/
using System.ComponentModel.Composition.Primitives;
using System.Collections.Generic;

static partial class ExportsDefinitions0
{
    /// <summary>
    /// Builds the two export definitions for the DBLArray variant of the bandpass family. The first
    /// is a Node export tagged with the bandpass overload group. The second is an
    /// XmlParserFactoryMethod export that names the XML element this variant is read from. Both are
    /// built from the part definition passed in, unchanged.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aef(ComposablePartDefinition @composablePartDefinition)
    {
        // A new two-element array is returned on each call, with the Node export first and the
        // parser export second. Every dictionary here carries the keys ContractName, Metadata and
        // Accessors. MembertType appears only on the parser entry, with the value
        // MemberTypes.Method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554687 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665316 },
            })
        };
    }
    /// <summary>
    /// Same pair as aef, for the CDBArray bandpass variant. Its Accessors values are 33554688 and
    /// 100665324. Each is one step past aef's: from one method to the next, the Node value rises by
    /// 1 and the parser value by 8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aeg(ComposablePartDefinition @composablePartDefinition)
    {
        // In the Node entry, ExportTypeIdentity repeats the contract name. In the parser entry,
        // ExportTypeIdentity is a member signature taking IElementCreateInfo. So the two entries
        // differ in contract, in identity form and in the MembertType key.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554688 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterCDBArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665324 },
            })
        };
    }
    /// <summary>
    /// Pair for the DBL bandpass variant, the third of the seven bandpass methods. The Node entry's
    /// overload group string is identical across aef through ael. That shared string is the only
    /// metadata linking these variants as one group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aeh(ComposablePartDefinition @composablePartDefinition)
    {
        // Each CreateExportDefinition call gets its own dictionary literal. The collection
        // initializer calls Dictionary.Add for each pair, so writing one key twice in the same
        // literal would throw ArgumentException when this method runs, not at compile time.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554689 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterDBL"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665332 },
            })
        };
    }
    /// <summary>
    /// Pair for the CDB bandpass variant. Traced from the base values with k = 3 (aef is 0): the
    /// Node Accessors is 33554687 + 3 = 33554690 and the parser Accessors is 100665316 + 24 =
    /// 100665340, matching the literals below.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aei(ComposablePartDefinition @composablePartDefinition)
    {
        // XmlLocalName and XmlNamespace are each one-element string arrays, not plain strings. A
        // maintainer adding a second element name must keep the array form that every parser entry
        // in this class uses.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554690 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterCDB"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665340 },
            })
        };
    }
    /// <summary>
    /// Pair for the 2DDBLArray bandpass variant. The XmlLocalName here matches the type name inside
    /// ExportTypeIdentity with the trailing Node removed. Each of the 22 methods keeps that
    /// correspondence, so renaming one side without the other breaks the match.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aej(ComposablePartDefinition @composablePartDefinition)
    {
        // The outer dictionary nests a second Dictionary<string, object> under Metadata. The
        // values are mixed: strings, string arrays, a MemberTypes enum value and int Accessors.
        // This is why both levels are typed with object values.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554691 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilter2DDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665348 },
            })
        };
    }
    /// <summary>
    /// Pair for the SingleChannel bandpass variant, sixth in the family. Its Node Accessors,
    /// 33554692, and parser Accessors, 100665356, continue the +1 and +8 steps from aej's 33554691
    /// and 100665348.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aek(ComposablePartDefinition @composablePartDefinition)
    {
        // Nothing in the method reads the part definition beyond passing it on. The same reference
        // goes to both CreateExportDefinition calls, so both exports are created against one part.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554692 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterSingleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665356 },
            })
        };
    }
    /// <summary>
    /// Pair for the MultipleChannel bandpass variant, last of the seven that share the bandpass
    /// overload group. The next method switches to the bandstop group while keeping the same
    /// variant order.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ael(ComposablePartDefinition @composablePartDefinition)
    {
        // The XmlNamespace literal is repeated verbatim in every parser entry of the class.
        // Changing it in one method alone would leave that element in a different namespace from
        // all the others.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554693 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandpassFilterMultipleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665364 },
            })
        };
    }
    /// <summary>
    /// First of seven bandstop methods (aem through aes), in the order DBLArray, CDBArray, DBL,
    /// CDB, 2DDBLArray, SingleChannel, MultipleChannel. That is the same order the bandpass family
    /// used. Only the overload group and the names change.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aem(ComposablePartDefinition @composablePartDefinition)
    {
        // With k = 7 counted from aef, the Node Accessors is 33554687 + 7 = 33554694. The parser
        // Accessors is 100665316 + 56 = 100665372, the literals this method uses.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554694 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665372 },
            })
        };
    }
    /// <summary>
    /// Pair for the CDBArray bandstop variant. Its overload group differs from the bandpass group
    /// only in the filter word. The two families' Node exports share the contract name but carry
    /// different OverloadGroup metadata.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aen(ComposablePartDefinition @composablePartDefinition)
    {
        // The two entries differ in key count. The Node entry has three top-level keys and two
        // metadata keys. The parser entry has four top-level keys, adding MembertType, and three
        // metadata keys.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554695 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterCDBArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665380 },
            })
        };
    }
    /// <summary>
    /// Pair for the DBL bandstop variant. Its Accessors values are 33554696 and 100665388. The Node
    /// value stays one below the parser sequence position in the same step pattern used throughout
    /// the class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aeo(ComposablePartDefinition @composablePartDefinition)
    {
        // The returned array is typed as ExportDefinition[] but exposed as
        // IEnumerable<ExportDefinition>. Callers see a sequence of exactly two items and cannot
        // rely on the array type through this signature.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554696 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterDBL"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665388 },
            })
        };
    }
    /// <summary>
    /// Pair for the CDB bandstop variant, fourth in its family. The Node Accessors, 33554697, is
    /// immediately after aeo's 33554696. The parser Accessors, 100665396, is 8 after aeo's
    /// 100665388.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aep(ComposablePartDefinition @composablePartDefinition)
    {
        // ExportTypeIdentity in the parser entry names a member whose one parameter is
        // IElementCreateInfo. The same parameter type appears in every parser entry, and
        // MembertType marks it as a method.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554697 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterCDB"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665396 },
            })
        };
    }
    /// <summary>
    /// Pair for the 2DDBLArray bandstop variant. With k = 11, the Node Accessors is 33554687 + 11 =
    /// 33554698 and the parser Accessors is 100665316 + 88 = 100665404.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aeq(ComposablePartDefinition @composablePartDefinition)
    {
        // No values are computed here; each export is described only by literal keys and values.
        // Any change to a contract name, element name or Accessors number must be made directly in
        // these literals.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554698 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilter2DDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665404 },
            })
        };
    }
    /// <summary>
    /// Pair for the SingleChannel bandstop variant. Its XmlLocalName and ExportTypeIdentity follow
    /// the same naming as the bandpass SingleChannel method aek, with Bandpass replaced by
    /// Bandstop.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aer(ComposablePartDefinition @composablePartDefinition)
    {
        // The Metadata dictionary here lists ExportTypeIdentity last, after XmlLocalName and
        // XmlNamespace. Dictionary lookups do not depend on insertion order, so the key order
        // within the literal has no effect on lookups by key.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554699 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterSingleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665412 },
            })
        };
    }
    /// <summary>
    /// Pair for the MultipleChannel bandstop variant, closing the seven bandstop methods. Its Node
    /// Accessors, 33554700, and parser Accessors, 100665420, follow aer's 33554699 and 100665412.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aes(ComposablePartDefinition @composablePartDefinition)
    {
        // Each call allocates new dictionaries and a new array. Repeated calls therefore return
        // distinct objects with equal contents.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554700 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "EquiRippleBandstopFilterMultipleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.EquiRippleBandstopFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665420 },
            })
        };
    }
    /// <summary>
    /// First of seven FIR windowed lowpass methods (aet through aez). The variant order is the same
    /// as the two equi-ripple families, and the overload group names the lowpass filter.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aet(ComposablePartDefinition @composablePartDefinition)
    {
        // With k = 14 from aef, the Node Accessors is 33554687 + 14 = 33554701. The parser
        // Accessors is 100665316 + 112 = 100665428, matching the two literals.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554701 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665428 },
            })
        };
    }
    /// <summary>
    /// Pair for the CDBArray lowpass variant. Its element name and type identity change the prefix
    /// from EquiRipple to FIRWindowed and the filter word to Lowpass, and keep the CDBArray suffix.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aeu(ComposablePartDefinition @composablePartDefinition)
    {
        // The Node entry's metadata holds only OverloadGroup and ExportTypeIdentity. No XML names
        // are attached to it; element names appear only on the parser entry of the same pair.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554702 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterCDBArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterCDBArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665436 },
            })
        };
    }
    /// <summary>
    /// Pair for the DBL lowpass variant. Its Accessors are 33554703 and 100665444. These are 16 and
    /// 128 above the base values, which is k = 16 steps of +1 and +8.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aev(ComposablePartDefinition @composablePartDefinition)
    {
        // Both entries are passed through CreateExportDefinition with the same part definition
        // argument. The array holds whatever that call returns for each dictionary, in the order
        // written.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554703 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterDBL"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterDBLNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665444 },
            })
        };
    }
    /// <summary>
    /// Pair for the CDB lowpass variant. Its Node Accessors, 33554704, and parser Accessors,
    /// 100665452, continue directly from aev's 33554703 and 100665444.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aew(ComposablePartDefinition @composablePartDefinition)
    {
        // The ContractName strings for the two entries are fixed and identical across all methods
        // in this class. Only the metadata and Accessors distinguish one method's exports from
        // another's.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554704 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterCDB"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterCDBNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665452 },
            })
        };
    }
    /// <summary>
    /// Pair for the 2DDBLArray lowpass variant. With k = 18, the Node Accessors is 33554687 + 18 =
    /// 33554705 and the parser Accessors is 100665316 + 144 = 100665460.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aex(ComposablePartDefinition @composablePartDefinition)
    {
        // The 2DDBLArray element name begins with the digit form 2D placed after the filter word.
        // It must stay character-for-character equal to the name inside ExportTypeIdentity without
        // its Node suffix.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554705 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilter2DDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilter2DDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665460 },
            })
        };
    }
    /// <summary>
    /// Pair for the SingleChannel lowpass variant. Its Accessors are 33554706 and 100665468, one
    /// and eight past aex's values respectively.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aey(ComposablePartDefinition @composablePartDefinition)
    {
        // As in every parser entry, the MembertType key is spelled exactly as written here. A
        // lookup under a different spelling would not find this entry's MemberTypes.Method value.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554706 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterSingleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterSingleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665468 },
            })
        };
    }
    /// <summary>
    /// Pair for the MultipleChannel lowpass variant, last of the seven lowpass methods. Its Node
    /// Accessors, 33554707, and parser Accessors, 100665476, close that run.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aez(ComposablePartDefinition @composablePartDefinition)
    {
        // The shape matches the other 21 methods: two entries, the same keys, one-element name
        // arrays, and the same XML namespace. Only OverloadGroup, XmlLocalName, ExportTypeIdentity
        // and the Accessors numbers vary.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554707 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedLowpassFilterMultipleChannel"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedLowpassFilterMultipleChannelNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665476 },
            })
        };
    }
    /// <summary>
    /// Pair for the DBLArray variant of the FIR windowed highpass group. It is the only highpass
    /// method in this class and the last method overall, so it stands at k = 21 in the Accessors
    /// sequence.
    /// </summary>
    internal static IEnumerable<ExportDefinition> afa(ComposablePartDefinition @composablePartDefinition)
    {
        // Tracing k = 21: the Node Accessors is 33554687 + 21 = 33554708 and the parser Accessors
        // is 100665316 + 168 = 100665484. A method added after this one in the same pattern would
        // continue from these values.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Node" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "OverloadGroup", "NI:Analysis:Signal Processing:FIR Windowed Highpass Filter" },
                    { "ExportTypeIdentity", "NationalInstruments.SourceModel.Node" },
                } },
                { "Accessors", 33554708 },
            }),
            CachingStub0.CreateExportDefinition(@composablePartDefinition, new Dictionary<string, object>
            { 
                { "ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod" },
                { "Metadata", new Dictionary<string, object>
                {
                    { "XmlLocalName", new string[]{
                        "FIRWindowedHighpassFilterDBLArray"
                    } },
                    { "XmlNamespace", new string[]{
                        "http://www.ni.com/LabVIEW.VI"
                    } },
                    { "ExportTypeIdentity", "NationalInstruments.Analysis.SourceModel.FIRWindowedHighpassFilterDBLArrayNode(NationalInstruments.SourceModel.IElementCreateInfo)" },
                } },
                { "MembertType", System.Reflection.MemberTypes.Method },
                { "Accessors", 100665484 },
            })
        };
    }
}
