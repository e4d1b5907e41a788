/*
 * Wraps one string attribute whose shown value is a format text with the raw string inserted as
 * its {0} argument, or the raw string itself when formatting is off. The raw input and the
 * computed result are held in separate fields. Any change to the input or to the formatting switch
 * recomputes the result and then raises notifications for both value properties.
 */
using NationalInstruments.IOTable;
using System;
using System.Globalization;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    internal class FormattedStringAttributeViewModel : BaseAttributeViewModel, IIOStringAttributeViewModel
    {
        private string _stringValue;
        private string _computedValue;
        private readonly string _formatText;
        private bool _applyFormatting = true;

        /// <summary>
        /// The computed value is filled in before construction ends, so a format text that
        /// string.Format rejects throws FormatException here.
        /// </summary>
        public FormattedStringAttributeViewModel(string name, string formatText) : base(name)
        {
            _stringValue = _computedValue = string.Empty;
            _formatText = formatText;
            UpdateComputedValue();
        }

        public override System.Object CurrentValueAsObject
        {
            get { return CurrentValue; }
            set
            {
                // Values that are not strings, including null, are ignored and leave the current
                // value unchanged.
                var currentValueAsString = value as System.String;
                if (currentValueAsString != null)
                {
                    CurrentValue = currentValueAsString;
                }
            }
        }

        public override Type ValueType
        {
            get { return typeof(string); }
        }

        public string CurrentValue
        {
            get
            {
                return _computedValue;
            }
            set
            {
                // The comparison is against the raw input, not the formatted result, so setting
                // the same raw string again raises no notifications.
                if (value == _stringValue)
                {
                    return;
                }

                _stringValue = value;
                UpdateComputedValue();

                OnPropertyChanged("CurrentValue");
                OnPropertyChanged("CurrentValueAsObject");
            }
        }

        public bool ApplyFormatting
        {
            get
            {
                return _applyFormatting;
            }
            set
            {
                if (_applyFormatting != value)
                {
                    _applyFormatting = value;
                    // Change notifications are raised here, so bindings show the new
                    // computed value right away.
                    UpdateComputedValue();
                    OnPropertyChanged("CurrentValue");
                    OnPropertyChanged("CurrentValueAsObject");
                }
            }
        }

        private void UpdateComputedValue()
        {
            // For example, a format text of "{0} Hz" with raw value "50" yields "50 Hz"; the
            // invariant culture keeps any culture-sensitive formatting independent of the user's
            // locale.
            _computedValue = ApplyFormatting
                ? string.Format(CultureInfo.InvariantCulture, _formatText, _stringValue)
                : _stringValue;
        }
    }
}
