using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Core
{

    /// <summary>
    /// Provides WPF specific text rendering
    /// </summary>
    public static class TextRenderer

    {
        /// <summary>
        /// A value of 0 is treated elsewhere as "no width constraint"; the horizontal offset for
        /// right alignment checks MaxTextWidth against zero in the same sense.
        /// </summary>
        private const double MaxTextWidthValue = 0d;

        /// <summary>
        /// Unlike CreateFormattedText, this uses the text properties from data, not the control
        /// </summary>
        public static FormattedText CreateFormattedText(TextData data, Control control)
        {
            // A null Text is formatted as empty, so the FormattedText constructor always receives
            // a string.
            var text = data.Text ?? string.Empty;

            /* From https://msdn.microsoft.com/en-us/library/ms612438(v=vs.85).aspx

             FormattedText does not consider a terminating newline ('\n') or terminating carriage return plus newline ('\r\n') 
             as generating a new line or paragraph.Therefore it does not generate a newline or paragraph if the text ends in a terminating newline ('\n') or terminating carriage return plus newline ('\r\n').
            the size (DesiredSize) will not include an increment for this last line. For example, consider measuring or rendering text ended with a newline terminator: "abc\r\n" 
            (9 characters consisting of the text "abc" followed by 3 control \r\n).
            Because the terminating \r\n does not generate a new line or additional height, the measurement for "abc\r\n" is the same as the measurement for "abc".*/
            if (text.EndsWith(Environment.NewLine, StringComparison.Ordinal) || text.EndsWith("\n", StringComparison.Ordinal))
            {
                // FormattedText ignores a trailing newline when measuring, so a second one is
                // added to make the last empty line count toward Height. For example, "abc\n"
                // becomes "abc\n\n" and measures two lines tall instead of one.
                text += "\n";
            }

            FontFamily fontFamily;
            FontStyle fontStyle;
            FontWeight fontWeight;
            double fontSize;
            FontStretch fontStretch;
            // Fonts come from the control when one is given, otherwise from the SMFont defaults;
            // any values set on data then override either source.
            if (control != null)
            {
                fontFamily = TextElement.GetFontFamily(control);
                fontStyle = TextElement.GetFontStyle(control);
                fontWeight = TextElement.GetFontWeight(control);
                fontSize = TextElement.GetFontSize(control);
                fontStretch = TextElement.GetFontStretch(control);
            }
            else
            {
                fontFamily = new FontFamily(SMFont.WpfDefaultFontFamily);
                fontStyle = FontStyles.Normal;
                fontWeight = FontWeights.Normal;
                fontSize = SMFont.WpfDefaultFontSize;
                fontStretch = FontStretches.Normal;
            }

            if (data.FontFamily != null)
            {
                fontFamily = new FontFamily(data.FontFamily);
            }

            // A single data FontStyle sets both the WPF style and the weight, so a control's
            // weight is replaced whenever data.FontStyle is set.
            if (data.FontStyle != null)
            {
                fontStyle = data.FontStyle.Value.AsWpfFontStyle();
                fontWeight = data.FontStyle.Value.AsWpfFontWeight();
            }

            // A FontSize of 0 is treated like an unset size and keeps the inherited value, since
            // an em size of 0 could not be used.
            if (data.FontSize.HasValue && data.FontSize != 0)
            {
                fontSize = data.FontSize.Value;
            }

            //create the formatted text
            var typeface = new Typeface(fontFamily, fontStyle, fontWeight, fontStretch);

            FormattedText formattedText;
            if (control != null)
            {
                formattedText = new FormattedText(
                    textToFormat: text,
                    culture: CultureInfo.CurrentUICulture,
                    flowDirection: FlowDirection.LeftToRight,
                    typeface: typeface,
                    emSize: fontSize,
                    foreground: (Brush)data.Brush?.AsBrush.GetCurrentValueAsFrozen(),
                    numberSubstitution: null,
                    textFormattingMode: TextOptions.GetTextFormattingMode(control))
                    ;

                // Decorations are only read from a control; without one the text is drawn
                // undecorated.
                var textDecorations = (TextDecorationCollection)control.GetValue(TextBox.TextDecorationsProperty);
                formattedText.SetTextDecorations(textDecorations);
            }
            else
            {
                formattedText = new FormattedText(
                          textToFormat: text,
                          culture: CultureInfo.CurrentUICulture,
                          flowDirection: FlowDirection.LeftToRight,
                          typeface: typeface,
                          emSize: fontSize,
                          foreground: (Brush)data.Brush?.AsBrush.GetCurrentValueAsFrozen(),
                          numberSubstitution: null,
                          textFormattingMode: TextFormattingMode.Ideal);
            }
            // Defaults to CharacterEllipsis, so text that overflows shows an ellipsis unless the
            // data asks otherwise.
            formattedText.Trimming = data.TextTrimming ?? TextTrimming.CharacterEllipsis;

            // The constraints are set before TextAlignment, which is applied within the
            // MaxTextWidth set here.
            UpdateWidthAndHeight(formattedText, data.Width, data.Height);
            formattedText.TextAlignment = data.TextAlignment ?? TextAlignment.Left;
            return formattedText;
        }

        /// <summary>
        /// NaN means "unconstrained" for both dimensions. A height of 0 is also skipped, because
        /// MaxTextHeight must stay positive. Both limits are rounded up to whole pixels, so 10.2
        /// becomes 11.
        /// </summary>
        internal static void UpdateWidthAndHeight(FormattedText formattedText, double width, double height)
        {
            if (!PlatformSupport.IsNaN(width))
            {
                formattedText.MaxTextWidth = Math.Ceiling(width);
            }

            if (!PlatformSupport.IsNaN(height) && height != 0)
            {
                formattedText.MaxTextHeight = Math.Ceiling(height);
            }
        }

        /// <summary>
        /// Does the rendering aspect of the FormattedTextRenderer
        /// </summary>
        public static void RenderCore(DrawingContext drawingContext, TextData data)
        {
            drawingContext.DrawText(data.FormattedText, new Point(0, 0));
        }

        /// <summary>
        /// Render text with prepared FormattedText object.
        /// </summary>
        /// <param name="formattedText">FormattedText that to be rendered.</param>
        /// <param name="wrapping">TextWrapping of the text that to be rendered.</param>
        /// <param name="verticalAlignment">Vertical Alignment of the text that to be rendered.</param>
        /// <param name="containingSize">The final size of the constraining area.</param>
        /// <param name="padding">The padding of the containing element(typically itemsControl).</param>
        /// <param name="drawingContext">DrawingContext to be drawn to.</param>
        /// <param name="usingClipGeometry">Whether we are using  clip geometry.</param>
        /// <returns>Returns ture after rendering if clipping is occured; otherwise returns false.</returns>
        public static bool RenderFormattedText(
            FormattedText formattedText,
            TextWrapping wrapping,
            VerticalAlignment verticalAlignment,
            Size containingSize,
            Thickness padding,
            DrawingContext drawingContext,
            bool usingClipGeometry = false)
        {
            // Nothing is drawn for empty text and no clipping is reported.
            if (string.IsNullOrEmpty(formattedText.Text))
            {
                return false;
            }

            var originPoint = CalculateOriginPointForRenderingFormattedText(
                formattedText, containingSize, padding, wrapping, verticalAlignment, usingClipGeometry);

            // Untrimmed text is clipped to the area and its clipping is reported. Trimmed text
            // always returns false, because trimming rather than clipping handles the overflow.
            if (formattedText.Trimming == TextTrimming.None)
            {
                return RenderNoneTrimmingFormattedText(
                    formattedText,
                    originPoint,
                    containingSize,
                    padding,
                    wrapping,
                    drawingContext);
            }
            else
            {
                // Only '\n' is counted, so "a\r\nb" is also multi-line. A single line with no
                // wrapping takes the cheaper trimming path.
                bool singleLine = formattedText.Text.Split('\n').Length == 1;
                if (wrapping == TextWrapping.NoWrap && singleLine)
                {
                    RenderTrimmingNoWrapSingleLineFormattedText(
                        formattedText,
                        originPoint,
                        drawingContext);
                }
                else
                {
                    RenderTrimmingFormattedTextWhichIsWrapOrMultiLineNoWrap(
                        formattedText,
                        originPoint,
                        containingSize,
                        padding,
                        drawingContext);
                }

                return false;
            }
        }

        private static Point CalculateOriginPointForRenderingFormattedText(
            FormattedText formattedText,
            Size containingSize,
            Thickness padding,
            TextWrapping wrapping,
            VerticalAlignment verticalAlignment,
            bool usingClipGeometry)
        {
            // The X coordinate stays at padding.Left unless clip geometry is in use; only then
            // does alignment move the origin horizontally.
            var originPoint = new Point(padding.Left, padding.Top);
            //Y
            originPoint.Y = CalculateVerticalOffsetOfOriginPoint(formattedText, containingSize, padding, verticalAlignment);

            //in wpf, need the separate value of whether we are using clipGeometry.
            if (usingClipGeometry)
            {
                originPoint.X = CalculateHorizontalOffsetOfOriginPoint(formattedText, containingSize, padding, wrapping);
            }

            return originPoint;
        }

        private static double CalculateVerticalOffsetOfOriginPoint(
            FormattedText formattedText,
            Size containingSize,
            Thickness padding,
            VerticalAlignment verticalAlignment)
        {
            double verticalOffsetOfOriginPoint;
            switch (verticalAlignment)
            {
                case VerticalAlignment.Center:
                    // Clamped at 0 so text taller than the area starts at the top rather than
                    // above it. Padding is ignored here. For example, height 100 and text 30 gives
                    // an offset of 35.
                    verticalOffsetOfOriginPoint = Math.Max(
                        0,
                        (containingSize.Height - formattedText.Height) / 2);
                    break;
                case VerticalAlignment.Bottom:
                    // This is not clamped, so text taller than the area gets a negative offset and
                    // overflows at the top.
                    verticalOffsetOfOriginPoint = containingSize.Height - padding.Bottom - formattedText.Height;
                    break;
                default:
                    verticalOffsetOfOriginPoint = padding.Top;
                    break;
            }

            return verticalOffsetOfOriginPoint;
        }

        /// <summary>
        /// Calculate horizontal offset of origin point when using formattedText.
        /// </summary>
        private static double CalculateHorizontalOffsetOfOriginPoint(
            FormattedText formattedText,
            Size containingSize,
            Thickness padding,
            TextWrapping wrapping)
        {
            double horizontalOffsetOfOriginPoint;
            var maxTextWidth = formattedText.MaxTextWidth;

            switch (formattedText.TextAlignment)
            {
                case TextAlignment.Right:
                    // With no MaxTextWidth the origin is the right edge, and the text's own
                    // alignment lays it out to the left of that point. The result is never less
                    // than text width plus right padding, so the text cannot start left of 0.
                    horizontalOffsetOfOriginPoint = Math.Abs(maxTextWidth) < double.Epsilon /* = 0d */?
                        Math.Max(containingSize.Width - padding.Right, formattedText.Width + padding.Right) :
                        padding.Left;
                    break;
                case TextAlignment.Center:
                    horizontalOffsetOfOriginPoint = CalculateHorizontalOffsetIfTextAlignmentIsCenter(formattedText, containingSize, padding, wrapping);
                    break;
                default:
                    horizontalOffsetOfOriginPoint = padding.Left;
                    break;
            }

            return horizontalOffsetOfOriginPoint;
        }

        private static double CalculateHorizontalOffsetIfTextAlignmentIsCenter(
            FormattedText formattedText,
            Size containingSize,
            Thickness padding,
            TextWrapping wrapping)
        {
            double paragraphWidthFixMargin;
            if (wrapping == TextWrapping.NoWrap)
            {
                // Without wrapping the centre is taken over the wider of the area and the text.
                paragraphWidthFixMargin = Math.Max(containingSize.Width, formattedText.Width);
            }
            else
            {
                // With wrapping the area is used only when the wrap width plus padding fits inside
                // it; otherwise the margin is 0 and the origin falls to padding.Left.
                if (formattedText.MaxTextWidth + padding.Left + padding.Right < containingSize.Width)
                {
                    paragraphWidthFixMargin = containingSize.Width;
                }
                else
                {
                    paragraphWidthFixMargin = 0;
                }
            }

            double horizontalOffsetIfTextAlignmentIsCenter;
            if (containingSize.Width > formattedText.Width)
            {
                // Centring within the padded interior. For example, width 200 with padding 10/10
                // gives 10 + (200 - 20) / 2 = 100.
                horizontalOffsetIfTextAlignmentIsCenter = padding.Left + Math.Max(paragraphWidthFixMargin - padding.Left - padding.Right, 0) / 2d;
            }
            else
            {
                horizontalOffsetIfTextAlignmentIsCenter = padding.Left + paragraphWidthFixMargin / 2d;
            }

            return horizontalOffsetIfTextAlignmentIsCenter;
        }

        private static bool RenderNoneTrimmingFormattedText(
            FormattedText formattedText,
            Point origin,
            Size containingSize,
            Thickness padding,
            TextWrapping wrapping,
            DrawingContext drawingContext)
        {
            bool clipping;
            // This holds either the saved MaxTextWidth or the saved MaxTextHeight, depending on
            // wrapping, and the finally block restores the same one.
            double originalMaxTextWidth = 0;

            try
            {
                //The Width/Height properties are calculated when setting the MaxTextWidth/MaxTextHeight properties.  
                //Setting the MaxTextWidth/MaxTextHeight properties to 0 avoids re - calculation and improves performance.
                if (wrapping == TextWrapping.NoWrap)
                {
                    originalMaxTextWidth = formattedText.MaxTextWidth;
                    formattedText.MaxTextWidth = 0;
                }
                else
                {
                    originalMaxTextWidth = formattedText.MaxTextHeight;
                    // Removing the height limit lets Height report the full wrapped text, so the
                    // clipping test can see the overflow.
                    formattedText.MaxTextHeight = double.PositiveInfinity;
                }

                clipping = IsTextClippedWithinConstrainedArea(formattedText, containingSize, padding);

                try
                {
                    if (clipping)
                    {
                        // The clip is at least 1x1 so that an empty area still yields a valid
                        // geometry.
                        drawingContext.PushClip(new RectangleGeometry(new Rect(0, 0, Math.Max(1, containingSize.Width), Math.Max(1, containingSize.Height))));
                    }

                    drawingContext.DrawText(formattedText, origin);
                }
                finally
                {
                    // Pop is only called when PushClip ran, which keeps the drawing context stack
                    // balanced.
                    if (clipping)
                    {
                        drawingContext.Pop();
                    }
                }
            }
            finally
            {
                if (wrapping == TextWrapping.NoWrap)
                {
                    formattedText.MaxTextWidth = originalMaxTextWidth;
                }
                else
                {
                    formattedText.MaxTextHeight = originalMaxTextWidth;
                }
            }

            return clipping;
        }

        private static void RenderTrimmingNoWrapSingleLineFormattedText(
            FormattedText formattedText,
            Point origin,
            DrawingContext drawingContext)
        {
            var originalMaxTextWidth = formattedText.MaxTextWidth;
            // Dropping the width limit while reading Height measures the single untrimmed line.
            formattedText.MaxTextWidth = 0;
            var originalMaxTextHeight = formattedText.MaxTextHeight;
            var height = formattedText.Height;

            //MaxTextHeight can not be set to 0, because MaxTextHeight must be an integral number.
            if (height.IsGreater(0, 1e-10))
            {
                formattedText.MaxTextHeight = height;
            }

            // The width limit is restored before drawing so the trimming has a width to trim
            // against.
            formattedText.MaxTextWidth = originalMaxTextWidth;
            drawingContext.DrawText(formattedText, origin);

            //revert for performance
            if (height.IsGreater(0, 1e-10))
            {
                formattedText.MaxTextHeight = originalMaxTextHeight;
            }
        }

        private static void RenderTrimmingFormattedTextWhichIsWrapOrMultiLineNoWrap(
            FormattedText formattedText,
            Point origin,
            Size containingSize,
            Thickness padding,
            DrawingContext drawingContext)
        {
            //store the original value
            var originalTrimming = formattedText.Trimming;

            try
            {
                // Trimming is switched off for the clipping test so the measurement reflects the
                // full text. The original trimming is reapplied only when the text overflows.
                formattedText.Trimming = TextTrimming.None;

                // As long as the text being rendered is clipped in the given area(either vertically or horizontally),
                // the Trimming property should be applied on the formattedText.
                if (IsTextClippedWithinConstrainedArea(formattedText, containingSize, padding))
                {
                    formattedText.Trimming = originalTrimming;
                }

                drawingContext.DrawText(formattedText, origin);
            }
            finally
            {
                //revert for performance
                formattedText.Trimming = originalTrimming;
            }
        }

        private static bool IsTextClippedWithinConstrainedArea(
            FormattedText formattedText,
            Size containingSize,
            Thickness padding)
        {
            // A tolerance of 1e-10 keeps floating-point noise from being counted as overflow.
            var verticalClipping = formattedText.Height.IsGreater(containingSize.Height - (padding.Top + padding.Bottom), 1e-10);

            //text will always starts with left padding, so only consider right padding.
            var horizontalClipping = formattedText.Width.IsGreater(containingSize.Width - (padding.Left + padding.Right), 1e-10);

            return verticalClipping || horizontalClipping;
        }

        public static bool IsOverflowing(this FormattedText formattedText, double maximumWidth, double maximumHeight)
        {
            // MinWidth covers the widest word that cannot be broken, which can overflow even when
            // Width fits.
            if (formattedText.MinWidth > maximumWidth)
            {
                return true;
            }

            if (formattedText.Width > maximumWidth)
            {
                return true;
            }

            if (formattedText.Height > maximumHeight)
            {
                return true;
            }

            return false;
        }
    }
}
