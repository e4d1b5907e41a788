using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Representes ables to generate Html content for UI Model. 
    /// </summary>
    public abstract class PanelControlHtmlGenerationHelper : VisualModelHtmlGenerationHelper
    {
        /// <summary> 
        /// Generates Html property value based on the input parameters.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyExpression">The value of the property.</param>
        /// <param name="context">The generation context.</param>
        /// <returns>If the helper instance handles the property, returns true. Otherwise, false.</returns>
        public override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
        {
            // The Label property is written as an identifier reference, "label-id", rather than as
            // a value; all other properties fall through to the base helper.
            if (propertyName == "Label") 
            {
                return context.GenerateContentIdentifier("label-id", propertyExpression);
            }

            return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
        }

        /// <inheritdoc />
        public override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
        {
            if (propertyName == "Label")
            {
                // The JSON form uses the camel-case key "labelId" for the same identifier.
                return context.GenerateContentIdentifier("labelId", propertyExpression);
            }

            return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
        }

        /// <summary>
        /// Formats the value to generate label Id.
        /// </summary>
        /// <param name="propertyExpression">The property expression.</param>
        /// <returns>Generated Label Id</returns>
        private string FormatLabelIdentifierValue(PropertyExpression propertyExpression)
        {
            // Only a ModelExpression wrapping a LabelModel produces an identifier; any other
            // expression returns null.
            if (propertyExpression is ModelExpression modelExpression && modelExpression.Model is LabelModel label)
            {
                return HtmlGenerationHelper2.GetHtmlIdentifier(label);
            }
            else
            {
                return null;
            }
        }
    }
}
