using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// The serializers of the common property value types. Values are written in the invariant culture, so a saved
    /// file reads back the same on every machine.
    /// </summary>
    public static class PropertySerializers
    {
        /// <summary>Writes strings as they are.</summary>
        public static readonly IElementPropertySerializer StringSerializer = new ValueSerializer<string>(v => v ?? string.Empty, (string text, out string v) => { v = text; return text != null; });

        /// <summary>Writes booleans as "True" and "False".</summary>
        public static readonly IElementPropertySerializer BooleanSerializer = new ValueSerializer<bool>(v => v.ToString(CultureInfo.InvariantCulture), bool.TryParse);

        /// <summary>Writes 32-bit integers.</summary>
        public static readonly IElementPropertySerializer IntegerSerializer = new ValueSerializer<int>(v => v.ToString(CultureInfo.InvariantCulture), (string text, out int v) => int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes 16-bit integers.</summary>
        public static readonly IElementPropertySerializer ShortSerializer = new ValueSerializer<short>(v => v.ToString(CultureInfo.InvariantCulture), (string text, out short v) => short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes unsigned 16-bit integers.</summary>
        public static readonly IElementPropertySerializer UnsignedShortSerializer = new ValueSerializer<ushort>(v => v.ToString(CultureInfo.InvariantCulture), (string text, out ushort v) => ushort.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes unsigned 32-bit integers.</summary>
        public static readonly IElementPropertySerializer UnsignedIntegerSerializer = new ValueSerializer<uint>(v => v.ToString(CultureInfo.InvariantCulture), (string text, out uint v) => uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v));

        /// <summary>Serializes an unsigned 64-bit integer (341's build output numbers).</summary>
        public static readonly IElementPropertySerializer UnsignedLongSerializer = new ValueSerializer<ulong>(v => v.ToString(CultureInfo.InvariantCulture), (string text, out ulong v) => ulong.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes versions as "major.minor[.build[.revision]]" (259/390's component and distribution versions).</summary>
        public static readonly IElementPropertySerializer VersionSerializer = new ValueSerializer<System.Version>(v => v?.ToString() ?? string.Empty, (string text, out System.Version v) => System.Version.TryParse(text, out v));

        /// <summary>Writes doubles so that they read back exactly.</summary>
        public static readonly IElementPropertySerializer DoubleSerializer = new ValueSerializer<double>(v => v.ToString("R", CultureInfo.InvariantCulture), (string text, out double v) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes singles so that they read back exactly.</summary>
        public static readonly IElementPropertySerializer FloatSerializer = new ValueSerializer<float>(v => v.ToString("R", CultureInfo.InvariantCulture), (string text, out float v) => float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v));

        /// <summary>Writes GUIDs.</summary>
        public static readonly IElementPropertySerializer GuidSerializer = new ValueSerializer<Guid>(v => v.ToString("D"), Guid.TryParse);

        /// <summary>Writes qualified names in their serialized form.</summary>
        public static readonly IElementPropertySerializer QualifiedNameSerializer = new ValueSerializer<QualifiedName>(
            v => (v ?? QualifiedName.Empty).ToSerializedString(),
            (string text, out QualifiedName v) =>
            {
                v = text == null ? null : QualifiedName.Parse(text);
                return v != null;
            });

        /// <summary>
        /// Writes qualified names in their serialized form, as <see cref="QualifiedNameSerializer"/>, and reads back only a text that
        /// is a name's serialized form (not empty, and written back the same; 133's conversion mappings).
        /// </summary>
        public static readonly IElementPropertySerializer ValidatingQualifiedNameSerializer = new ValueSerializer<QualifiedName>(
            v => (v ?? QualifiedName.Empty).ToSerializedString(),
            (string text, out QualifiedName v) => QualifiedName.TryParse(text, out v) && v.ToSerializedString() == text);

        /// <summary>Writes content identifiers.</summary>
        public static readonly IElementPropertySerializer IdentifierSerializer = new IdSerializer();

        /// <summary>Writes lists of strings, separated by semicolons.</summary>
        public static readonly IElementPropertySerializer StringEnumerableSerializer = new EnumerableSerializer<string>(v => v, (string text, out string v) => { v = text; return true; });

        /// <summary>Writes points as "x,y" (<see cref="SMPoint.ToString()"/>) and reads them back.</summary>
        public static readonly IElementPropertySerializer SMPointSerializer = new ValueSerializer<SMPoint>(
            v => v.ToString(),
            (string text, out SMPoint v) =>
            {
                v = SMPoint.TryParse(text);
                return !SMPoint.InvalidSMPoint.Equals(v);
            });

        /// <summary>
        /// Writes data types as their XML form (an unset type as empty text) and reads them back (a node's or a literal's
        /// data type).
        /// </summary>
        public static readonly IElementPropertySerializer DataTypeSerializer = new ValueSerializer<NationalInstruments.DataTypes.ValriTor>(
            v =>
            {
                if (v.IsUnset())
                {
                    return string.Empty;
                }
                var xml = new System.Text.StringBuilder();
                using (var writer = System.Xml.XmlWriter.Create(xml, new System.Xml.XmlWriterSettings { OmitXmlDeclaration = true }))
                using (var generator = new NationalInstruments.DataTypes.ValriTorXmlGeneratorWalker(writer, v.Factory))
                {
                    v.AcceptVisitor(generator);
                }
                return xml.ToString();
            },
            (string text, out NationalInstruments.DataTypes.ValriTor v) =>
            {
                v = string.IsNullOrEmpty(text)
                    ? NationalInstruments.DataTypes.ValriTor.Unset
                    : new NationalInstruments.DataTypes.ValriTorXmlParserBase(NationalInstruments.DataTypes.SolvaNia.Factory).ParseXmlType(text);
                return true;
            });

        /// <summary>The data type serializer the type caches name for a data type whose type references are read once the
        /// parse completes: this serializer writes and reads each data type whole (with no reference table), so it is
        /// <see cref="DataTypeSerializer"/>.</summary>
        public static readonly IElementPropertySerializer DataTypeSerializerDeferringDataTypeReferenceTableToParseComplete = DataTypeSerializer;

        /// <summary>Writes a node's fixed terminals (those the node makes itself) that are wired, with the wire ends they are
        /// wired to (<see cref="NodeTerminalsReferenceSerializer"/>).</summary>
        public static readonly IElementPropertySerializer NodeTerminalsConnectedFixedReferenceSerializer = new NodeTerminalsReferenceSerializer(connectedOnly: true);

        /// <summary>Writes all the terminals of a node whose terminals vary, with the wire ends they are wired to.</summary>
        public static readonly IElementPropertySerializer NodeTerminalsAllVariableReferenceSerializer = new NodeTerminalsReferenceSerializer(connectedOnly: false);

        /// <summary>Writes all the terminals of a border node whose terminals vary, with the nested diagrams they face and the wire
        /// ends they are wired to (<see cref="BorderNodeTerminalsReferenceSerializer"/>).</summary>
        public static readonly IElementPropertySerializer BorderNodeTerminalsAllVariableReferenceSerializer = new BorderNodeTerminalsReferenceSerializer();

        /// <summary>Writes the wired terminals of a node whose terminals vary, with the wire ends they are wired to.</summary>
        public static readonly IElementPropertySerializer NodeTerminalsConnectedVariableReferenceSerializer = new NodeTerminalsReferenceSerializer(connectedOnly: true);

        /// <summary>Writes the wired terminals of a node whose terminals are contents saved with it, each by its content
        /// identifier, with the wire ends they are wired to.</summary>
        public static readonly IElementPropertySerializer NodeTerminalsWhereTerminalsUseContentId = new NodeTerminalsReferenceSerializer(connectedOnly: true, useContentId: true);

        /// <summary>Writes the directionality of a control definition (its name).</summary>
        public static readonly IElementPropertySerializer DirectionalitySerializer = CreateEnumSerializer<Directionality>();

        /// <summary>Writes colors as #AARRGGBB and reads them back.</summary>
        public static readonly IElementPropertySerializer SMColorSerializer = new ValueSerializer<SMColor>(
            v => ((System.Windows.Media.Color)v).ToString(CultureInfo.InvariantCulture),
            (string text, out SMColor v) =>
            {
                v = default(SMColor);
                if (string.IsNullOrEmpty(text))
                {
                    return false;
                }
                try
                {
                    v = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(text);
                    return true;
                }
                catch (FormatException)
                {
                    return false;
                }
            });

        /// <summary>Writes rectangles as their left, top, width and height (an icon's list view crop).</summary>
        public static readonly IElementPropertySerializer SMRectSerializer = new ValueSerializer<SMRect>(
            v => v.ToString(),
            (string text, out SMRect v) =>
            {
                v = SMRect.TryParse(text);
                return v != SMRect.InvalidSMRect;
            });

        /// <summary>Writes a view element's bounds as "x y width height", the form files and merge scripts carry.</summary>
        public static readonly IElementPropertySerializer BoundsSerializer = new ValueSerializer<SMRect>(v => v.ToXmlString(), XmlModelParserHelpers.TryParseRectXml);

        /// <summary>Writes nothing: for properties that are never saved (their value is computed).</summary>
        public static readonly IElementPropertySerializer NullSerializer = new NothingSerializer();

        /// <summary>Writes a plain value in the tagged form "[tag]text" and reads it back (<see cref="Persistence.TagValueSerializer"/>).</summary>
        public static readonly IElementPropertySerializer TagValueSerializer = new TagValueSerializer();

        /// <summary>Writes a data value by the data type its owner gives it and reads it back (<see cref="Persistence.DataValueSerializer"/>).</summary>
        public static readonly IElementPropertySerializer DataValueSerializer = new DataValueSerializer();

        /// <summary>Writes the keywords a scope adds to its items: keywords separated by ';' (a scoping envoy writes
        /// them only when it has some).</summary>
        public static readonly IElementPropertySerializer EnumerableCheckAddKeywordsSerializer =
            new EnumerableEnvoyKeywordCheckAddKeywordsSerializer<BindingKeyword>(keyword => keyword.ToString(), TryParseKeyword);

        /// <summary>Writes the keywords a scope removes from its items: keywords separated by ';' (a scoping envoy
        /// writes them only when it has some).</summary>
        public static readonly IElementPropertySerializer EnumerableCheckRemoveKeywordsSerializer =
            new EnumerableEnvoyKeywordCheckRemoveKeywordsSerializer<BindingKeyword>(keyword => keyword.ToString(), TryParseKeyword);

        /// <summary>Writes a data value a cache holds (a type's default value, say) by the data type its owner gives it,
        /// as <see cref="DataValueSerializer"/> does; an unset value is written empty.</summary>
        public static readonly IElementPropertySerializer CachedDataValueSerializer = new DataValueSerializer();

        /// <summary>Writes the access scope of a member (the name of its value).</summary>
        public static readonly IElementPropertySerializer NIAccessScopeSerializer = CreateEnumSerializer<NIAccessScope>();

        /// <summary>Writes lists of qualified names in their serialized form, separated by semicolons.</summary>
        public static readonly IElementPropertySerializer EnumerableQualifiedNameSerializer = new EnumerableSerializer<QualifiedName>(
            v => (v ?? QualifiedName.Empty).ToSerializedString(),
            (string text, out QualifiedName v) =>
            {
                v = QualifiedName.Parse(text);
                return !string.IsNullOrEmpty(text);
            });

        /// <summary>Writes sizes as "width, height" (<see cref="SMSize.ToString()"/>) and reads them back.</summary>
        public static readonly IElementPropertySerializer SMSizeSerializer = new ValueSerializer<SMSize>(
            v => v.ToString(),
            (string text, out SMSize v) =>
            {
                v = text == null ? SMSize.InvalidSMSize : SMSize.TryParse(text);
                return v != SMSize.InvalidSMSize;
            });

        /// <summary>Writes a reference to another content of the file by its identifier and sets it back once the file is
        /// read (<see cref="NonObservingIdReferenceSerializer"/>); the reference does not follow changes of the content.</summary>
        public static readonly IElementPropertySerializer NonObservingIdentifierReferenceSerializer = new NonObservingIdReferenceSerializer();

        /// <summary>Writes strings so that a null string and an empty one read back apart
        /// (<see cref="Persistence.NullDifferentiatingStringSerializer"/>).</summary>
        public static readonly IElementPropertySerializer NullDifferentiatingStringSerializer = new NullDifferentiatingStringSerializer();

        private static bool TryParseKeyword(string text, out BindingKeyword keyword)
        {
            keyword = BindingKeyword.Parse(text);
            return !keyword.IsEmpty();
        }

        /// <summary>
        /// Creates the serializer of an enumeration, which writes the names of its values.
        /// </summary>
        /// <typeparam name="T">The enumeration.</typeparam>
        /// <returns>The serializer.</returns>
        public static IElementPropertySerializer CreateEnumSerializer<T>() where T : struct
        {
            return new ValueSerializer<T>(v => v.ToString(), (string text, out T v) => Enum.TryParse(text, false, out v));
        }

        /// <summary>
        /// Creates the serializer of values of a type that are never changed in place: they are written and read with a
        /// pair of functions, and a copy of an element keeps the same value.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="serialize">Writes a value.</param>
        /// <param name="deserialize">Reads a value.</param>
        /// <returns>The serializer.</returns>
        internal static IElementPropertySerializer CreateImmutableValueSerializer<T>(SerializeFunction<T> serialize, TryDeserializeFunction<T> deserialize)
        {
            return new ValueSerializer<T>(serialize, deserialize) { CopiesValue = true };
        }

        /// <summary>
        /// Writes values of one type with a pair of functions.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        private sealed class ValueSerializer<T> : BasePropertySerializer
        {
            private readonly SerializeFunction<T> _serialize;
            private readonly TryDeserializeFunction<T> _deserialize;

            public ValueSerializer(SerializeFunction<T> serialize, TryDeserializeFunction<T> deserialize)
            {
                _serialize = serialize;
                _deserialize = deserialize;
            }

            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                generator.WriteValue(_serialize(value is T ? (T)value : default(T)));
            }

            /// <summary>Gets or sets whether a copy of an element takes the same value (the values are immutable).</summary>
            public bool CopiesValue { get; set; }

            public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
            {
                if (!CopiesValue)
                {
                    return base.TryDeepCopy(symbol, owner, out copiedValue);
                }
                copiedValue = owner.GetPropertyValue(symbol);
                return true;
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                T parsed;
                if (_deserialize(parser.PropertyValue, out parsed))
                {
                    value = parsed;
                    return true;
                }
                value = null;
                return false;
            }
        }

        private sealed class NothingSerializer : BasePropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                return false;
            }

            public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
            {
                return false;
            }
        }
    }
}
