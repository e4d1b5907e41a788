namespace NationalInstruments.X3.Base.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Interactivity;
    using System.Windows.Media;

    /// <summary>
    /// A simple textbox behavior to set default text when the item is default
    /// and reset it when not default.
    /// </summary>
    public class WatermarkBehavior : Behavior<TextBox>
    {
        /// <summary>
        /// Identifies the Text DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
          DependencyProperty.Register("Text", typeof(string), typeof(WatermarkBehavior), new PropertyMetadata(null, WatermarkPropertyChangedCallback));

        /// <summary>
        /// Identifies the Foreground DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty =
          DependencyProperty.Register("Foreground", typeof(Brush), typeof(WatermarkBehavior), new PropertyMetadata(null, WatermarkPropertyChangedCallback));

        /// <summary>
        /// Backing field for the IsWatermarkVisible property.
        /// </summary>
        private bool _isWatermarkVisible;

        /// <summary>
        /// Backing field to store the original foreground.
        /// </summary>
        private Brush _textBoxOriginalForeground;

        /// <summary>
        /// Gets or sets the watermark text.
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the watermark foreground.
        /// </summary>
        public Brush Foreground
        {
            get { return (Brush)GetValue(ForegroundProperty); }
            set { SetValue(ForegroundProperty, value); }
        }

        /// <summary>
        /// Gets the indicator for whether the watermark is currently visible.  Since the textbox text
        /// is set to the watermark default value, this property allows the user to know when the
        /// actual underlying value is default (empty).
        /// </summary>
        public bool IsWatermarkVisible
        {
            get { return _isWatermarkVisible; }
        }

        /// <summary>
        /// Override of the OnAttached method.
        /// </summary>
        protected override void OnAttached()
        {
            // Captured before the watermark is first shown, because ShowWatermark replaces the
            // foreground and HideWatermark restores this brush.
            _textBoxOriginalForeground = this.AssociatedObject.Foreground;
            base.OnAttached();
            // Shows the watermark at once if the box is already empty and both Text and Foreground
            // are set.
            ShowWatermark();
            // Focus in clears the watermark and focus out brings it back, so the user never types
            // over the watermark text.
            this.AssociatedObject.GotFocus += new RoutedEventHandler(GotFocus);
            this.AssociatedObject.LostFocus += new RoutedEventHandler(LostFocus);
        }

        /// <summary>
        /// Override of the OnDetaching method.
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();
            this.AssociatedObject.GotFocus -= new RoutedEventHandler(GotFocus);
            this.AssociatedObject.LostFocus -= new RoutedEventHandler(LostFocus);
        }

        /// <summary>
        /// Called when the associated textbox loses focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void LostFocus(object sender, RoutedEventArgs e)
        {
            ShowWatermark();
        }

        /// <summary>
        /// Called when the associated textbox gains focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void GotFocus(object sender, RoutedEventArgs e)
        {
            HideWatermark();
        }

        /// <summary>
        /// Hides the watermark.
        /// </summary>
        private void HideWatermark()
        {
            // This guard keeps gaining focus on a box that holds real text from wiping that text.
            if (_isWatermarkVisible)
            {
                this.AssociatedObject.Foreground = _textBoxOriginalForeground;
                this.AssociatedObject.Text = string.Empty;
                _isWatermarkVisible = false;
            }
        }

        /// <summary>
        /// Watermarks the property changed callback.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">
        /// The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.
        /// </param>
        private static void WatermarkPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This fires for both Text and Foreground, even before the behavior is attached;
            // ShowWatermark ignores calls while AssociatedObject is null.
            WatermarkBehavior watermarkBehavior = (WatermarkBehavior)d;
            watermarkBehavior.ShowWatermark();
        }

        /// <summary>
        /// Shows the watermark.
        /// </summary>
        private void ShowWatermark()
        {
            // All four conditions must hold; while Text or Foreground is null the watermark stays
            // off and the box is left untouched.
            if (this.AssociatedObject != null && this.AssociatedObject.Text.Length == 0 && Text != null && Foreground != null)
            {
                this.AssociatedObject.Foreground = Foreground;
                this.AssociatedObject.Text = Text;
                _isWatermarkVisible = true;
            }
        }
    }
}
