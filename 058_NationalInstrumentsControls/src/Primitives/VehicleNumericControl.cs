using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a control that displays gauge-like properties, like fuel levels.
    /// </summary>
    public abstract class VehicleNumericControl : NumericControl<double, double>
    {
        /// <summary>
        /// Set during the revert of an invalid MaximumValue so the nested change notification is
        /// ignored.
        /// </summary>
        private bool _revertingMaximumValue;

        [SuppressMessage("Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static VehicleNumericControl()
        {
            // The default of double.MaxValue gives an effectively unbounded range until a maximum
            // is set.
            MaximumValueProperty = DependencyProperty.Register("MaximumValue",
                typeof(double),
                typeof(VehicleNumericControl),
                new PropertyMetadata(double.MaxValue, MaximumValueChangedShim));

            PointerBrushProperty = DependencyProperty.Register("PointerBrush",
                typeof(Brush),
                typeof(VehicleNumericControl),
                new PropertyMetadata(null));
            WarningArcBrushProperty = DependencyProperty.Register("WarningArcBrush",
                typeof(Brush),
                typeof(VehicleNumericControl),
                new PropertyMetadata(null));

            WarningArcVisibilityProperty = DependencyProperty.Register("WarningArcVisibility",
                typeof(Visibility),
                typeof(VehicleNumericControl),
                new PropertyMetadata(Visibility.Visible));
        }

        /// <summary>
        /// Invoked when the maximum value property has changed.
        /// </summary>
        /// <param name="d">Object that the dependency property was set on.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance
        /// containing the data for the event.</param>
        private static void MaximumValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            VehicleNumericControl source = (VehicleNumericControl)d;
            if (source._revertingMaximumValue)
            {
                return;
            }

            object newValue = e.NewValue;
            // Zero, negative and special doubles are rejected, so ActualRange always has a
            // positive finite upper end.
            if (!DependencyPropertyCallbacks.IsGreaterThanZeroAndNotSpecialValue<double>(newValue))
            {
                source._revertingMaximumValue = true;
                // Restores the previous maximum before the guard throws, so a rejected value never
                // reaches the range or the coerced value.
                source.SetValue(MaximumValueProperty, e.OldValue);
                source._revertingMaximumValue = false;
                newValue.GuardParam("value").Satisfies(
                    false,
                    "'{0}' is not a valid value for property 'MaximumValue'.",
                    newValue);
            }

            source.OnMaximumValueChanged((double)e.OldValue, (double)e.NewValue);
        }

        /// <summary>
        /// Gets or sets a value indicating the maximum value for the control.
        /// </summary>
        [System.ComponentModel.Category(ApplicationConstants.CategoryBehavior)]
        public double MaximumValue
        {
            get { return (double)GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }

        /// <summary>
        /// Called when the <see cref="MaximumValue"/> property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the <see cref="MaximumValue"/> property.</param>
        /// <param name="newValue">The new value of the <see cref="MaximumValue"/> property.</param>
        protected virtual void OnMaximumValueChanged(double oldValue, double newValue)
        {
            OnMaximumValueChanged();
        }

        /// <summary>
        /// Identifies the <see cref="MaximumValue"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaximumValueProperty;

        /// <summary>
        /// Occurs when the maximum value property changes.
        /// </summary>
        private void OnMaximumValueChanged()
        {
            // Changing the maximum changes ActualRange, so the coerced value must be worked out
            // again against the new upper end.
            InvalidateCoercedValue();
        }

        /// <summary>
        /// Gets or sets the pointer brush.
        /// </summary>
        /// <value>The pointer brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public System.Windows.Media.Brush PointerBrush
        {
            get { return (System.Windows.Media.Brush)this.GetValue(PointerBrushProperty); }
            set { this.SetValue(PointerBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the warning arc brush.
        /// </summary>
        /// <value>The warning arc brush.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public System.Windows.Media.Brush WarningArcBrush
        {
            get { return (System.Windows.Media.Brush)this.GetValue(WarningArcBrushProperty); }
            set { this.SetValue(WarningArcBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the warning arc visibility.
        /// </summary>
        /// <value>The warning arc visibility.</value>
        [System.ComponentModel.Category(ApplicationConstants.CategoryAppearance)]
        public System.Windows.Visibility WarningArcVisibility
        {
            get { return (System.Windows.Visibility)this.GetValue(WarningArcVisibilityProperty); }
            set { this.SetValue(WarningArcVisibilityProperty, value); }
        }

        /// <summary>
        /// Represents the Pointer Brush property of the Gauge.
        /// </summary>
        public static readonly DependencyProperty PointerBrushProperty;

        /// <summary>
        /// Represents the ring color used when the <see cref="Gauge"/> is in the 
        /// critically low part of its range.
        /// </summary>
        public static readonly DependencyProperty WarningArcBrushProperty;

        /// <summary>
        /// Represents whether any warning arc should be seen on the <see cref="Gauge"/>.
        /// </summary>
        public static readonly DependencyProperty WarningArcVisibilityProperty;

        /// <summary>
        /// Protects the coerced range with explicit implementation,
        /// only this class may set the value directly.
        /// </summary>
        protected sealed override Range<double> ActualRange
        {
            get
            {
                // The lower end is fixed at zero and only MaximumValue moves the upper end;
                // subclasses cannot override this because it is sealed.
                return new Range<double>(0, MaximumValue);
            }
        }

        /// <summary>
        /// Determines whether a value is valid for the <see cref="MaximumValue" /> property.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns><see langword="true"/> if the value is greater than zero; otherwise, <see langword="false"/>.</returns>
        private static bool MaximumValueValidate(object value)
        {
            double maximumValue = value.AssertType<double>();
            return (maximumValue > 0);
        }
    }
}
