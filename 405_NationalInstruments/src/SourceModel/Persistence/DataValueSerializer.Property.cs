using System;
using System.ComponentModel;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (309's data items derive their value serializer from it, 309's literals, selector constants and array
    /// behaviors write their values with <see cref="PropertySerializers.DataValueSerializer"/>, 258 parses tag values
    /// with <see cref="ParseSimpleDataValue"/>; declared nowhere): the serializer of a data value property, which writes
    /// the value by the data type its owner (an <see cref="IDataTypeReferenceOwner"/>) gives it and reads it back once
    /// the owner's data type is parsed, in the post-parse fixup named <see cref="PostParseFixupName"/>.
    /// </summary>
    public partial class DataValueSerializer : BasePropertySerializer
    {
        /// <summary>The name of the fixup that turns the parsed text into the value; other fixups are ordered after it.</summary>
        public const string PostParseFixupName = "FixupDataValue";

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var owner = generator.Owner as IDataTypeReferenceOwner;
            var type = owner != null ? GetDataType(owner, symbol) : default(ValriTor);
            generator.WriteValue(value == UnsetValue ? string.Empty : GenerateSimpleDataValue(type, value));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            var text = parser.PropertyValue;
            value = UnsetValue;
            if (text == null)
            {
                return false;
            }
            if (TryParseDataValueCookie(parser, text, out value))
            {
                return true;
            }
            AddPostParseFixupOrder(parser, PostParseFixupName);
            parser.RegisterPostParseFixup(
                (element, services) =>
                {
                    var owner = element as IDataTypeReferenceOwner;
                    var type = owner != null ? GetDataType(owner, symbol) : default(ValriTor);
                    if (ParseSimpleDataValue(type, text, out var parsed))
                    {
                        element.SetPropertyValue(symbol, parsed);
                    }
                },
                PostParseFixupName);
            return true;
        }

        /// <summary>
        /// Orders the fixup that reads the parsed value after the fixups it needs: the owner's data type is parsed first.
        /// A serializer whose values need more of the model read first orders those fixups before it too.
        /// </summary>
        /// <param name="parser">The parser of the property.</param>
        /// <param name="dataValueSerializerPostParseFixupName">The name of the fixup that reads the value.</param>
        public virtual void AddPostParseFixupOrder(IElementPropertyParser parser, string dataValueSerializerPostParseFixupName)
        {
            parser.FixupRegistrar?.AddPostParseFixupOrder(DataTypeSerializer.DataTypeSerializerPostParseFixupName, dataValueSerializerPostParseFixupName);
        }

        /// <summary>
        /// Gets the data type the value of a property is written and read by: the type its owner gives it by default.
        /// </summary>
        /// <param name="owner">The owner of the property.</param>
        /// <param name="symbol">The property.</param>
        /// <returns>The data type.</returns>
        protected virtual ValriTor GetDataType(IDataTypeReferenceOwner owner, SerializablePropertySymbol symbol)
        {
            return owner.GetOwnedDataType(symbol);
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // Scalars and strings are immutable: the copy shares them. Other values are copied by writing them.
            copiedValue = owner.GetPropertyValue(symbol);
            return copiedValue == null || copiedValue == UnsetValue || copiedValue is string || copiedValue.GetType().IsValueType;
        }

        /// <summary>
        /// Reads a simple (scalar) data value written by <see cref="GenerateSimpleDataValue"/> as a value of the
        /// run-time type that holds the data type's values.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <param name="text">The text.</param>
        /// <param name="value">The value, or <see cref="UnsetValue"/> when the text can't be read.</param>
        /// <returns>Whether the text was read.</returns>
        public static bool ParseSimpleDataValue(ValriTor type, string text, out object value)
        {
            value = UnsetValue;
            var runtimeType = type.GetDotNetRuntimeType();
            if (runtimeType == null || text == null)
            {
                return false;
            }
            if (runtimeType == typeof(string))
            {
                value = text;
                return true;
            }
            if (text.Length == 0)
            {
                return false;
            }
            try
            {
                if (typeof(IConvertible).IsAssignableFrom(runtimeType) && runtimeType.IsPrimitive)
                {
                    value = Convert.ChangeType(text, runtimeType, CultureInfo.InvariantCulture);
                    return true;
                }
                var converter = TypeDescriptor.GetConverter(runtimeType);
                if (converter.CanConvertFrom(typeof(string)))
                {
                    value = converter.ConvertFromInvariantString(text);
                    return true;
                }
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (NotSupportedException)
            {
            }
            value = UnsetValue;
            return false;
        }
    }
}
