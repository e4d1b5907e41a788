/*
 * Wraps one editable string and raises PropertyChanged for "Value" when the string actually
 * changes. A static parser splits a semicolon-delimited string into such wrappers, which
 * PathListDialog binds as its rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.Restricted.CCode.Modeling
{
    public class StringContainer : INotifyPropertyChanged
    {
        private string _value;

        public static IEnumerable<StringContainer> Parse(string delimitedValues)
        {
            // A null or empty input gives no items, so an empty path list round-trips to zero
            // rows.
            if (string.IsNullOrEmpty(delimitedValues))
            {
                return Enumerable.Empty<StringContainer>();
            }

            // Empty segments are kept: "a;;b" gives three items with an empty middle one. The
            // Select is deferred, so each enumeration creates new containers.
            return delimitedValues.Split(';').Select(s => new StringContainer(s));
        }

        public StringContainer()
        {
            _value = string.Empty;
        }

        public StringContainer(string value)
        {
            _value = value;
        }

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Assigning an equal string raises no event.
                if (value == _value)
                    return;
                _value = value;
                OnPropertyChanged("Value");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
