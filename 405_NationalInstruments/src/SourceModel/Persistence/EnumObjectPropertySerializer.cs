using System;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Written new (362's axis, colour scale, plot renderer and numeric pointer models name it; declared nowhere): the
    /// expression serializer of a property whose value is an enum held as an object, or an <see cref="EnumObject"/> (an
    /// axis's range adjuster): the value is written as the member's name and read back as a member of the property's
    /// type (the type the element tells for the property, else its default value's). Any other value, or a tagged text, goes through <see cref="PropertyExpressionSerializer"/>.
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
            var current = value is PropertyExpression expression ? expression.CurrentValue : value;
            if (current is Enum || current is EnumObject)
            {
                generator.WriteValue(current.ToString());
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
            value = new ValueExpression(enumType.IsEnum ? Enum.Parse(enumType, parser.PropertyValue) : EnumObject.Parse(enumType, parser.PropertyValue));
            return true;
        }

        private static Type EnumType(DynamicProperties.SerializablePropertySymbol symbol, Element owner)
        {
            if (symbol == null)
            {
                return null;
            }
            var type = owner?.GetPropertyType(symbol);
            if (IsEnumType(type))
            {
                return type;
            }
            type = symbol.GetDefaultValue(owner)?.GetType();
            // An enum object's members are often of private classes; the public class above them names them.
            while (type != null && !type.IsEnum && !type.IsPublic && !type.IsNestedPublic)
            {
                type = type.BaseType;
            }
            return IsEnumType(type) ? type : null;
        }

        private static bool IsEnumType(Type type)
        {
            return type != null && (type.IsEnum || typeof(EnumObject).IsAssignableFrom(type));
        }
    }
}
