using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that indicates the progress of an operation.
    /// </summary>
    [System.ComponentModel.DefaultProperty("ValidatedValue")]
    public class LVProgressBar : System.Windows.Controls.ProgressBar
    {
        /// <summary>The kind under which the runtime's proxy factory for this control is exported (its full type name).</summary>
        public const string ControlKind = "NationalInstruments.Controls.LVProgressBar";

        /// <summary>
        /// Controls whether the percentage complete is visible.
        /// </summary>
        public static readonly DependencyProperty IsPercentVisibleProperty =
            DependencyProperty.Register("IsPercentVisible", typeof(bool), typeof(LVProgressBar), new PropertyMetadata(false, IsPercentVisibleChangedShim));

        private static readonly DependencyPropertyKey FillPercentPropertyKey =
            DependencyProperty.RegisterReadOnly("FillPercent", typeof(int), typeof(LVProgressBar), new PropertyMetadata(0));

        /// <summary>
        /// Indicates the percentage complete.
        /// </summary>
        public static readonly DependencyProperty FillPercentProperty = FillPercentPropertyKey.DependencyProperty;

        /// <summary>
        /// Controls the fill brush for the progress bar.
        /// </summary>
        public static readonly DependencyProperty FillBrushProperty =
            DependencyProperty.Register("FillBrush", typeof(Brush), typeof(LVProgressBar), new PropertyMetadata(null));

        /// <summary>
        /// Controls the validated value for the progress value.
        /// </summary>
        public static readonly DependencyProperty ValidatedValueProperty =
            DependencyProperty.Register("ValidatedValue", typeof(double), typeof(LVProgressBar),
                new UIPropertyMetadata(0.0, ValidatedValueChangedShim, ValidatedValueCoerce));

        /// <summary>
        /// Controls whether the indeterminate animation is visible.
        /// </summary>
        public static readonly DependencyProperty IsAnimationVisibleProperty =
            DependencyProperty.Register(
                "IsAnimationVisible",
                typeof(bool),
                typeof(LVProgressBar),
                new PropertyMetadata(true));

        static LVProgressBar()
        {
            // Without this override the control would use the base ProgressBar style instead of
            // its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVProgressBar), new FrameworkPropertyMetadata(typeof(LVProgressBar)));
        }

        /// <summary>
        /// Updates the fill percent for this control.
        /// </summary>
        public void UpdateFillPercent()
        {
            // For example, Minimum 10, Maximum 20 and Value 15 give 50. The cast truncates, so
            // 33.9 percent shows as 33.
            double percent = ((Value - Minimum) / (Maximum - Minimum)) * 100.0;
            // When Maximum equals Minimum and Value equals Minimum the result is 0/0, which is
            // NaN. FillPercent then keeps its previous value.
            if (!double.IsNaN(percent))
            {
                FillPercent = (int)percent;
            }
        }

        /// <inheritdoc />
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // FillPercent is updated before the base raises ValueChanged, so handlers already see
            // the new percentage.
            UpdateFillPercent();
            base.OnValueChanged(oldValue, newValue);
        }

        /// <summary>
        /// Determines if the percentage value is visible.
        /// </summary>
        public bool IsPercentVisible
        {
            get
            {
                return ((bool)(GetValue(IsPercentVisibleProperty)));
            }

            set
            {
                SetValue(IsPercentVisibleProperty, value);
            }
        }

        private static void IsPercentVisibleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVProgressBar)d)
                .OnIsPercentVisibleChanged();
        }

        private void OnIsPercentVisibleChanged()
        {
        }

        /// <summary>
        /// Contains the actual percentage complete value.
        /// </summary>
        public int FillPercent
        {
            get
            {
                return ((int)(GetValue(FillPercentProperty)));
            }

            private set
            {
                // Writes go through the read-only key, so only this class can set FillPercent.
                SetValue(FillPercentPropertyKey, value);
            }
        }

        /// <summary>
        /// Specifies the brush used to represent the fill portion of the progress bar.
        /// </summary>
        /// <remarks>
        /// If you don't want to use your own renderdata for this rectangles you may use this property.
        /// </remarks>
        public Brush FillBrush
        {
            get
            {
                return ((Brush)(GetValue(FillBrushProperty)));
            }

            set
            {
                SetValue(FillBrushProperty, value);
            }
        }

        /// <summary>
        /// Coercion reads the current Minimum and Maximum. It has to be re-run whenever either one
        /// changes, which the range-change overrides below do.
        /// </summary>
        private static object ValidatedValueCoerce(DependencyObject d, object baseValue)
        {
            LVProgressBar owner = (LVProgressBar)d;
            Range<double> range = new Range<double>(owner.Minimum, owner.Maximum);

            return range.Clip((double)baseValue);
        }

        /// <summary>
        /// Gets and sets the value of the validated property.
        /// </summary>
        public double ValidatedValue
        {
            get
            {
                return ((double)(GetValue(ValidatedValueProperty)));
            }

            set
            {
                SetValue(ValidatedValueProperty, value);
            }
        }

        private static void ValidatedValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LVProgressBar)d)
                .OnValidatedValueChanged();
        }

        private void OnValidatedValueChanged()
        {
            // The flow runs one way only: ValidatedValue drives Value, and a direct change to
            // Value does not update ValidatedValue.
            Value = ValidatedValue;
        }

        /// <summary>
        /// Determines if the annoying green indeterminate animation bars
        /// are visible.
        /// </summary>
        public bool IsAnimationVisible
        {
            get
            {
                return ((bool)(GetValue(IsAnimationVisibleProperty)));
            }

            set
            {
                SetValue(IsAnimationVisibleProperty, value);
            }
        }

        /// <inheritdoc />
        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            // Re-coercing before the base handler means a ValidatedValue that falls outside the
            // new range is pulled back in, and pushed into Value, before the range change is
            // reported.
            CoerceValue(ValidatedValueProperty);
            base.OnMaximumChanged(oldMaximum, newMaximum);
        }

        /// <inheritdoc />
        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            // This mirrors OnMaximumChanged: the same re-coercion happens when the lower bound
            // moves.
            CoerceValue(ValidatedValueProperty);
            base.OnMinimumChanged(oldMinimum, newMinimum);
        }
    }
}
