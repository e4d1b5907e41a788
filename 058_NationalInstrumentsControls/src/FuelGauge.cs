using System;
using System.Windows;
using System.Windows.Media;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control with a numeric pointer around a primary arc
    /// similar to an automobile's fuel gauge.
    /// </summary>
    public class FuelGauge : VehicleNumericControl
    {
        #region Constructor

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static FuelGauge()
        {
            LowFuelBrushProperty = DependencyProperty.Register("LowFuelBrush",
                typeof(Brush),
                typeof(FuelGauge),
                new PropertyMetadata(null));

            WarningArcPercentageProperty = DependencyProperty.Register("WarningArcPercentage",
                typeof(double),
                typeof(FuelGauge),
                new PropertyMetadata(0.0, WarningArcPercentageChangedShim));

            IsLowOnFuelPropertyKey = DependencyProperty.Register("IsLowOnFuel",
                typeof(bool),
                typeof(FuelGauge),
                new PropertyMetadata(false));
            IsLowOnFuelProperty = IsLowOnFuelPropertyKey;

            ScaleProperty = DependencyProperty.Register("Scale",
                typeof(NumericScale),
                typeof(FuelGauge),
                new PropertyMetadata(null, ScaleChangedShim));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FuelGauge"/> class.
        /// </summary>
        public FuelGauge()
        {
            DefaultStyleKey = typeof(FuelGauge);
            InitializeInstance();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the warning arc percentage.
        /// </summary>
        /// <value>The warning arc percentage. Valid values are non-negative.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryBehavior)]
        public double WarningArcPercentage
        {
            get { return (double)GetValue(WarningArcPercentageProperty); }
            set { SetValue(WarningArcPercentageProperty, value); }
        }

        /// <summary>
        /// Invoked when the warning arc percentage dependency property has changed.
        /// </summary>
        /// <param name="d">Object that the dependency property was set on.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance
        /// containing the data for the event.</param>
        private static void WarningArcPercentageChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FuelGauge source = (FuelGauge)d;
            source.OnWarningArcPercentageChanged();
        }

        /// <summary>
        /// Gets or sets the low fuel brush.
        /// </summary>
        /// <value>The low fuel brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public Brush LowFuelBrush
        {
            get { return (Brush)GetValue(LowFuelBrushProperty); }
            set { SetValue(LowFuelBrushProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is low on fuel.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this instance is low on fuel; otherwise, <see langword="false"/>.
        /// </value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryData)]
        public bool IsLowOnFuel
        {
            get { return (bool)GetValue(IsLowOnFuelProperty); }
            private set { SetValue(IsLowOnFuelPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the scale.
        /// </summary>
        /// <value>The scale.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public NumericScale Scale
        {
            get { return (NumericScale)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>
        /// Invoked when the scale dependency property has changed.
        /// </summary>
        /// <param name="d">Object that the dependency property was set on.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance
        /// containing the data for the event.</param>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FuelGauge source = (FuelGauge)d;
            // A scale that comes from elsewhere without a local value is frozen when it can be
            // (a scale element can't, so each gauge has its own), while a locally set value stays
            // editable.
            if (ReferenceEquals(source.ReadLocalValue(ScaleProperty), DependencyProperty.UnsetValue))
            {
                // No local value was set.
                (e.NewValue as Freezable).SafeFreeze();
            }
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Represents the Low Fuel Brush property of the fuel gauge.
        /// </summary>
        public static readonly DependencyProperty LowFuelBrushProperty;

        /// <summary>
        /// Represents the Warning Arc Percentage property of the fuel gauge.
        /// </summary>
        public static readonly DependencyProperty WarningArcPercentageProperty;

        /// <summary>
        /// Represents the Is Low On Fuel property of the fuel gauge.
        /// </summary>
        internal static readonly DependencyProperty IsLowOnFuelProperty;
        private static readonly DependencyProperty IsLowOnFuelPropertyKey;

        /// <summary>
        /// Represents the <see cref="Scale"/> property of the <see cref="FuelGauge"/>.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty;

        #endregion

        #region Layout

        /// <summary>
        /// Initializes members of the instance
        /// </summary>
        private void InitializeInstance()
        {
            // The gauge only displays a level, so user edits are turned off.
            IsReadOnly = true;
            // Each gauge gets its own default scale (a scale is an element and can't be shared).
            this.SafeSetCurrentValue(ScaleProperty, new NumericScale());

            // Run once at construction so IsLowOnFuel matches the default value, maximum and
            // percentage before any change callback fires.
            UpdateIsLowOnFuel();
        }

        /// <summary>
        /// Called when the coerced <see cref="NumericControl{T, U}.Value"/> has changed and it differs from the raw
        /// <see cref="NumericControl{T, U}.Value"/> property; basically just a notification.
        /// </summary>
        /// <param name="oldValue">the old coerced value</param>
        /// <param name="newValue">the new coerced value</param>
        protected override void OnCoercedValueChanged(double oldValue, double newValue)
        {
            base.OnCoercedValueChanged(oldValue, newValue);
            UpdateIsLowOnFuel();
        }

        /// <summary>
        /// Called when the <see cref="VehicleNumericControl.MaximumValue"/> property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="VehicleNumericControl.MaximumValue"/> property.</param>
        /// <param name="newValue">The new value of the <see cref="VehicleNumericControl.MaximumValue"/> property.</param>
        protected override void OnMaximumValueChanged(double oldValue, double newValue)
        {
            base.OnMaximumValueChanged(oldValue, newValue);
            UpdateIsLowOnFuel();
        }

        /// <summary>
        /// Occurs when the warning arc percentage property changes.
        /// </summary>
        private void OnWarningArcPercentageChanged()
        {
            UpdateIsLowOnFuel();
        }

        private void UpdateIsLowOnFuel()
        {
            // WarningArcPercentage is used as a fraction of MaximumValue: with a maximum of 100
            // and 0.25, a coerced value of 25 or less flags low fuel. With the default percentage
            // of 0, only a coerced value of zero or below counts as low.
            IsLowOnFuel = CoercedValue <= MaximumValue * WarningArcPercentage;
        }

        #endregion
    }
}
