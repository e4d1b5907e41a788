using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Globalization;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains logic for creating an auto-sizing behavior for WPF TextBox controls.
    /// </summary>
    /// <example>
    /// Example on how to construct a AutoResizeText object. Note that this object will handle updating the font size
    /// and in using the Detach() method one needs to clean up the object.
    /// 
    /// <code>
    /// var behavior = new AutoResizeTextBehavior(MyUI.TextBox);
    /// behavior.MaxFontSize = 130;
    /// //...do stuff...
    /// behavior.Detach();
    /// </code>
    /// </example>
    /// <threadsafety static="true" instance="false"/>
    public class AutoResizeTextBehavior
    {
        // ReSharper disable once InconsistentNaming
        private readonly TextBox _textbox;

        /// <summary>
        /// Delta needed by the image height for us to issue a resize.
        /// </summary>
        private const double ChangeDelta = (double)1;

        /// <summary>
        /// Defaults in device-independent units. The width and height deltas are subtracted from
        /// the box size to leave a margin, so the text does not overflow into a scrollbar.
        /// </summary>
        private double _maxfontsize = 40;
        private double _minfontsize = 12;
        private double _widthdelta = 15;
        private double _heightdelta = 5;

        /// <summary>
        /// Constructs an AutoResizeText object and attaches the sizing behavior to a TextBox
        /// </summary>
        /// <param name="targetTextBox">The textbox to attach the behavior to, cannot be null.</param>
        public AutoResizeTextBehavior(TextBox targetTextBox)
        {
            _textbox = targetTextBox;
            // These subscriptions hold this behavior alive for as long as the TextBox lives, until
            // Detach is called.
            targetTextBox.TextChanged += BeginTextChanged;
            targetTextBox.SizeChanged += BeginSizeChanged;
        }

        /// <summary>
        /// Need to remove event handlers from the TextBox.
        /// </summary>
        public void Detach()
        {
            _textbox.TextChanged -= BeginTextChanged;
            _textbox.SizeChanged -= BeginSizeChanged;
        }

        /// <summary>
        /// Gets the text size of the given textbox in which the text can fit its maximum bounded extents
        /// </summary>
        /// <param name="targetTextBox">The textbox in which we want to calculate the optimal text size for</param>
        /// <param name="minimumFontSize">Lowest font size we are allowed to use for the text height</param>
        /// <param name="maximumFontSize">Highest font size we are allowed to use for the text height</param>
        /// <returns>If the text is overflowing the bounded height at the lowest fontsize allower, the lowest font size is returned. If the text is small enough to fit the bounded height at the heighest allowable height, the highest is font size returned. The Optimal Fontsize is returned otherwise</returns>
        public static double GetPreferredFontSize(TextBox targetTextBox, double minimumFontSize, double maximumFontSize)
        {
            return GetPreferredFontSize(
                targetTextBox.Text,
                targetTextBox.ActualWidth,
                targetTextBox.ActualHeight,
                new Typeface(targetTextBox.FontFamily,
                             targetTextBox.FontStyle,
                             targetTextBox.FontWeight,
                             targetTextBox.FontStretch),
                targetTextBox.FontSize,
                minimumFontSize,
                maximumFontSize,
                TextOptions.GetTextFormattingMode(targetTextBox));
        }

        /// <summary>
        /// Gets the text size of the given set of text in which the text can fit its maximum bounded extents
        /// </summary>
        /// <param name="text">The text in which to determine the best size for the given maximum boundaries</param>
        /// <param name="maximumBoundWidth">The is the maximum boundary width requirement, the return text size will only return fonts that can fit a text width less than this value (all measurements are in device IndependentPixels)</param>
        /// <param name="maximumBoundHeight">The is the maximum boundary height requirement, the return text size will only return fonts that can fit a text height less than this value  (all measurements are in device IndependentPixels)</param>
        /// <param name="textTypeface">The typeface in which we temporarily create to measure the text sizes with</param>
        /// <param name="currentFontSize">The current fontsize in which to start guessing fontsizes from</param>
        /// <param name="minimumFontSize">Lowest font size we are allowed to use for the text height</param>
        /// <param name="maximumFontSize">Highest font size we are allowed to use for the text height</param>
        /// <param name="formattingMode">Determines if we want to enforce display or ideal font size sizing. (In display mode we round sizes to fit individual pixels in the final implemented rendering)</param>
        /// <returns>If the text is overflowing the bounded height at the lowest fontsize allower, the lowest font size is returned. If the text is small enough to fit the bounded height at the heighest allowable height, the highest is font size returned. The Optimal Fontsize is returned otherwise</returns>
        public static double GetPreferredFontSize(string text, double maximumBoundWidth, double maximumBoundHeight, Typeface textTypeface, double currentFontSize, double minimumFontSize, double maximumFontSize, TextFormattingMode formattingMode)
        {
            // emulated textblock
            var emulatedText = new FormattedText(
                text,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                textTypeface,
                currentFontSize,
                new SolidColorBrush(Colors.Transparent),
                null,
                formattingMode
                );

            // set maximum properties of the textblock
            emulatedText.MaxTextWidth = maximumBoundWidth;

            // Only MaxTextWidth is set, so the text wraps at the width, and the IsOverflowing
            // check then decides between stepping down and stepping up.
            return TextRenderer.IsOverflowing(emulatedText, maximumBoundWidth, maximumBoundHeight)
                       ? AttemptShrink(currentFontSize, minimumFontSize, maximumBoundWidth, maximumBoundHeight, emulatedText)
                       : AttemptGrow(currentFontSize, maximumFontSize, maximumBoundWidth, maximumBoundHeight, emulatedText, textTypeface);
        }

        /// <summary>
        /// Gets or sets the maximum font size to attempt sizing of, only used when the size of the text is small enough to fit in the current target text box. Text larger than the maximum fontsize will be clamped to that font size.
        /// </summary>
        public double MaxFontSize
        {
            get { return _maxfontsize; }
            set
            {
                // Validated before storing, so an invalid value is not kept when the setter
                // throws.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value",
                                                          "Cannot Set MaxFontSize to zero or less in AutoResizeTextBehavior");
                }

                if (value < MinFontSize)
                {
                    throw new ArgumentException("Cannot Set MaxFontSize less than MinFontSize in AutoResizeTextBehavior", "value");
                }
                _maxfontsize = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum font to attempt sizing, only used when the size of the text is larger than the container and needs to be be shrunk. The returned font size will never be smaller than this amount.
        /// </summary>
        public double MinFontSize
        {
            get { return _minfontsize; }
            set
            {
                // Checked before storing, as in MaxFontSize, so an exception leaves the previous
                // value assigned.
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException("value",
                                                          "Cannot Set MinFontSize to zero or less in AutoResizeTextBehavior");
                }

                if (MaxFontSize < value)
                {
                    throw new ArgumentException("Cannot Set MinFontSize greater than MaxFontSize in AutoResizeTextBehavior", "value");
                }
                _minfontsize = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of width we delta the textbox size by when calculating available free space. Use this for adding a buffer zone to the width, eliminating scrollbars
        /// </summary>
        public double WidthDelta
        {
            get { return _widthdelta; }
            set { _widthdelta = value; }
        }

        /// <summary>
        /// Gets or sets the amount of height we delta the textbox size by when calculating available free space. Use this for adding a buffer zone to the height, eliminating scrollbars
        /// </summary>
        public double HeightDelta
        {
            get { return _heightdelta; }
            set { _heightdelta = value; }
        }

        private void BeginTextChanged(object sender, TextChangedEventArgs args)
        {
            ResizeText();
        }

        private void BeginSizeChanged(object sender, SizeChangedEventArgs args)
        {
            ResizeText();
        }

        /// <summary>
        /// Sets the textbox font size based on the text box's available size
        /// </summary>
        private void ResizeText()
        {
            // Skipped until layout has given the box a size; a zero size would otherwise drive the
            // result to MinFontSize.
            if (_textbox.ActualWidth == 0 || _textbox.ActualHeight == 0)
            {
                return;
            }

            var typeface = new Typeface(_textbox.FontFamily, _textbox.FontStyle, _textbox.FontWeight, _textbox.FontStretch);
            double preferredFontSize = GetPreferredFontSize(_textbox.Text, MaxWidth, MaxHeight,
                                                            typeface, _textbox.FontSize,
                                                            MinFontSize, MaxFontSize,
                                                            TextOptions.GetTextFormattingMode(_textbox));

            this.TrySetTextSize(preferredFontSize);
        }

        /// <summary>
        /// Gets the maximum width in device independent pixels to generate scaled text
        /// </summary>
        private double MaxWidth
        {
            // Clamped at 0 so that a box narrower than WidthDelta does not pass a negative bound
            // to measurement.
            get { return Math.Max(0, _textbox.ActualWidth - WidthDelta); }
        }

        /// <summary>
        /// Gets the maximum height in device independent pixels to generate scaled text
        /// </summary>
        private double MaxHeight
        {
            get { return Math.Max(0,_textbox.ActualHeight - HeightDelta); }
        }

        /// <summary>
        /// Steps up one unit at a time from the current size and keeps the last size that fit.
        /// Example: current 20, max 40, and text that overflows at 24 gives 23.
        /// </summary>
        private static double AttemptGrow(double currentTextSize, double maxFontSize, double maximumBoundWidth, double maximumBoundHeight, FormattedText emulatedText, Typeface typeFace)
        {
            double bestSize = currentTextSize;

            while (!TextRenderer.IsOverflowing(emulatedText, maximumBoundWidth, maximumBoundHeight))
            {
                // Once the step reaches the cap, the exact maxFontSize is measured. It is used
                // only if it fits, so a fractional cap such as 40.5 is not overshot.
                if (currentTextSize >= maxFontSize)
                {
                    // did we formally overflow?
                    if (TextRenderer.IsOverflowing(
                        new FormattedText(
                            emulatedText.Text,
                            CultureInfo.CurrentUICulture,
                            emulatedText.FlowDirection,
                            typeFace,
                            maxFontSize,
                            Brushes.Transparent,
                            PlatformScreen.Primary.DpiScale
                            ) { MaxTextWidth = maximumBoundWidth },
                        maximumBoundWidth,
                        maximumBoundHeight)
                        )
                    {
                        break;
                    }

                    bestSize = maxFontSize;
                    break;
                }

                bestSize = currentTextSize;
                currentTextSize += 1;
                emulatedText.SetFontSize(currentTextSize);
            }

            // return the ideal font size
            return bestSize;
        }

        /// <summary>
        /// Steps down one unit at a time. Example: current 30, min 12, and text that first fits at
        /// 25 gives 25. When the step reaches min or below, min is returned even if the text still
        /// overflows.
        /// </summary>
        private static double AttemptShrink(double currentTextSize, double minFontSize, double maximumBoundWidth, double maximumBoundHeight, FormattedText emulatedText)
        {
            // determine if our minimal fontsize even fits, cannot shrink any lower after this
            while (TextRenderer.IsOverflowing(emulatedText, maximumBoundWidth, maximumBoundHeight))
            {
                currentTextSize -= 1;

                // test our next guess
                if (currentTextSize <= minFontSize)
                {
                    return minFontSize;
                }

                emulatedText.SetFontSize(currentTextSize);
            }

            return currentTextSize;
        }

        /// <summary>
        /// Helper method to account for text sizes that are beyond our max/min boundaries
        /// </summary>
        private void TrySetTextSize(double newTextSize)
        {
            // Clamps again because the grow and shrink steps start from the box's current size,
            // which may already lie outside the configured bounds.
            if (newTextSize > MaxFontSize)
            {
                _textbox.FontSize = MaxFontSize;
            }
            else if (newTextSize < MinFontSize)
            {
                _textbox.FontSize = MinFontSize;
            }
            else
            {
                _textbox.FontSize = newTextSize;
            }
        }
    }
}
