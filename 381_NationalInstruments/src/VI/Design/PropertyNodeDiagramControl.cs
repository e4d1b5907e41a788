/*
 * Draws the header of a property or invoke node's list view, including optional filter and
 * sub-item configuration rows. HeaderContentRect gives 15 px back per enabled row; RenderHeader
 * draws the content there and then paints the rows in a strip at the bottom of the header.
 * Placeholder nodes get a glyph on each side of the header image, and MeasureHeaderWidth reserves
 * the same room. The sizing rules depend on each other: 15 px per row, glyph width plus a 5 px gap
 * per side, and image height of the header height minus 4.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Linq;
using System.Windows;
using NationalInstruments.Resources;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Control that displays command lines at runtime only for property and invoke node
    /// </summary>
    public class PropertyNodeDiagramControl : NodeListViewControl
    {
        /// <summary>
        /// Gets the view model of the associated control.
        /// </summary>
        public BasePropertyNodeViewModel ViewModel => base.ViewModel as BasePropertyNodeViewModel;

        /// <inheritdoc/>
        protected override Rect HeaderContentRect
        {
            get
            {
                // The rect is inset 17 px on the left and 34 px in total; for example, ActualWidth
                // 100 gives x 17 and width 66, and ActualWidth 20 gives width 0. With a header
                // height of 40 and both rows shown, the content height drops to 10.
                Rect headerContentRect = new Rect(17, 0, Math.Max(ActualWidth - 34, 0), ViewModel.ListViewHeaderHeight);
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
        /// Each access builds a new NineGridData and loads the vector image again, so one
        /// placeholder render loads it three times.
        /// </summary>
        private NineGridData PlaceholderGlyph => new NineGridData
        {
            VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), @"Resources/Property_Node_Spec 2_Monarch_9Grid.xml")
        };

        /// <summary>
        /// Measures width of header.
        /// </summary>
        /// <returns>The width.</returns>
        protected override double MeasureHeaderWidth()
        {
            double headerWidth = base.MeasureHeaderWidth();
            if (ViewModel.IsPlaceholder)
            {
                // The glyph is scaled to the header height minus 4 with unbounded width, and two
                // glyphs each need a 5 px gap; a glyph scaled to 8 px wide adds 26.
                var size = SizeToConstraintMaintainAspectRatio(PlaceholderGlyph.ImageSize, new Size(double.PositiveInfinity, HeaderContentRect.Height - 4));
                headerWidth += (size.Width + 5) * 2;
            }
            return headerWidth;
        }

        /// <summary>
        /// Renders the header.
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        /// <param name="contentRect">content rectangle</param>
        protected override void RenderHeaderContent(DrawingContext drawingContext, Rect contentRect)
        {
            // With no image nothing is drawn, not even the placeholder glyphs.
            if (ImageSource == null)
            {
                return;
            }

            var size = SizeToConstraintMaintainAspectRatio(new Size(ImageSource.Width, ImageSource.Height), new Size(double.PositiveInfinity, contentRect.Height - 4));
            // When the image itself does not fit, the base header content is skipped as well.
            if (contentRect.Width < size.Width)
            {
                // Skip rendering if there is no room
                return;
            }
            else if (ViewModel.IsPlaceholder)
            {
                // Start with the size of the glyphs
                var glyphSize = SizeToConstraintMaintainAspectRatio(PlaceholderGlyph.ImageSize, new Size(double.PositiveInfinity, contentRect.Height - 4));

                // Check for available room to render the glphs
                if (contentRect.Width >= (glyphSize.Width + 5) * 2 + size.Width)
                {
                    // This centers the glyph vertically; for example, a height of 20 and a glyph
                    // height of 16 give an offset of 2.
                    var verticalOffset = (contentRect.Height - glyphSize.Height) / 2;

                    PlaceholderGlyph.Render(this, drawingContext, new SMRect(new SMPoint(contentRect.Left, contentRect.Top + verticalOffset), glyphSize));
                    PlaceholderGlyph.Render(this, drawingContext, new SMRect(new SMPoint(contentRect.Right - glyphSize.Width, contentRect.Top + verticalOffset), glyphSize));

                    // The rect shrinks so that the base draws the image between the two glyphs.
                    contentRect = contentRect.ComputeMarginRect(new Thickness(glyphSize.Width + 5, 0, glyphSize.Width + 5, 0));
                }
                else
                {
                    // Without room for the glyphs, equal margins leave exactly the image width,
                    // which centers it; a width of 50 and an image of 30 give margins of 10.
                    contentRect = contentRect.ComputeMarginRect(new Thickness((contentRect.Width - size.Width) / 2, 0, (contentRect.Width - size.Width) / 2, 0));
                }
            }

            base.RenderHeaderContent(drawingContext, contentRect);
        }

        /// <summary>
        /// Renders the header.
        /// </summary>
        /// <param name="drawingContext">The drawing context</param>
        protected override void RenderHeader(DrawingContext drawingContext)
        {
            // The content is drawn first, so the configuration strip painted below overlays the
            // bottom of the header.
            RenderHeaderContent(drawingContext, HeaderContentRect);

            // Render the configuration views
            if (ViewModel.ShowFilterConfiguration || ViewModel.ShowSubItemConfiguration)
            {
                // The strip is 1 px plus 15 per row, so both rows give 31. After the 1 px inset,
                // 14 px rows stepped by 15 leave the divider brush showing as a border and as a 1
                // px line between the rows.
                double segmentHeight = 1;
                segmentHeight += ViewModel.ShowFilterConfiguration ? 15 : 0;
                segmentHeight += ViewModel.ShowSubItemConfiguration ? 15 : 0;

                // One pixel border
                Rect segmentControlRect = new Rect(2, ViewModel.HeaderHeight - segmentHeight, ActualWidth - 4, segmentHeight);
                drawingContext.DrawRectangle(DividerBrush, null, segmentControlRect);

                // Leave a white margin so the glphs line up nicely.
                segmentControlRect = segmentControlRect.ComputeMarginRect(new SMThickness(1));

                // Filter and sub-items controls are single line sub-views 
                segmentControlRect.Height = 14;
                // The right-aligned triangle is shared by both rows.
                NineGridData disclosureTriangle = new NineGridData
                {
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Center,
                    VectorSource = NineGridParsing.LoadVectorImage(typeof(VIResourceKey), @"Resources/Property_Node_Spec 2_Norgie_9Grid.xml"),
                    Margin = new Thickness(5, 0, 4, 0)
                };

                if (ViewModel.ShowFilterConfiguration)
                {
                    // Draw a white background
                    drawingContext.DrawRectangle(PlatformBrushes.White, null, segmentControlRect);

                    // Draw the disclosure triangle on the right
                    disclosureTriangle.Render(this, drawingContext, segmentControlRect);

                    // The filter row shows the first FilterMenuItems entry, so that list must not
                    // be empty. The 14 and 15 px margins keep the text clear of the arrow and the
                    // triangle.
                    DrawText(drawingContext, ViewModel.FilterMenuItems.First().Text, segmentControlRect.ComputeMarginRect(new SMThickness(14, 0, 15, 0)), new FontFamily(LocalizedResources.DiagramFontFamily), TextAlignment.Left, PlatformBrushes.Text, FontWeights.Normal);
                    segmentControlRect.Y += 15;
                }

                if (ViewModel.ShowSubItemConfiguration)
                {
                    // Draw a white background
                    drawingContext.DrawRectangle(PlatformBrushes.White, null, segmentControlRect);

                    // The data arrow appears only when a sub-item terminal exists, tinted by
                    // MaskBrush with the sub-item data type brush.
                    if (ViewModel.HasSubItemTerminal)
                    {
                        NineGridData arrowGlyph = new NineGridData
                        {
                            HorizontalAlignment = HorizontalAlignment.Left,
                            VerticalAlignment = VerticalAlignment.Center,
                            VectorSource = NineGridParsing.LoadVectorImage(typeof(PlatformFrameworkResourceKey), @"Resources/Diagram/Property_Node_Spec 2_LargeDataArrow_9Grid.xml"),
                            Margin = new Thickness(2, 0, 0, 0)
                        };
                        arrowGlyph.MaskBrush = ViewModel.SubItemDataTypeBrush;
                        arrowGlyph.Render(this, drawingContext, segmentControlRect);
                    }

                    disclosureTriangle.Render(this, drawingContext, segmentControlRect);

                    // When no mode is selected, the row draws empty text but still shows its
                    // background and triangle.
                    string text = (ViewModel.SelectedActivePropertyMode != null) ? ViewModel.SelectedActivePropertyMode.SelectionBoxText : string.Empty;
                    DrawText(drawingContext, text, segmentControlRect.ComputeMarginRect(new SMThickness(14, 0, 15, 0)), new FontFamily(LocalizedResources.DiagramFontFamily), TextAlignment.Left, PlatformBrushes.Text, FontWeights.Normal);
                }
            }
        }
    }
}
