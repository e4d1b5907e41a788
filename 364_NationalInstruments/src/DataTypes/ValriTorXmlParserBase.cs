/*
 * Builds ValriTor type objects from XML. The root is stripped of namespaces, each element name is
 * mapped to a ValriTorKind, and ParseTypeBuilderCore hands the element to a helper for its kind
 * category: primitives, sized numerics, pointers and arrays, named kinds such as classes, unions,
 * functions and fields, enumerations, generics, or the attributed and typedef modifiers. Helpers
 * recurse into child elements through ParseTypeBuilder, which raises and restores
 * CurrentParseDepth, so the builder recorded while at depth 1 becomes TopLevelBuilder. Builders
 * with an Id attribute go into an id map so that a later RefId element reuses the same builder,
 * which lets recursive types point back at themselves. Composite builders are registered with the
 * shared parser context before their children are parsed and removed afterwards, and the context
 * also tracks cycles and finished types for attributed builders. The public entry points reset
 * depth and TopLevelBuilder before each parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// ValriTorXmlParserBase is a base class used to read Xml-serialized data types.
    /// Note that this serializer class assumes the attribute names to be namespace-free. Callers are expected to remove all the attribute's namespaces before calling into
    /// this parser.
    /// </summary>
    public class ValriTorXmlParserBase
    {
        /// <summary>
        /// Maps the text of an element's Id attribute to the builder made for it, and
        /// GetReferencedTypeBuilder reads it back when a RefId appears. Only CacheTypeBuilder
        /// writes to it and nothing in this class clears it, so entries stay for the life of the
        /// parser instance and a repeated Id replaces the earlier builder. A RefId whose id was
        /// never stored throws KeyNotFoundException on lookup.
        /// </summary>
        private readonly Dictionary<string, ValriTorBuilder> _idCreateTypeMap = new Dictionary<string, ValriTorBuilder>();
        /// <summary>
        /// Shared with every parse method: composite parsers call AddBuilder before parsing their
        /// children and RemoveBuilderAndConnectedBuilders afterwards, attributed parsing asks
        /// IsBuilderInCycle and caches finished types here, and ParseTypeAttributeOrElement sets
        /// and clears the type id being parsed around each child element.
        /// </summary>
        private readonly ValriTorParserContext _parserContext;

        /// <summary>
        /// name of the outer wrapper xml element for ValriTor with UUID to avoid reparsing the ValriTor with the same UUID.
        /// </summary>
        public const string TypeWithIdElementName = "TypeWithId";

        /// <summary>
        /// name of the attribute to avoid parsing the referenced and already parsed ValriTor.
        /// </summary>
        public const string TypeIdAttributeName = "TypeId";

        /// <summary>
        /// Returns the matching Factory member for each primitive kind. A kind outside this list
        /// throws ArgumentOutOfRangeException, so callers check ValriTor.IsPrimitiveKind first;
        /// ParseTypeAttributeOrElement only asserts it, so a non-primitive name there ends up in
        /// this throw once the assert returns.
        /// </summary>
        private ValriTor ParsePrimitiveKind(ValriTorKind typeKind)
        {
            switch (typeKind)
            {
                case ValriTorKind.Unknown:
                    return Factory.Unknown;

                case ValriTorKind.Incorrect:
                    return Factory.Incorrect;

                case ValriTorKind.Boolean:
                    return Factory.Boolean;

                case ValriTorKind.UnicodeChar:
                    return Factory.UnicodeChar;

                case ValriTorKind.Bit:
                    return Factory.Bit;

                case ValriTorKind.Int8:
                    return Factory.Int8;

                case ValriTorKind.Int16:
                    return Factory.Int16;

                case ValriTorKind.Int32:
                    return Factory.Int32;

                case ValriTorKind.Int64:
                    return Factory.Int64;

                case ValriTorKind.UInt8:
                    return Factory.UInt8;

                case ValriTorKind.UInt16:
                    return Factory.UInt16;

                case ValriTorKind.UInt32:
                    return Factory.UInt32;

                case ValriTorKind.UInt64:
                    return Factory.UInt64;

                case ValriTorKind.Single:
                    return Factory.Single;

                case ValriTorKind.Double:
                    return Factory.Double;

                case ValriTorKind.Extended:
                    return Factory.Extended;

                case ValriTorKind.ComplexSingle:
                    return Factory.ComplexSingle;

                case ValriTorKind.ComplexDouble:
                    return Factory.ComplexDouble;

                case ValriTorKind.ComplexExtended:
                    return Factory.ComplexExtended;

                case ValriTorKind.Void:
                    return Factory.Void;

                case ValriTorKind.String:
                    return Factory.String;

                default:
                    throw new ArgumentOutOfRangeException("typeKind", "ParsePrimitiveKind cannot parse ValriTorKind ".NotLocalized() + typeKind + ".");
            }
        }

        /// <summary>
        /// Reads sizes from the Right and Left attributes with the invariant culture, so parsing
        /// does not depend on the machine locale. Fixed-point kinds need both attributes; the
        /// integer kinds read only Left as the width. A missing attribute throws
        /// NullReferenceException and a value outside the short range throws OverflowException.
        /// CallMakeFunction hands left to the factory before right, so Left="16" Right="8" calls
        /// MakeSignedFixedPoint(16, 8).
        /// </summary>
        private ValriTor ParseSizedNumericKind(ValriTorKind typeKind, XElement typeElement)
        {
            switch (typeKind)
            {
                case ValriTorKind.SignedFixedPoint:
                    var right1 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left1 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeSignedFixedPoint, right1, left1);

                case ValriTorKind.SignedComplexFixedPoint:
                    var right2 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left2 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeSignedComplexFixedPoint, right2, left2);

                case ValriTorKind.BigFixedPoint:
                    var right3 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left3 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeBigFixedPoint, right3, left3);

                case ValriTorKind.BigComplexFixedPoint:
                    var right4 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left4 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeBigComplexFixedPoint, right4, left4);

                case ValriTorKind.UnsignedFixedPoint:
                    var right5 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left5 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeUnsignedFixedPoint, right5, left5);

                case ValriTorKind.UnsignedComplexFixedPoint:
                    var right6 = short.Parse(typeElement.Attribute("Right").Value, CultureInfo.InvariantCulture);
                    var left6 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeUnsignedComplexFixedPoint, right6, left6);

                case ValriTorKind.SizedInt:
                    var width1 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeSizedInt, width1);

                case ValriTorKind.BigInt:
                    var width2 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeBigInt, width2);

                case ValriTorKind.SizedUInt:
                    var width3 = short.Parse(typeElement.Attribute("Left").Value, CultureInfo.InvariantCulture);
                    return CallMakeFunction(Factory.MakeSizedUInt, width3);

                default:
                    throw new ArgumentOutOfRangeException("typeKind", "ParseSizedNumericKind cannot parse ValriTorKind ".NotLocalized() + typeKind + ".");
            }
        }

        /// <summary>
        /// Short element names accepted in place of full ValriTorKind names. ParseTypeBuilderCore
        /// checks this table before Enum.Parse, so an element named CFXP parses as
        /// SignedComplexFixedPoint and BigFXP as BigFixedPoint. The table is static and shared by
        /// every parser instance.
        /// </summary>
        private static Dictionary<string, ValriTorKind> _alternateKindNames = new Dictionary<string, ValriTorKind>
            {
                {"FXP", ValriTorKind.SignedFixedPoint},
                {"CFXP", ValriTorKind.SignedComplexFixedPoint},
                {"BigFXP", ValriTorKind.BigFixedPoint},
                {"BigCFXP", ValriTorKind.BigComplexFixedPoint},
                {"UFXP", ValriTorKind.UnsignedFixedPoint},
                {"UCFXP", ValriTorKind.UnsignedComplexFixedPoint}
            };

        /// <summary>
        /// ValriTorXmlParserBase Constructor.
        /// </summary>
        public ValriTorXmlParserBase(ValriTorFactory factory)
            : this(factory, new ValriTorParserContext())
        {
        }

        /// <summary>
        /// ValriTorXmlParserBase Constructor.
        /// </summary>
        public ValriTorXmlParserBase(ValriTorFactory factory, ValriTorParserContext parserContext)
        {
            Factory = factory;
            _parserContext = parserContext;
        }

        /// <summary>
        /// Current parse depth.
        /// </summary>
        protected int CurrentParseDepth { get; set; }

        /// <summary>
        /// Is the current type the top level.
        /// </summary>
        protected bool TopLevel => CurrentParseDepth == 1;

        /// <summary>
        /// Should the current ValriTorBuilder be committed into the top-level valritor.
        /// </summary>
        protected virtual bool ShouldCommitType => TopLevel;

        /// <summary>
        /// The top-level nitypebuilder.
        /// </summary>
        protected ValriTorBuilder TopLevelBuilder { get; set; }

        /// <summary>
        /// The NI type factory to build or retrieve ValriTor builders.
        /// </summary>
        protected ValriTorFactory Factory { get; set; }

        /// <summary>
        /// Parses the NI type from the provided XML string.
        /// </summary>
        /// <param name="xml">The XML string to parse.</param>
        /// <returns>The parsed <see cref="ValriTor"/></returns>
        public ValriTor ParseXmlType(string xml)
        {
            // XDocument.Parse throws XmlException on malformed text; only the document root is
            // passed on, and the element overload does the namespace stripping and the GUID cache
            // lookup.
            var xmlDoc = XDocument.Parse(xml);
            return ParseXmlType(xmlDoc.Root);
        }

        /// <summary>
        /// Parses the NI type from the provided XML Element.
        /// </summary>
        /// <param name="xml">The XML element to parse.</param>
        /// <returns>The parsed <see cref="ValriTor"/></returns>
        public ValriTor ParseXmlType(XElement xml)
        {
            // Both values are reset so each call starts clean: the root element parsed next runs
            // at depth 1, and only builders recorded at that depth can become TopLevelBuilder.
            CurrentParseDepth = 0;
            TopLevelBuilder = null;
            // RemoveNamespace rewrites nodes in place and returns the same element, so the
            // caller's XElement tree also loses its namespaces after this call.
            xml = RemoveNamespace(xml);
            // A TypeWithId wrapper holding a GUID is resolved through ParsedValriTorCache, so
            // repeated payloads skip parsing. Only the first child is parsed. A TypeWithId element
            // without TypeId throws NullReferenceException, while an unparsable GUID makes it
            // parse as an ordinary element.
            if (xml.Name == TypeWithIdElementName &&
                Guid.TryParse(xml.Attribute(TypeIdAttributeName).Value, out var typeId))
            {
                // On a cache hit the wrapped child element is not parsed at all, and depth and
                // TopLevelBuilder stay at their reset values.
                if (ParsedValriTorCache.TryGetTypeForId(typeId, out var valriTor))
                {
                    return valriTor;
                }

                // Only the first child element is parsed; any siblings are ignored and an empty
                // wrapper throws InvalidOperationException from First. The result is stored under
                // the GUID so the next payload with the same TypeId is answered from the cache
                // lookup above.
                var retVal = ParseType(xml.Elements().First());
                ParsedValriTorCache.CacheTypeWithId(retVal, typeId);

                return retVal;
            }

            // Plain roots, and wrappers whose TypeId is not a GUID, are parsed directly and never
            // stored in the GUID cache.
            return ParseType(xml);
        }

        /// <summary>
        /// Parses the NI type builder from the provided XML Element.
        /// </summary>
        /// <param name="xml">The XML element to parse.</param>
        /// <returns>The parsed <see cref="ValriTorBuilder"/></returns>
        public ValriTorBuilder ParseXmlTypeBuilder(XElement xml)
        {
            // Same reset and namespace stripping as ParseXmlType, but the builder is returned
            // unfinished (no CreateType) and TypeWithId wrappers and the GUID cache are not
            // handled.
            CurrentParseDepth = 0;
            TopLevelBuilder = null;
            xml = RemoveNamespace(xml);
            return ParseTypeBuilder(xml);
        }

        /// <summary>
        /// Walks the element and all its descendants, rewriting attributes and names in place, so
        /// every later Attribute and Element lookup can use plain local names.
        /// </summary>
        private XElement RemoveNamespace(XElement xml)
        {
            // If any attribute has a namespace, replace elements and attributes without a namespace.
            // This is required for C#, which we don't control the serializer for, that emit xml namespaces.
            // If any parent namespace is set, all children nodes should use the namespace. The C# serializer problem is only with xml attributes.
            foreach (var node in xml.DescendantsAndSelf())
            {
                // A node's attributes are rebuilt only when it carries an xmlns declaration or a
                // namespaced attribute; other nodes keep their attribute objects unchanged.
                if (node.Attributes().Any(a => a.IsNamespaceDeclaration || a.Name.Namespace != XNamespace.None))
                {
                    // Declarations are dropped and namespaced attributes are recreated under their
                    // local name, so xsi:type="x" becomes type="x"; two attributes that share a
                    // local name across namespaces would clash as duplicates. ToList is needed
                    // because ReplaceAttributes removes the existing attributes first, and a lazy
                    // query over them would then read an emptied set.
                    var newAttributes = node.Attributes()
                        .Where(a => !a.IsNamespaceDeclaration)
                        .Select(
                            a => a.Name.Namespace != XNamespace.None
                                ? new XAttribute(XNamespace.None.GetName(a.Name.LocalName), a.Value)
                                : a)
                        .ToList();
                    node.ReplaceAttributes(newAttributes);
                }

                // Element names are stripped on every node whether or not its attributes needed
                // rewriting, so lookups such as Element("Members") match elements that inherited a
                // default namespace from a parent.
                if (node.Name.Namespace != XNamespace.None)
                {
                    node.Name = XNamespace.None.GetName(node.Name.LocalName);
                }
            }

            return xml;
        }

        /// <summary>
        /// Parses a kind name from attribute text, as used for the single-value GenericParameters
        /// and ClosedGenericParameters attributes. A valid but non-primitive kind yields
        /// ValriTor.Unset instead of throwing, while a name that is not a ValriTorKind makes the
        /// case-sensitive Enum.Parse throw ArgumentException.
        /// </summary>
        private ValriTor ParsePrimitiveKind(string typeString)
        {
            var typeKind = (ValriTorKind)Enum.Parse(typeof(ValriTorKind), typeString);
            return ValriTor.IsPrimitiveKind(typeKind) ? ParsePrimitiveKind(typeKind) : ValriTor.Unset;
        }

        /// <summary>
        /// Parses the ValriTor from the provider XElement.
        /// </summary>
        /// <param name="typeElement">XElement to be parsed to retrieve and generate the corresponding ValriTor.</param>
        /// <returns>Retrieved or newly generated ValriTor.</returns>
        protected ValriTor ParseType(XElement typeElement)
        {
            // Depth is raised before parsing so the element itself runs one level deeper than its
            // caller; the root therefore runs at depth 1, the only depth where TopLevel is true.
            // The finally block restores depth even when parsing throws, and CreateType turns the
            // builder into a finished ValriTor.
            ++CurrentParseDepth;
            try
            {
                return ParseTypeBuilderCore(typeElement).CreateType();
            }
            finally
            {
                --CurrentParseDepth;
            }
        }

        /// <summary>
        /// Parses the ValriTor Builder from the provider XElement.
        /// </summary>
        /// <param name="typeElement">XElement to be parsed to retrieve and generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        protected ValriTorBuilder ParseTypeBuilder(XElement typeElement)
        {
            // Same depth bookkeeping as ParseType, but the builder is returned unfinished so the
            // caller can attach it to a parent such as a class member list and so references
            // through RefId can still be completed before anything calls CreateType.
            ++CurrentParseDepth;
            try
            {
                return ParseTypeBuilderCore(typeElement);
            }
            finally
            {
                --CurrentParseDepth;
            }
        }

        private ValriTorBuilder ParseTypeBuilderCore(XElement typeElement)
        {
            ValriTorKind typeKind;
            // Short element names such as FXP map to fixed-point kinds. Any other name must match
            // an ValriTorKind name exactly, or Enum.Parse throws.
            if (!_alternateKindNames.TryGetValue(typeElement.Name.LocalName, out typeKind))
            {
                typeKind = (ValriTorKind)Enum.Parse(typeof(ValriTorKind), typeElement.Name.LocalName);
            }

            // The checks run in this order, so the first matching category wins. Primitive and
            // sized-numeric kinds have no parts to fill in, so they are wrapped in an
            // NIAttributedBuilder around an already finished type.
            if (ValriTor.IsPrimitiveKind(typeKind))
            {
                var type = new NIAttributedBuilder(ParsePrimitiveKind(typeKind));
                CacheTopLevelBuilder(type);
                return type;
            }

            if (ValriTor.IsSizedNumericKind(typeKind))
            {
                var type = new NIAttributedBuilder(ParseSizedNumericKind(typeKind, typeElement));
                CacheTopLevelBuilder(type);
                return type;
            }

            // Pointer and array parsing registers builders in the context and may record the
            // top-level builder itself; recording it again here after the children are parsed
            // keeps the outer collection as TopLevelBuilder when it sits at depth 1.
            if (ValriTor.IsPointerOrCollectionKind(typeKind))
            {
                var valriTorBuilder = ParsePointerOrCollectionKind(typeKind, typeElement);
                CacheTopLevelBuilder(valriTorBuilder);
                return valriTorBuilder;
            }

            // The named, enumerated, generic and modifier helpers record the top-level builder
            // themselves, some only in certain branches, so no CacheTopLevelBuilder call is made
            // for them here.
            if (ValriTor.IsUserDefinedNamedKind(typeKind))
            {
                return ParseNamedKind(typeKind, typeElement);
            }

            if (ValriTor.IsEnumeratedKind(typeKind))
            {
                return ParseEnumeratedKind(typeKind, typeElement);
            }

            if (ValriTor.IsGenericKind(typeKind))
            {
                return ParseGenericKind(typeKind, typeElement);
            }

            if (ValriTor.IsModifierKind(typeKind))
            {
                return ParseModifierKind(typeKind, typeElement);
            }

            // Reached for a valid kind name that none of the category checks accepts.
            throw new ArgumentOutOfRangeException("typeElement", "ParseType cannot parse ValriTorKind ".NotLocalized() + typeKind);
        }

        /// <summary>
        /// Parses the ValriTorBuilder from the provider XElement where the XElement of kind ValriTorKind.GenericXXXX where XXXX would be instance like InstantiatedGenericInstance,
        /// or GenericConstraint,etc.
        /// </summary>
        /// <param name="typeKind">ValriTorKind from the provided XElement.</param>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        protected virtual ValriTorBuilder ParseGenericKind(ValriTorKind typeKind, XElement typeElement)
        {
            // From ParseTypeBuilderCore this check always passes; it matters for direct calls from
            // subclasses, since the method is virtual and protected.
            if (!ValriTor.IsGenericKind(typeKind))
            {
                throw new ArgumentOutOfRangeException("typeKind", "ParseGenericKind cannot parse ValriTorKind ".NotLocalized() + typeKind);
            }

            var names = new List<ValriTorBuilder>();
            // Only the first child element is treated as the container of type arguments, and each
            // of its children is parsed as a builder in document order; a generic element whose
            // first child holds Int32 and String children yields two builders, Int32 first. A
            // generic element with no children gives an empty list.
            if (typeElement.Elements().Any())
            {
                foreach (var typeInstance in typeElement.Elements().First().Elements())
                {
                    var typeBuilder = ParseTypeBuilder(typeInstance);
                    names.Add(typeBuilder);
                }
            }

            // GenericName is optional; when absent, null is passed on to NIGenericTypeBuilder.
            var nameAttribute = typeElement.Attribute("GenericName");
            string genericName = null;
            if (nameAttribute != null)
            {
                genericName = nameAttribute.Value;
            }

            var niGenericTypeBuilder = new NIGenericTypeBuilder(Factory, genericName, names);
            if (TopLevel)
            {
                CacheTopLevelBuilder(niGenericTypeBuilder);
            }

            return niGenericTypeBuilder;
        }

        /// <summary>
        /// Parses the ValriTorBuilder from the provider XElement where the XElement of kind ValriTorKind.Modifier.
        /// </summary>
        /// <param name="typeKind">ValriTorKind from the provided XElement.</param>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        protected ValriTorBuilder ParseModifierKind(ValriTorKind typeKind, XElement typeElement)
        {
            // Depth is lowered before parsing the wrapped type so that type's element runs at the
            // same depth the Attributed element had. When the Attributed element is the root,
            // depth goes 1, 0, then back to 1 inside ParseTypeBuilder, so the inner type counts as
            // top level and its own CacheTopLevelBuilder calls take effect.
            if (typeKind == ValriTorKind.Attributed)
            {
                --CurrentParseDepth;
                var attributedTypeBuilder = ParseTypeAttributeOrElement(typeElement, "AttributedType");
                // When the inner result is not an attributed-base builder, for example a class
                // builder from a Composite element, it is finished with CreateType and wrapped in
                // a new attributed builder so attributes can be added to it.
                var attributedBuilder = attributedTypeBuilder as NIAttributedBaseBuilder;
                if (attributedBuilder == null)
                {
                    attributedBuilder = Factory.DefineAttributed();
                    attributedBuilder.SetAttributedType(attributedTypeBuilder.CreateType());
                }

                ++CurrentParseDepth;
                // Without an AttributeValues element the attributed builder is returned as parsed,
                // and top-level caching depends only on what the inner parse recorded at the same
                // depth.
                if (typeElement.Element("AttributeValues") != null)
                {
                    // Select is lazy, so ParseAttributeValue runs when AddAttributeOnBuilder
                    // enumerates the sequence; every AttributeValue element needs a Name
                    // attribute.
                    var attributeValues = typeElement.Element("AttributeValues").Elements("AttributeValue").Select(ParseAttributeValue);

                    // Outside a cycle the builder is swapped for one wrapping the finished type,
                    // the parsed attributes are added, and the result is finished again and
                    // rewrapped, so the returned builder holds a completed attributed type. Inside
                    // a cycle the builder may still be incomplete, so the attributes are added to
                    // it directly and the id taken from the AttributedType attribute is passed to
                    // AddTypeIdToNonAttributedBuilders.
                    if (!_parserContext.IsBuilderInCycle(attributedBuilder))
                    {
                        GetTypeBuilderWithoutAttributes(ref attributedBuilder);
                        AddAttributeOnBuilder(attributedBuilder, attributeValues);
                        attributedBuilder = attributedBuilder.CreateType().DefineAttributed();
                    }
                    else
                    {
                        AddAttributeOnBuilder(attributedBuilder, attributeValues);
                        var typeId = GetTypeIdForAttributedType(typeElement);
                        _parserContext.AddTypeIdToNonAttributedBuilders(typeId);
                    }

                    // Recorded only at depth 1, after the attributes are applied, so a root
                    // Attributed element replaces whatever its inner type recorded.
                    CacheTopLevelBuilder(attributedBuilder);

                    // Only reached when AttributeValues exists. Without it, the builder is
                    // returned below as it is.
                    return attributedBuilder;
                }

                return attributedBuilder;
            }

            if (typeKind == ValriTorKind.Typedef)
            {
                // TypedefName is required; Encapsulated is a presence flag, so any value,
                // including "false", makes the typedef encapsulated.
                var typedefName = typeElement.Attribute("TypedefName").Value;
                var typedefBuilder = Factory.DefineTypedef(typedefName, typeElement.Attribute("Encapsulated") != null);
                // The typedef is registered in the context and recorded as top level before its
                // underlying type is parsed, so nested parsing sees it as in progress and a deeper
                // type cannot replace it as TopLevelBuilder.
                _parserContext.AddBuilder(typedefBuilder);
                CacheTopLevelBuilder(typedefBuilder);
                var underlyingTypeBuilder = ParseTypeAttributeOrElement(typeElement, "UnderlyingType");
                typedefBuilder.UnderlyingTypeBuilder = underlyingTypeBuilder;
                // Removed from the context only after the underlying type has been assigned.
                _parserContext.RemoveBuilderAndConnectedBuilders(typedefBuilder);
                return typedefBuilder;
            }

            throw new ArgumentOutOfRangeException("typeKind", "ParseModifierKind cannot parse ValriTorKind ".NotLocalized() + typeKind);
        }

        private void AddAttributeOnBuilder(NIAttributedBaseBuilder builder, IEnumerable<AttributeValue> attributeValues)
        {
            // Each value is added with its name, value and persisted flag; enumerating here is
            // what runs ParseAttributeValue over the XML elements.
            attributeValues.ForEach(av => builder.AddAttribute(av.Name, av.Value, av.Persisted));
        }

        /// <summary>
        /// Returns an empty string when the element has no AttributedType attribute. The first
        /// character is dropped, so "#0" becomes "0"; an attribute present with an empty value
        /// makes Substring(1) throw ArgumentOutOfRangeException.
        /// </summary>
        private string GetTypeIdForAttributedType(XElement typeElement)
        {
            var typeId = string.Empty;
            var attributedTypeAttribute = typeElement.Attribute("AttributedType");
            if (attributedTypeAttribute != null)
            {
                typeId = attributedTypeAttribute.Value.Substring(1); //The attributed attribute is formatted with '#' beginning i.e. "AttributedType=#0" , ignore the '#'.
            }

            return typeId;
        }

        /// <summary>
        /// Looks up the finished type for this builder in the context and only calls CreateType and
        /// caches it on a miss, so the same builder is finished once. The caller's variable is then
        /// replaced through ref: when the builder already had attribute values, the new builder
        /// wraps type.GetAttributedType(), otherwise it wraps the type itself.
        /// </summary>
        private void GetTypeBuilderWithoutAttributes(ref NIAttributedBaseBuilder attributedBuilder)
        {
            if (!_parserContext.TryGetTypeForBuilder(attributedBuilder, out var type))
            {
                type = attributedBuilder.CreateType();
                _parserContext.CacheTypeForBuilder(attributedBuilder, type);
            }

            attributedBuilder = attributedBuilder.AttributeValues.Any() ? type.GetAttributedType().DefineAttributed() : type.DefineAttributed();
        }

        /// <summary>
        /// The value associated with an IniString Attribute is serialized as string. This function parses the datatype given a string datatype and
        /// converts from string to the respective datatype.
        /// </summary>
        protected virtual object ParseValueString(string value)
        {
            // The base returns the text unchanged, so every attribute value arrives as a string
            // unless a subclass overrides this to convert it.
            return value;
        }

        private AttributeValue ParseAttributeValue(XElement element)
        {
            // Name is required and its absence throws NullReferenceException. Value is optional;
            // when absent the attribute gets a null value and neither QualifiedName.Parse nor
            // ParseValueString runs.
            var name = element.Attribute("Name").Value;
            object value = null;
            var valueAttribute = element.Attribute("Value");
            if (valueAttribute != null)
            {
                var attributeValue = valueAttribute.Value;

                // A type's namespace is held as its QualifiedName (the generator writes its encoded form).
                value = name == ValriTorExtensions.NamespaceAttributeName ? QualifiedName.Parse(attributeValue) : ParseValueString(attributeValue);
            }

            // Every attribute read from XML is marked persisted by passing true.
            return new AttributeValue(name, value, true);
        }

        /// <summary>
        /// Parses an ValriTorKind of Pointer or Collection.
        /// </summary>
        /// <param name="typeKind">ValriTorKind from the provided XElement.</param>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        private ValriTorBuilder ParsePointerOrCollectionKind(ValriTorKind typeKind, XElement typeElement)
        {
            // Presence of this attribute on an array element means the dereference type's
            // dimensions are folded into this array instead of being kept as a nested array.
            var multidimensional = "MultiDimensional".NotLocalized();

            switch (typeKind)
            {
                case ValriTorKind.Pointer:
                    // The pointer is recorded as top level (a null id means no map entry) and
                    // registered in the context before its dereference type is parsed, so a
                    // recursive reference met during that parse finds it in progress.
                    var ptrBuilder = Factory.DefinePointer();
                    CacheTypeBuilder(null, ptrBuilder);
                    _parserContext.AddBuilder(ptrBuilder);
                    ptrBuilder.DereferenceTypeBuilder = ParseTypeAttributeOrElement(typeElement, "DereferenceType");
                    _parserContext.RemoveBuilderAndConnectedBuilders(ptrBuilder);
                    return ptrBuilder;

                case ValriTorKind.VariableArray:
                    var arrayBuilder = Factory.DefineArray();
                    _parserContext.AddBuilder(arrayBuilder);
                    CacheTypeBuilder(null, arrayBuilder);
                    // Rank starts at 1 for this array element. With MultiDimensional, a
                    // dereference array builder of rank 1 with Double elements gives rank 2 with
                    // Double elements; an attributed builder around a finished array adds
                    // type.GetRank() and wraps the array's element type instead.
                    var rank = 1;
                    var derefBuilder = ParseTypeAttributeOrElement(typeElement, "DereferenceType");

                    if (typeElement.Attribute(multidimensional) != null)
                    {
                        if (derefBuilder is NIArrayBuilder derefArray)
                        {
                            rank += derefArray.ArrayRank;
                            derefBuilder = derefArray.DereferenceTypeBuilder;
                        }
                        else if (derefBuilder is NIAttributedBuilder)
                        {
                            var type = ((NIAttributedBuilder)derefBuilder).AttributedType;
                            Log.Assert(0, ((NIAttributedBuilder)derefBuilder).AttributeValues.IsEmpty(), "AttributedBuilder shouldn't have attributes since AttributedBuilder is acting as wrapper builder here. All the attributes should be present in AttributedType");
                            rank += type.GetRank();
                            derefBuilder = type.GetElementType().DefineAttributed();
                        }
                        else
                        {
                            // MultiDimensional on an array whose dereference type is neither an
                            // array builder nor an attributed wrapper throws
                            // InvalidOperationException.
                            throw new InvalidOperationException("MultiDimensional Array dereference type needs to be an array.");
                        }
                    }

                    arrayBuilder.DereferenceTypeBuilder = derefBuilder;
                    arrayBuilder.ArrayRank = rank;

                    _parserContext.RemoveBuilderAndConnectedBuilders(arrayBuilder);
                    return arrayBuilder;

                case ValriTorKind.SizedArray:
                    // LowerBound and UpperBound are both required and parsed as long with the
                    // invariant culture; a missing attribute throws NullReferenceException.
                    var lowerBound = long.Parse(typeElement.Attribute("LowerBound").Value, CultureInfo.InvariantCulture);
                    var upperBound = long.Parse(typeElement.Attribute("UpperBound").Value, CultureInfo.InvariantCulture);

                    var sizedArrayBuilder = Factory.DefineSizedArray();
                    _parserContext.AddBuilder(sizedArrayBuilder);
                    CacheTypeBuilder(null, sizedArrayBuilder);

                    var hasMultidimensional = typeElement.Attribute(multidimensional) != null;
                    // The bound list starts with this element's UpperBound, and folding appends
                    // the nested bounds after it.
                    var upperBounds = new List<long> { upperBound };

                    var dereferenceTypeBuilder = ParseTypeAttributeOrElement(typeElement, "DereferenceType");

                    if (hasMultidimensional)
                    {
                        if (dereferenceTypeBuilder is NISizedArrayBuilder sizedDerefBuilder)
                        {
                            // Appends each nested sized array's bounds and goes one level deeper
                            // only while the nested builder reports rank above 1. Example:
                            // UpperBound 3 with MultiDimensional over a sized array with bounds
                            // [4] and rank 1 gives bounds [3, 4], stops there, and uses that inner
                            // array's element type as the dereference type.
                            while (sizedDerefBuilder != null & hasMultidimensional)
                            {
                                upperBounds.AddRange(sizedDerefBuilder.UpperBounds);
                                hasMultidimensional = sizedDerefBuilder.ArrayRank > 1;
                                dereferenceTypeBuilder = sizedDerefBuilder.DereferenceTypeBuilder;
                                sizedDerefBuilder = dereferenceTypeBuilder as NISizedArrayBuilder;
                            }
                        }
                        else if (dereferenceTypeBuilder is NIAttributedBuilder)
                        {
                            // For a finished sized array type, each step takes one upper bound and
                            // the multidimensional flag from the type, then continues into its
                            // dereference type wrapped again, until a level without the flag is
                            // reached.
                            while (dereferenceTypeBuilder != null & hasMultidimensional)
                            {
                                var type = ((NIAttributedBuilder)dereferenceTypeBuilder).AttributedType;
                                Log.Assert(0, ((NIAttributedBuilder)dereferenceTypeBuilder).AttributeValues.IsEmpty(), "AttributedBuilder shouldn't have attributes since AttributedBuilder is acting as wrapper builder here. All the attributes should be present in AttributedType");

                                upperBounds.Add(type.GetUpperBound());
                                hasMultidimensional = type.GetMultiDimensionalFlag();
                                dereferenceTypeBuilder = type.GetDereferenceType().DefineAttributed();
                            }
                        }
                    }

                    // Rank equals the number of collected bounds, so the example above yields rank
                    // 2.
                    sizedArrayBuilder.ArrayRank = upperBounds.Count;
                    sizedArrayBuilder.DereferenceTypeBuilder = dereferenceTypeBuilder;
                    sizedArrayBuilder.UpperBounds = upperBounds;
                    // A LowerBound of 0 leaves the array not fixed-size; any other value sets
                    // IsFixedSize.
                    sizedArrayBuilder.IsFixedSize = lowerBound != 0;
                    _parserContext.RemoveBuilderAndConnectedBuilders(sizedArrayBuilder);

                    return sizedArrayBuilder;

                default:
                    throw new ArgumentOutOfRangeException("typeKind", string.Format(CultureInfo.CurrentCulture, "ParsePointerOrCollectionKind cannot parse ValriTorKind {0}".NotLocalized(), typeKind));
            }
        }

        /// <summary>
        /// Parses an ValriTorKind of type Composite, Union, Function, Event, Field, Property, Parameter or EnumerationMember.
        /// </summary>
        /// <param name="typeKind">ValriTorKind from the provided XElement.</param>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        private ValriTorBuilder ParseNamedKind(ValriTorKind typeKind, XElement typeElement)
        {
            // A RefId element returns the already built builder without reading Name; otherwise
            // Name is required and Id is optional, and the closure picks the builder by kind.
            return ParseElementWithNameAndID(typeElement, null,
                (name, id) =>
                {
                    if (typeKind == ValriTorKind.Composite)
                    {
                        return ParseClassKind(typeElement, name, id);
                    }

                    if (typeKind == ValriTorKind.Union)
                    {
                        return ParseUnionKind(typeElement, name, id);
                    }

                    if (typeKind == ValriTorKind.Function)
                    {
                        // The function is registered in the context around ParseFunctionKind,
                        // which stores it in the id map before parsing its return type and
                        // parameters.
                        var functionBuilder = Factory.DefineFunction(name);
                        _parserContext.AddBuilder(functionBuilder);
                        ParseFunctionKind(typeElement, id, functionBuilder, null);
                        _parserContext.RemoveBuilderAndConnectedBuilders(functionBuilder);
                        return functionBuilder;
                    }

                    if (typeKind == ValriTorKind.Event)
                    {
                        // The event is stored by id and registered before its parameters are
                        // parsed, so a parameter can refer back to it through RefId.
                        var eventBuilder = Factory.DefineEvent(name);
                        _parserContext.AddBuilder(eventBuilder);
                        CacheTypeBuilder(id, eventBuilder);
                        ParseFunctionOrEvent(typeElement, id, eventBuilder);
                        _parserContext.RemoveBuilderAndConnectedBuilders(eventBuilder);
                        return eventBuilder;
                    }

                    if (typeKind == ValriTorKind.Field)
                    {
                        // Fields, properties and parameters are stored by id only after their data
                        // type is parsed, so a RefId inside their own data type cannot find them.
                        var fieldBuilder = ParseField(typeElement);
                        CacheTypeBuilder(id, fieldBuilder);
                        return fieldBuilder;
                    }

                    if (typeKind == ValriTorKind.Property)
                    {
                        var propertyBuilder = ParseProperty(typeElement);
                        CacheTypeBuilder(id, propertyBuilder);
                        return propertyBuilder;
                    }

                    if (typeKind == ValriTorKind.Parameter)
                    {
                        var parameterBuilder = ParseParameter(typeElement);
                        CacheTypeBuilder(id, parameterBuilder);
                        return parameterBuilder;
                    }

                    if (typeKind == ValriTorKind.EnumerationMember)
                    {
                        // Enumeration members are recorded only as top level; they are not stored
                        // in the id map even when they carry an Id.
                        var memberBuilder = ParseEnumerationMember(typeElement);
                        CacheTopLevelBuilder(memberBuilder);
                        return memberBuilder;
                    }

                    // Any other named kind reaching this closure throws NotImplementedException.
                    throw new NotImplementedException("ParseNamedKind not implemented for ValriTorKind " + typeKind);
                });
        }

        /// <summary>
        /// When a class builder is given and the element has RefId, the referenced builder is cast
        /// to NIFunctionBuilder and defined on that class, which throws InvalidCastException for a
        /// non-function builder; ParseNamedKind passes null, so only the lookup runs.
        /// </summary>
        private ValriTorBuilder ParseElementWithNameAndID(XElement typeElement, NIClassBuilder classBuilder, Func<string, XAttribute, ValriTorBuilder> createBuilder)
        {
            var refId = typeElement.Attribute("RefId");
            if (refId != null)
            {
                if (classBuilder != null)
                {
                    classBuilder.DefineFunctionFromExisting((NIFunctionBuilder)GetReferencedTypeBuilder(refId));
                }

                var builder = GetReferencedTypeBuilder(refId);
                // Passes true to UpdateBuilderInfo for a builder reused through RefId, while the
                // other call sites in this class pass false after parsing a child.
                _parserContext.UpdateBuilderInfo(builder, true);
                return builder;
            }

            var id = typeElement.Attribute("Id");
            var name = typeElement.Attribute("Name").Value;

            return createBuilder(name, id);
        }

        /// <summary>
        ///  Parses an ValriTorKind of type Enumeration
        /// </summary>
        /// <param name="typeKind">ValriTorKind from the provided XElement.</param>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <returns>Retrieved or newly generated ValriTorBuilder.</returns>
        private ValriTorBuilder ParseEnumeratedKind(ValriTorKind typeKind, XElement typeElement)
        {
            // An enumeration's underlying type comes from the DataType attribute or element and is
            // finished before DefineEnumeration. The enumeration is recorded as top level before
            // its members are parsed, so the members, which run deeper, cannot replace it. The id
            // passed to the closure is not stored.
            return ParseElementWithID(typeElement, null,
                id =>
                {
                    if (typeKind == ValriTorKind.Enumeration)
                    {
                        NIEnumerationBuilder enumerationBuilder = ParseTypeAttributeOrElement(typeElement, "DataType").CreateType().DefineEnumeration();
                        CacheTopLevelBuilder(enumerationBuilder);
                        ParseEnumerationMembers(typeElement, enumerationBuilder);
                        return enumerationBuilder;
                    }

                    throw new NotImplementedException(string.Format(CultureInfo.CurrentCulture, "ParseEnumeratedKind not implemented for ValriTorKind " + typeKind));
                });
        }

        /// <summary>
        /// Same RefId handling as ParseElementWithNameAndID, except that no Name is read and
        /// UpdateBuilderInfo is not called for the reused builder.
        /// </summary>
        private ValriTorBuilder ParseElementWithID(XElement typeElement, NIClassBuilder classBuilder, Func<XAttribute, ValriTorBuilder> createBuilder)
        {
            var refId = typeElement.Attribute("RefId");
            if (refId != null)
            {
                if (classBuilder != null)
                {
                    classBuilder.DefineFunctionFromExisting((NIFunctionBuilder)GetReferencedTypeBuilder(refId));
                }
                return GetReferencedTypeBuilder(refId);
            }

            var id = typeElement.Attribute("Id");
            return createBuilder(id);
        }

        /// <summary>
        /// Retrieves the ValriTorBuilder from the provided attribute (as ValriTorKind type) if it's mentioned or retrieve the ValriTorBuilder through parsing the provided children element.
        /// Used while parsing Functions/Event/Field/Property, etc as they have optional attributes and a child element for the same data (based on the data type).
        /// </summary>
        /// <param name="typeElement">XElement to be parsed to generate the corresponding ValriTorBuilder.</param>
        /// <param name="localName">The name of the element or the name of the attribute.</param>
        /// <returns>Parsed or newly generated ValriTorBuilder.</returns>
        protected virtual ValriTorBuilder ParseTypeAttributeOrElement(XElement typeElement, string localName)
        {
            // The attribute form must name a primitive kind, so DataType="Int32" gives a builder
            // wrapping Factory.Int32 without touching child elements; a non-primitive name reaches
            // the throw in ParsePrimitiveKind once the assert returns.
            var typeAttribute = typeElement.Attribute(localName);
            if (typeAttribute != null)
            {
                var typeString = typeAttribute.Value;
                var typeKind = (ValriTorKind)Enum.Parse(typeof(ValriTorKind), typeString);
                Log.Assert(0xA6DE08C0, ValriTor.IsPrimitiveKind(typeKind), "Attribute must be primitive type");
                return new NIAttributedBuilder(ParsePrimitiveKind(typeKind));
            }

            var element = typeElement.Element(localName);
            // With neither the attribute nor the element, a builder wrapping ValriTor.Unset is
            // returned, and callers test IsUnset to treat the part as absent.
            if (element == null)
            {
                return new NIAttributedBuilder(ValriTor.Unset);
            }

            // In the element form only the first child of the named element is parsed, as in a
            // DataType element holding one Int32 child; an empty named element throws from First.
            // The type id being parsed is set to empty before the child is parsed and cleared
            // afterwards.
            _parserContext.SetTypeIdBeingParsed(string.Empty);
            var retValBuilder = ParseTypeBuilder(element.Elements().First());
            _parserContext.UpdateBuilderInfo(retValBuilder, false);
            _parserContext.ClearTypeIdBeingParsed();

            return retValBuilder;
        }

        private void ParseFunctionKind(XElement typeElement, XAttribute id, NIFunctionBuilder funcBuilder, NIClassBuilder classBuilder)
        {
            // Stored first, before the return type and parameters are parsed, so those parts can
            // refer back to the function through RefId.
            CacheTypeBuilder(id, funcBuilder);

            var returnTypeBuilder = ParseTypeAttributeOrElement(typeElement, "ReturnType");
            funcBuilder.SetReturnTypeBuilder(returnTypeBuilder);

            // The declaring type is read only when no class builder is given, and the shown caller
            // always passes null. A class builder is used as is; a finished type that is neither
            // void nor unset is turned into a class builder with DefineClassFromExisting; other
            // results leave the declaring type unset.
            if (classBuilder == null)
            {
                var declaringType = ParseTypeAttributeOrElement(typeElement, "DeclaringType");
                if (declaringType is NIClassBuilder)
                {
                    funcBuilder.DeclaringTypeBuilder = (NIClassBuilder)declaringType;
                }
                else if (declaringType is NIAttributedBuilder)
                {
                    var type = ((NIAttributedBuilder)declaringType).AttributedType;
                    Log.Assert(0, ((NIAttributedBuilder)declaringType).AttributeValues.IsEmpty(), "AttributedBuilder shouldn't have attributes since AttributedBuilder is acting as wrapper builder here. All the attributes should be present in AttributedType");
                    if (!type.IsVoid() && !type.IsUnset())
                    {
                        funcBuilder.DeclaringTypeBuilder = type.DefineClassFromExisting();
                    }
                }
            }

            // Each flag is false when its attribute is absent; a present value goes through
            // bool.Parse, which accepts "True" or "false" in any case and throws FormatException
            // for other text.
            if (typeElement.Attribute("IsStatic") != null)
            {
                var isStatic = bool.Parse(typeElement.Attribute("IsStatic").Value);
                funcBuilder.IsStatic = isStatic;
            }
            else
            {
                funcBuilder.IsStatic = false;
            }

            if (typeElement.Attribute("IsConstructor") != null)
            {
                var isConstructor = bool.Parse(typeElement.Attribute("IsConstructor").Value);
                funcBuilder.IsConstructor = isConstructor;
            }
            else
            {
                funcBuilder.IsConstructor = false;
            }

            if (typeElement.Attribute("InlineIntoCaller") != null)
            {
                var inlineIntoCaller = bool.Parse(typeElement.Attribute("InlineIntoCaller").Value);
                funcBuilder.InlineIntoCaller = inlineIntoCaller;
            }
            else
            {
                funcBuilder.InlineIntoCaller = false;
            }

            ParseFunctionOrEvent(typeElement, id, funcBuilder);
        }

        /// <summary>
        /// Order matters: parameters first, then own generic parameters, then generic parameters
        /// inherited from the generic type definition only when none were set, and last the closed
        /// generic parameters that replace them.
        /// </summary>
        private void ParseFunctionOrEvent(XElement typeElement, XAttribute id, NIFunctionOrEventBuilderBase builder)
        {
            var parameters = typeElement.Element("Parameters");
            if (parameters != null)
            {
                ParseParameters(builder, parameters);
            }

            // Replace generic parameters if they exist.
            var genericParameters = typeElement.Element("GenericParameters");
            if (genericParameters != null)
            {
                builder.MakeGenericParameters(ParseGenericParameters(genericParameters.Elements()));
            }
            else
            {
                // The attribute form holds one kind name and replaces the generic parameters with
                // that single primitive; a non-primitive name replaces them with ValriTor.Unset.
                var genericParameter = typeElement.Attribute("GenericParameters");
                if (genericParameter != null)
                {
                    var valriTor = ParsePrimitiveKind(genericParameter.Value);
                    builder.ReplaceGenericParameters(new[] { valriTor });
                }
            }

            // An absent GenericTypeDefinition gives an Unset wrapper, which fails this type test,
            // so nothing is inherited in that case.
            if (!builder.GenericParameterListBuilder.GenericParametersBuilder.Any())
            {
                // get the generic type definition if this is a builder for a closed generic
                if (ParseTypeAttributeOrElement(typeElement, "GenericTypeDefinition") is NIFunctionOrEventBuilderBase genericTypeDefBuilder)
                {
                    builder.GenericTypeDefinitionBuilder = genericTypeDefBuilder;
                    builder.MakeGenericParameters(genericTypeDefBuilder.GenericParameterListBuilder.GenericParametersBuilder);
                }
            }

            // Replace closed generic parameters if they exist.
            genericParameters = typeElement.Element("ClosedGenericParameters");
            // An empty ClosedGenericParameters element changes nothing and also skips the
            // attribute form; ParseClosedGenericParameters is virtual so subclasses can parse
            // these differently.
            if (genericParameters != null)
            {
                var closedGenericParameters = genericParameters.Elements();
                if (closedGenericParameters.Any())
                {
                    builder.ReplaceGenericParameters(ParseClosedGenericParameters(closedGenericParameters));
                }
            }
            else
            {
                var closedGenericParameter = typeElement.Attribute("ClosedGenericParameters");
                if (closedGenericParameter != null)
                {
                    var valriTor = ParsePrimitiveKind(closedGenericParameter.Value);
                    builder.ReplaceGenericParameters(new[] { valriTor });
                }
            }
        }

        private ValriTorBuilder ParseUnionKind(XElement typeElement, string name, XAttribute id)
        {
            // Only Field children of Members become union fields, each added to the union through
            // the container overload of ParseField; other child elements are ignored.
            var unionBuilder = Factory.DefineUnion(name);
            _parserContext.AddBuilder(unionBuilder);
            // The union is cached by id before its fields are parsed, so a field can refer
            // back to it through RefId.
            CacheTypeBuilder(id, unionBuilder);
            var members = typeElement.Element("Members");
            if (members != null)
            {
                var fieldElements = members.Elements("Field");
                foreach (var field in fieldElements)
                {
                    ParseField(unionBuilder, field);
                }
            }

            _parserContext.RemoveBuilderAndConnectedBuilders(unionBuilder);
            return unionBuilder;
        }

        private ValriTorBuilder ParseClassKind(XElement typeElement, string name, XAttribute id)
        {
            // The presence of Cluster turns the element into a cluster whatever its name, and the
            // name read by the caller is not used.
            if (typeElement.Attribute("Cluster") != null)
            {
                return ParseCluster(typeElement, id);
            }
            // The ReferenceClass and Interface presence flags pick one of four factory methods;
            // both present gives DefineReferenceInterface, neither gives DefineValueClass.
            var classBuilder = CreateClassBuilder(typeElement, name);

            classBuilder.IsSealed = (typeElement.Attribute("Sealed") != null);

            _parserContext.AddBuilder(classBuilder);
            CacheTypeBuilder(id, classBuilder);

            // Passed to ParseClassMembers so that functions of a class with its own generic
            // parameters are recorded by name instead of being defined from their builders.
            var hasGenericParameters = false;
            var genericParameters = typeElement.Element("GenericParameters");
            if (genericParameters != null)
            {
                hasGenericParameters = true;
                var genericParametersBuilder = ParseGenericParameters(genericParameters.Elements());
                classBuilder.MakeGenericParameters(genericParametersBuilder);
            }

            // Runs after the class's own generic parameters are set, so the definition's
            // parameters are copied only when the class declared none.
            ParseClassGenericTypeDefinition(typeElement, classBuilder);

            genericParameters = typeElement.Element("ClosedGenericParameters");
            if (genericParameters != null)
            {
                var closedGenericParameters = genericParameters.Elements();
                if (closedGenericParameters.Any())
                {
                    // When the generic type definition carries attribute values, the type id
                    // currently being parsed is registered through
                    // AddTypeIdToNonAttributedBuilders before the closed parameters are parsed.
                    if (classBuilder.GenericTypeDefinitionBuilder.AttributeValues.Any())
                    {
                        var typeId = _parserContext.GetTypeIdBeingParsed();
                        _parserContext.AddTypeIdToNonAttributedBuilders(typeId);
                    }

                    var closedParameters = ParseClosedGenericParameters(closedGenericParameters);
                    classBuilder.ReplaceGenericParameters(closedParameters);
                    _parserContext.RemoveBuilderAndConnectedBuilders(classBuilder);
                    // A class with closed generic parameters returns early, so its base type,
                    // interfaces, friends, member scopes and members are not parsed here.
                    return classBuilder;
                }
            }

            // Base type, interfaces and friends come before members; member scopes are read into a
            // list before the members so ParseClassMembers can take them in document order.
            ParseBaseType(typeElement, classBuilder);
            ParseInterfaces(typeElement, classBuilder);
            ParseFriends(typeElement, classBuilder);
            var memberScopes = ParseMemberScopes(typeElement);
            ParseClassMembers(typeElement, classBuilder, memberScopes, hasGenericParameters);

            _parserContext.RemoveBuilderAndConnectedBuilders(classBuilder);
            return classBuilder;
        }

        private NIClusterBuilder ParseCluster(XElement typeElement, XAttribute id)
        {
            // Like unions, the cluster is stored by id and registered before its Field children
            // are parsed, so a field can refer back to it through RefId.
            var clusterBuilder = Factory.DefineCluster();
            _parserContext.AddBuilder(clusterBuilder);
            CacheTypeBuilder(id, clusterBuilder);
            var members = typeElement.Element("Members");
            if (members != null)
            {
                var fields = members.Elements("Field");
                if (fields != null)
                {
                    foreach (var field in fields)
                    {
                        ParseField(clusterBuilder, field);
                    }
                }
            }

            _parserContext.RemoveBuilderAndConnectedBuilders(clusterBuilder);
            return clusterBuilder;
        }

        private NIClassBuilder CreateClassBuilder(XElement typeElement, string name)
        {
            var isReferenceClass = typeElement.Attribute("ReferenceClass") != null;
            var isInterface = typeElement.Attribute("Interface") != null;

            NIClassBuilder classBuilder;

            if (isReferenceClass)
            {
                classBuilder = isInterface ? Factory.DefineReferenceInterface(name) : Factory.DefineReferenceClass(name);
            }
            else
            {
                classBuilder = isInterface ? Factory.DefineValueInterface(name) : Factory.DefineValueClass(name);
            }

            return classBuilder;
        }

        private void ParseClassGenericTypeDefinition(XElement typeElement, NIClassBuilder classBuilder)
        {
            // The definition arrives as a class builder from the element form, or as an attributed
            // wrapper around a finished type from the attribute form or an Attributed element; a
            // void or unset type means the class has no definition.
            var clswitToGenericTypDef = ParseTypeAttributeOrElement(typeElement, "GenericTypeDefinition");

            if (clswitToGenericTypDef is NIClassBuilder)
            {
                classBuilder.GenericTypeDefinitionBuilder = (NIClassBuilder)clswitToGenericTypDef;
                if (!classBuilder.GenericParameterListBuilder.GenericParametersBuilder.Any())
                {
                    classBuilder.MakeGenericParameters(((NIClassBuilder)clswitToGenericTypDef).GenericParameterListBuilder.GenericParametersBuilder);
                }
            }
            else if (clswitToGenericTypDef is NIAttributedBuilder)
            {
                var type = ((NIAttributedBuilder)clswitToGenericTypDef).AttributedType;
                if (!type.IsVoid() && !type.IsUnset())
                {
                    var tmp = type.DefineClassFromExisting();
                    classBuilder.GenericTypeDefinitionBuilder = tmp;
                    if (!classBuilder.GenericParameterListBuilder.GenericParametersBuilder.Any())
                    {
                        classBuilder.MakeGenericParameters(tmp.GenericParameterListBuilder.GenericParametersBuilder);
                    }
                }
            }
        }

        private void ParseBaseType(XElement typeElement, NIClassBuilder classBuilder)
        {
            // The base type may be a class builder, a typedef builder or a finished type; an
            // absent BaseType gives Unset and no base class is defined.
            var baseTypeBuilder = ParseTypeAttributeOrElement(typeElement, "BaseType");
            if (baseTypeBuilder is NIClassBuilder)
            {
                classBuilder.DefineBaseClassFromExisting((NIClassBuilder)baseTypeBuilder);
            }
            else if (baseTypeBuilder is NITypedefBuilder)
            {
                classBuilder.DefineBaseClassFromExisting((NITypedefBuilder)baseTypeBuilder);
            }
            else if (baseTypeBuilder is NIAttributedBuilder)
            {
                var type = ((NIAttributedBuilder)baseTypeBuilder).AttributedType;
                if (!type.IsUnset() && !type.IsVoid())
                {
                    classBuilder.DefineBaseClassFromExisting(type);
                }
            }
        }

        private void ParseInterfaces(XElement typeElement, NIClassBuilder classBuilder)
        {
            var interfaces = typeElement.Element("Interfaces");
            if (interfaces == null)
            {
                return;
            }

            // Each interface is parsed as a child one level deeper; a finished typedef type goes
            // through DefineImplementedInterfaceFromExistingTypedef, and void or unset results are
            // skipped.
            foreach (var interfaceElement in interfaces.Elements())
            {
                var interfaceBuilder = ParseTypeBuilder(interfaceElement);
                if (interfaceBuilder is NIClassBuilder)
                {
                    classBuilder.DefineImplementedInterfaceFromExisting((NIClassBuilder)interfaceBuilder);
                }
                else if (interfaceBuilder is NITypedefBuilder)
                {
                    classBuilder.DefineImplementedInterfaceFromExisting((NITypedefBuilder)interfaceBuilder);
                }
                else if (interfaceBuilder is NIAttributedBuilder)
                {
                    var type = ((NIAttributedBuilder)interfaceBuilder).AttributedType;
                    if (!type.IsUnset() && !type.IsVoid())
                    {
                        if (type.IsTypedef())
                        {
                            classBuilder.DefineImplementedInterfaceFromExistingTypedef(type);
                        }
                        else
                        {
                            classBuilder.DefineImplementedInterfaceFromExisting(type);
                        }
                    }
                }
            }
        }

        private void ParseFriends(XElement typeElement, NIClassBuilder classBuilder)
        {
            var friends = typeElement.Element("Friends");
            if (friends != null)
            {
                // The child element's own name is not checked; only its Name attribute is used,
                // parsed as a QualifiedName, and a missing Name throws NullReferenceException.
                foreach (var friend in friends.Elements())
                {
                    var friendName = QualifiedName.Parse(friend.Attribute("Name").Value);
                    classBuilder.AddFriend(friendName);
                }
            }
        }

        /// <summary>
        /// Scopes are collected in document order; an absent MemberScopes element gives an empty
        /// list.
        /// </summary>
        private List<NIAccessScope> ParseMemberScopes(XElement typeElement)
        {
            var members = typeElement.Element("MemberScopes");
            var memberScopes = new List<NIAccessScope>();
            if (members != null)
            {
                foreach (var scope in members.Elements())
                {
                    memberScopes.Add(ParseAccessScope(scope));
                }
            }
            return memberScopes;
        }

        private void ParseClassMembers(XElement typeElement, NIClassBuilder classBuilder, List<NIAccessScope> memberScopes, bool hasGenericParameters)
        {
            var accessScopeEnumerator = memberScopes.GetEnumerator();
            var members = typeElement.Element("Members");
            if (members != null)
            {
                foreach (var element in members.Elements())
                {
                    //For every element (function or field etc), there should be corresponding datamemberaccessscope . If its not available, its assumed to be public.
                    var accessScope = GetNextAccessScope(accessScopeEnumerator);

                    // Each member is parsed as a child one level deeper and reported to the
                    // context with false before it is attached to the class by builder type or,
                    // for finished types, by IsFunction, IsEvent, IsField or IsProperty.
                    var valriTorBuilder = ParseTypeBuilder(element);
                    _parserContext.UpdateBuilderInfo(valriTorBuilder, false);
                    if (valriTorBuilder is NIFunctionBuilder)
                    {
                        if (!hasGenericParameters)
                        {
                            classBuilder.DefineFunctionFromExisting((NIFunctionBuilder)valriTorBuilder).AccessScope = accessScope;
                        }
                        else
                        {
                            // If the class has generic parameters we need to lazyload the functions so we get the correct parameter/datatype builders - but we also
                            // need to make sure we set the access scopes for the closed generic version of the class to the serialized values. In this case we cannot
                            // use a subclasss since the builder might contain cycles when generics are involved. A subclass contains generic types
                            // from the parent class we want to make a copy of.
                            classBuilder.AddFunctionName(valriTorBuilder.GetName(), accessScope);
                        }
                    }
                    else if (valriTorBuilder is NIEventBuilder)
                    {
                        classBuilder.DefineEventFromExisting((NIEventBuilder)valriTorBuilder).AccessScope = accessScope;
                    }
                    else if (valriTorBuilder is NIFieldBuilder)
                    {
                        classBuilder.DefineFieldFromExisting((NIFieldBuilder)valriTorBuilder).AccessScope = accessScope;
                    }
                    else if (valriTorBuilder is NIPropertyBuilder)
                    {
                        // Properties are defined without the access scope read for them, unlike
                        // functions, events and fields.
                        classBuilder.DefinePropertyFromExisting((NIPropertyBuilder)valriTorBuilder);
                    }
                    else if (valriTorBuilder is NIAttributedBuilder)
                    {
                        var type = ((NIAttributedBuilder)valriTorBuilder).AttributedType;
                        if (type.IsFunction())
                        {
                            if (!hasGenericParameters)
                            {
                                classBuilder.DefineFunctionFromExisting(type).AccessScope = accessScope;
                            }
                            else
                            {
                                // If the class has generic parameters we need to lazyload the functions so we get the correct parameter/datatype builders - but we also
                                // need to make sure we set the access scopes for the closed generic version of the class to the serialized values. In this case we cannot
                                // use a subclasss since the builder might contain cycles when generics are involved. A subclass contains generic types
                                // from the parent class we want to make a copy of.
                                classBuilder.AddFunctionName(type.GetName(), accessScope);
                            }
                        }
                        else if (type.IsEvent())
                        {
                            classBuilder.DefineEventFromExisting(type).AccessScope = accessScope;
                        }
                        else if (type.IsField())
                        {
                            classBuilder.DefineFieldFromExisting(type).AccessScope = accessScope;
                        }
                        else if (type.IsProperty())
                        {
                            classBuilder.DefinePropertyFromExisting(type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the item reached by MoveNext when there is one and Public otherwise, so an empty
        /// or null enumerator always yields Public.
        /// </summary>
        private NIAccessScope GetNextAccessScope(IEnumerator<NIAccessScope> memberScopeEnumerator)
        {
            if (memberScopeEnumerator != null && memberScopeEnumerator.MoveNext())
            {
                return memberScopeEnumerator.Current;
            }
            return NIAccessScope.Public;
        }

        private void ParseField(NIFieldContainerBuilder fieldContainerBuilder, XElement member)
        {
            // Parses the field on its own and then copies it into the union, cluster or other
            // container with DefineFieldFromExisting.
            var field = ParseField(member);

            fieldContainerBuilder.DefineFieldFromExisting(field);
        }

        private NIFieldBuilder ParseField(XElement member)
        {
            var name = member.Attribute("Name").Value;

            // FieldAccessPolicy is required and parsed case-insensitively; a missing attribute
            // throws NullReferenceException and unknown text throws ArgumentOutOfRangeException.
            var fieldAccessPolicyAttribute = member.Attribute("FieldAccessPolicy").Value;
            NIFieldAccessPolicies policy;
            if (!Enum.TryParse(fieldAccessPolicyAttribute, true, out policy))
            {
                throw new ArgumentOutOfRangeException("member", "ParseFields cannot parse field access policy :" + fieldAccessPolicyAttribute);
            }

            var staticAttribute = member.Attribute("Static");
            // Static is false when absent, true when present but empty, and otherwise parsed by
            // bool.Parse, so Static="" is true and Static="false" is false.
            var isStatic = (staticAttribute != null && (string.IsNullOrEmpty(staticAttribute.Value) || bool.Parse(staticAttribute.Value)));

            // The field starts with Factory.Void as its data type and Public scope, and is
            // registered in the context before its real data type is parsed and assigned.
            var builder = new NIFieldBuilder(Factory.Void, name, policy, NIAccessScope.Public, isStatic);
            _parserContext.AddBuilder(builder);

            var datatypeBuilder = ParseTypeAttributeOrElement(member, "DataType");
            Log.Assert(0xFB562743, datatypeBuilder != null, "DataTypeBuilder should not be null");
            builder.DataTypeBuilder = datatypeBuilder;

            _parserContext.RemoveBuilderAndConnectedBuilders(builder);
            return builder;
        }

        private NIPropertyBuilder ParseProperty(XElement member)
        {
            var name = member.Attribute("Name").Value;
            // Getter and Setter are optional and stay null when absent; both access scopes start
            // as Public.
            var getter = member.Attribute("Getter")?.Value;
            var setter = member.Attribute("Setter")?.Value;

            var builder = new NIPropertyBuilder(Factory.Void.DefineAttributed(), name, getter, setter, NIAccessScope.Public, NIAccessScope.Public);
            _parserContext.AddBuilder(builder);

            var datatypeBuilder = ParseTypeAttributeOrElement(member, "DataType");
            builder.DataTypeBuilder = datatypeBuilder;

            _parserContext.RemoveBuilderAndConnectedBuilders(builder);
            return builder;
        }

        /// <summary>
        /// Returns the name of a function builder, the user-defined name of a non-unset attributed
        /// type, and null for anything else.
        /// </summary>
        private string GetFunctionNameFromBuilder(ValriTorBuilder builder)
        {
            if (builder is NIFunctionBuilder functionBuilder)
            {
                return functionBuilder.Name;
            }

            if (builder is NIAttributedBuilder attributedBuilder && !attributedBuilder.AttributedType.IsUnset())
            {
                return attributedBuilder.AttributedType.GetUserDefinedName();
            }

            return null;
        }

        private NIParameterBuilder ParseParameter(XElement member)
        {
            var name = member.Attribute("Name").Value;

            // Both passing rules are required and parsed case-insensitively; a missing attribute
            // throws NullReferenceException and unknown text throws ArgumentOutOfRangeException.
            var inputPassingRuleAttr = member.Attribute("InputParameterPassingRule").Value;
            NIParameterPassingRule inputRule;
            if (!Enum.TryParse(inputPassingRuleAttr, true, out inputRule))
            {
                throw new ArgumentOutOfRangeException("ParseParameter cannot parse input parameter passing rules : ".NotLocalized() + inputPassingRuleAttr);
            }

            var outputPassingRuleAttr = member.Attribute("OutputParameterPassingRule").Value;
            NIParameterPassingRule outputRule;
            if (!Enum.TryParse(outputPassingRuleAttr, true, out outputRule))
            {
                throw new ArgumentOutOfRangeException("ParseParameter cannot parse output parameter passing rules : ".NotLocalized() + outputPassingRuleAttr);
            }

            // The parameter starts with Factory.Void as its data type and is registered in the
            // context while its real data type is parsed.
            var builder = new NIParameterBuilder(Factory.Void, name, inputRule, outputRule);
            _parserContext.AddBuilder(builder);

            var datatypeBuilder = ParseTypeAttributeOrElement(member, "DataType");
            builder.DataTypeBuilder = datatypeBuilder;

            _parserContext.RemoveBuilderAndConnectedBuilders(builder);
            return builder;
        }

        private void ParseParameters(NIFunctionOrEventBuilderBase parentBuilder, XElement parentElement)
        {
            foreach (var member in parentElement.Elements())
            {
                // Each child's element name must be a ValriTorKind name. Parameter elements go
                // straight to ParseParameter rather than ParseTypeBuilder, so they get no depth
                // change and no id map entry.
                var typeKind = (ValriTorKind)Enum.Parse(typeof(ValriTorKind), member.Name.LocalName);

                NIParameterBuilder parameterBuilder;
                IEnumerable<AttributeValue> attributeValues = Enumerable.Empty<AttributeValue>();
                if (typeKind == ValriTorKind.Attributed)
                {
                    // For an Attributed parameter the wrapped parameter is copied into a new
                    // builder, and the attributes go onto the parameter defined on the parent
                    // instead of onto a wrapper; the AttributeValues element is required in this
                    // branch.
                    var parameterValriTorBuilder = ParseTypeAttributeOrElement(member, "AttributedType");
                    if (parameterValriTorBuilder is NIParameterBuilder parameterBuilderType)
                    {
                        parameterBuilder = new NIParameterBuilder(parameterBuilderType.DataTypeBuilder, parameterBuilderType.Name,
                            parameterBuilderType.InputParameterPassingRule, parameterBuilderType.OutputParameterPassingRule);
                    }
                    else
                    {
                        // A result that is not a parameter builder is cast to NIAttributedBuilder,
                        // which throws InvalidCastException for any other builder, and the
                        // finished parameter type's data type, name and passing rules are read
                        // back.
                        var attributedType = ((NIAttributedBuilder)parameterValriTorBuilder).AttributedType;
                        parameterBuilder = new NIParameterBuilder(attributedType.GetDataType(), attributedType.GetName(),
                            attributedType.GetInputParameterPassingRule(), attributedType.GetOutputParameterPassingRule());
                    }

                    attributeValues = member.Element("AttributeValues").Elements("AttributeValue").Select(ParseAttributeValue);
                }
                else
                {
                    parameterBuilder = ParseParameter(member);
                }

                // Reported to the context with false before being defined on the parent; the lazy
                // attribute sequence is parsed only when the loop below enumerates it.
                _parserContext.UpdateBuilderInfo(parameterBuilder, false);
                var param = parentBuilder.DefineParameterFromExisting(parameterBuilder);
                foreach (var attributeValue in attributeValues)
                {
                    param.AddAttribute(attributeValue.Name, attributeValue.Value, attributeValue.Persisted);
                }
            }
        }

        private ValriTorBuilder[] ParseGenericParameters(IEnumerable<XElement> typeElements)
        {
            // Each element is parsed one level deeper in document order, and ToArray forces all of
            // them to be parsed before the caller applies the result.
            return typeElements.Select(typeElement => ParseTypeBuilder(typeElement)).ToArray();
        }

        /// <summary>
        /// Parses typeElements to generate the corresponding ValriTorBuilders for closed generic parameters. This parsing has been separated to ease the SubClass of this Parser
        /// to override this function to provide the different logic.
        /// </summary>
        /// <param name="typeElements">XElements to be parsed to generate the corresponding ValriTorBuilders.</param>
        /// <returns>Newly generated ValriTorBuilders.</returns>
        protected virtual ValriTorBuilder[] ParseClosedGenericParameters(IEnumerable<XElement> typeElements)
        {
            // The base behaves like ParseGenericParameters; ToArray runs every parse immediately,
            // while the context state set by the caller is still current.
            return typeElements.Select(typeElement => ParseTypeBuilder(typeElement)).ToArray();
        }

        private void ParseEnumerationMembers(XElement typeElement, NIEnumerationBuilder enumBuilder)
        {
            var members = typeElement.Element("Members");
            if (members != null)
            {
                // Each member is parsed one level deeper; member builders and finished member
                // types are added to the enumeration, and any other result is ignored.
                foreach (var member in members.Elements())
                {
                    var builder = ParseTypeBuilder(member);

                    if (builder is NIEnumerationMemberBuilder)
                    {
                        enumBuilder.DefineEnumerationMemberFromExisting((NIEnumerationMemberBuilder)builder);
                    }
                    else if (builder is NIAttributedBuilder)
                    {
                        var type = ((NIAttributedBuilder)builder).AttributedType;
                        enumBuilder.DefineEnumerationMemberFromExisting(type);
                    }
                }
            }
        }

        private NIEnumerationMemberBuilder ParseEnumerationMember(XElement element)
        {
            var name = element.Attribute("Name").Value;
            // Value must be present and fit in a uint with the invariant culture, so "-1" or
            // anything above 4294967295 throws OverflowException.
            var value = uint.Parse(element.Attribute("Value").Value, CultureInfo.InvariantCulture);

            return new NIEnumerationMemberBuilder(Factory, name, value);
        }

        private NIAccessScope ParseAccessScope(XElement typeElement)
        {
            var accessScopeAttribute = typeElement.Attribute("Scope");
            var accessScope = NIAccessScope.Public;
            // Scope is optional and defaults to Public; present text is parsed case-insensitively,
            // so "public" matches Public, and Enum.TryParse also accepts numeric text.
            if (accessScopeAttribute != null && !Enum.TryParse(accessScopeAttribute.Value, true, out accessScope))
            {
                throw new ArgumentOutOfRangeException("typeElement", "ParseAccessScope cannot parse access scope : " + accessScopeAttribute.Value);
            }
            return accessScope;
        }

        /// <summary>
        /// Basic caching logic to store already parsed ValriTorBuilder that's at Depth 1 i.e. at the most-outer wrapping level. If anything is parsed at a higher depth, it isn't considered.
        /// </summary>
        protected void CacheTopLevelBuilder(ValriTorBuilder builder)
        {
            // Only builders recorded at depth 1 count, and a later record at depth 1 replaces an
            // earlier one. A root Typedef records itself before its underlying type is parsed at
            // depth 2, so that type cannot replace it.
            if (TopLevel)
            {
                TopLevelBuilder = builder;
            }
        }

        private void CacheTypeBuilder(XAttribute id, ValriTorBuilder builder)
        {
            // A null id, as for pointers and arrays, skips the id map and only records the
            // top-level builder; an existing key is overwritten by the new builder.
            if (id != null)
            {
                _idCreateTypeMap[id.Value] = builder;
            }

            CacheTopLevelBuilder(builder);
        }

        private ValriTorBuilder GetReferencedTypeBuilder(XAttribute id)
        {
            // Looks up the exact attribute text as written; an id that was never stored throws
            // KeyNotFoundException.
            return _idCreateTypeMap[id.Value];
        }

        private ValriTor CallMakeFunction(Func<short, short, ValriTor> makeFn, short right, short left)
        {
            // The first argument given to the factory method is left and the second is right, the
            // reverse of this method's parameter order.
            return makeFn(left, right);
        }

        private ValriTor CallMakeFunction(Func<short, ValriTor> makeFn, short width)
        {
            // The width is passed straight to the factory method.
            return makeFn(width);
        }
    }
}
