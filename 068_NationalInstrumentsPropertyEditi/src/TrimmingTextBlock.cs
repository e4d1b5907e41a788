using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Provides a control that trims text when it is too long to fit in the available space.
    /// </summary>
    [TemplatePart(Name = "LayoutRoot", Type = typeof(Panel))]
    public class TrimmingTextBlock : Control
    {
        /// <summary>
        /// This is created in code and added to the template's LayoutRoot. It stays null until a
        /// template with a LayoutRoot Panel is applied, and every use checks for that.
        /// </summary>
        private TextBlock _textBlock;

        /// <summary>
        /// Identifies the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                "Text",
                typeof(string),
                typeof(TrimmingTextBlock),
                new PropertyMetadata(
                    string.Empty,
                    (sender,e) => 
                    {
                        var tb = sender as TrimmingTextBlock;
                        if (tb != null)
                        {
                            // The trimmed text depends on the available width, so it is
                            // recalculated in MeasureOverride rather than here.
                            tb.InvalidateMeasure();
                        }
                    }));

        /// <summary>
        /// Identifies the FontSource dependency property.
        /// </summary>
        public static readonly DependencyProperty FontSourceProperty =
            DependencyProperty.Register(
                "FontSource",
                typeof(FontSource),
                typeof(TrimmingTextBlock),
                new PropertyMetadata(null, OnTextRenderingPropertyChanged));

        /// <summary>
        /// Identifies the TextAlignment dependency property.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
            DependencyProperty.Register(
                "TextAlignment",
                typeof(TextAlignment),
                typeof(TrimmingTextBlock),
                new PropertyMetadata(TextAlignment.Left, OnTextRenderingPropertyChanged));

        /// <summary>
        /// Identifies the TextWrapping dependency property.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty =
            DependencyProperty.Register(
                "TextWrapping",
                typeof(TextWrapping),
                typeof(TrimmingTextBlock),
                new PropertyMetadata(TextWrapping.NoWrap, OnTextRenderingPropertyChanged));

        /// <summary>
        /// Identifies the TextTrimming dependency property.
        /// </summary>
        public static readonly DependencyProperty TextTrimmingProperty =
            DependencyProperty.Register(
                "TextTrimming",
                typeof(TextTrimming),
                typeof(TrimmingTextBlock),
                new PropertyMetadata(TextTrimming.None, OnTextRenderingPropertyChanged));

        /// <summary>
        /// Initializes static members of the <see cref="TrimmingTextBlock"/> class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static TrimmingTextBlock()
        {            
        }
        
        /// <summary>
        /// Initializes a new instance of the TrimmingTextBlock class.
        /// </summary>
        public TrimmingTextBlock()
        {
            this.DefaultStyleKey = typeof(TrimmingTextBlock);
        }

        /// <summary>
        /// Set the text block to the right alignment
        /// </summary>
        private void SetAlignment()
        {
            if (_textBlock != null)
            {
                _textBlock.TextAlignment = this.TextAlignment;
                // TextAlignment.Justify has no case, so HorizontalAlignment keeps whatever value
                // it had.
                switch (TextAlignment)
                {
                    case TextAlignment.Left:
                        _textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                    case TextAlignment.Right:
                        _textBlock.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case TextAlignment.Center:
                        _textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        break;
                }
            }
        }

        private static void OnTextRenderingPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var trimmingTextBlock = sender as TrimmingTextBlock;
            if (trimmingTextBlock != null)
            {
                // The rendering settings are copied to the inner block, then the control is
                // remeasured because the width of the trimmed text depends on them.
                trimmingTextBlock.SetupTextBlock(trimmingTextBlock._textBlock);
                trimmingTextBlock.InvalidateMeasure();
            }
        }

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SetupLayoutRoot();
        }

        private void SetupLayoutRoot()
        {
            var layoutRoot = GetTemplateChild("LayoutRoot") as Panel;
            if (layoutRoot != null)
            {
                // Because the inner block is added here rather than declared in the template, the
                // template only needs to supply a Panel named LayoutRoot.
                _textBlock = new TextBlock();
                SetupTextBlock(_textBlock);             
          
                layoutRoot.Children.Add(_textBlock);
                // The new block starts empty; remeasuring fills in its text through
                // MeasureOverride.
                this.InvalidateMeasure();
            }
        }

        private void SetupTextBlock(TextBlock textBlock)
        {
            if (textBlock != null)
            {
                textBlock.SetBinding(TextBlock.FontFamilyProperty, new Binding("FontFamily") { Source = this });
                textBlock.SetBinding(TextBlock.FontSizeProperty, new Binding("FontSize") { Source = this });
                textBlock.FontSource = FontSource;
                textBlock.SetBinding(TextBlock.FontStretchProperty, new Binding("FontStretch") { Source = this });
                textBlock.SetBinding(TextBlock.FontWeightProperty, new Binding("FontWeight") { Source = this });
                textBlock.SetBinding(TextBlock.ForegroundProperty, new Binding("Foreground") { Source = this });
                
                SetAlignment();

                textBlock.TextWrapping = this.TextWrapping;
            }
        }

        private void UpdateTextBlockText(double width)
        {
            if (_textBlock != null)
            {
                   _textBlock.Text = CalculateText(Text, width);
            }
        }

        private string CalculateText(string originalText, double elementWidth)
        {
            // With no trimming, or an unbounded width such as inside a horizontal StackPanel, the
            // text is shown unchanged.
            if(TextTrimming == TextTrimming.None)
            {
                return originalText;
            }
            if(double.IsInfinity(elementWidth))
            {
                return originalText;
            }
            // A separate block, outside the visual tree, measures the candidates so the displayed
            // block does not change while the loop runs.
            var trimTextBlock = new TextBlock();
            this.SetupTextBlock(trimTextBlock);

            // Text is walked by text elements, so a surrogate pair or a base character with its
            // combining marks is never split before the ellipsis.
            var graphemeEnumerator = StringInfo.GetTextElementEnumerator(originalText ?? string.Empty);
            var trimmedText = string.Empty;
            var fittingText = string.Empty;
            while(graphemeEnumerator.MoveNext())
            {
                trimmedText += graphemeEnumerator.GetTextElement();
                trimTextBlock.Text = trimmedText + "...";
  
                // Each candidate is measured with "..." appended, and the loop stops at the first
                // one that reaches the width. fittingText keeps the last candidate that stayed
                // narrower. Example: at width 50, if "Hel..." is 40 wide and "Hell..." is 52,
                // fittingText is "Hel".
                if(trimTextBlock.ActualWidth >= elementWidth)
                {
                    break;
                }
                fittingText = trimmedText;   
            }
            // After a break the enumerator sits on the overflowing element, so this is true only
            // if another element follows it. The full text is returned when the loop ran to the
            // end or broke on the last element. If the very first element overflows, the result is
            // just "...". Empty text comes back empty.
            if(graphemeEnumerator.MoveNext())
            {
                return fittingText + "...";
            }
            return originalText;
        }

        /// <summary>
        /// Gets or Sets the text to be displayed
        /// </summary>
        /// <returns>The text to be displayed</returns>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the font rendering source.
        /// </summary>
        /// <returns>The font rendering source</returns>
        public FontSource FontSource
        {
            get { return (FontSource)GetValue(FontSourceProperty); }
            set { SetValue(FontSourceProperty, value); }
        }

        /// <summary>
        /// Gets or Sets the horizontal alignment of the text
        /// </summary>
        /// <returns>The horizontal alignment of the text</returns>
        public TextAlignment TextAlignment
        {
            get { return (TextAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        /// <summary>
        /// Gets or Sets whether to wrap the text.
        /// </summary>
        /// <returns>A value indicating whether to wrap the text.</returns>
        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

       /// <summary>
        /// Gets or Sets how to trim text
        /// </summary>
        /// <returns>A value for how to trim text</returns>
        public TextTrimming TextTrimming
        {
            get { return (TextTrimming)GetValue(TextTrimmingProperty); }
            set { SetValue(TextTrimmingProperty, value); }
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the System.Windows.FrameworkElement-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent elements can give to child elements.</param>
        /// <returns>The size that this element determines it needs during layout, based on its calculations of child element sizes.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // The text is trimmed to the available width before the base measure runs, so the
            // inner block is measured with the trimmed text.
            UpdateTextBlockText(availableSize.Width);
            return base.MeasureOverride(availableSize);
        }        
    }
  
}
