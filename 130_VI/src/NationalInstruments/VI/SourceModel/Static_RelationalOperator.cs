/*
 * Registers a set of node classes for MEF composition and XML loading. Each partial class
 * declaration adds one static Create method, exported under the XmlParserFactoryMethod contract
 * and tagged with the shared XML namespace and an element name equal to the class name. Whatever
 * imports that contract gets each method paired with its namespace and element name. Create only
 * forwards the IElementCreateInfo to the class's constructor and returns the new object; it keeps
 * no state and caches nothing, so the order of calls does not matter. Some declarations also
 * export the class itself as a Node and give it an OverloadGroup key, while the rest carry only
 * the factory method.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.ComponentModel.Composition;
    using Annotations;
    using NationalInstruments.SourceModel;
    
    [OverloadGroup("NI:IsLessOrEqualTo0")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class IsLessOrEqualTo0
    {
        /// <summary>
        /// Because the Export attribute sits on a static method, MEF exports the method itself
        /// rather than an instance, so its shape (one IElementCreateInfo in, the node out) must
        /// stay as it is for importers of that contract to use it.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsLessOrEqualTo0")]
        public static NationalInstruments.VI.SourceModel.IsLessOrEqualTo0 Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A new node is built on every call, so two elements with the same name in one
            // document never share an object.
            return new NationalInstruments.VI.SourceModel.IsLessOrEqualTo0(context);
        }
    }

    [OverloadGroup("NI:IsNotEqualTo0")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class IsNotEqualTo0
    {
        /// <summary>
        /// The element name is a separate string literal, not derived from the class, so renaming
        /// the class leaves the XML name unchanged, and editing the string changes which element
        /// maps here.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsNotEqualTo0")]
        public static NationalInstruments.VI.SourceModel.IsNotEqualTo0 Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The context passes straight through; nothing in this method reads or checks it
            // before the constructor gets it.
            return new NationalInstruments.VI.SourceModel.IsNotEqualTo0(context);
        }
    }

    [OverloadGroup("NI:IsGreaterThan0")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class IsGreaterThan0
    {
        /// <summary>
        /// As with the other declarations, the element name equals the class name and the
        /// OverloadGroup key on the class is that name behind the "NI:" prefix.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsGreaterThan0")]
        public static NationalInstruments.VI.SourceModel.IsGreaterThan0 Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // No validation or fallback happens here, so whatever the constructor does with an
            // unusual context is exactly what the caller sees.
            return new NationalInstruments.VI.SourceModel.IsGreaterThan0(context);
        }
    }

    [OverloadGroup("NI:IsLessThan0")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class IsLessThan0
    {
        /// <summary>
        /// Example: an element named "IsLessThan0" in the shared namespace pairs with this method,
        /// which returns new IsLessThan0(context).
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsLessThan0")]
        public static NationalInstruments.VI.SourceModel.IsLessThan0 Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The declared return type is the concrete class, not a base type.
            return new NationalInstruments.VI.SourceModel.IsLessThan0(context);
        }
    }

    partial class IsPrintable
    {
        /// <summary>
        /// This declaration carries no OverloadGroup or Node export, so within this file the class
        /// is reachable only through this factory method export.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsPrintable")]
        public static NationalInstruments.VI.SourceModel.IsPrintable Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Same pass-through construction as every other Create in the file.
            return new NationalInstruments.VI.SourceModel.IsPrintable(context);
        }
    }

    partial class Sort1DArray
    {
        /// <summary>
        /// Like IsPrintable, only the factory method is exported for this class in this file; there
        /// is no group key to keep in step with the element name.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "Sort1DArray")]
        public static NationalInstruments.VI.SourceModel.Sort1DArray Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Each call allocates a fresh node from the given context.
            return new NationalInstruments.VI.SourceModel.Sort1DArray(context);
        }
    }

    partial class IsNotANumberOrPathOrRefnum
    {
        /// <summary>
        /// The element-name string repeats the full class name exactly; the two match character for
        /// character, as in every other declaration here.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "IsNotANumberOrPathOrRefnum")]
        public static NationalInstruments.VI.SourceModel.IsNotANumberOrPathOrRefnum Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns the constructed node without touching it further.
            return new NationalInstruments.VI.SourceModel.IsNotANumberOrPathOrRefnum(context);
        }
    }

    [OverloadGroup("NI:ToByteInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToByteInteger
    {
        /// <summary>
        /// From here the OverloadGroup and Node attributes appear again on the class, each key
        /// unique within this file, so no two classes shown share a group.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToByteInteger")]
        public static NationalInstruments.VI.SourceModel.ToByteInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The constructor receives the same context object the caller passed in.
            return new NationalInstruments.VI.SourceModel.ToByteInteger(context);
        }
    }

    [OverloadGroup("NI:ToWordInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToWordInteger
    {
        /// <summary>
        /// Example: an element named "ToWordInteger" in the shared namespace pairs with this
        /// method, which returns new ToWordInteger(context).
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToWordInteger")]
        public static NationalInstruments.VI.SourceModel.ToWordInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Nothing is cached between calls, so repeated loads build independent nodes.
            return new NationalInstruments.VI.SourceModel.ToWordInteger(context);
        }
    }

    [OverloadGroup("NI:ToLongInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToLongInteger
    {
        /// <summary>
        /// Factory export for this class, matched by namespace plus element name; the Node export
        /// on the class is a separate export of a different contract.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToLongInteger")]
        public static NationalInstruments.VI.SourceModel.ToLongInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Pass-through construction with no extra setup.
            return new NationalInstruments.VI.SourceModel.ToLongInteger(context);
        }
    }

    [OverloadGroup("NI:ToUnsignedByteInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToUnsignedByteInteger
    {
        /// <summary>
        /// The element name string and the OverloadGroup key both derive from the same class name,
        /// so a rename means updating both strings by hand.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToUnsignedByteInteger")]
        public static NationalInstruments.VI.SourceModel.ToUnsignedByteInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns the new node directly.
            return new NationalInstruments.VI.SourceModel.ToUnsignedByteInteger(context);
        }
    }

    [OverloadGroup("NI:ToUnsignedWordInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToUnsignedWordInteger
    {
        /// <summary>
        /// Same factory pattern; the method and the class are exported under two different
        /// contracts.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToUnsignedWordInteger")]
        public static NationalInstruments.VI.SourceModel.ToUnsignedWordInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A fresh instance for each element.
            return new NationalInstruments.VI.SourceModel.ToUnsignedWordInteger(context);
        }
    }

    [OverloadGroup("NI:ToUnsignedLongInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToUnsignedLongInteger
    {
        /// <summary>
        /// The element name must stay identical to what documents contain, since the attribute
        /// carries this string and not the type name.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToUnsignedLongInteger")]
        public static NationalInstruments.VI.SourceModel.ToUnsignedLongInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The context goes straight to the constructor.
            return new NationalInstruments.VI.SourceModel.ToUnsignedLongInteger(context);
        }
    }

    [OverloadGroup("NI:ToSinglePrecisionFloat")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToSinglePrecisionFloat
    {
        /// <summary>
        /// Factory export paired with a Node export and group key on the class, as for the other
        /// conversion declarations around it.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToSinglePrecisionFloat")]
        public static NationalInstruments.VI.SourceModel.ToSinglePrecisionFloat Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns a new node built from the context.
            return new NationalInstruments.VI.SourceModel.ToSinglePrecisionFloat(context);
        }
    }

    [OverloadGroup("NI:ToDoublePrecisionFloat")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToDoublePrecisionFloat
    {
        /// <summary>
        /// Same namespace and element-name pairing as the declarations above.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToDoublePrecisionFloat")]
        public static NationalInstruments.VI.SourceModel.ToDoublePrecisionFloat Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Pass-through construction; nothing else happens on this path.
            return new NationalInstruments.VI.SourceModel.ToDoublePrecisionFloat(context);
        }
    }

    partial class MantissaAndExponent
    {
        /// <summary>
        /// This declaration sits between classes that carry group keys, yet it has neither an
        /// OverloadGroup nor a Node export of its own here.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "MantissaAndExponent")]
        public static NationalInstruments.VI.SourceModel.MantissaAndExponent Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A fresh instance per call.
            return new NationalInstruments.VI.SourceModel.MantissaAndExponent(context);
        }
    }

    [OverloadGroup("NI:ToQuadInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToQuadInteger
    {
        /// <summary>
        /// Group and Node export attributes appear again on this class, with the key following the
        /// same "NI:" plus class-name form.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToQuadInteger")]
        public static NationalInstruments.VI.SourceModel.ToQuadInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The context is handed on unchanged.
            return new NationalInstruments.VI.SourceModel.ToQuadInteger(context);
        }
    }

    [OverloadGroup("NI:ToUnsignedQuadInteger")]
    [Export(typeof(NationalInstruments.SourceModel.Node))]
    partial class ToUnsignedQuadInteger
    {
        /// <summary>
        /// Factory export for the last class in the file that carries an OverloadGroup.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "ToUnsignedQuadInteger")]
        public static NationalInstruments.VI.SourceModel.ToUnsignedQuadInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns the constructed node.
            return new NationalInstruments.VI.SourceModel.ToUnsignedQuadInteger(context);
        }
    }

    partial class SwapBytes
    {
        /// <summary>
        /// From this declaration to the end of the file, each class exports only its factory
        /// method.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "SwapBytes")]
        public static NationalInstruments.VI.SourceModel.SwapBytes Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A new node is built from the supplied context.
            return new NationalInstruments.VI.SourceModel.SwapBytes(context);
        }
    }

    partial class SwapWords
    {
        /// <summary>
        /// The element name matches the class name exactly, as the loader pairing requires.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "SwapWords")]
        public static NationalInstruments.VI.SourceModel.SwapWords Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Pass-through construction with no caching.
            return new NationalInstruments.VI.SourceModel.SwapWords(context);
        }
    }

    partial class FlattenToByteArray
    {
        /// <summary>
        /// Factory-only export; no Node contract or group key is declared for this class in this
        /// file.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "FlattenToByteArray")]
        public static NationalInstruments.VI.SourceModel.FlattenToByteArray Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns the new node.
            return new NationalInstruments.VI.SourceModel.FlattenToByteArray(context);
        }
    }

    partial class UnflattenFromByteArray
    {
        /// <summary>
        /// Same namespace as every other declaration, so the element name alone tells this class
        /// apart.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "UnflattenFromByteArray")]
        public static NationalInstruments.VI.SourceModel.UnflattenFromByteArray Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A fresh instance for each element.
            return new NationalInstruments.VI.SourceModel.UnflattenFromByteArray(context);
        }
    }

    partial class BooleanToInteger
    {
        /// <summary>
        /// Factory-only export; the element-name string must stay in step with what documents
        /// contain.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "BooleanToInteger")]
        public static NationalInstruments.VI.SourceModel.BooleanToInteger Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // The context goes to the constructor unchanged.
            return new NationalInstruments.VI.SourceModel.BooleanToInteger(context);
        }
    }

    partial class NumberToDecimalString
    {
        /// <summary>
        /// First of five string-formatting classes at the end of the file, each exporting only its
        /// factory method.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "NumberToDecimalString")]
        public static NationalInstruments.VI.SourceModel.NumberToDecimalString Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns the new node.
            return new NationalInstruments.VI.SourceModel.NumberToDecimalString(context);
        }
    }

    partial class NumberToHexadecimalString
    {
        /// <summary>
        /// The element name again repeats the class name exactly.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "NumberToHexadecimalString")]
        public static NationalInstruments.VI.SourceModel.NumberToHexadecimalString Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Pass-through construction.
            return new NationalInstruments.VI.SourceModel.NumberToHexadecimalString(context);
        }
    }

    partial class NumberToOctalString
    {
        /// <summary>
        /// Same factory-only registration as the neighbouring classes.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "NumberToOctalString")]
        public static NationalInstruments.VI.SourceModel.NumberToOctalString Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // A new node for every call.
            return new NationalInstruments.VI.SourceModel.NumberToOctalString(context);
        }
    }

    partial class NumberToExponentialString
    {
        /// <summary>
        /// Registered under the shared namespace with its own distinct element name.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "NumberToExponentialString")]
        public static NationalInstruments.VI.SourceModel.NumberToExponentialString Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Builds the node from the given context.
            return new NationalInstruments.VI.SourceModel.NumberToExponentialString(context);
        }
    }

    partial class NumberToFractionalString
    {
        /// <summary>
        /// Last factory export in the file, following the same namespace and element-name pattern.
        /// </summary>
        [Export(typeof(NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod))]
        [XmlNamespace("http://www.ni.com/LabVIEW.VI",
        "NumberToFractionalString")]
        public static NationalInstruments.VI.SourceModel.NumberToFractionalString Create(NationalInstruments.SourceModel.IElementCreateInfo context)
        {
            // Returns a fresh instance, as every Create here does.
            return new NationalInstruments.VI.SourceModel.NumberToFractionalString(context);
        }
    }
}
