using NationalInstruments.DataManagement.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using System;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using System.Windows.Data;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interaction logic for TimedRecordingDialog.xaml
    /// </summary>
    public partial class TimedRecordingDialog : BaseWindow, INotifyPropertyChanged
    {
        /// <summary>
        /// These limits are the largest duration IsEntryValid accepts. 596 h 31 m 23 s is 2,147,483
        /// s, or 2,147,483,000 ms, just under int.MaxValue (2,147,483,647). ResetDataIfOutOfRange
        /// clamps to them.
        /// </summary>
        private const int MaxHour = 596;
        private const int MaxMinute = 31;
        private const double MaxSecond = 23;

        /// <summary>
        /// Identifies the <see cref="FileName" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register(
            "FileName", 
            typeof(string), 
            typeof(TimedRecordingDialog), 
            new FrameworkPropertyMetadata("Timed Recording", FrameworkPropertyMetadataOptions.Journal));

        /// <summary>
        /// Identifies the <see cref="SpaceRequired" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SpaceRequiredProperty = DependencyProperty.Register(
            "SpaceRequired", 
            typeof(double), 
            typeof(TimedRecordingDialog), 
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.Journal));

        /// <summary>
        /// Identifies the <see cref="Hours" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty HoursProperty = DependencyProperty.Register(
            "Hours", 
            typeof(int), 
            typeof(TimedRecordingDialog), 
            new PropertyMetadata(0, ValueChangedShim));

        /// <summary>
        /// Identifies the <see cref="Minutes" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinutesProperty = DependencyProperty.Register(
            "Minutes", 
            typeof(int), 
            typeof(TimedRecordingDialog), 
            new PropertyMetadata(0, ValueChangedShim));

        /// <summary>
        /// Identifies the <see cref="Seconds" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty SecondsProperty = DependencyProperty.Register(
            "Seconds", 
            typeof(double), 
            typeof(TimedRecordingDialog), 
            new PropertyMetadata(0.0, ValueChangedShim));
        /// <summary>
        /// Constructs the dialog with a given owner.
        /// </summary>
        public TimedRecordingDialog(Window owner,
            TimeSpan? lastDuration,
            IEnumerable<string> currentCaptureNames)
        {
            // With no owner given, the active application window becomes the owner so CenterOwner
            // has a window to center on. If no window is active, Owner ends up null.
            if (owner != null)
            {
                Owner = owner;
            }
            else
            {
                Window activeWindow = Application.Current.Windows.Cast<Window>().FirstOrDefault(x => x.IsActive);
                Owner = activeWindow;
            }

            // These run before InitializeComponent, so StartRecordingButton is still null when the
            // change callbacks fire. UpdateOkButtonEnabled checks for that. Each setter checks its
            // value against the current values of the other two parts.
            if (lastDuration is not null)
            {
                Hours = (int)lastDuration.Value.TotalHours;
                Minutes = lastDuration.Value.Minutes;
                // Milliseconds are folded into fractional seconds, e.g. 5 s 250 ms becomes 5.25.
                Seconds = lastDuration.Value.Seconds + ((double)lastDuration.Value.Milliseconds / 1000);
            }
            else
            {
                // Set default values for duration.
                Hours = 0;
                // The default duration is one minute.
                Minutes = 1;
                Seconds = 0;
            }

            InitializeComponent();

            // Set default values for capture name.
            int count = 1;
            // The names are materialized once because Contains runs on every pass of the loop
            // below.
            IList<string> currentCaptureNameList = currentCaptureNames as IList<string> ?? currentCaptureNames.ToList();
            // This picks the lowest number from 1 whose name isn't taken. If "name 1" and "name 2"
            // exist, the result is "name 3". Matching uses default string equality, so case
            // matters.
            do
            {
                FileName = string.Format(CultureInfo.CurrentCulture, "{0} {1}", LocalizedStrings.RecordingCaptureName, count);
                ++count;
            }
            while (currentCaptureNameList.Contains(FileName));
        }

        /// <summary>
        /// Called when the window's content has been rendered, causing an update of layout properties and focus.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnContentRendered(EventArgs e)
        {
            // The numeric boxes' inner TextBoxes exist only once their templates are applied, so
            // the lookups wait until the content has rendered. Hooking TextChanged lets the Start
            // button follow each keystroke instead of waiting for the value to commit.
            base.OnContentRendered(e);

            // Set the initial focus to the capture name portion.
            NameControl.Focus();

            // Add handlers for the numeric text boxes.
            NationalInstruments.Core.VisualTreeWalker.FindVisualChild<TextBox>(HoursControl).TextChanged += TimedRecordingDialog_HoursTextInput;
            NationalInstruments.Core.VisualTreeWalker.FindVisualChild<TextBox>(MinutesControl).TextChanged += TimedRecordingDialog_MinutesTextInput;
            NationalInstruments.Core.VisualTreeWalker.FindVisualChild<TextBox>(SecondsControl).TextChanged += TimedRecordingDialog_SecondsTextInput;
        }

        /// <summary>
        /// Get whether or not the estimated throughput is known and can be used to calculate space needed.
        /// </summary>
        public bool IsThroughputKnown => Throughput > 0;

        /// <summary>
        /// Gets or sets the estimated throughput.
        /// </summary>
        public double Throughput { get; set; }

        /// <summary>
        /// Gets or sets the file name.
        /// </summary>
        public string FileName
        {
            get => (string)GetValue(FileNameProperty);
            // A null, empty or whitespace-only name is ignored and the current name is kept.
            set => SetValue(FileNameProperty, !string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value) ? value : FileName);
        }

        /// <summary>
        /// Gets or sets the space required.
        /// </summary>
        public double SpaceRequired
        {
            get => (double)GetValue(SpaceRequiredProperty);
            set => SetValue(SpaceRequiredProperty, value);
        }

        /// <summary>
        /// Gets or sets the number of hours.
        /// </summary>
        public int Hours
        {
            get => (int)GetValue(HoursProperty);
            // An out-of-range duration leaves the current value in place. Bindings write the
            // dependency property directly and skip this check; the ValueChanged handlers cover
            // that path.
            set => SetValue(HoursProperty, IsEntryValid(value, Minutes, Seconds) ? value : Hours);
        }

        /// <summary>
        /// Gets or sets the number of minutes.
        /// </summary>
        public int Minutes
        {
            get => (int)GetValue(MinutesProperty);
            set => SetValue(MinutesProperty, IsEntryValid(Hours, value, Seconds) ? value : Minutes);
        }

        /// <summary>
        /// Gets or sets the number of seconds.
        /// </summary>
        public double Seconds
        {
            get => (double)GetValue(SecondsProperty);
            set
            {
                // The value is rounded to millisecond resolution to match the 32-bit millisecond
                // limit, e.g. 1.23456 becomes 1.235.
                double roundedValue = Math.Round(value, 3);
                SetValue(SecondsProperty, IsEntryValid(Hours, Minutes, roundedValue) ? roundedValue : Seconds);
            }
        }

        /// <summary>
        /// This runs for every change to Hours, Minutes or Seconds, including binding writes and
        /// direct SetValue calls.
        /// </summary>
        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dialog = (TimedRecordingDialog)d;
            dialog.UpdateOkButtonEnabled(dialog.Hours, dialog.Minutes, dialog.Seconds);
        }

        /// <summary>
        /// Validates whether or not a given duration is valid based on it's value and resolution.
        /// </summary>
        /// <param name="hours">Hours part of the timespan to validate.</param>
        /// <param name="minutes">Minutes part of the timespan to validate.</param>
        /// <param name="seconds">Seconds part of the timespan to validate.</param>
        /// <returns>True if the timespan is representable by a 32-bit millisecond integer.</returns>
        public static bool IsEntryValid(int hours, int minutes, double seconds)
        {
            // For example, 1 h 2 m 3.5 s is 3,723,500 ms. A negative part is rejected even when
            // the total stays non-negative.
            double milliseconds = ((seconds + (minutes * 60d) + (hours * 3600d)) * 1000);
            return (milliseconds >= 0) && (milliseconds < int.MaxValue && hours >= 0
                                        && minutes >= 0 && seconds >= 0);
        }

        private void UpdateOkButtonEnabled(int hours, int minutes, double seconds)
        {
            if (StartRecordingButton != null)
            {
                // A zero duration disables Start.
                StartRecordingButton.IsEnabled = (hours > 0 || minutes > 0 || seconds > 0)
                    && (NameControl == null || !string.IsNullOrWhiteSpace(NameControl.Text));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the PropertyChanged event to notify the binding system
        /// that a property has been changed.
        /// </summary>
        /// <param name="propertyName">Name of the property that has been changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void HoursControl_OnValueChanged(object sender, ValueChangedEventArgs<int> e)
        {
            // Negative entries also fail this check, but ResetDataIfOutOfRange changes only totals
            // at or above int.MaxValue ms.
            if (!IsEntryValid(e.NewValue, Minutes, Seconds))
            {
                ResetDataIfOutOfRange(e.NewValue, Minutes, Seconds);
            }
        }

        private void TimedRecordingDialog_HoursTextInput(object sender, TextChangedEventArgs e)
        {
            string text = ((TextBox)sender).Text;
            int valueToChange;
            // Unparsable text disables Start inside TryParse. Parsed text updates the button
            // before the value is pushed to the control.
            if (TryParse(HoursControl, text, out valueToChange))
            {
                UpdateOkButtonEnabled(valueToChange, Minutes, Seconds);
                HoursControl.Value = valueToChange;
            }
        }

        private void MinutesControl_OnValueChanged(object sender, ValueChangedEventArgs<int> e)
        {
            if (!IsEntryValid(Hours, e.NewValue, Seconds))
            {
                ResetDataIfOutOfRange(Hours, e.NewValue, Seconds);
            }
        }

        private void TimedRecordingDialog_MinutesTextInput(object sender, TextChangedEventArgs e)
        {
            string text = ((TextBox)sender).Text;
            int valueToChange;
            if (TryParse(MinutesControl, text, out valueToChange))
            {
                UpdateOkButtonEnabled(Hours, valueToChange, Seconds);
                MinutesControl.Value = valueToChange;
            }
        }

        private void SecondsControl_OnValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            double newSecondsValue = Math.Round(e.NewValue, 3);
            // The write flows back through the two-way binding and raises this handler again. The
            // comparison stops it there, since the value is then already rounded.
            if (newSecondsValue != e.NewValue)
            {
                SetValue(SecondsProperty, newSecondsValue);
            }

            if (!IsEntryValid(Hours, Minutes, newSecondsValue))
            {
                ResetDataIfOutOfRange(Hours, Minutes, newSecondsValue);
            }
        }

        private void TimedRecordingDialog_SecondsTextInput(object sender, TextChangedEventArgs e)
        {
            string text = ((TextBox)sender).Text;
            double valueToChange;
            if (TryParse(SecondsControl, text, out valueToChange))
            {
                UpdateOkButtonEnabled(Hours, Minutes, valueToChange);
                SecondsControl.Value = valueToChange;
            }
        }

        /// <summary>
        /// This sets the dependency properties directly so the CLR setters can't refuse the clamp;
        /// they would check each part against the other, still over-limit parts. For example, 600 h
        /// 0 m 0 s becomes 596 h 31 m 23 s.
        /// </summary>
        private void ResetDataIfOutOfRange(int hours, int minutes, double seconds)
        {
            double milliseconds = ((seconds + (minutes * 60d) + (hours * 3600d)) * 1000);
            if (milliseconds >= int.MaxValue)
            {
                SetValue(HoursProperty, MaxHour);
                SetValue(MinutesProperty, MaxMinute);
                SetValue(SecondsProperty, MaxSecond);
            }
        }

        /// <summary>
        /// Selecting all lets typing replace the default name.
        /// </summary>
        private void NameControl_GotFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).SelectAll();
        }

        private bool TryParse(DialogNumericTextBoxInt32 control, string text, out int value)
        {
            bool succeeded = control.ValueFormatter.TryParse(text,
                new ValuePresenterArgs(control, CultureInfo.CurrentCulture), out value);

            if (!succeeded)
            {
                // Passing zeros disables Start while the text can't be parsed.
                UpdateOkButtonEnabled(0, 0, 0);
            }

            return succeeded;
        }

        private bool TryParse(DialogNumericTextBoxDouble control, string text, out double value)
        {
            bool succeeded = control.ValueFormatter.TryParse(text,
new ValuePresenterArgs(control, CultureInfo.CurrentCulture), out value);

            if (!succeeded)
            {
                UpdateOkButtonEnabled(0, 0, 0);
            }

            return succeeded;
        }

        private void NameControl_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            string name = ((TextBox)sender).Text;
            // An empty or whitespace-only name disables Start; the FileName setter keeps the
            // previous name in that case.
            StartRecordingButton.IsEnabled = !(string.IsNullOrEmpty(name) || string.IsNullOrWhiteSpace(name))
                && (Hours > 0 || Minutes > 0 || Seconds > 0);
        }
    }

    /// <summary>
    /// Converter for space calculation.
    /// </summary>
    public class SpaceRequiredCalculator : IMultiValueConverter
    {
        /// <summary>
        /// Converts source values to a value for the binding target.
        /// </summary>
        /// <param name="values">Array of values that are the source bindings.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Formatted text indicating the space required to record away.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The values arrive in MultiBinding order: Hours, Minutes, Seconds, Throughput.
            if (TimedRecordingDialog.IsEntryValid((int)values[0], (int)values[1], (double)values[2]))
            {
                // Seconds are split into whole seconds and truncated milliseconds, e.g. 1.5 gives
                // 1 s and 500 ms.
                int wholeSeconds = (int)Math.Truncate((double)values[2]);
                int milliseconds = (int)(Math.Truncate(((double)values[2] % 1) * 1000));
                // This is the duration in seconds times Throughput per second. Totals below 1000
                // get the MB label; larger ones are divided by 1024 for the GB label. For example,
                // 60 s at 20 gives 1200, shown as 1.17 with the GB label.
                double bytes = new TimeSpan(0, (int)values[0], (int)values[1], wholeSeconds, milliseconds).TotalSeconds
                             * (double)values[3];
                if (bytes < 1000)
                {
                    return bytes.ToString("N2", CultureInfo.CurrentCulture) + LocalizedStrings.MBLabel;
                }

                return (bytes / 1024).ToString("N2", CultureInfo.CurrentCulture) + LocalizedStrings.GBLabel;
            }

            // An invalid duration shows zero with the GB label.
            return 0.ToString("N2", CultureInfo.CurrentCulture) + LocalizedStrings.GBLabel;
        }

        /// <summary>
        /// Reverses converting values.
        /// </summary>
        /// <param name="value">Must not be used.</param>
        /// <param name="targetTypes">Must not be used.</param>
        /// <param name="parameter">The parameter to pass.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
