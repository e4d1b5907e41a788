using System;
using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property symbol's service that writes the property to an HTML attribute (or CSS style) of the model's element
    /// (<see cref="HtmlGenerator"/> uses it).
    /// </summary>
    public class HtmlPropertyGenerator
    {
        /// <summary>
        /// Creates the generator.
        /// </summary>
        /// <param name="attributeName">The HTML attribute (or CSS property) name.</param>
        /// <param name="serializer">Writes the value (one of <see cref="HtmlPropertySerializers"/>).</param>
        /// <param name="attributeLocation">Where the value goes.</param>
        public HtmlPropertyGenerator(string attributeName, Func<object, JsonValue> serializer, HtmlAttributeLocation attributeLocation = HtmlAttributeLocation.Attribute)
        {
            AttributeName = attributeName;
            Serializer = serializer;
            AttributeLocation = attributeLocation;
        }

        /// <summary>Gets the HTML attribute (or CSS property) name.</summary>
        public string AttributeName { get; }

        /// <summary>Gets the writer of the value.</summary>
        public Func<object, JsonValue> Serializer { get; }

        /// <summary>Gets where the value goes.</summary>
        public HtmlAttributeLocation AttributeLocation { get; }

        /// <summary>
        /// Fills the context with the attribute and the property's current value.
        /// </summary>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">The property's generation context.</param>
        /// <returns>True: the property is written.</returns>
        public bool TryGenerate(PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            context.AttributeName = AttributeName;
            context.AttributeLocation = AttributeLocation;
            context.AttributeValue = Serializer(propertyExpression.CurrentValue);
            return true;
        }
    }

    /// <summary>
    /// A property symbol's service that writes the property to a JSON property of the model
    /// (<see cref="HtmlGenerator"/> uses it).
    /// </summary>
    public class JsonPropertyGenerator
    {
        /// <summary>
        /// Creates the generator.
        /// </summary>
        /// <param name="propertyName">The JSON property name.</param>
        /// <param name="serializer">Writes the value (one of <see cref="JsonPropertySerializers"/>).</param>
        public JsonPropertyGenerator(string propertyName, Func<object, JsonValue> serializer)
        {
            PropertyName = propertyName;
            Serializer = serializer;
        }

        /// <summary>Gets the JSON property name.</summary>
        public string PropertyName { get; }

        /// <summary>Gets the writer of the value.</summary>
        public Func<object, JsonValue> Serializer { get; }

        /// <summary>
        /// Fills the context with the JSON property and the property's current value.
        /// </summary>
        /// <param name="propertyExpression">The property's expression.</param>
        /// <param name="context">The property's generation context.</param>
        /// <returns>True: the property is written.</returns>
        public bool TryGenerate(PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            context.AttributeName = PropertyName;
            context.AttributeValue = Serializer(propertyExpression.CurrentValue);
            return true;
        }
    }
}
