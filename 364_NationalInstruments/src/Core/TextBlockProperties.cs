using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A static class to provide additional properties to a <see cref="TextBlock"/>.
    /// </summary>
    public static class TextBlockProperties
    {
        /// <summary>The dependency property key for the attached, read-only <see cref="IsTextClipped"/> property.</summary>
        public static readonly DependencyPropertyKey IsTextClippedKey = DependencyProperty.RegisterAttachedReadOnly(
            "IsTextClipped",
            typeof(bool),
            typeof(TextBlockProperties),
            new PropertyMetadata(false));

        /// <summary>The dependency property for the attached, read-only <see cref="IsTextClipped"/> property.</summary>
        public static readonly DependencyProperty IsTextClippedProperty = IsTextClippedKey.DependencyProperty;

        /// <summary>The dependency property key for the attached, read-only <see cref="LineCount"/> property.</summary>
        public static readonly DependencyPropertyKey LineCountKey = DependencyProperty.RegisterAttachedReadOnly(
            "LineCount",
            typeof(int),
            typeof(TextBlockProperties),
            new PropertyMetadata(0));

        /// <summary>The dependency property for the attached, read-only <see cref="LineCount"/> property.</summary>
        public static readonly DependencyProperty LineCountProperty = LineCountKey.DependencyProperty;

        /// <summary>
        /// Determines whether or not a given <see cref="TextBlock"/> is clipped.
        /// </summary>
        /// <param name="textBlock">The <see cref="TextBlock"/> to check.</param>
        /// <returns><c>true</c> if the <see cref="TextBlock"/> is clipped</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTextClipped(TextBlock textBlock)
        {
            // The value is read only; it is registered read-only, and only the key can set it.
            return (bool)textBlock.GetValue(IsTextClippedProperty);
        }

        /// <summary>
        /// Gets the attached <code>LineCount</code> property.
        /// </summary>
        /// <param name="textBlock">The <see cref="TextBlock"/> to get the value for.</param>
        /// <returns>The number of lines contained in the text block(searches for new line characters in text).</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static int GetLineCount(TextBlock textBlock)
        {
            return (int)textBlock.GetValue(LineCountProperty);
        }

        /// <summary>
        /// Determines whether the text is clipped or not.
        /// </summary>
        /// <param name="textBlock">The <see cref="TextBlock"/> for which we want to check for clipping.</param>
        /// <returns><see langword="true"/> if the <paramref name="textBlock"/> is clipped, <see langword="false"/> otherwise.</returns>
        public static bool IsTextClipped(TextBlock textBlock)
        {
            // A block with no trimming is always reported as not clipped, even when its text
            // overflows.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                return false;
            }

            if (textBlock.TextWrapping == TextWrapping.NoWrap)
            {
                var actualWidth = textBlock.ActualWidth;
                // The block is measured with unbounded width to get its natural text width. This
                // overwrites DesiredSize, so it should not be called in the middle of a layout
                // pass that depends on it.
                textBlock.Measure(new Size(double.MaxValue, textBlock.ActualHeight));
                // DesiredSize includes the margins, so they are subtracted before comparing
                // against ActualWidth, which does not include them.
                var actualDesiredWidth = textBlock.DesiredSize.Width - textBlock.Margin.Right - textBlock.Margin.Left;
                return actualDesiredWidth > actualWidth;
            }
            else
            {
                var actualHeight = textBlock.ActualHeight;
                // A wrapping block is measured at its current width with unbounded height, so
                // clipping is detected by the wrapped height.
                textBlock.Measure(new Size(textBlock.ActualWidth, double.MaxValue));
                var actualDesiredHeight = textBlock.DesiredSize.Height - textBlock.Margin.Top - textBlock.Margin.Bottom;
                return actualDesiredHeight > actualHeight;
            }
        }

        /// <summary>
        /// Gets the line count for the provided <see cref="TextBlock"/> using the provided text blocks <see cref="TextBlock.ActualWidth"/>.
        /// </summary>
        /// <param name="textBlock"><see cref="TextBlock"/> for which we need to get the number of lines.</param>
        /// <returns>The number of lines in <paramref name="textBlock"/> based on its <see cref="TextBlock.ActualWidth"/>.</returns>
        public static int GetNumberOfLines(TextBlock textBlock)
        {
            if (textBlock.TextWrapping == TextWrapping.NoWrap)
            {
                return 1;
            }

            // The measure uses the current ActualWidth, so the result is only meaningful after the
            // block has been laid out.
            textBlock.Measure(new Size(textBlock.ActualWidth, double.MaxValue));
            var actualContentHeight = textBlock.DesiredSize.Height - (textBlock.Margin.Top + textBlock.Margin.Bottom);

            var lineHeight = textBlock.LineHeight;
            if (double.IsNaN(lineHeight))
            {
                lineHeight = textBlock.FontSize * textBlock.FontFamily.LineSpacing;
            }

            // LineHeight is NaN unless it is set explicitly, and the font's line spacing is then used.
            // Where it is set, a content height of 45 with a line height of 20 rounds up to 3
            // lines.
            return (int)Math.Ceiling(actualContentHeight / lineHeight);
        }

        /// <summary>
        ///  Identifies the AutoToolTipIfClipped dependency property.
        /// </summary>
        public static readonly DependencyProperty AutoToolTipIfClippedProperty =
           DependencyProperty.RegisterAttached(
               "AutoToolTipIfClipped",
               typeof(bool),
               typeof(TextBlockProperties),
               new PropertyMetadata(false, OnAutoToolTipPropertyChanged));

        /// <summary>
        /// Gets the AutoToolTipIfClipped property. This dependency property
        /// indicated whether to use the automatic tooltip if text is clipped.
        /// </summary>
        /// <param name="obj">The <see cref="TextBlock"/> to get the value for.</param>
        /// <returns>The value true indicates that tooltip should be generated automatically if textcliiped.</returns>
        /// <remarks>
        /// Note that the value of the property will be overridden if explicit tooltip is going to be set on the textblock.
        /// </remarks>
        /// <include file='XmlDoc/TextBlockProperties.xml' path='TextBlockProperties/GetAutoToolTipIfClipped/*'/>
        public static bool GetAutoToolTipIfClipped(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoToolTipIfClippedProperty);
        }

        /// <summary>
        /// Sets the AutoToolTipIfClipped property.  This dependency property
        /// indicates whether to use the automatic tooltip if text is clipped.
        /// </summary>
        /// <param name="obj">The <see cref="TextBlock"/> to set the value for.</param>
        /// <param name="value">automatic tooltip property.</param>
        /// <include file='XmlDoc/TextBlockProperties.xml' path='TextBlockProperties/SetAutoToolTipIfClipped/*'/>
        public static void SetAutoToolTipIfClipped(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoToolTipIfClippedProperty, value);
        }

        private static void OnAutoToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The property may be attached to any DependencyObject, but only TextBlocks get the
            // behaviour.
            if (!(d is TextBlock textBlock))
            {
                return;
            }

            if (e.NewValue.Equals(true))
            {
                // The tooltip is computed at once and then kept current as the size changes.
                ComputeAutoToolTip(textBlock);
                textBlock.SizeChanged += TextBlock_SizeChanged;
                textBlock.ToolTipOpening += TextBlock_ToolTipOpening;
            }
            else
            {
                // Handlers are removed when the property is turned off, so toggling it does not
                // stack duplicate subscriptions.
                textBlock.SizeChanged -= TextBlock_SizeChanged;
                textBlock.ToolTipOpening -= TextBlock_ToolTipOpening;
            }
        }

        private static void TextBlock_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            TextBlock textBlock = (TextBlock)sender;
            // The cast expects the tooltip to be a string or null.
            string toolTip = (string)textBlock.ToolTip;
            if (textBlock.Text != toolTip)
            {
                // The tooltip is refreshed just before it opens, so a Text change made since the
                // last resize is shown.
                ComputeAutoToolTip(textBlock);
                e.Handled = textBlock.ToolTip == null;
            }
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoToolTip(sender as TextBlock);
        }

        private static void ComputeAutoToolTip(TextBlock textBlock)
        {
            if (IsTextClipped(textBlock))
            {
                textBlock.SetValue(ToolTipService.ToolTipProperty, textBlock.Text);
            }
            else
            {
                // The tooltip is cleared when the text fits, which also removes any tooltip that
                // was set explicitly.
                textBlock.SetValue(ToolTipService.ToolTipProperty, null);
            }
        }
    }
}
