using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Base class for LVLinearProgressBar and LVRadialProgressBar.
    /// </summary>
    [System.ComponentModel.DefaultProperty("Value")]
    public class LVProgressBar : ProgressBar
    {
        #region Public static dependency property members
        /// <summary>DependencyProperty for IsPercentVisible property.</summary>
        public static readonly DependencyProperty IsPercentVisibleProperty = DependencyProperty.Register(
            "IsPercentVisible",
            typeof(bool),
            typeof(LVProgressBar),
            new PropertyMetadata(false));

        /// <summary>DependencyProperty for FillBrush property.</summary>
        public static readonly DependencyProperty FillBrushProperty = DependencyProperty.Register(
            "FillBrush",
            typeof(System.Windows.Media.Brush),
            typeof(LVProgressBar),
            new PropertyMetadata(default(System.Windows.Media.Brush)));
        #endregion

        #region FillPercent Property
        /// <summary>DependencyPropertyKey for FillPercent property.</summary>
        private static readonly DependencyProperty FillPercentPropertyKey = DependencyProperty.Register(
               "FillPercent",
               typeof(int),
               typeof(LVProgressBar),
               new PropertyMetadata(0));
        /// <summary>DependencyProperty for FillPercent property.</summary>
        internal static readonly DependencyProperty FillPercentProperty = FillPercentPropertyKey;
        /// <summary>Updates FillPercent</summary>
        public void UpdateFillPercent()
        {
            // Maps Value onto 0..100 across the range; for example Minimum 10, Maximum 30 and
            // Value 15 gives 25. When Maximum equals Minimum the division yields NaN or an
            // infinity.
            double percent = (Value - Minimum) / (Maximum - Minimum) * 100;
            // A NaN result leaves FillPercent at its previous value instead of storing a
            // meaningless number.
            if (!double.IsNaN(percent))
            {
                // The cast truncates toward zero, so 99.9 shows as 99 and the bar reads 100 only
                // when Value reaches Maximum.
                FillPercent = (int)percent;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the LVProgressBar class.
        /// </summary>
        public LVProgressBar()
        {
            // Points the control at its own default style so it does not take the plain
            // ProgressBar template.
            DefaultStyleKey = typeof(LVProgressBar);
        }

        /// <summary>
        /// Called when the Value property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // FillPercent is refreshed before the base notification, so handlers of ValueChanged
            // already see the new percent.
            UpdateFillPercent();
            base.OnValueChanged(oldValue, newValue);
        }
        #region Public properties
        /// <summary>
        /// Gets or sets whether to show the percent indicator text.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool IsPercentVisible
        {
            get
            {
                return (bool)GetValue(IsPercentVisibleProperty);
            }
            set
            {
                SetValue(IsPercentVisibleProperty, value);
            }
        }

        /// <summary>
        /// Gets the fill percent.
        /// </summary>
        [System.ComponentModel.Category("Data")]
        public int FillPercent
        {
            get
            {
                return (int)GetValue(FillPercentProperty);
            }
            private set
            {
                // The setter is private, so FillPercent changes only through UpdateFillPercent and
                // always follows Value.
                SetValue(FillPercentPropertyKey, value);
            }
        }

        /// <summary>
        /// Gets or sets the brush of the fill.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public System.Windows.Media.Brush FillBrush
        {
            get
            {
                return (System.Windows.Media.Brush)GetValue(FillBrushProperty);
            }
            set
            {
                SetValue(FillBrushProperty, value);
            }
        }
        #endregion
    }
}
