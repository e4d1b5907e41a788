/*
 * Provides a time-stamp text box for PrecisionDateTime values that passes nearly all of its
 * text-input work to a dedicated interactor. The base class raises focus, key, mouse, selection
 * and commit hooks, and each override forwards them unchanged. Text edits invalidate the
 * interactor's cached output. Displayed-value changes invalidate its tokens instead. The
 * interactor rebuilds its formatter data after each template application and after each formatter
 * change.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
    public class TimeStampTextBoxPrecisionDateTime : TimeStampTextBox<PrecisionDateTime, PrecisionTimeSpan>
    {
        private readonly TimeStampTextBoxInteractorPrecisionDateTime _interactor;

        public TimeStampTextBoxPrecisionDateTime()
        {
            // A single interactor is created per control and kept for the control's lifetime.
            // Every override below relies on it and on the state it holds about formatting and
            // text fields.
            _interactor = new TimeStampTextBoxInteractorPrecisionDateTime(this);
        }

        static TimeStampTextBoxPrecisionDateTime()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TimeStampTextBoxPrecisionDateTime), new FrameworkPropertyMetadata(typeof(TimeStampTextBoxPrecisionDateTime)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (DateTimePickerContainer != null)
            {
                // Each template application puts a new PrecisionDateTime picker in the container.
                // TimeStampParent links the picker back to this text box.
                DateTimePickerContainer.Content = new DateTimePickerPrecisionDateTime { TimeStampParent = this };
            }

            _interactor.RebuildFormatterInfo();
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(TimeStampTextBoxPrecisionDateTime));
        }

        protected override void HandleValueInputPreviewLostKeyboardFocus()
        {
            _interactor.HandleValueInputPreviewLostKeyboardFocus();
        }

        protected override bool HandleValueInputPreviewKeyDown(Key key)
        {
            // The returned flag comes straight from the interactor, which decides whether the key
            // was handled.
            return _interactor.HandleValueInputPreviewKeyDown(key);
        }

        protected override void HandleValueInputSelectionChanged()
        {
            _interactor.HandleValueInputSelectionChanged();
        }

        protected override void HandleValueInputKeyDown(Key key)
        {
            _interactor.HandleValueInputKeyDown(key);
        }

        protected override void HandleValueInputPreviewMouseDown()
        {
            _interactor.HandleValueInputPreviewMouseDown();
        }

        protected override void HandleValueInputKeyboardLostFocus()
        {
            _interactor.HandleValueInputKeyboardLostFocus();
        }

        protected override PrecisionDateTime HandleValueInputCommitting(PrecisionDateTime newValue)
        {
            // The interactor may return a different value from the one passed in, and that value
            // is the one committed.
            return _interactor.HandleValueInputCommitting(newValue);
        }

        public override PrecisionDateTime GetDisplayValue(PrecisionDateTime value, DateTimeKind displayKind)
        {
            return _interactor.GetDisplayValue(value, displayKind);
        }

        protected override void OnValueInputTextChanged(object sender, TextChangedEventArgs e)
        {
            _interactor.InvalidateCurrentOutput();
        }

        protected override void OnDisplayedValueChanged()
        {
            _interactor.InvalidateTokens();
        }

        protected override void OnValueFormatterChanged(TimeValueFormatter oldFormatter, TimeValueFormatter newFormatter)
        {
            // The base class is updated first, so the rebuild below works against the new
            // formatter.
            base.OnValueFormatterChanged(oldFormatter, newFormatter);
            _interactor.RebuildFormatterInfo();
        }

        protected override PrecisionDateTime GetFieldIncrementValue(PrecisionDateTime value, int multiple)
        {
            // Incrementing and decrementing a field both go through here. The sign of multiple,
            // worked out by the interactor, sets the direction.
            return _interactor.GetFieldIncrementDecrementValue(multiple);
        }

        protected override int GetSelectedTimeTextField()
        {
            // The position of the selected time field is the next valid field the interactor
            // finds.
            return _interactor.FindNextValidTimeTextField();
        }

        protected override void SelectTimeTextField(int timeFieldPosition)
        {
            _interactor.SelectTimeTextField(timeFieldPosition);
        }
    }
}
