using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides APIs for VisualElements and RenderDataCollection.
    /// </summary>
    public static class RenderHelpers
    {
        /// <summary>
        /// Identifies the <see cref="ColorResolverProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorResolverProperty =
            DependencyProperty.RegisterAttached(
                "ColorResolver",
                typeof(IColorResolver),
                typeof(RenderHelpers),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Gets the ColorResolver for a given item; This is useful if you add items when the visuals are loaded, and need the color resolve to be set.
        /// </summary>
        /// <param name="obj">The object to get the ColorResolver from.</param>
        /// <returns>An IColorResolver object, or null if the object is empty.</returns>
        public static IColorResolver GetColorResolver(PlatformVisual obj)
        {
            // An empty visual has no value store, so null is returned instead of reading the
            // property.
            if (obj.IsEmpty)
            {
                return null;
            }

            // The property inherits down the visual tree, so a value set on a parent is found on
            // its children.
            return (IColorResolver)obj.GetValue((PlatformDependencyProperty)ColorResolverProperty);
        }

        /// <summary>
        /// Sets the ColorResolver for a given item; This is useful if you add items when the visuals are loaded, and need the color resolve to be set.
        /// </summary>
        /// <param name="obj">The object to set the ColorResolver on.</param>
        /// <param name="value">An IColorResolver object.</param>
        public static void SetColorResolver(PlatformVisual obj, IColorResolver value)
        {
            obj.SetValue((PlatformDependencyProperty)ColorResolverProperty, value);
        }

        /// <summary>
        /// Tries to change templates on the control if it's content doesn't fit.
        /// </summary>
        /// <param name="visual">The control for which to change templates if necessary.</param>
        public static void TrySwapTemplatesIfNecessary(Control visual)
        {
            var templateManager = InteractiveTemplateBehavior.GetInteractiveTemplateManager(visual);
            // Controls without a template manager are skipped.
            templateManager?.TrySwapTemplate();
        }

        /// <summary>
        /// Determines if the text in a formatted text element is clipped
        /// </summary>
        /// <param name="formattedText">The element to determine clipped text</param>
        /// <param name="maximumWidth">The maximum width available</param>
        /// <param name="maximumHeight">The maximum height available</param>
        /// <remarks>
        /// See remarks on why we use pixel measures for determining horizontal clip
        /// http://msdn.microsoft.com/en-us/library/system.windows.uielement.arrangecore.aspx
        /// </remarks>
        public static TextIsClipped IsTextClipped(this FormattedText formattedText, double maximumWidth, double maximumHeight)
        {
            var xIsClipped = TextIsClipped.None;

            // MinWidth is the widest unbreakable run, so a single long word that cannot wrap
            // counts as clipped even when Width fits.
            if (formattedText.MinWidth > maximumWidth || formattedText.Width > maximumWidth)
            {
                xIsClipped = TextIsClipped.Horizontal;
            }

            if (formattedText.Height > maximumHeight)
            {
                // Horizontal and vertical combine to Both; a vertical-only overflow gives
                // Vertical.
                xIsClipped = xIsClipped == TextIsClipped.Horizontal
                    ? TextIsClipped.Both
                    : TextIsClipped.Vertical;
            }
            
            return xIsClipped;
        }

        /// <summary>
        /// Determines if text clipping means the user interface should try to switch templates
        /// </summary>
        /// <param name="clipped">The result of a calculation determining if text is clipped or not</param>
        /// <param name="horizontal">The horizontal scroll bar visibility</param>
        /// <param name="vertical">The vertical scroll bar visibility</param>
        public static bool ShouldTrySwitchTemplate(TextIsClipped clipped, ScrollBarVisibility horizontal, ScrollBarVisibility vertical)
        {
            if (horizontal == ScrollBarVisibility.Visible || vertical == ScrollBarVisibility.Visible)
            {
                // If the user specifically requests a scroll bar,
                // we don't want to switch templates -- the text
                // box will resize with the user's specification.
                // Since we're not going to resize the control
                // (as would happen with a content template switch),
                // we don't want the effect of a template switch.
                return false;
            }

            if (clipped == TextIsClipped.None)
            {
                // If we don't need to resize for content, there's
                // nothing to do.
                return false;
            }

            // Don't switch templates if the scroll bars are set to auto,
            // but don't match up with the clipping at play -- this
            // indicates a desire to keep the text box size constant
            // while not using it for displaying information.
            // Otherwise, execute the template switch logic.
            var xHasMisalignedHorizontalIntention = clipped.HasFlag(TextIsClipped.Horizontal) &&
                                                    horizontal == ScrollBarVisibility.Auto;
            // Switching happens only when a clipped axis has its scroll bar on Auto; Hidden or
            // Disabled on that axis means no switch.
            var xHasMisalignedVerticalIntention = clipped.HasFlag(TextIsClipped.Vertical) &&
                                                  vertical == ScrollBarVisibility.Auto;
            
            return xHasMisalignedHorizontalIntention || xHasMisalignedVerticalIntention;
        }

        /// <summary>
        /// Check a TextBlock's size and content to decide if the text is trimmed to fit the TextBlock.
        /// </summary>
        /// <param name="textBlock">This TextBlock content will be checked from the size and content perspective.</param>
        /// <param name="availableHeight">The height available for the textBlock to render within.</param>
        /// <returns>True, if the text in this TextBlock is trimmed.</returns>
        public static bool CalculateIsTextTrimmed(TextBlock textBlock, double availableHeight)
        {
            Typeface typeface = new Typeface(
                textBlock.FontFamily,
                textBlock.FontStyle,
                textBlock.FontWeight,
                textBlock.FontStretch);

            // Trimming is turned off so the measured size is that of the full text, not the
            // shortened text the TextBlock shows.
            FormattedText formattedText = new FormattedText(
                textBlock.Text,
                System.Globalization.CultureInfo.CurrentUICulture,
                textBlock.FlowDirection,
                typeface,
                textBlock.FontSize,
                textBlock.Foreground,
                null,
                TextOptions.GetTextFormattingMode(textBlock))
            {
                MaxTextWidth = textBlock.ActualWidth,
                Trimming = TextTrimming.None
            };

            // Rule 1. Text is always trimmed it's height is appearing out of the TextBlock's actual size.
            bool widthHeightCheck = formattedText.Height > textBlock.ActualHeight || formattedText.Height > availableHeight;

            // Rule 2. Text is always trimmed if TextWrapping is NoWrap and the text line is too long.
            bool onlytWrappingHorizontalLineCheck = (textBlock.TextWrapping == TextWrapping.NoWrap) && (formattedText.MinWidth > formattedText.MaxTextWidth);

            // Either overflowing the height or a too-long unwrapped line counts as trimmed.
            return widthHeightCheck || onlytWrappingHorizontalLineCheck;
        }
    }
}
