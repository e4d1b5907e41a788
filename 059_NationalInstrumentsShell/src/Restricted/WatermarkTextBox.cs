using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Shell.Restricted
{
    /// <summary>
    /// Represents a custom TextBox with WatermarkText support.
    /// </summary>
    public class WatermarkTextBox : TextBox
    {
        /// <summary>
        /// Identifies the WatermarkText dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty =
            DependencyProperty.Register(
                "WatermarkText",
                typeof(string),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null, WatermarkPropertyChangedCallback));

        /// <summary>
        /// Identifies the WatermarkForeground designtime-only property.
        /// </summary>
        public static readonly DependencyProperty WatermarkForegroundProperty =
            DependencyProperty.Register(
                "WatermarkForeground",
                typeof(Brush),
                typeof(WatermarkTextBox),
                new PropertyMetadata(null, WatermarkPropertyChangedCallback));

        /// <summary>
        /// Stays null until the template supplies the "Watermark" part. Until then, watermark
        /// updates do nothing.
        /// </summary>
        private TextBlock _watermark;

        public WatermarkTextBox()
            : base()
        {
            // The style key selects the template that is expected to contain the "Watermark" part.
            DefaultStyleKey = typeof(WatermarkTextBox);
            TextChanged += new TextChangedEventHandler(WatermarkTextBox_TextChanged);
        }

        /// <summary>
        /// Gets a value indicating whether the watermark is visible.
        /// </summary>
        public bool IsWatermarkVisible
        {
            // Returns false before the template has been applied.
            get { return _watermark != null && _watermark.Visibility == Visibility.Visible; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the watermark text.
        /// </summary>
        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies the watermark text foreground.
        /// </summary>
        public Brush WatermarkForeground
        {
            get { return (Brush)GetValue(WatermarkForegroundProperty); }
            set { SetValue(WatermarkForegroundProperty, value); }
        }

        // Executes when the watermark text changes
        private static void WatermarkPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WatermarkTextBox textbox = (WatermarkTextBox)d;

            // A property change can only show the watermark, and only when Text is empty. It never
            // hides it.
            textbox.ShowWatermark();
        }

        private void WatermarkTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateWatermark();
        }

        private void UpdateWatermark()
        {
            if (this._watermark == null)
            {
                return;
            }
            // Empty text shows the watermark, and any text hides it.
            if (Text.Length == 0)
            {
                ShowWatermark();
            }
            else
            {
                HideWatermark();
            }
        }

        /// <summary>
        /// Executes when the ContentControl's Template is first applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The part is looked up only once, even if the template is applied again.
            if (_watermark == null)
            {
                // The cast throws if the part is not a TextBlock. If the part is missing, the
                // field stays null.
                _watermark = (TextBlock)GetTemplateChild("Watermark");
            }
            // Brings visibility in line with the current Text as soon as the part is available.
            UpdateWatermark();
        }

        private void HideWatermark()
        {
            _watermark.Visibility = Visibility.Collapsed;
        }

        private void ShowWatermark()
        {
            // When WatermarkText is null, the watermark's current state is left unchanged.
            if (_watermark != null && Text.Length == 0 && WatermarkText != null)
            {
                if (WatermarkForeground != null)
                {
                    // A null WatermarkForeground keeps the foreground set by the template.
                    _watermark.Foreground = WatermarkForeground;
                }
                _watermark.Text = WatermarkText;
                _watermark.Visibility = Visibility.Visible;
            }
        }
    } // Class WatermarkTextBox
}
