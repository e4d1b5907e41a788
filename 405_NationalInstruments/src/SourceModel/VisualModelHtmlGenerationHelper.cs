/*
 * Adds position, size, foreground, visibility and font output for visual models on top of
 * UIModelHtmlGenerationHelper. The model's Font is appended as an extra property under a private
 * name, which both generation methods route to the base's font expansion. For HTML, position, size
 * and foreground go to the element's CSS style; for JSON the same values become plain keys.
 */
using System.Collections.Generic;
using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Base generation helper for most VisualModels.
    /// </summary>
    public abstract class VisualModelHtmlGenerationHelper : UIModelHtmlGenerationHelper
    {
        /// <summary>
        /// Private property name for the appended Font entry, distinct from FontName so the switch
        /// can recognise it.
        /// </summary>
        private const string VisualModelFontName = "VisualModel_Font";

        /// <inheritdoc />
        public override string HtmlReadOnlyName => "read-only";

        /// <inheritdoc />
        public override IEnumerable<HtmlPropertyToGenerate> GetPropertiesToGenerate(UIModel model)
        {
            // Throws InvalidCastException for a model that is not a VisualModel.
            var visualModel = (VisualModel)model;
            // The font entry is added after all the model's own property expressions, with its
            // value read from visualModel.Font.
            return base.GetPropertiesToGenerate(model).Append(
                new HtmlPropertyToGenerate(VisualModelFontName, new ValueExpression(visualModel.Font)));
        }

        /// <inheritdoc />
        public override bool TryGenerateHtmlProperty(
            string propertyName,
            PropertyExpression propertyExpression,
            HtmlPropertyGenerationContext context)
        {
            switch (propertyName)
            {
                case VisualModelFontName:
                    return base.TryGenerateHtmlProperty(FontName, propertyExpression, context);

                case "Foreground":
                    // Setting the CSS location before generating makes the value a style entry;
                    // --ni-foreground-color is a CSS custom property name.
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    return context.AutoGenerateValue("--ni-foreground-color");

                case "Height":
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    return context.GeneratePixelValue("height", propertyExpression.CurrentValue);

                case "Left":
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    return context.GeneratePixelValue("left", propertyExpression.CurrentValue);

                case "Top":
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    return context.GeneratePixelValue("top", propertyExpression.CurrentValue);

                case "Visible":
                    // A false Visible writes class="ni-hidden"; a true one writes nothing, so a
                    // shown control gets no class from this property. The cast throws if the value
                    // is not a bool.
                    var show = (bool)propertyExpression.CurrentValue;
                    if (!show)
                    {
                        context.AttributeName = "class";
                        context.AttributeValue = (JsonValue)"ni-hidden";
                        return true;
                    }

                    return false;

                case "Width":
                    context.AttributeLocation = HtmlAttributeLocation.Css;
                    return context.GeneratePixelValue("width", propertyExpression.CurrentValue);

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
            switch (propertyName)
            {
                case VisualModelFontName:
                    return base.TryGenerateJsonProperty(FontName, propertyExpression, context);

                case "Foreground":
                    // JSON uses the plain "foreground" key where HTML uses the CSS custom
                    // property.
                    return context.AutoGenerateValue("foreground");

                case "Height":
                    return context.GeneratePixelValue("height", propertyExpression.CurrentValue);

                case "Left":
                    return context.GeneratePixelValue("left", propertyExpression.CurrentValue);

                case "Top":
                    return context.GeneratePixelValue("top", propertyExpression.CurrentValue);

                case "Visible":
                    // Unlike HTML, JSON carries the visible value whether it is true or false.
                    return context.AutoGenerateValue("visible");

                case "Width":
                    return context.GeneratePixelValue("width", propertyExpression.CurrentValue);

                default:
                    return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }
    }
}
