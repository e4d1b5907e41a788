using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The start of a <see cref="Speedometer"/>, which its constructor calls, and the look of its dependent (second unit) scale.
    /// </summary>
    public partial class Speedometer
    {
        /// <summary>Identifies the <see cref="DependentScaleBrush"/> dependency property.</summary>
        public static readonly DependencyProperty DependentScaleBrushProperty = DependencyProperty.Register(
            "DependentScaleBrush",
            typeof(Brush),
            typeof(Speedometer),
            new PropertyMetadata(null));

        /// <summary>Identifies the <see cref="DependentScaleVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty DependentScaleVisibilityProperty = DependencyProperty.Register(
            "DependentScaleVisibility",
            typeof(Visibility),
            typeof(Speedometer),
            new PropertyMetadata(Visibility.Visible));

        /// <summary>Gets or sets the brush of the labels and ticks of the dependent scale.</summary>
        [Category("Appearance")]
        public Brush DependentScaleBrush
        {
            get { return (Brush)GetValue(DependentScaleBrushProperty); }
            set { SetValue(DependentScaleBrushProperty, value); }
        }

        /// <summary>Gets or sets the visibility of the dependent scale (the labels of the other unit).</summary>
        [Category("Appearance")]
        public Visibility DependentScaleVisibility
        {
            get { return (Visibility)GetValue(DependentScaleVisibilityProperty); }
            set { SetValue(DependentScaleVisibilityProperty, value); }
        }

        /// <summary>
        /// Maps the scales to the scale type once the speedometer is loaded, and works out whether the value is above the
        /// threshold, whose change callbacks do not run for default values.
        /// </summary>
        private void InitializeInstance()
        {
            Loaded += OnLoaded;
            // Each speedometer gets its own default scale (a scale is an element and can't be shared).
            this.SafeSetCurrentValue(ScaleProperty, new PrimaryNumericScale());
            UpdateIsAboveThreshold();
        }
    }
}
