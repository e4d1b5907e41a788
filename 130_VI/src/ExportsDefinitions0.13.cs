/*
 * Builds MEF export definitions that tie VI source-model element types to XML parser factory
 * methods and, for many of them, to a Node contract with an overload group. Each method takes one
 * ComposablePartDefinition and returns a new array of ExportDefinition. Each entry comes from
 * passing that part definition and a key/value dictionary built by StandardDictionaryGeneratorStub
 * to CachingStub0.CreateExportDefinition. Methods have one of two shapes: a lone
 * XmlParserFactoryMethod export, or a Node export followed by that parser export. None reads or
 * writes shared state, so callers may invoke them in any order and any number of times.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;

internal static partial class ExportsDefinitions0
{
    /// <summary>
    /// Parser-only shape for the local name "FpgaDspIntegrationNode". The outer dictionary holds
    /// four pairs (ContractName, Metadata, MembertType, Accessors) and goes through e. The Metadata
    /// dictionary holds three pairs and goes through d. In every call in this class, c takes two
    /// pairs, d three and e four, so adding or removing a pair means switching to the matching
    /// helper. The Accessors integer is passed through exactly as written; nothing here computes
    /// it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aop(ComposablePartDefinition partDefinition)
    {
        // A new array is allocated on every call, so two calls never hand back the same instance.
        // The array length is the number of exports the part advertises through this method, here
        // one.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "FpgaDspIntegrationNode"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FpgaDspIntegrationNode(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672265)),
        };
    }

    /// <summary>
    /// Same single-export shape as aop. Only three things differ: the local name "FrontPanelSkin",
    /// the type named in the identity string, and the Accessors value. In every method here,
    /// XmlLocalName and XmlNamespace are one-element string arrays, not bare strings, and the
    /// namespace is always the same VI namespace URI.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aoq(ComposablePartDefinition partDefinition)
    {
        // The identity string is the full element type name followed by its parameter type in
        // parentheses. Here that is FrontPanelSkin taking IElementCreateInfo. Together with
        // MembertType set to MemberTypes.Method, the metadata describes a method export rather
        // than a type export.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "FrontPanelSkin"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.FrontPanelSkin(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672291)),
        };
    }

    /// <summary>
    /// First method with two exports. Entry one uses contract
    /// "NationalInstruments.SourceModel.Node" with OverloadGroup "NI:Add". Entry two is the parser
    /// export for local name "Add". In all two-export methods here, the overload group is "NI:"
    /// plus the XML local name, so "Add" becomes "NI:Add".
    /// </summary>
    internal static IEnumerable<ExportDefinition> aor(ComposablePartDefinition partDefinition)
    {
        // The Node entry comes first and the parser entry second in every two-export method. The
        // Node dictionary goes through d because it has only three pairs: it has no MembertType
        // key. Its metadata goes through c with OverloadGroup and ExportTypeIdentity. That
        // identity is the bare contract type name, not a method signature.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Add", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555200)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Add"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Add(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672493)),
        };
    }

    /// <summary>
    /// Two-export shape like aor. Worked example: the local name "Multiply" yields overload group
    /// "NI:Multiply" and identity
    /// "NationalInstruments.VI.SourceModel.Multiply(NationalInstruments.SourceModel.IElementCreateInfo)".
    /// Renaming the element means changing all three strings together to keep that correspondence.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aos(ComposablePartDefinition partDefinition)
    {
        // Both entries pass the same partDefinition to their own CreateExportDefinition call, so
        // both exports are attached to the one part the caller supplied.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Multiply", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555201)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Multiply"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Multiply(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672502)),
        };
    }

    /// <summary>
    /// Parser-only shape for "LogicalAnd". It has no Node entry and no overload group, so the array
    /// holds a single export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aot(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "LogicalAnd"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogicalAnd(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672510)),
        };
    }

    /// <summary>
    /// Parser-only for "LogicalOr", laid out exactly like aot. A second, Node-contract export would
    /// have to be added as the first array entry, following the order used in aor.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aou(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "LogicalOr"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogicalOr(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672517)),
        };
    }

    /// <summary>
    /// Parser-only for "LogicalExclusiveOr". Apart from the local name, the identity type and
    /// Accessors, it is identical to aot and aou.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aov(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "LogicalExclusiveOr"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.LogicalExclusiveOr(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672526)),
        };
    }

    /// <summary>
    /// Two exports for "Sign". The Node entry carries overload group "NI:Sign", and the parser
    /// entry maps the local name "Sign" to the Sign factory identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aow(ComposablePartDefinition partDefinition)
    {
        // The Accessors values differ between the two entries of one method. Each is a literal
        // copied into its own dictionary, and neither entry's value is computed from the other.
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Sign", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555208)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Sign"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Sign(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672570)),
        };
    }

    /// <summary>
    /// Two exports for "Subtract", with overload group "NI:Subtract" on the Node entry, followed by
    /// the "Subtract" parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aox(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Subtract", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555209)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Subtract"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Subtract(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672580)),
        };
    }

    /// <summary>
    /// Two exports for "Divide". The overload group "NI:Divide" and the local name "Divide" match,
    /// as in every two-export method.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aoy(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Divide", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555210)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Divide"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Divide(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672590)),
        };
    }

    /// <summary>
    /// Two exports for "AbsoluteValue": "NI:AbsoluteValue" on the Node entry and the matching
    /// parser entry after it.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aoz(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:AbsoluteValue", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555211)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "AbsoluteValue"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.AbsoluteValue(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672599)),
        };
    }

    /// <summary>
    /// Two exports for "RoundToNearest", with the Node entry tagged "NI:RoundToNearest" first and
    /// the parser entry second.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apa(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundToNearest", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555212)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "RoundToNearest"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RoundToNearest(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672608)),
        };
    }

    /// <summary>
    /// Parser-only for "QuotientAndRemainder". Unlike the neighbouring arithmetic methods aoz, apa
    /// and apc, it advertises no Node export and no overload group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apb(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "QuotientAndRemainder"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.QuotientAndRemainder(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672617)),
        };
    }

    /// <summary>
    /// Two exports for "Increment", with overload group "NI:Increment" and the "Increment" parser
    /// entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apc(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Increment", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555214)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Increment"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Increment(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672626)),
        };
    }

    /// <summary>
    /// Two exports for "Decrement", laid out like apc: "NI:Decrement" on the Node entry, then the
    /// parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apd(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Decrement", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555215)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Decrement"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Decrement(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672637)),
        };
    }

    /// <summary>
    /// Two exports for "Reciprocal". The Node metadata is tagged "NI:Reciprocal".
    /// </summary>
    internal static IEnumerable<ExportDefinition> ape(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Reciprocal", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555216)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Reciprocal"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Reciprocal(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672647)),
        };
    }

    /// <summary>
    /// Two exports for "SquareRoot". The Node entry is tagged "NI:SquareRoot", and the parser entry
    /// maps the local name "SquareRoot" to its factory identity.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apf(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:SquareRoot", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555217)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "SquareRoot"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.SquareRoot(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672657)),
        };
    }

    /// <summary>
    /// Parser-only for "Not". Contrast aph, where "Negate" does get a Node export with an overload
    /// group.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apg(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Not"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Not(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672666)),
        };
    }

    /// <summary>
    /// Two exports for "Negate", with overload group "NI:Negate" followed by the parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> aph(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:Negate", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555219)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Negate"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Negate(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672677)),
        };
    }

    /// <summary>
    /// Parser-only for "RandomNumber". The array holds just the XmlParserFactoryMethod export.
    /// </summary>
    internal static IEnumerable<ExportDefinition> api(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "RandomNumber"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RandomNumber(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672686)),
        };
    }

    /// <summary>
    /// Two exports for "ScaleByPowerOf2", with the Node entry tagged "NI:ScaleByPowerOf2".
    /// </summary>
    internal static IEnumerable<ExportDefinition> apj(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:ScaleByPowerOf2", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555221)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "ScaleByPowerOf2"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.ScaleByPowerOf2(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672695)),
        };
    }

    /// <summary>
    /// Two exports for "RoundTowardNegativeInfinity". Overload group and local name match character
    /// for character after the "NI:" prefix.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apk(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardNegativeInfinity", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555222)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "RoundTowardNegativeInfinity"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RoundTowardNegativeInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672705)),
        };
    }

    /// <summary>
    /// Two exports for "RoundTowardPositiveInfinity", mirroring apk with only the names and
    /// Accessors values changed.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apl(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:RoundTowardPositiveInfinity", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555223)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "RoundTowardPositiveInfinity"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.RoundTowardPositiveInfinity(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672715)),
        };
    }

    /// <summary>
    /// Parser-only for "Implies", the same shape as the logical methods aot, aou and aov.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apm(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "Implies"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.Implies(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672724)),
        };
    }

    /// <summary>
    /// Parser-only for "IsFirstCall". It has no overload group, so only the XML parser export is
    /// advertised.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apn(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "IsFirstCall"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsFirstCall(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672732)),
        };
    }

    /// <summary>
    /// Two exports for "IsEqualTo0". The overload group "NI:IsEqualTo0" keeps the digit from the
    /// local name unchanged.
    /// </summary>
    internal static IEnumerable<ExportDefinition> apo(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:IsEqualTo0", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555226)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "IsEqualTo0"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsEqualTo0(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672740)),
        };
    }

    /// <summary>
    /// Two exports for "IsGreaterOrEqualTo0", with overload group "NI:IsGreaterOrEqualTo0" on the
    /// Node entry, followed by the matching parser entry.
    /// </summary>
    internal static IEnumerable<ExportDefinition> app(ComposablePartDefinition partDefinition)
    {
        return new ExportDefinition[]
        {
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.SourceModel.Node", "Metadata", StandardDictionaryGeneratorStub.c("OverloadGroup", "NI:IsGreaterOrEqualTo0", "ExportTypeIdentity", "NationalInstruments.SourceModel.Node"), "Accessors", 33555227)),
            CachingStub0.CreateExportDefinition(partDefinition, StandardDictionaryGeneratorStub.e("ContractName", "NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod", "Metadata", StandardDictionaryGeneratorStub.d("XmlLocalName", new string[]
            {
                "IsGreaterOrEqualTo0"
            }, "XmlNamespace", new string[]
            {
                "http://www.ni.com/LabVIEW.VI"
            }, "ExportTypeIdentity", "NationalInstruments.VI.SourceModel.IsGreaterOrEqualTo0(NationalInstruments.SourceModel.IElementCreateInfo)"), "MembertType", MemberTypes.Method, "Accessors", 100672748)),
        };
    }
}
