/*
 * Supplies composition export descriptions for a set of element factory methods and node types,
 * with one static method per exported member. Each method takes the part definition the exports
 * belong to and returns a fixed array of ExportDefinition values, passing that part definition
 * unchanged to CachingStub0.CreateExportDefinition along with nested alternating key/value
 * arguments that name the contract, its metadata and an Accessors number. Most methods return one
 * export under the XmlParserFactoryMethod contract, whose metadata pairs an XML local name with a
 * shared XML namespace and an identity string for a method taking IElementCreateInfo. Five methods
 * put a Node contract export, carrying an OverloadGroup value, ahead of that export. The methods
 * share no state and need no call order.
 */
using System;

using System.Reflection;

using System.Collections.Generic;

using System.Linq;


using System.ComponentModel.Composition;

using System.ComponentModel.Composition.Primitives;

using NationalInstruments.SourceModel.Persistence;



internal static partial class ExportsDefinitions0

{

    internal static IEnumerable<ExportDefinition> asa(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "InverseTangent2" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.InverseTangent2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673266)) };

    }

    /// <summary>
    /// Same shape as the InverseTangent2 export, with GetCurrentTime as both the XML local name and
    /// the method named in the identity string. Nothing here checks that the two agree, so an edit
    /// to one has to be made to the other by hand.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asb(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "GetCurrentTime" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.GetCurrentTime(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673275)) };

    }

    /// <summary>
    /// Every call builds a fresh array and fresh argument values, so two calls never return the
    /// same array instance. Apart from the identity string, the DateTimeToTimestamp local name and
    /// Accessors 100673283 are the only values that set this export apart from its neighbours.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asc(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "DateTimeToTimestamp" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.DateTimeToTimestamp(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673283)) };

    }

    /// <summary>
    /// Each method here passes its own Accessors number, and in file order the parser export values
    /// rise. TimestampToDateTime uses 100673291, above the 100673283 passed for DateTimeToTimestamp
    /// just before it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asd(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "TimestampToDateTime" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.TimestampToDateTime(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673291)) };

    }

    /// <summary>
    /// For example, this returns an array of length one. Its single export has the
    /// XmlParserFactoryMethod contract name, an XmlLocalName array holding only StringLength, and
    /// an ExportTypeIdentity ending in StringLength followed by its IElementCreateInfo parameter
    /// type in parentheses.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ase(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "StringLength" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StringLength(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673299)) };

    }

    /// <summary>
    /// The part definition argument is not checked here. Whatever value arrives, null included,
    /// goes unchanged to CreateExportDefinition, so what happens to the StringSubset export on such
    /// input depends on that call alone.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asf(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "StringSubset" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StringSubset(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673307)) };

    }

    /// <summary>
    /// First of the five two-export methods. For Select, the Node export is built from three outer
    /// pairs (ContractName, Metadata, Accessors 33555296) with no MembertType pair. Its metadata
    /// holds two pairs: an OverloadGroup string ending in Select, and an ExportTypeIdentity equal
    /// to the Node contract name itself. The second export has the same parser factory form as the
    /// single-export methods.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asg(ComposablePartDefinition @as)

    {

        // The Node export sits at index zero and the parser factory export at index one. If the
        // second CreateExportDefinition call throws, the exception propagates and no array is
        // returned, so the already built Node export is lost as well.
        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Select", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555296)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Select" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Select(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673315)) };

    }

    /// <summary>
    /// A single-export method differs from its neighbours in three values: the local name, the
    /// method named in the identity string, and the Accessors number. Here these are MatchPattern
    /// twice and 100673323.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ash(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "MatchPattern" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MatchPattern(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673323)) };

    }

    /// <summary>
    /// The XML namespace literal is identical in every parser export here. LogicalShift is
    /// therefore told apart from the other elements only by its local name, its identity string and
    /// its Accessors value.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asi(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "LogicalShift" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogicalShift(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673337)) };

    }

    /// <summary>
    /// The MembertType entry for Rotate is MemberTypes.Method from System.Reflection. It marks the
    /// described member as a method, matching the method signature in the identity string. Node
    /// exports omit this entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asj(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Rotate" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Rotate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673345)) };

    }

    /// <summary>
    /// No exception is caught. If CreateExportDefinition or the argument builders throw while the
    /// RotateString export is being created, the exception reaches the caller and no array is
    /// returned.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ask(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "RotateString" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RotateString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673353)) };

    }

    /// <summary>
    /// The identity string is a literal and is not derived from the ReverseString method it names.
    /// A change to that method's name or parameter type is not reflected here unless this text is
    /// edited too.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asl(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "ReverseString" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReverseString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673361)) };

    }

    /// <summary>
    /// Accessors 100673369 is passed as a plain int literal among the other pairs. Like every such
    /// value in this class, nothing here computes or inspects it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asm(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "StringToByteArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.StringToByteArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673369)) };

    }

    /// <summary>
    /// Single parser factory export for ByteArrayToString with Accessors 100673379. The return type
    /// exposes the array only as an IEnumerable of ExportDefinition.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asn(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "ByteArrayToString" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ByteArrayToString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673379)) };

    }

    /// <summary>
    /// Second two-export method. The Node export, with an OverloadGroup string ending in ArraySize
    /// and Accessors 33555304, comes first, followed by the ArraySize parser factory export with
    /// Accessors 100673387.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aso(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ArraySize", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555304)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "ArraySize" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArraySize(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673387)) };

    }

    /// <summary>
    /// All parser exports use the same ContractName literal. Under MEF contract matching, an import
    /// of that contract name can see this NumberToBooleanArray export together with every other one
    /// listed here.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asp(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "NumberToBooleanArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.NumberToBooleanArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673395)) };

    }

    /// <summary>
    /// The XmlLocalName value is typed as a string array, although Reverse1DArray, like every
    /// export here, lists exactly one name in it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asq(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Reverse1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Reverse1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673403)) };

    }

    /// <summary>
    /// Search1DArray gets one export with Accessors 100673411. Its metadata has the same three keys
    /// in the same order as every parser export in this class.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asr(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Search1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Search1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673411)) };

    }

    /// <summary>
    /// Transpose2DArray follows the single-export form. No field or other static state is read or
    /// written, so the result depends only on the part definition passed in.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ass(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Transpose2DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Transpose2DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673419)) };

    }

    /// <summary>
    /// Third two-export method. The Node export for AddArrayElements carries Accessors 33555309 and
    /// the parser export 100673428. The same name appears three times: at the end of the
    /// OverloadGroup string, in XmlLocalName and in the identity string.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ast(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:AddArrayElements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555309)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "AddArrayElements" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AddArrayElements(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673428)) };

    }

    /// <summary>
    /// Fourth two-export method. The Node Accessors value 33555310 is one above that of
    /// AddArrayElements, and the parser export uses 100673437. Node exports always receive a
    /// smaller Accessors number than the parser exports.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asu(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:MultiplyArrayElements", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555310)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "MultiplyArrayElements" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.MultiplyArrayElements(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673437)) };

    }

    /// <summary>
    /// Interpolate1DArray gets one parser export. The metadata is built by the inner d call before
    /// the outer e call, as argument evaluation order requires.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asv(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Interpolate1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Interpolate1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673445)) };

    }

    /// <summary>
    /// Rotate1DArray's export uses Accessors 100673453, which sits between Interpolate1DArray's
    /// 100673445 and ArrayMaxAndMin's 100673461.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asw(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Rotate1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Rotate1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673453)) };

    }

    /// <summary>
    /// Last two-export method. For ArrayMaxAndMin, the Node export's metadata has two pairs built
    /// with c and no MembertType, while the following parser export has three metadata pairs and
    /// four outer pairs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asx(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ArrayMaxAndMin", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555313)), CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "ArrayMaxAndMin" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ArrayMaxAndMin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673461)) };

    }

    /// <summary>
    /// Split1DArray gets one parser factory export. Its identity string names a method in the
    /// VI.SourceModel namespace path that takes IElementCreateInfo.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asy(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Split1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Split1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673469)) };

    }

    /// <summary>
    /// Threshold1DArray follows the same single-export form with Accessors 100673477.
    /// </summary>
    internal static IEnumerable<ExportDefinition> asz(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "Threshold1DArray" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Threshold1DArray(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673477)) };

    }

    /// <summary>
    /// OrArrayElements gets only a parser factory export. Unlike AddArrayElements and
    /// MultiplyArrayElements, no Node export with an OverloadGroup is created for it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ata(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "OrArrayElements" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.OrArrayElements(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673485)) };

    }

    /// <summary>
    /// AndArrayElements mirrors OrArrayElements: one export and no OverloadGroup. Its Accessors
    /// value is 100673493.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atb(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "AndArrayElements" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AndArrayElements(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673493)) };

    }

    /// <summary>
    /// ReplaceSubstring gets one parser export with Accessors 100673501. The array literal fixes
    /// the length at one.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atc(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "ReplaceSubstring" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ReplaceSubstring(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673501)) };

    }

    /// <summary>
    /// SearchAndReplaceString follows the single-export form. Its local name is distinct from
    /// ReplaceSubstring's, so the two exports differ in their XmlLocalName values.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atd(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "SearchAndReplaceString" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SearchAndReplaceString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673509)) };

    }

    /// <summary>
    /// SearchOrSplitString uses Accessors 100673528, a wider gap after 100673509 than between most
    /// neighbours. The values are literals, so the gap changes nothing in how this method runs.
    /// </summary>
    internal static IEnumerable<ExportDefinition> ate(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "SearchOrSplitString" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SearchOrSplitString(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673528)) };

    }

    /// <summary>
    /// Final method. FormatValue gets one parser export with the highest Accessors value here,
    /// 100673536.
    /// </summary>
    internal static IEnumerable<ExportDefinition> atf(ComposablePartDefinition @as)

    {

        return new ExportDefinition[] { CachingStub0.CreateExportDefinition(@as, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new String[] { "FormatValue" }, "XmlNamespace", new String[] { "http://www.ni.com/LabVIEW.VI" }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FormatValue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", System.Reflection.MemberTypes.Method, "Accessors", 100673536)) };

    }

}
