using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using Rectangle = NationalInstruments.Core.SMRect;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Encapsulates common functionality for implementing OnControlEditInitialize.
    /// Warning: The implemented API and methods are not for general purpose consumption, are subject to change in the future, and are only for internal usage.
    /// </summary>
    public static class ControlEditInitializeHelpers
    {
        /// <summary>
        /// Creates an image from content for use with a content placeholder.
        /// </summary>
        /// <param name="model">The model for this image.</param>
        /// <param name="bounds">The bounds for this image to use.</param>
        /// <param name="content">The content to fill the image with.</param>
        /// <param name="font">The font to use with the content.</param>
        /// <param name="foreground">The foreground to use with the content.</param>
        /// <returns>The image representing the content.</returns>
        public static PlatformImage CreateImageFromContent(VisualModel model, Rectangle bounds, string content, SMFont font, SMBrush foreground)
        {
            return CreateImageFromContent(model, bounds, content, font, foreground, TextAlignment.Center);
        }

        /// <summary>
        /// Creates an image from content for use with a content placeholder.
        /// </summary>
        /// <param name="model">The model for this image.</param>
        /// <param name="bounds">The bounds for this image to use.</param>
        /// <param name="content">The content to fill the image with.</param>
        /// <param name="font">The font to use with the content.</param>
        /// <param name="foreground">The foreground to use with the content.</param>
        /// <param name="textAlignment">The alignment text should be drawn at.</param>
        /// <returns>The image representing the content.</returns>
        public static PlatformImage CreateImageFromContent(VisualModel model, Rectangle bounds, string content, SMFont font, SMBrush foreground, TextAlignment textAlignment)
        {
            // Width and height are truncated toward zero, so a 10.7 x 20.2 bounds gives a 10 x 20
            // transparent bitmap (800 bytes, four bytes per Pbgra32 pixel, stride 40).
            var image = new byte[(int)bounds.Width * (int)bounds.Height * 4];
            // The all-zero buffer yields a fully transparent bitmap; it is drawn first so the
            // resulting drawing covers the whole bounds, not just the text extent.
            BitmapSource bitmapSource = BitmapSource.Create((int)bounds.Width, (int)bounds.Height, 96, 96, PixelFormats.Pbgra32, null, image, (int)bounds.Width * 4);

            var visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                // A null content is drawn as empty text rather than failing.
                var text = new FormattedText(
                    content ?? string.Empty,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, 
                    font.AsWpfTypeface, 
                    font.AsWpfFontSize, 
                    foreground.ToBrush(), 
                    null, 
                    TextOptions.GetTextFormattingMode(visual)); 

                // Top padding centres the text vertically: bounds height 20 and text height 12
                // give a top of 4.
                var padding = new Thickness()
                {
                    Top = (bounds.Height / 2) - (text.Height / 2), 
                };

                // Left alignment, and any other value, leaves the left padding at zero.
                switch (textAlignment)
                {
                    case TextAlignment.Center:
                        // Centred text with bounds width 100 and text width 30 starts at 35;
                        // trailing spaces count toward the width.
                        padding.Left = (bounds.Width / 2) - (text.WidthIncludingTrailingWhitespace / 2);
                        break;
                    case TextAlignment.Right:
                        // Text wider than the bounds gives a negative left padding.
                        padding.Left = bounds.Width - text.WidthIncludingTrailingWhitespace;
                        break;
                }

                dc.DrawImage(bitmapSource, bounds);
                TextRenderer.RenderFormattedText(
                    text, 
                    TextWrapping.NoWrap,
                    model.VerticalAlignment, 
                    bounds.Size(), 
                    padding, 
                    dc,
                    false);
            }

            // The result is a vector drawing of the visual, not the raster bitmap.
            return new DrawingImage(visual.Drawing);
        }

        /// <summary>
        /// Returns a <see cref="RenderDataCollection"/> with the image data in a nine-grid.
        /// </summary>
        /// <param name="image">The image to convert to nine grid.</param>
        /// <param name="guidelineReference">The collection of render data from which to find the guidelines that define the parent's bounds.</param>
        /// <returns>A collection with the parts in a nine grid.</returns>
        private static RenderDataCollection ConvertImageToNineGrid(PlatformImage image, RenderDataCollection guidelineReference)
        {
            // The single nine-grid part takes its guidelines from the first entry of the reference
            // collection, so that collection must hold at least one item.
            var parts = new RenderDataCollection();
            var renderData = new NineGridData
            {
                ImageSource = image,
                Stretch = Stretch.Uniform,
                ClipToBounds = true,
                Width = float.NaN,
                Height = float.NaN,
                Margin = new Thickness(0),
                LeftGuideline = guidelineReference[0].LeftGuideline,
                TopGuideline = guidelineReference[0].TopGuideline,
                RightGuideline = guidelineReference[0].RightGuideline,
                BottomGuideline = guidelineReference[0].BottomGuideline
            };
            parts.Add(renderData);

            return parts;
        }

        /// <summary>
        /// Gets a layout Info with the render data from the control design parts property on the model.
        /// </summary>
        /// <param name="controlPartsModel">The model.</param>
        /// <param name="proxiedElement">The proxied element.</param>
        /// <returns>The layoutInfo.</returns>
        private static GuidelineLayout GetLayoutInfo(IControlEditInfo controlPartsModel, object proxiedElement)
        {
            // Flattens the render data of every original part into one list so a single layout can
            // resolve all of them together.
            var renderData = new List<RenderData>();
            foreach (PartInformation partInfo in controlPartsModel.OriginalParts.Keys)
            {
                RenderDataCollection renderDataCollection;
                // Parts stored with a null collection are skipped instead of failing.
                if (controlPartsModel.OriginalParts.TryGetValue(partInfo, out renderDataCollection) && renderDataCollection != null)
                {
                    foreach (RenderData renderDatum in renderDataCollection)
                    {
                        renderData.Add(renderDatum);
                    }
                }
            }

            // The layout is sized from the owner of the parts model, which must be a VisualModel
            // whose owner is also a VisualModel.
            return GuidelineLayout.BeginLayout(
                renderData,
                GuidelineCollection.GetHorizontalGuidelines((DependencyObject)proxiedElement),
                GuidelineCollection.GetVerticalGuidelines((DependencyObject)proxiedElement),
                new SMSize(((VisualModel)((VisualModel)(object)controlPartsModel).Owner).Width, ((VisualModel)((VisualModel)(object)controlPartsModel).Owner).Height));
        }

        /// <summary>
        /// Initializes the control parts on a model implementing IControlEditInfo.
        /// </summary>
        /// <param name="controlPartsModel">The model implementing IControlEditInfo to initialize.</param>
        /// <param name="proxiedElement">The proxy of the model.</param>
        /// <param name="model">The UIModel for the control to initialize.</param>
        /// <param name="viewModel">The model for the control to initialize that implements IControlEditInitialize.</param>
        public static void InitializeControlPartsHelper(IControlEditInfo controlPartsModel, object proxiedElement, UIModel model, IControlEditInitialize viewModel)
        {
            // The color resolver is set before any parts are copied, so colors in them resolve
            // against the proxied element.
            controlPartsModel.Resolver = RenderHelpers.GetColorResolver(PlatformVisual.CastToVisual(proxiedElement));

            var visualProxiedElement = PlatformVisual.CastToVisual(proxiedElement);
            ControlDesign controlDesign = model.FindControlDesign();

            // Original parts are captured only once; later calls keep the first snapshot.
            if (controlPartsModel.OriginalParts.HasExactly(0))
            {
                // A saved control design takes precedence over the element's current part values.
                if (controlDesign != null)
                {
                    foreach (PartInformation part in model.ControlDesignParts)
                    {
                        controlPartsModel.AddOriginalPart(part, controlDesign[(string)part.PropertyName]);
                    }
                }
                else
                {
                    foreach (PartInformation part in model.ControlDesignParts)
                    {
                        // ReSharper disable once SuspiciousCastToInterfaceType
                        controlPartsModel.AddOriginalPart(part, (RenderDataCollection)visualProxiedElement.GetValue(part.Property));
                    }
                }
            }

            // Built from the original parts, this layout locates each part before any placeholder
            // replaces it.
            GuidelineLayout layout = GetLayoutInfo(controlPartsModel, proxiedElement);

            bool anyPartsApplied = false;
            // Apply prevent content and label overlap to content rendered in controls
            foreach (PartInformation part in model.ControlDesignParts)
            {
                // Only parts not yet applied and marked to prevent content and label overlap get a
                // placeholder image.
                if (!controlPartsModel.ContainsPart(part.PropertyName) && part.Behaviors.HasFlag(PartBehaviors.PreventContentAndLabelOverlap))
                {
                    // First throws if no original part has the same property name, so every such
                    // design part must have been captured above.
                    PartInformation pi = controlPartsModel.OriginalParts.Keys.First(k => string.CompareOrdinal(k.PropertyName, part.PropertyName) == 0);
                    RenderDataCollection origRenderData;
                    if (controlPartsModel.OriginalParts.TryGetValue(pi, out origRenderData) && origRenderData != null && origRenderData.Count > 0)
                    {
                        // The placeholder is sized from where the original part resolves in the
                        // layout, placed at the origin.
                        Rectangle translatedLocation = layout.Resolve(origRenderData[0]);
                        // Note: have to use ConvertImageToNineGrid because only one of our rendered parts will have a background set. When we
                        // simply copy this renderdata, there is no background to cover the content in the control.
                        controlPartsModel.AddOriginalPart(
                            pi,
                            ConvertImageToNineGrid(
                                viewModel.GetContentPlaceholderImage(
                                    part.PartName,
                                    new Rectangle(0, 0, translatedLocation.Width, translatedLocation.Height)),
                                (RenderDataCollection)visualProxiedElement.GetValue(part.Property)));
                        // Records that original parts changed, so the layout must be rebuilt.
                        anyPartsApplied = true;
                    }
                }
            }

            if (anyPartsApplied)
            {
                // The layout is rebuilt so the parts added next resolve against the replaced
                // placeholder parts.
                layout = GetLayoutInfo(controlPartsModel, proxiedElement);
            }

            // Apply every remaining part to the control parts model
            foreach (PartInformation part in model.ControlDesignParts)
            {
                if (!controlPartsModel.ContainsPart(part.PropertyName))
                {
                    RenderDataCollection renderData = (RenderDataCollection)visualProxiedElement.GetValue(part.Property);
                    if (part.Behaviors.HasFlag(PartBehaviors.PreventContentAndLabelOverlap))
                    {
                        PartInformation pi = controlPartsModel.OriginalParts.Keys.First(k => string.CompareOrdinal(k.PropertyName, part.PropertyName) == 0);
                        RenderDataCollection origRenderData;
                        if (controlPartsModel.OriginalParts.TryGetValue(pi, out origRenderData) && origRenderData != null)
                        {
                            // Overlap-prevention parts use the placeholder stored in the original
                            // parts instead of the element's live value.
                            renderData = origRenderData;
                        }
                    }
                    controlPartsModel.AddPart(part.PropertyName, renderData, layout);
                }
            }

            // Bounds are updated only after every part is added, so they span all of them.
            controlPartsModel.UpdateBoundsFromParts();

            // Guidelines are copied from the proxied element only when the model has none, so
            // existing guidelines are kept.
            if (controlPartsModel.HorizontalGuidelines.HasExactly(0))
            {
                var horizontalGuidelines = new List<GuidelineModel>();
                foreach (Guideline guideline in GuidelineCollection.GetHorizontalGuidelines((DependencyObject)proxiedElement))
                {
                    // Each guideline is copied field by field into a new model and marked
                    // horizontal.
                    var guidelineModel = GuidelineModel.Create(ElementCreateInfo.ForNew);
                    guidelineModel.Id = guideline.Id;
                    guidelineModel.Percentage = guideline.Percentage;
                    guidelineModel.StartMargin = guideline.StartMargin;
                    guidelineModel.EndMargin = guideline.EndMargin;
                    guidelineModel.OppositeDimensionPercentage = guideline.OppositeDimensionPercentage;
                    guidelineModel.RelativeTo = guideline.RelativeTo;
                    guidelineModel.RelativeStart = guideline.RelativeStart;
                    guidelineModel.RelativeEnd = guideline.RelativeEnd;
                    guidelineModel.AutoCollapseTo = guideline.AutoCollapseTo;
                    guidelineModel.IsHorizontal = true;
                    horizontalGuidelines.Add(guidelineModel);
                }

                controlPartsModel.AddHorizontalGuidelines(horizontalGuidelines);
            }

            if (controlPartsModel.VerticalGuidelines.HasExactly(0))
            {
                var verticalGuidelines = new List<GuidelineModel>();
                foreach (Guideline guideline in GuidelineCollection.GetVerticalGuidelines((DependencyObject)proxiedElement))
                {
                    // Same copy as for horizontal guidelines, marked vertical.
                    var guidelineModel = GuidelineModel.Create(ElementCreateInfo.ForNew);
                    guidelineModel.Id = guideline.Id;
                    guidelineModel.Percentage = guideline.Percentage;
                    guidelineModel.StartMargin = guideline.StartMargin;
                    guidelineModel.EndMargin = guideline.EndMargin;
                    guidelineModel.OppositeDimensionPercentage = guideline.OppositeDimensionPercentage;
                    guidelineModel.RelativeTo = guideline.RelativeTo;
                    guidelineModel.RelativeStart = guideline.RelativeStart;
                    guidelineModel.RelativeEnd = guideline.RelativeEnd;
                    guidelineModel.AutoCollapseTo = guideline.AutoCollapseTo;
                    guidelineModel.IsHorizontal = false;
                    verticalGuidelines.Add(guidelineModel);
                }

                controlPartsModel.AddVerticalGuidelines(verticalGuidelines);
            }
        }
    }
}
