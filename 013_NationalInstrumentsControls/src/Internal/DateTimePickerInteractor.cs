/*
 * Drives a date-time picker pop-up for a target that exposes the picker's current, selected and
 * displayed values, its calendar, its text box and the parent time-stamp control. On load it seeds
 * all three values from the parent's value, shifted to local time, and limits the calendar to the
 * parent's range. Key, button, calendar and text-box events then edit those values, and only
 * Return or Commit writes CurrentDateTime back to the parent before closing the pop-up. All
 * conversion, parsing and comparison goes through one shared operations object per TValue, with
 * DateTime as the common type the calendar works in.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines all the presenter interaction logic for the <see cref="DateTimePicker{TValue}"/>.
    /// </summary>
    /// <typeparam name="TValue">The data type of the DateTimePicker value.</typeparam>
    internal sealed class DateTimePickerInteractor<TValue>
    {
        /// <summary>
        /// Built once per closed TValue type, the first time the class is used, so every interactor
        /// for that TValue shares it.
        /// </summary>
        private static readonly IDateTimePickerOperations<TValue> _ops = GetNumericControlOperations();
        private readonly IDateTimePickerInteractorTarget<TValue> _target;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimePickerInteractor{TValue}"/> class.
        /// </summary>
        /// <param name="target">The target of the DateTimePicker interactor.</param>
        public DateTimePickerInteractor(IDateTimePickerInteractorTarget<TValue> target)
        {
            _target = target;
        }

        /// <summary>
        /// The handler for the <see cref="DateTimePicker{TValue}"/> Loaded event.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleLoaded()
        {
            // Without a parent time-stamp control, no values are set and the handler only takes
            // focus.
            var parent = _target.TimeStampParent;
            if (parent != null)
            {
                // Keep consistent with the NumericCalculator, and pop-up the calendar with the time of the TimeStampTextBox
                var value = parent.Value;

                // Convert the value to local time
                PrecisionDateTime? preciseDateTimeValue = value as PrecisionDateTime?;
                // These conversions test the runtime type of the parent's value. Only the two
                // known time types are shifted to local time, and anything else passes through
                // unchanged.
                DateTime? dateTimeValue = value as DateTime?;
                TValue localTime;
                if (preciseDateTimeValue.HasValue)
                {
                    // AssertType casts the local-time result back to TValue, which is the same
                    // runtime type the value came from.
                    localTime = GuardExtensions.AssertType<TValue>(preciseDateTimeValue.Value.ToLocalTime());
                }
                else if (dateTimeValue.HasValue)
                {
                    localTime = GuardExtensions.AssertType<TValue>(dateTimeValue.Value.ToLocalTime());
                }
                else
                {
                    localTime = value;
                }

                // Sets the current, selected and displayed values together, so the calendar opens
                // on the parent's time.
                ChangeCurrentTime(localTime);

                // The calendar works in DateTime, so the parent's range bounds are converted
                // through _ops before they limit which dates it shows.
                var calendar = _target.DatePickerCalendar;
                if (calendar != null)
                {
                    // Set minimum/maximum dates as specified in terms of the control in the calendar
                    calendar.DisplayDateStart = _ops.Convert(parent.Range.Minimum);
                    calendar.DisplayDateEnd = _ops.Convert(parent.Range.Maximum);
                }
            }
            // Focus is taken whether or not a parent exists.
            _target.Focus();
        }

        /// <summary>
        /// The handler for the <see cref="DateTimePicker{TValue}"/> KeyDown event.
        /// </summary>
        /// <param name="key">The key that was pressed.</param>
        /// <param name="source">The visual from which the event is fired</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleKeyDown(Key key, object source)
        {
            switch (key)
            {
                case Key.Return:
                    // Return pressed in the text box parses its text first, so the accepted value
                    // includes the edit. If parsing fails, the previous CurrentDateTime is still
                    // committed.
                    if (source is TextBox)
                    {
                        ParseTextBox();
                    }
                    AcceptCurrentDateTime();
                    break;

                case Key.Escape:
                    // Escape closes the pop-up without writing anything to the parent.
                    RejectCurrentDateTime();
                    break;
            }
        }

        /// <summary>
        /// The handler for the Click event of the Time Now button.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleNowButtonClick()
        {
            // The local clock is read through DateTime.Now and converted to TValue. This changes
            // only the pop-up's values, not the parent's, until the value is accepted.
            var currentDateTime = GetCurrentDateTime();
            ChangeCurrentTime(currentDateTime);
        }

        /// <summary>
        /// The handler for the Click event of the Cancel Button.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleCancelButtonClick()
        {
            RejectCurrentDateTime();
        }

        /// <summary>
        /// The handler for the Click event of the Commit Button.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleCommitButtonClick()
        {
            AcceptCurrentDateTime();
        }

        /// <summary>
        /// The handler for the Calendar DisplayDate changed event.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleDatePickerCalendarDisplayDateChanged()
        {
            var calendar = _target.DatePickerCalendar;

            if (calendar == null)
            {
                return;
            }

            var currentValue = _ops.Convert(_target.CurrentDateTime);

            // Only a display date on the first of a month that differs from the current value is
            // rewritten. The new date keeps the displayed year and month but takes the current
            // day, clamped, and the current time. Example: current day 31 at 10:30 and display
            // moved to day 1 of a 30-day month give day 30 at 10:30.
            if (calendar.DisplayDate.Day == 1 && calendar.DisplayDate != currentValue)
            {
                var newDateTime = CopyMonthDayAndTimeSeparately(calendar.DisplayDate, currentValue);
                var tValue = _ops.Convert(newDateTime);

                // Only the selected and displayed dates follow the navigation; CurrentDateTime is
                // unchanged until a date is picked or text is parsed.
                _target.CurrentSelectedDate = tValue;
                calendar.DisplayDate = newDateTime;
            }
        }

        /// <summary>
        /// The handler for the <see cref="Calendar"/> SelectedDatesChanged event.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleDatePickerCalendarSelectedDatesChanged()
        {
            var calendar = _target.DatePickerCalendar;

            // With no selection, the picker's values are left as they are.
            if (calendar?.SelectedDate == null)
            {
                return;
            }

            var tValue = _ops.Convert(calendar.SelectedDate.Value);
            // The calendar's selected date supplies only year, month and day, while the time of
            // day is kept from CurrentDateTime. A zero comparison means the selection already
            // matches, and then nothing is updated.
            if (_ops.Compare(tValue, _target.CurrentDateTime) != 0)
            {
                // Argument order matters: the first argument supplies the time and the second
                // supplies the date.
                _target.CurrentDateTime = CopyDateAndTimeSeparately(_target.CurrentDateTime, tValue);
                _target.CurrentDisplayDate = _target.CurrentDateTime;
            }
        }

        /// <summary>
        /// The handler for the Calendar DisplayModeChanged event.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleDatePickerCalendarDisplayModeChanged(CalendarMode oldMode, CalendarMode newMode)
        {
            var calendar = _target.DatePickerCalendar;

            // CalendarMode orders Month, Year, Decade, so newMode < oldMode means zooming in, such
            // as picking a month in Year mode. The chosen month is then applied with the current
            // day, clamped, and the current time.
            if (calendar != null && newMode < oldMode)
            {
                var currentDateTime = _ops.Convert(_target.CurrentDateTime);
                var newDateTime = CopyMonthDayAndTimeSeparately(calendar.DisplayDate, currentDateTime);
                var tValue = _ops.Convert(newDateTime);

                _target.CurrentSelectedDate = tValue;
                calendar.DisplayDate = newDateTime;
            }
        }

        /// <summary>
        /// The handler for the UpDownTextBox LostFocus event.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        public void HandleDateTimeTextBoxLostFocus()
        {
            ParseTextBox();
        }

        private static IDateTimePickerOperations<TValue> GetNumericControlOperations()
        {
            IDateTimePickerOperations<TValue> result;
            // The two known time types are matched directly and get concrete operations. Any other
            // TValue falls back to a DateTimePickerOperations<,> built by a type maker, and the
            // guard rejects a TValue for which no maker is produced.
            if (NumericControlInteractor.MatchesGenericMakerSpecialization<TValue, TimeSpan>(typeof(DateTime), typeof(TimeSpan), typeof(DataInfrastructure.Primitives.TimeDescriptor)))
            {
                result = GuardExtensions.AssertType<IDateTimePickerOperations<TValue>>(new DateTimePickerOperations<DateTime, DataInfrastructure.Primitives.TimeDescriptor>());
            }
            else if (NumericControlInteractor.MatchesGenericMakerSpecialization<TValue, PrecisionTimeSpan>(typeof(PrecisionDateTime), typeof(PrecisionTimeSpan), typeof(DataInfrastructure.Primitives.PrecisionTimeDescriptor)))
            {
                result = GuardExtensions.AssertType<IDateTimePickerOperations<TValue>>(new DateTimePickerOperations<PrecisionDateTime, DataInfrastructure.Primitives.PrecisionTimeDescriptor>());
            }
            else
            {
                var maker = DataInfrastructure.Descriptors.GenericMemberUtility.CreateTypeMaker<IDateTimePickerOperations<TValue>>(typeof(DateTimePickerOperations<,>)).Make(typeof(TValue));
                DalneLix.GuardValue(maker, "TValue")
                    .Satisfies(maker != null, "Data type {0} does not support required time operations for {1}.", typeof(TValue), typeof(DateTimePicker<TValue>).Name);

                result = maker();
            }

            return result;
        }

        private void AcceptCurrentDateTime()
        {
            // Commits the pop-up's working value to the parent, then closes the pop-up.
            _target.TimeStampParent.ChangeValue(_target.CurrentDateTime);
            _target.TimeStampParent.IsPopupOpen = false;
        }

        private void RejectCurrentDateTime()
        {
            // Do not set the time. Just close the view.
            _target.TimeStampParent.IsPopupOpen = false;
        }

        private void ChangeCurrentTime(TValue value)
        {
            // The three values are kept in step: CurrentDateTime is what gets accepted, and the
            // selected and display values drive the calendar.
            _target.CurrentDateTime = value;
            _target.CurrentSelectedDate = value;
            _target.CurrentDisplayDate = value;
        }

        private static TValue CopyDateAndTimeSeparately(TValue timeSource, TValue dateSource)
        {
            var timeDateTime = _ops.Convert(timeSource);
            var dateDateTime = _ops.Convert(dateSource);
            // Combines the date of one value with the time of the other, to millisecond precision,
            // keeping the time source's Kind. Example: a time of 14:05:09.250 and a date on the
            // 3rd give the 3rd at 14:05:09.250.
            var newDateTime = new DateTime(dateDateTime.Year, dateDateTime.Month, dateDateTime.Day, timeDateTime.Hour, timeDateTime.Minute, timeDateTime.Second, timeDateTime.Millisecond, timeDateTime.Kind);
            return _ops.Convert(newDateTime);
        }

        private static TValue GetCurrentDateTime()
        {
            var dateTimeNow = DateTime.Now;
            return _ops.Convert(dateTimeNow);
        }

        private void ParseTextBox()
        {
            TValue textBoxResult;
            // On a failed parse the binding target is refreshed, so the text box shows the bound
            // value again instead of the rejected text, and the picker's values stay untouched.
            if (!_ops.TryParse(_target.DateTimeTextBox.Text, out textBoxResult))
            {
                // Update UI because input is invalid, this prevents the TextBox showing invalid text but the command cannot be executed
                _target.DateTimeTextBox.GetBindingExpression(TextBox.TextProperty)?.UpdateTarget();

                return;
            }

            ChangeCurrentTime(textBoxResult);
        }

        private static DateTime CopyMonthDayAndTimeSeparately(DateTime dateSource, DateTime timeAndDaySource)
        {
            // Clamping keeps the DateTime constructor from receiving a day the target month lacks.
            var reducedMonthDay = CheckMaxDaysInMonth(dateSource, timeAndDaySource);
            return new DateTime(dateSource.Year, dateSource.Month, reducedMonthDay, timeAndDaySource.Hour, timeAndDaySource.Minute, timeAndDaySource.Second, timeAndDaySource.Millisecond, timeAndDaySource.Kind);
        }

        private static int CheckMaxDaysInMonth(DateTime dateSource, DateTime timeAndDaySource)
        {
            var maxDays = DateTime.DaysInMonth(dateSource.Year, dateSource.Month);
            // Example: day 31 against a 30-day month gives 30; day 29 against a 28-day February
            // gives 28.
            return timeAndDaySource.Day <= maxDays ? timeAndDaySource.Day : maxDays;
        }
    }
}
