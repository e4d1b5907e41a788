/*
 * Keeps the nullable Value and the inner NumericTextBox template part in step, in both directions.
 * When Value changes, UpdateTemplatePartsForValue pushes it into the core and shows or hides the
 * watermark. When the core's value changes or the core loses focus, the core's CoercedValue is
 * written back to Value. The _nullableValueChanging flag is up only while pushing into the core,
 * so the core's own change event does not echo back. InitializeCoreNumeric must run whenever the
 * core part is replaced, so that handlers move from the old core to the new one.
 */
namespace NationalInstruments.ShellControls
{
#region Using Directives
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;

    using NationalInstruments.Controls;
#endregion

    public partial class NullableNumericTextBox<TData>
    {
        private Boolean _nullableValueChanging;
        private NumericTextBox<TData> _coreNumeric;

        /// <summary>
        /// The parts are updated before the event is raised, so handlers already see the core and
        /// the watermark matching the new Value.
        /// </summary>
        private void OnValueChanged(TData? oldValue)
        {
            UpdateTemplatePartsForValue();

            var args = new ValueChangedEventArgs<TData?>(oldValue, Value, PropertyChangeSource.Programmatic);
            OnValueChanged(args);
        }

        private void UpdateTemplatePartsForValue()
        {
            _nullableValueChanging = true;

            // A null Value has no number to show, so the core holds default(TData), for example 0,
            // drawn in a transparent brush with the watermark fully visible.
            if (!Value.HasValue)
            {
                if (_coreNumeric != null)
                {
                    _coreNumeric.Value = default(TData);
                    _coreNumeric.Foreground = new SolidColorBrush(Colors.Transparent);
                }
                if (Watermark != null)
                {
                    Watermark.Opacity = 1;
                }
            }
            else
            {
                if (_coreNumeric != null)
                {
                    _coreNumeric.Value = Value.Value;
                    // Setting Foreground locally on the null path replaced the binding, so it is
                    // restored here to show the digits again.
                    BindCoreForegroundToForeground();
                }
                if (Watermark != null)
                {
                    Watermark.Opacity = 0;
                }
            }

            _nullableValueChanging = false;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeCoreNumeric(System.Windows.Controls.Control oldCoreNumeric, System.Windows.Controls.Control newCoreNumeric)
        {
            // A part of any other type yields null here; the handlers are then attached to
            // nothing, while the old part's handlers are still removed.
            _coreNumeric = newCoreNumeric as NumericTextBox<TData>;

            //remove old eventhandlers and initialize new ones
            var oldValue = oldCoreNumeric as NumericTextBox<TData>;
            if (oldValue != null)
            {
                oldValue.GotFocus -= CoreNumericGotFocus;
                oldValue.LostFocus -= CoreNumericLostFocus;
                oldValue.ValueChanged -= CoreNumericValueChanged;
            }
            if (_coreNumeric != null)
            {
                _coreNumeric.GotFocus += CoreNumericGotFocus;
                _coreNumeric.LostFocus += CoreNumericLostFocus;
                _coreNumeric.ValueChanged += CoreNumericValueChanged;
            }
            UpdateTemplatePartsForValue();
        }

        private void InitializeTemplateParts()
        {
            UpdateTemplatePartsForValue();
        }

        private void CoreNumericValueChanged(Object sender, ValueChangedEventArgs<TData> e)
        {
            //If the target value is changing then don't updates the underlying value
            if (_nullableValueChanging)
            {
                return;
            }

            // Writing Value re-enters UpdateTemplatePartsForValue, which sets the core under the
            // flag, so the loop stops after one round.
            Value = _coreNumeric.CoercedValue;
        }

        private void CoreNumericGotFocus(Object sender, RoutedEventArgs e)
        {
            if (Watermark != null)
            {
                // The watermark is hidden on focus even when Value is null, leaving an
                // empty-looking box to type into.
                Watermark.Opacity = 0;
            }

            // Select all text when the control gets focus
            var originalTextBox = e.OriginalSource as TextBox;
            if (originalTextBox != null)
            {
                originalTextBox.SelectionStart = 0;
                originalTextBox.SelectionLength = originalTextBox.Text.Length;
            }

            // Rebinding undoes the transparent brush, so typed text is visible.
            BindCoreForegroundToForeground();
        }

        private void BindCoreForegroundToForeground()
        {
            Binding foregroundBinding = new Binding("Foreground");
            foregroundBinding.Source = this;
            foregroundBinding.Mode = BindingMode.OneWay;
            _coreNumeric.SetBinding(NumericTextBox<TData>.ForegroundProperty, foregroundBinding);
        }

        private void CoreNumericLostFocus(Object sender, RoutedEventArgs e)
        {
            // The Equals check skips setting Value when it already matches, so no redundant
            // ValueChanged is raised.
            if (!Equals(Value, _coreNumeric.CoercedValue))
            {
                Value = _coreNumeric.CoercedValue;
            }
        }
    }
}
