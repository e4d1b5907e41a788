using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (362's axis and plot renderer models call them on their HTML and JSON property contexts; declared
    /// nowhere): writing a brush, a visibility or a number under a name, in the forms <see cref="JsonDataTypeSerializer"/>
    /// gives them.
    /// </summary>
    public static class PropertyGenerationContextExtensions
    {
        /// <summary>
        /// Writes a brush (its CSS value) under a name.
        /// </summary>
        /// <typeparam name="TSelf">The context type.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="attributeName">The name.</param>
        /// <param name="brush">The brush.</param>
        /// <returns>True: the property is generated.</returns>
        public static bool GenerateBrush<TSelf>(this PropertyGenerationContext<TSelf> context, string attributeName, SMBrush brush)
            where TSelf : PropertyGenerationContext<TSelf>
        {
            context.AttributeName = attributeName;
            context.AttributeValue = JsonDataTypeSerializer.SerializeBrush(brush);
            return true;
        }

        /// <summary>
        /// Writes a visibility under a name; no visibility writes the default one.
        /// </summary>
        /// <typeparam name="TSelf">The context type.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="attributeName">The name.</param>
        /// <param name="visibility">The visibility, or null.</param>
        /// <param name="defaultVisibility">The visibility written when there is none.</param>
        /// <returns>True: the property is generated.</returns>
        public static bool GenerateVisibility<TSelf>(this PropertyGenerationContext<TSelf> context, string attributeName, SMVisibility? visibility, SMVisibility defaultVisibility = SMVisibility.Visible)
            where TSelf : PropertyGenerationContext<TSelf>
        {
            context.AttributeName = attributeName;
            context.AttributeValue = JsonDataTypeSerializer.SerializeVisibility(visibility ?? defaultVisibility);
            return true;
        }

        /// <summary>
        /// Writes a number under a name.
        /// </summary>
        /// <typeparam name="TSelf">The context type.</typeparam>
        /// <param name="context">The context.</param>
        /// <param name="attributeName">The name.</param>
        /// <param name="value">The number.</param>
        /// <returns>True: the property is generated.</returns>
        public static bool GenerateDouble<TSelf>(this PropertyGenerationContext<TSelf> context, string attributeName, double value)
            where TSelf : PropertyGenerationContext<TSelf>
        {
            context.AttributeName = attributeName;
            context.AttributeValue = JsonDataTypeSerializer.SerializeDouble(value);
            return true;
        }
    }
}
