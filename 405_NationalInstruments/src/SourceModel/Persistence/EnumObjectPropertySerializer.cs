using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (362's axis, colour scale, plot renderer and numeric pointer models name it; declared nowhere): the
    /// expression serializer of a property whose value is an enum held as an object: the value is written as the enum
    /// member's name and read back as a member of the property's type (the type the element tells for the property,
    /// else its default value's). Any other value, or a tagged text, goes through <see cref="PropertyExpressionSerializer"/>.
    /// </summary>
    public class EnumObjectPropertySerializer : PropertyExpressionSerializer
    {
        /// <summary>
        /// The shared instance.
        /// </summary>
        public static new readonly EnumObjectPropertySerializer StaticInstance = new EnumObjectPropertySerializer();

        /// <inheritdoc />
        public override void Generate(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var enumValue = (value is PropertyExpression expression ? expression.CurrentValue : value) as Enum;
            if (enumValue != null)
            {
                generator.WriteValue(enumValue.ToString());
                return;
            }
            base.Generate(symbol, generator, value);
        }

        /// <inheritdoc />
        public override bool TryParse(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            if (base.TryParse(symbol, parser, out value))
            {
                return true;
            }
            var enumType = EnumType(symbol, parser.Owner);
            if (enumType == null || string.IsNullOrEmpty(parser.PropertyValue))
            {
                return false;
            }
            value = new ValueExpression(Enum.Parse(enumType, parser.PropertyValue));
            return true;
        }

        private static Type EnumType(DynamicProperties.SerializablePropertySymbol symbol, Element owner)
        {
            if (symbol == null)
            {
                return null;
            }
            var type = owner?.GetPropertyType(symbol);
            if (type != null && type.IsEnum)
            {
                return type;
            }
            type = symbol.GetDefaultValue(owner)?.GetType();
            return type != null && type.IsEnum ? type : null;
        }
    }
}
