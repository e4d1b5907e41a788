/*
 * Draws a property node's header on the diagram and the configuration rows beneath it.
 * RenderHeader drives the work: it takes HeaderContentRect, which loses 15 units of height for
 * each visible filter or sub-item row, and passes it to RenderHeaderContent. For placeholder
 * nodes, RenderHeaderContent draws a glyph at each side or centers the image, then hands the
 * narrowed rect to the base renderer. RenderHeader then paints the rows in a strip at the bottom
 * of the header. MeasureHeaderWidth reserves the same glyph width the renderer trims, so measured
 * and drawn widths agree. The control keeps no state of its own and reads everything from the
 * typed view model.
 */
using System;
using System.Linq;

using NationalInstruments.VI.Resources;
using NationalInstruments.Core;
using System.Windows;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.SourceModel;
using System.Windows.Media;
using NationalInstruments.Controls.Design;
using System.Windows.Controls;
using NationalInstruments.Compiler;
using System.Diagnostics.Contracts;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// PropertyNode diagram presenter.
    /// </summary>
    public class PropertyNodeDiagramControl : NodeListViewControl
    {
        /// <summary>
        /// Gets the typed view model.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification = "Returning the strongly-typed BasePropertyNodeViewModel")]
        public new BasePropertyNodeViewModel ViewModel
        {
            // The cast yields null when the base view model is not a BasePropertyNodeViewModel,
            // and the members below dereference it without checks, so this control needs that view
            // model type.
            get { return base.ViewModel as BasePropertyNodeViewModel; }
        }

        /// <inheritdoc />
        protected override Rect HeaderContentRect
        {
            get
            {
                // Content is inset 17 on each side (34 in total) and its width is clamped at zero;
                // e.g. ActualWidth 100 gives x 17 and width 66, while ActualWidth 20 gives width
                // 0.
                Rect headerContentRect = new Rect(17, 0, Math.Max(ActualWidth - 34, 0), ViewModel.ListViewHeaderHeight);
                // Each visible configuration row takes 15 from the content height, matching the
                // 15-unit rows RenderHeader paints below; e.g. a header height of 50 with both
                // rows shown leaves 20.
                if (ViewModel.ShowFilterConfiguration)
                {
                    headerContentRect.Height -= 15;
                }
                if (ViewModel.ShowSubItemConfiguration)
                {
                    headerContentRect.Height -= 15;
                }
                return headerContentRect;
            }
        }

        /// <summary>
        /// Each access constructs a new NineGridData and calls LoadVectorImage again, so
        /// RenderHeaderContent, which reads it three times, builds three instances.
        /// </summary>
        private NineGridData PlaceholderGlyph => new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_Monarch_9Grid.xml") };

        /// <inheritdoc />
        protected override double MeasureHeaderWidth()
        {
            double width = base.MeasureHeaderWidth();

            if (ViewModel.IsPlaceholder)
            {
                // The glyph is scaled to the content height minus 4 with unlimited width, keeping
                // its aspect ratio, the same fit RenderHeaderContent uses.
                Size placeHolderGlyphSize = SizeToConstraintMaintainAspectRatio(PlaceholderGlyph.ImageSize, new Size(double.PositiveInfinity, HeaderContentRect.Height - 4));
                // Reserves a glyph and a 5-unit gap on each side, the amount RenderHeaderContent
                // trims; e.g. a glyph scaled to 10 wide adds (10 + 5) * 2 = 30.
                width += (placeHolderGlyphSize.Width + 5) * 2;
            }

            return width;
        }

        /// <inheritdoc />
        protected override void RenderHeaderContent(DrawingContext drawingContext, Rect contentRect)
        {
            // If the header ImageSource was lost, we have nothing to draw. This can happen when the last imported assembly is
            // removed from the type folder.
            if (ImageSource == null)
            {
                return;
            }

            // If the image cannot fit on a single header line, return because we will not be drawing anything quite yet. Note
            // that single header lines that are wider than our image are allowed.
            Size imageSize = SizeToConstraintMaintainAspectRatio(new Size(ImageSource.Width, ImageSource.Height), new Size(double.PositiveInfinity, contentRect.Height - 4));
            if (contentRect.Width < imageSize.Width)
            {
                return;
            }

            // Draw and update the available width for drawing header content.
            if (ViewModel.IsPlaceholder)
            {
                // Measure the size of the placeholder glyph
                Size placeHolderGlyphSize = SizeToConstraintMaintainAspectRatio(PlaceholderGlyph.ImageSize, new Size(double.PositiveInfinity, contentRect.Height - 4));

                // If the glyph and the input image can fit within the header area, draw the glyph before rendering the
                // inputs. Otherwise, center the input display and don't draw anything
                if (contentRect.Width >= ((placeHolderGlyphSize.Width + 5) * 2) + imageSize.Width)
                {
                    // Top offset that centers the glyph vertically in the content; e.g. content
                    // height 30 and glyph height 20 give 5.
                    double verticalCenter = (contentRect.Height - placeHolderGlyphSize.Height) / 2;

                    // Left glyph
                    PlaceholderGlyph.Render(
                        this,
                        drawingContext,
                        new SMRect(contentRect.Left, contentRect.Top + verticalCenter, placeHolderGlyphSize.Width, placeHolderGlyphSize.Height));

                    // Right glyph
                    PlaceholderGlyph.Render(
                        this,
                        drawingContext,
                        new SMRect(contentRect.Right - placeHolderGlyphSize.Width, contentRect.Top + verticalCenter, placeHolderGlyphSize.Width, placeHolderGlyphSize.Height));

                    // Trims a glyph width plus 5 from each side, so the base renderer draws
                    // between the two glyphs.
                    contentRect = SMRect.ComputeMarginRect(contentRect, new Thickness(placeHolderGlyphSize.Width + 5, 0, placeHolderGlyphSize.Width + 5, 0));
                }
                else
                {
                    // The earlier width check ensures the spare width is not negative; half of it
                    // on each side leaves a rect exactly as wide as the image; e.g. width 50 and
                    // image 30 give margins of 10.
                    contentRect = SMRect.ComputeMarginRect(contentRect, new Thickness((contentRect.Width - imageSize.Width) / 2, 0, (contentRect.Width - imageSize.Width) / 2, 0));
                }
            }

            // Non-placeholder nodes reach this with the rect unchanged.
            base.RenderHeaderContent(drawingContext, contentRect);
        }

        /// <inheritdoc />
        protected override void RenderHeader(DrawingContext drawingContext)
        {
            // Content is drawn first, so the configuration strip painted after it lies on top.
            RenderHeaderContent(drawingContext, HeaderContentRect);

            // Render Filter/Subitem configurations as appropriate.
            if (ViewModel.ShowFilterConfiguration || ViewModel.ShowSubItemConfiguration)
            {
                // Calculate our height (account for our 1px champagne gradient dropshadow below a visible filter or subitem)
                double headerHeight = 1;
                // The strip is 1 plus 15 per visible row; with both rows it is 31 high and spans
                // HeaderHeight - 31 to HeaderHeight.
                headerHeight += ViewModel.ShowFilterConfiguration ? 15 : 0;
                headerHeight += ViewModel.ShowSubItemConfiguration ? 15 : 0;

                // Paint, Border and Glyph Initialization
                Rect displayRect = new Rect(2, ViewModel.HeaderHeight - headerHeight, ActualWidth - 4, headerHeight);
                // The divider fills the whole strip. After the 1-unit inset, each row is 14 high
                // and rows step by 15, so a 1-unit line of divider shows above, between and below
                // the white rows.
                drawingContext.DrawRectangle(DividerBrush, null, displayRect);
                displayRect = SMRect.ComputeMarginRect(displayRect, new SMThickness(1));
                displayRect.Height = 14;

                // One glyph instance, right-aligned and vertically centered, serves both rows.
                var propertySelectorGlyph = new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), "Resources/Property_Node_Spec 2_Norgie_9Grid.xml") };
                propertySelectorGlyph.HorizontalAlignment = HorizontalAlignment.Right;
                propertySelectorGlyph.VerticalAlignment = VerticalAlignment.Center;
                propertySelectorGlyph.Margin = new Thickness(5, 0, 4, 0);

                // Paint Filter Button
                if (ViewModel.ShowFilterConfiguration)
                {
                    // Paint, Border, and Glyph
                    drawingContext.DrawRectangle(PlatformBrushes.White, null, displayRect);
                    // The label comes from FilterMenuItems.First(), which throws on an empty list,
                    // so showing the filter row needs at least one menu item.
                    propertySelectorGlyph.Render(this, drawingContext, displayRect);

                    // Text
                    DrawText(drawingContext,
                        ViewModel.FilterMenuItems.First().Text,
                        SMRect.ComputeMarginRect(displayRect, new Thickness(14, 0, 15, 0)),
                        new FontFamily(StockDiagramGeometries.DiagramFontFamilyName),
                        TextAlignment.Left,
                        PlatformBrushes.Text,
                        FontWeights.Normal);

                    // Steps to the next row slot, so the sub-item row sits below the filter row,
                    // or takes the first slot when it is shown alone.
                    displayRect.Y += 15;
                }

                if (ViewModel.ShowSubItemConfiguration)
                {
                    // Paint, Border, Glyphs
                    drawingContext.DrawRectangle(PlatformBrushes.White, null, displayRect);

                    // Large Data Content Handle
                    if (ViewModel.HasSubItemTerminal)
                    {
                        // Loaded only when the sub-item has a terminal; left-aligned with a 2-unit
                        // margin and tinted through MaskBrush with the sub-item's data type brush.
                        var dataTypeGlyph = new NineGridData { VectorSource = NineGridParsing.LoadVectorImage(typeof(NationalInstruments.Core.PlatformFrameworkResourceKey), "Resources/Diagram/Property_Node_Spec 2_LargeDataArrow_9Grid.xml") };
                        dataTypeGlyph.HorizontalAlignment = HorizontalAlignment.Left;
                        dataTypeGlyph.VerticalAlignment = VerticalAlignment.Center;
                        dataTypeGlyph.Margin = new Thickness(2, 0, 0, 0);
                        dataTypeGlyph.MaskBrush = ViewModel.SubItemDataTypeBrush;
                        dataTypeGlyph.Render(this, drawingContext, displayRect);
                    }

                    // Shares the row with the left-aligned data type glyph, at the opposite edge.
                    propertySelectorGlyph.Render(this, drawingContext, displayRect);

                    // Text
                    string subItemConfigurationName = ViewModel.SelectedActivePropertyMode != null
                        ? ViewModel.SelectedActivePropertyMode.SelectionBoxText
                        : String.Empty;
                    // With no selected mode the label is empty, but the row is still painted.
                    DrawText(drawingContext,
                        subItemConfigurationName,
                        SMRect.ComputeMarginRect(displayRect, new Thickness(14, 0, 15, 0)),
                        new FontFamily(StockDiagramGeometries.DiagramFontFamilyName),
                        TextAlignment.Left,
                        PlatformBrushes.Text,
                        FontWeights.Normal);
                }
            }
        }
    }
}
