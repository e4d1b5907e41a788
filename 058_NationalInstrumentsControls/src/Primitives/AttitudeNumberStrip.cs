namespace NationalInstruments.Controls.Primitives
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using NationalInstruments.Common;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// A control representing a label that represents a number at a position.
    /// </summary>
    public sealed class AttitudeNumberStrip : Control
    {
        /// <summary>
        /// A constant that represents the conversion ratio between the actual values of the strip to its relative
        /// height.
        /// </summary>
        private const int ActualValuesToRelativeHeightRatio = -80;

        /// <summary>
        /// A constant that represents the offset used to center the strip within its clip.
        /// </summary>
        private const double RelativeHeightCenterOffset = 0.5;

        /// <summary>
        /// Identifies the SourceValue dependency property. 
        /// </summary>
        public static readonly DependencyProperty SourceValueProperty;
        
        /// <summary>
        /// Identifies the LowerBackground dependency property. 
        /// </summary>
        public static readonly DependencyProperty LowerBackgroundProperty;

        /// <summary>
        /// Identifies the LowerForeground dependency property. 
        /// </summary>
        public static readonly DependencyProperty LowerForegroundProperty;

        /// <summary>
        /// This key and CenterOffsetProperty refer to the same registered property. Its setter is
        /// private, so only CalculateOffset writes it.
        /// </summary>
        private static readonly DependencyProperty CenterOffsetPropertyKey;

        internal static readonly DependencyProperty CenterOffsetProperty;

        /// <summary>
        /// Initializes static members of the <see cref="AttitudeNumberStrip"/> class. 
        /// Creates all dependency properties.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static AttitudeNumberStrip()
        {
            LowerBackgroundProperty = DependencyProperty.Register("LowerBackground", typeof(Brush), typeof(AttitudeNumberStrip), new PropertyMetadata(null));

            LowerForegroundProperty = DependencyProperty.Register("LowerForeground", typeof(Brush), typeof(AttitudeNumberStrip), new PropertyMetadata(null));

            CenterOffsetPropertyKey = DependencyProperty.Register("CenterOffset", typeof(double), typeof(AttitudeNumberStrip), new PropertyMetadata(0.0));

            CenterOffsetProperty = CenterOffsetPropertyKey;

            SourceValueProperty = DependencyProperty.Register("SourceValue", typeof(double), typeof(AttitudeNumberStrip), new PropertyMetadata(0.0, SourceValueChangedShim));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttitudeNumberStrip"/> class.
        /// </summary>
        public AttitudeNumberStrip()
        {
            this.DefaultStyleKey = typeof(AttitudeNumberStrip);
            this.InitializeInstance();
        }

        /// <summary>
        /// Gets the center offset.
        /// </summary>
        public double CenterOffset
        {
            get { return (double)this.GetValue(CenterOffsetProperty); }

            private set { this.SetValue(CenterOffsetPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the source value (in global coordinates).
        /// </summary>
        public double SourceValue
        {
            get { return (double)this.GetValue(SourceValueProperty); }

            set { this.SetValue(SourceValueProperty, value); }
        }

        private static void SourceValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AttitudeNumberStrip attitudeNumberStrip = (AttitudeNumberStrip)d;
            attitudeNumberStrip.OnSourceValueChanged();
        }

        /// <summary>
        /// Gets or sets the Brush that is used to outline the shape.
        /// </summary>
        public Brush LowerBackground
        {
            get { return (Brush)this.GetValue(LowerBackgroundProperty); }

            set { this.SetValue(LowerBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Brush that is used to outline the shape.
        /// </summary>
        public Brush LowerForeground
        {
            get { return (Brush)this.GetValue(LowerForegroundProperty); }

            set { this.SetValue(LowerForegroundProperty, value); }
        }

        private void InitializeInstance()
        {
            // Every resize reshapes the clip, so the strip always shows through an ellipse filling
            // its bounds.
            this.SizeChanged += this.OnSizeChanged;
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.AdjustClip(e.NewSize);            
        }

        private void AdjustClip(Size clipSize)
        {
            // An existing ellipse clip is reused and updated in place; any other clip is replaced
            // by a new ellipse.
            EllipseGeometry ellipseGeometry = this.Clip.AssertTypeOrNull<EllipseGeometry>();
            if (ellipseGeometry == null)
            {
                ellipseGeometry = new EllipseGeometry();
                this.Clip = ellipseGeometry;
            }

            // For a 200x100 control this gives radii 100 and 50 centred at (100, 50), an ellipse
            // touching all four edges.
            double radiusX = clipSize.Width / 2;
            double radiusY = clipSize.Height / 2;
            ellipseGeometry.RadiusX = radiusX;
            ellipseGeometry.RadiusY = radiusY;
            ellipseGeometry.Center = new Point(radiusX, radiusY);
        }

        /// <summary>
        /// Called when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The offset is recomputed when the template is applied so the new visuals start from
            // the current source value.
            CalculateOffset();
        }

        private void OnSourceValueChanged()
        {
            this.CalculateOffset();
        }

        private void CalculateOffset()
        {
            double sourceValue = this.SourceValue;
            // A special source value yields a NaN offset instead of a computed position, and the
            // calculation stops there.
            if (sourceValue.IsSpecialValue())
            {
                this.CenterOffset = double.NaN;
                return;
            }

            // Each 80 source units move one full relative height, with the sign inverted. For
            // example, 0 gives 0.5 (centred), 40 gives 0.0 and -40 gives 1.0.
            this.CenterOffset = (sourceValue / ActualValuesToRelativeHeightRatio) + RelativeHeightCenterOffset;
        }
    }
}
