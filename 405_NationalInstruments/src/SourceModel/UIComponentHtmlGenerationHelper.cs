/*
 * Maps a UI component's font, label and visibility properties to HTML attributes and to JSON keys,
 * passing every other property on to UIModelHtmlGenerationHelper. The two methods mirror each
 * other: HTML names are dash-separated and JSON names camelCase. Returning false means the
 * property writes nothing.
 */
using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A base class for components that provides Label property generation.
    /// </summary>
    public abstract class UIComponentHtmlGenerationHelper : UIModelHtmlGenerationHelper
    {
        /// <inheritdoc />
        public override bool TryGenerateHtmlProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            HtmlPropertyGenerationContext context)
        {
            // Throws InvalidCastException unless the context's control model is a
            // UIComponentModel, so only component models may use this helper.
            var uiComponent = (UIComponentModel)context.ControlModel;
            switch (propertyName)
            {
                case "ContentFont":
                    // ContentFont is sent to the base as its Font property, using the model's
                    // ContentFont rather than the expression, so it expands into font-size,
                    // font-family, font-style, font-weight and text-decoration CSS entries.
                    return base.TryGenerateHtmlProperty(
                        FontName,
                        new ValueExpression(uiComponent.ContentFont),
                        context);

                case "LabelFont":
                    // No label font in HTML UIs - use the content font.
                    return false;

                case "Label":
                    // The current value must be a string or null; any other type makes the cast
                    // throw.
                    return context.GenerateString(
                        "label",
                        (string)propertyExpression.CurrentValue);

                case "LabelVisibility":
                    return context.AutoGenerateValue("show-label");

                case "Visibility":
                    return context.AutoGenerateValue("show");

                default:
                    return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
            }
        }

        /// <inheritdoc />
        public override bool TryGenerateJsonProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            JsonPropertyGenerationContext context)
        {
            var uiComponent = (UIComponentModel)context.ControlModel;

            switch (propertyName)
            {
                case "ContentFont":
                    // The base expands this into fontSize, fontFamily, fontStyle, fontWeight and
                    // textDecoration keys.
                    return base.TryGenerateJsonProperty(
                        FontName,
                        new ValueExpression(uiComponent.ContentFont),
                        context);

                case "LabelFont":
                    // No label font in HTML UIs - use the content font.
                    return false;

                case "Label":
                    return context.GenerateString(
                        "label",
                        (string)propertyExpression.CurrentValue);

                case "LabelVisibility":
                    return context.AutoGenerateValue("showLabel");

                case "Visibility":
                    return context.AutoGenerateValue("show");

                default:
                    return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }
    }
}
