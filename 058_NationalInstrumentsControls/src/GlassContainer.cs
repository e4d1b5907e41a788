namespace NationalInstruments.Controls
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// A container with a liquid effect.
    /// </summary>
    [TemplatePart(Name = "PART_Bubbles", Type = typeof(Bubbles))]
    [TemplatePart(Name = "PART_DepthScale", Type = typeof(ScaleTransform))]
    [TemplatePart(Name = "PART_DepthScale2", Type = typeof(ScaleTransform))]
    [DefaultProperty("FluidHeight")]
    public class GlassContainer : Control
    {
        #region Fields

        /// <summary>
        /// Identifies the <c>FluidHeight</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty FluidHeightProperty =
            DependencyProperty.Register("FluidHeight", typeof(double), typeof(GlassContainer), new PropertyMetadata(0.0, FluidHeightChangedShim));

        /// <summary>
        /// Identifies the <c>BubbleCount</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleCountProperty =
            DependencyProperty.Register("BubbleCount", typeof(int), typeof(GlassContainer), new PropertyMetadata(10));

        /// <summary>
        /// Identifies the <c>BubbleSize</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleSizeProperty =
            DependencyProperty.Register("BubbleSize", typeof(double), typeof(GlassContainer), new PropertyMetadata(10d));

        /// <summary>
        /// Identifies the <c>BubbleGrowTime</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleGrowTimeProperty =
            DependencyProperty.Register("BubbleGrowTime", typeof(int), typeof(GlassContainer), new PropertyMetadata(500));

        /// <summary>
        /// Identifies the <c>BubbleRiseTime</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleRiseTimeProperty =
            DependencyProperty.Register("BubbleRiseTime", typeof(int), typeof(GlassContainer), new PropertyMetadata(2000));

        /// <summary>
        /// Identifies the <c>DisplayBubbles</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayBubblesProperty =
            DependencyProperty.Register("DisplayBubbles", typeof(bool), typeof(GlassContainer), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <c>BubbleBrush</c> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleBrushProperty =
            DependencyProperty.Register("BubbleBrush", typeof(Brush), typeof(GlassContainer), new PropertyMetadata(null));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GlassContainer"/> class.
        /// </summary>
        public GlassContainer()
        {
            // The default template is looked up by this key. Without a template no parts are
            // found, and the fluid scale is never applied.
            this.DefaultStyleKey = typeof(GlassContainer);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the height of the fluid on the container.
        /// </summary>
        /// <remarks>Ideally, this value is normalized between 0.0 and 1.0.</remarks>
        /// <value>The height of the element.</value>
        [Category("Value")]
        public double FluidHeight
        {
            get { return (double)GetValue(FluidHeightProperty); }
            set { this.SetValue(FluidHeightProperty, value); }
        }

        /// <summary>
        /// The property is clamped inside its changed callback. An out-of-range value is replaced
        /// by setting the clamped one, which re-enters this callback. Only the in-range pass
        /// updates the template parts. For example, 1.5 sets 1, and the second pass applies 1.
        /// </summary>
        private static void FluidHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (GlassContainer)d;
            var newValue = e.NewValue;
            var coercedValue = GlassContainer.FluidHeightCoerce(d, newValue);
            // object.Equals compares the boxed doubles by value. A value already inside [0, 1]
            // goes straight to the update.
            if (!object.Equals(coercedValue, newValue))
            {
                // The clamped value is stored as the local value, so reading FluidHeight
                // afterwards returns it rather than the caller's input.
                control.SetValue(GlassContainer.FluidHeightProperty, coercedValue);
            }
            else
            {
                control.OnFluidHeightChanged();
            }
        }

        /// <summary>
        /// Gets or sets the number of bubbles that grow and rise at a time.
        /// </summary>
        /// <value>The number of bubbles rendered.</value>
        [Category("Appearance")]
        public int BubbleCount
        {
            get { return (int)GetValue(BubbleCountProperty); }
            set { this.SetValue(BubbleCountProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum bubble side size.
        /// </summary>
        /// <remarks>Both horizontal and vertical dimensions are affected.</remarks>
        /// <value>The bubble size.</value>
        [Category("Appearance")]
        public double BubbleSize
        {
            get { return (double)GetValue(BubbleSizeProperty); }
            set { this.SetValue(BubbleSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the time, in milliseconds, that it takes a bubble to grow to full size.
        /// </summary>
        /// <value>The bubble grow time.</value>
        [Category("Behavior")]
        public int BubbleGrowTime
        {
            get { return (int)GetValue(BubbleGrowTimeProperty); }
            set { this.SetValue(BubbleGrowTimeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the time, in milliseconds, that it takes a bubble to rise from the bottom swarm to the top of the container.
        /// </summary>
        /// <value>The bubble rise time.</value>
        [Category("Behavior")]
        public int BubbleRiseTime
        {
            get { return (int)GetValue(BubbleRiseTimeProperty); }
            set { this.SetValue(BubbleRiseTimeProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the bubbles display.
        /// </summary>
        /// <value><see langword="true"/> if display bubbles; otherwise, <see langword="false"/>.</value>
        [Category("Appearance")]
        public bool DisplayBubbles
        {
            get { return (bool)GetValue(DisplayBubblesProperty); }
            set { this.SetValue(DisplayBubblesProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush used for the bubbles.
        /// </summary>
        /// <value>The brush to use for the bubbles.</value>
        [Category("Appearance")]
        public Brush BubbleBrush
        {
            get { return (Brush)GetValue(BubbleBrushProperty); }
            set { this.SetValue(BubbleBrushProperty, value); }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the part within the ControlTemplate that represents the bubble area of the image.
        /// </summary>
        /// <value>The bubble area of the image.</value>
        protected Bubbles Bubbles { get; private set; }

        /// <summary>
        /// Gets the part within the ControlTemplate that represents the depth scale of the tank.
        /// </summary>
        /// <value>The depth scale.</value>
        protected ScaleTransform DepthScale { get; private set; }

        /// <summary>
        /// Gets the part within the ControlTemplate that represents the second depth scale of the tank.
        /// </summary>
        /// <value>The second depth scale.</value>
        protected ScaleTransform DepthScale2 { get; private set; }

        #endregion // Visual Behavior

        #region Base Overrides (visual behavior)

        /// <summary>
        ///  Invoked whenever application code or internal processes call  <see cref="FrameworkElement.ApplyTemplate"/>.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Apply template
            this.Bubbles = GetTemplateChild("PART_Bubbles") as Bubbles;
            // `as` leaves a part null when it is missing or of another type. OnFluidHeightChanged
            // checks each one for null, so a template may omit them.
            this.DepthScale = GetTemplateChild("PART_DepthScale") as ScaleTransform;
            this.DepthScale2 = GetTemplateChild("PART_DepthScale2") as ScaleTransform;

            // Set defaults from the current property values
            this.InitializeTemplateParts();
        }

        #endregion // Base Overrides (visual behavior)

        #region Virtual Methods for Visual Behavior

        /// <summary>
        /// Applies the current property values to the template parts.
        /// </summary>
        private void InitializeTemplateParts()
        {
            // Values set before the template was applied had no part to reach, so the current
            // height is pushed into the newly fetched parts.
            this.OnFluidHeightChanged();
        }

        /// <summary>
        /// Called when the <see cref="FluidHeight"/> property changes.
        /// </summary>
        private void OnFluidHeightChanged()
        {
            // Set the height of the tank fluid
            if (this.DepthScale != null)
            {
                // The height maps straight onto ScaleY: 0 flattens the fluid, 1 leaves it at full
                // height, and 0.25 scales it to a quarter.
                this.DepthScale.ScaleY = this.FluidHeight;
            }

            // Set the height of the tank fluid
            if (this.DepthScale2 != null)
            {
                // Both scales always receive the same height.
                this.DepthScale2.ScaleY = this.FluidHeight;
            }
        }

        #endregion // Virtual Methods for Visual Behavior

        #region Helpers

        /// <summary>
        /// Coerces a fluid height value.
        /// </summary>
        /// <param name="sender">The object indicating it wants to coerce a value.</param>
        /// <param name="value">The value to coerce.</param>
        /// <returns>The coerced value.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Required parameters for callback")]
        private static object FluidHeightCoerce(DependencyObject sender, object value)
        {
            // The cast holds because the property is registered as double.
            double providedValue = (double)value;
            double coercedValue = providedValue;
            // The value is clamped to [0, 1]; for example, -0.2 becomes 0, 1.3 becomes 1 and 0.4
            // is unchanged.
            if (providedValue < 0)
            {
                coercedValue = 0;
            }
            else if (providedValue > 1)
            {
                coercedValue = 1;
            }

            return coercedValue;
        }

        #endregion // Helpers
    }
}
