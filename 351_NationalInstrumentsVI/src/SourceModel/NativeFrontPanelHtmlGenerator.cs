/*
 * Overrides front-panel HTML and JSON generation so that a native panel's Height and Width are
 * emitted specially, while every other property goes to the base generator. In HTML both sizes
 * become CSS values of 100%, so the element fills its container. In JSON they become pixel values,
 * taken from MaxHeight and MaxWidth when EnforceMaximumSize is set and from the property's current
 * value otherwise.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
  internal class NativeFrontPanelHtmlGenerator : FrontPanelHtmlGenerator
  {
    protected override bool TryGenerateHtmlProperty(string propertyName, PropertyExpression propertyExpression, HtmlPropertyGenerationContext context)
    {
      switch (propertyName)
      {
        case "Height":
          context.AttributeLocation = HtmlAttributeLocation.Css;
          return context.GenerateString("height", "100%");
        case "Width":
          context.AttributeLocation = HtmlAttributeLocation.Css;
          return context.GenerateString("width", "100%");
        default:
          return base.TryGenerateHtmlProperty(propertyName, propertyExpression, context);
      }
    }

    protected override bool TryGenerateJsonProperty(
      string propertyName,
      PropertyExpression propertyExpression,
      JsonPropertyGenerationContext context)
    {
      // The cast assumes the context's control model is a NativeFrontPanel, so any other model
      // type throws InvalidCastException here.
      NativeFrontPanel controlModel = (NativeFrontPanel) context.ControlModel;
      switch (propertyName)
      {
        case "Height":
          return context.GeneratePixelValue("height", controlModel.EnforceMaximumSize ? (object) controlModel.MaxHeight : propertyExpression.CurrentValue);
        case "Width":
          return context.GeneratePixelValue("width", controlModel.EnforceMaximumSize ? (object) controlModel.MaxWidth : propertyExpression.CurrentValue);
        default:
          return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
      }
    }
  }
}
